using MibeNor.Classes.Static;
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
    /// <summary>
    /// Button styled with the app's colors, a rounded corner radius of 15 and a width taken from
    /// DeviceHelper.
    /// </summary>
    internal class MyButton : Button
    {
        public MyButton()
        {
            WidthRequest = DeviceHelper.ButtonsMaxWidth;
            BackgroundColor = Color.FromHex(Constants.FourthColor);
            TextColor = Color.FromHex(Constants.ButtonTextColor);
            CornerRadius = 15;
        }
    }
}

/*
 * Picker whose text color is set to the app's white color.
 */
using MibeNor.Classes.Static;
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
   public class MyPicker : Picker
    {
        public MyPicker()
        {
            TextColor = Color.FromHex(Constants.WhiteColor);
        }
    }
}

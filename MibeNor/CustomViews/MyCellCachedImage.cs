/*
 * Cached image sized as a square for list cells, with loading and error placeholders.
 */
using FFImageLoading.Forms;
using MibeNor.Classes.Static;
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
    internal class MyCellCachedImage : CachedImage
    {
        public MyCellCachedImage()
        {
            int newWidth = 0;
            // The side is a quarter of the shorter display dimension, so it stays the same in
            // portrait and landscape.
            if (DeviceHelper.MyDevice.Display.Width < DeviceHelper.MyDevice.Display.Height)
            {
                // Example: a 1080 by 1920 display gives (int)(1080 * 0.25) = 270 for both width
                // and height.
                newWidth = (int) (DeviceHelper.MyDevice.Display.Width*0.25);
            }
            else
            {
                newWidth = (int) (DeviceHelper.MyDevice.Display.Height*0.25);
            }

            WidthRequest = newWidth;
            HeightRequest = newWidth;
            LoadingPlaceholder = Constants.ImageLoading;
            ErrorPlaceholder = Constants.ImageError;
        }
    }
}

/*
 * Image that fills all available space and crops the picture to cover it while keeping the aspect
 * ratio.
 */
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
    public class MyBackgroundImage : Image
    {
        public MyBackgroundImage()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
            Aspect = Aspect.AspectFill;
        }
    }
}

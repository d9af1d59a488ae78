/*
 * Cached image that fits the picture inside its bounds and keeps cached copies for two hours.
 */
using System;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
    internal class MyImage : CachedImage
    {
        public MyImage()
        {
            Aspect = Aspect.AspectFit;
            CacheDuration = TimeSpan.FromHours(2);
        }
    }
}

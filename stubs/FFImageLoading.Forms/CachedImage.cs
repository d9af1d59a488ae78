// Stand-in for FFImageLoading.Forms (CachedImage and its Success/Error events): only the members this app
// calls. A URI source is really downloaded over HTTP; other sources (bundled drawables) succeed at once.
// Events are raised on the UI thread. The Android half (CachedImageRenderer.Init) lives in stubs/Android.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public static class CachedImageEvents
    {
        /// <summary>
        /// Carries no data in this stub, whereas FFImageLoading's success arguments report the
        /// loaded image's information and loading result.
        /// </summary>
        public class SuccessEventArgs : EventArgs
        {
        }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(Exception exception) => Exception = exception;

            public Exception Exception { get; }
        }
    }

    public class CachedImage : View
    {
        static readonly HttpClient Http = new HttpClient();

        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage), null,
                propertyChanged: (b, o, n) => ((CachedImage)b).Load((ImageSource)n));

        public static readonly BindableProperty AspectProperty =
            BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit);

        public static readonly BindableProperty CacheDurationProperty =
            BindableProperty.Create(nameof(CacheDuration), typeof(TimeSpan?), typeof(CachedImage), null);

        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Aspect Aspect
        {
            get => (Aspect)GetValue(AspectProperty);
            set => SetValue(AspectProperty, value);
        }

        public TimeSpan? CacheDuration
        {
            get => (TimeSpan?)GetValue(CacheDurationProperty);
            set => SetValue(CacheDurationProperty, value);
        }

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource LoadingPlaceholder
        {
            get => (ImageSource)GetValue(LoadingPlaceholderProperty);
            set => SetValue(LoadingPlaceholderProperty, value);
        }

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource ErrorPlaceholder
        {
            get => (ImageSource)GetValue(ErrorPlaceholderProperty);
            set => SetValue(ErrorPlaceholderProperty, value);
        }

        public event EventHandler<CachedImageEvents.SuccessEventArgs> Success;
        public event EventHandler<CachedImageEvents.ErrorEventArgs> Error;

        void Load(ImageSource source)
        {
            if (source == null) return;
            Task.Run(async () =>
            {
                try
                {
                    if (source is UriImageSource uri)
                    {
                        // The downloaded bytes are read and dropped, so the image is never shown
                        // or cached and CacheDuration, Aspect and both placeholders have no effect
                        // here. FFImageLoading decodes, displays and caches the image, and shows
                        // its placeholders.
                        using (var response = await Http.GetAsync(uri.Uri).ConfigureAwait(false))
                        {
                            response.EnsureSuccessStatusCode();
                            await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        }
                    }
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (Source == source) Success?.Invoke(this, new CachedImageEvents.SuccessEventArgs());
                    });
                }
                catch (Exception ex)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (Source == source) Error?.Invoke(this, new CachedImageEvents.ErrorEventArgs(ex));
                    });
                }
            });
        }
    }
}

/*
 * Gives every Xamarin.Forms WebView on Android a transparent native background, applied on each
 * element change, so whatever lies behind the view shows through areas the page leaves
 * transparent.
 */
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Xamarin.Forms.WebView), typeof(MibeNor.Droid.MyWebViewRenderer))]
namespace MibeNor.Droid
{
    class MyWebViewRenderer : WebViewRenderer
    {
        public MyWebViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
        }
    }
}

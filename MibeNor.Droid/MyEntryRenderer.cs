/*
 * Applies MyEntry options to the native Android text field once, when an element first attaches:
 * centre alignment, select-all on focus, a grey-tinted "entry" background, and black text for
 * disabled entries.
 */
using Android.Content;
using MibeNor.Classes.Static;
using MibeNor.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MibeNor.CustomViews.MyEntry), typeof(MibeNor.Droid.MyEntryRenderer))]
namespace MibeNor.Droid
{
    class MyEntryRenderer : EntryRenderer
    {
        public MyEntryRenderer(Context context) : base(context)
        {
            this.AutoPackage = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // When an old element is being replaced nothing is reapplied, so these settings come
            // only from the first element.
            if (e.OldElement != null) return;

            // Gravity is replaced with CenterHorizontal alone, dropping any vertical gravity the
            // base renderer set.
            if (e.NewElement.HorizontalTextAlignment == TextAlignment.Center)
                Control.Gravity = Android.Views.GravityFlags.CenterHorizontal;

            var entry = (MyEntry)e.NewElement;
            if (entry.SelectAllOnFocus)
            {
                Control.SetSelectAllOnFocus(true);
            }
            if (entry.HasGrayBackround)
            {
                Control.Background.SetColorFilter(Color.FromHex(Constants.FourthColor).ToAndroid(), Android.Graphics.PorterDuff.Mode.SrcAtop);
                Control.SetBackgroundResource(Resource.Drawable.entry);
            }

            // IsEnabled is read only here, so a later change to it does not alter the text colour.
            if (e.NewElement.IsEnabled == false)
            {
                Control.SetTextColor(Color.FromHex(Constants.BlackColor).ToAndroid());
            }
        }
    }
}

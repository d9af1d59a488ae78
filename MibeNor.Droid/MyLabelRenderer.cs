/*
 * Adds an optional underline and drop shadow to MyLabel on Android, read from the label's
 * properties once, when the first element attaches; later changes to them are not applied.
 */
using Android.Content;
using MibeNor.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MibeNor.CustomViews.MyLabel), typeof(MibeNor.Droid.MyLabelRenderer))]
namespace MibeNor.Droid
{
    class MyLabelRenderer : LabelRenderer
    {
        public MyLabelRenderer(Context context) : base(context ){}

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // When an old element is being replaced, the method returns before any styling.
            if (e.OldElement != null) return;

            var label = (MyLabel)e.NewElement;

            if (label.IsUnderline)
                UnderlineText();


            if (label.IsDropShadow)
                CreateShadowEffect(label);
        }

        

        private void CreateShadowEffect(MyLabel lbl)
        {
            // Blur radius and the x and y offsets are fixed at 5 pixels, so the shadow falls down
            // and to the right; only its colour comes from DropShadowColor.
            float radius = 5.0f;
            float dx = 5.0f, dy = 5.0f;
            Android.Graphics.Color shadowColor = lbl.DropShadowColor.ToAndroid();

            Control.SetShadowLayer(radius, dx, dy, shadowColor);
        }
        private void UnderlineText()
        {
            // Adds the underline flag to the paint flags already set.
            Control.PaintFlags |= Android.Graphics.PaintFlags.UnderlineText;
        }

    }
}

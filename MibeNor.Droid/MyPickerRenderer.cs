/*
 * Styles the native control of every MyPicker on Android with white hint text, text in
 * Constants.SecondaryColor, and the "entry" drawable as background.
 */
using Android.Content;
using Android.Graphics.Drawables;
using MibeNor.Classes.Static;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MibeNor.CustomViews.MyPicker), typeof(MibeNor.Droid.MyPickerRenderer))]
namespace MibeNor.Droid
{
    class MyPickerRenderer : PickerRenderer
    {
        public MyPickerRenderer(Context context) : base(context) { }
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            // The styling runs on every element change with an element on either side, not only on
            // the first attach.
            if (e.OldElement != null || e.NewElement != null)
            {
                Control.SetHintTextColor(Color.FromHex(Constants.WhiteColor).ToAndroid());
                Control.SetTextColor(Color.FromHex(Constants.SecondaryColor).ToAndroid());

                // The transparent drawable is assigned first and then replaced by the entry
                // resource, which is the background that remains.
                var editText = new GradientDrawable();
                editText.SetColor((int)Android.Graphics.Color.Transparent);
                Control.Background = editText;
                Control.SetBackgroundResource(Resource.Drawable.entry);
            }
        }
    }
}

/*
 * Renders every Xamarin.Forms DatePicker on Android with the standard renderer, then sets the
 * native text colour to Constants.SecondaryColor, converted from its hex string, each time the
 * element changes.
 */
using Android.Content;
using Android.Graphics.Drawables;
using MibeNor.Classes.Static;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Xamarin.Forms.DatePicker), typeof(MibeNor.Droid.MyDatePickerRenderer))]
namespace MibeNor.Droid
{
    class MyDatePickerRenderer : DatePickerRenderer
    {
        public MyDatePickerRenderer(Context context) : base(context)
        {}
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            Control.SetTextColor(Color.FromHex(Constants.SecondaryColor).ToAndroid());
        }
    }
}

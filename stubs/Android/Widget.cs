// Stand-in for Android.Widget (TextView, EditText, LinearLayout, FrameLayout, RelativeLayout,
// ProgressBar, Toast) and Android.Webkit.WebView: views keep what is set on them; a toast is shown on
// the phone (StandIn.Phone.Show("toast: ...")).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using StandIn;

namespace Android.Widget
{
    public partial class TextView : View
    {
        public TextView(Context context) : base(context) { TextSize = 14 * Phone.Density; }

        public string Text { get; set; } = "";
        public GravityFlags Gravity { get; set; }
        public int CurrentTextColor { get; private set; } = unchecked((int)0xDE000000);
        public int CurrentHintTextColor { get; private set; } = unchecked((int)0x61000000);
        public float TextSize { get; private set; } // in pixels
        public float ShadowRadius { get; private set; }
        public float ShadowDx { get; private set; }
        public float ShadowDy { get; private set; }
        public int ShadowColor { get; private set; }
        public PaintFlags PaintFlags { get; set; }

        public void SetTextColor(Color color) => CurrentTextColor = (int)color;
        public void SetHintTextColor(Color color) => CurrentHintTextColor = (int)color;

        /// <summary>
        /// Px is kept as given and every other unit is multiplied by the density, unlike Android,
        /// which applies the user's font scale for Sp and converts Pt, In and Mm by physical size.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) =>
            TextSize = unit == ComplexUnitType.Px ? size : size * Phone.Density;

        public void SetShadowLayer(float radius, float dx, float dy, Color color)
        {
            ShadowRadius = radius;
            ShadowDx = dx;
            ShadowDy = dy;
            ShadowColor = (int)color;
        }
    }

    public partial class EditText : TextView
    {
        // An edit text starts with the theme's underline background.
        public EditText(Context context) : base(context) { Background = new Drawable(); }

        public bool SelectAllOnFocus { get; private set; }

        public void SetSelectAllOnFocus(bool selectAllOnFocus) => SelectAllOnFocus = selectAllOnFocus;
    }

    public partial class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public partial class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public partial class Toast
    {
        public Toast(Context context) { }

        public View View { get; set; }
        public ToastLength Duration { get; set; }

        // Shows the texts of the TextViews inside View.
        public void Show()
        {
            // Duration is never read here; the texts reach the phone as one line however long the
            // toast was meant to last.
            if (View == null) throw new InvalidOperationException("setView must have been called");
            var texts = new List<string>();
            Collect(View, texts);
            Phone.Show("toast: " + string.Join(" ", texts));
        }

        static void Collect(View view, List<string> texts)
        {
            if (view is TextView text) texts.Add(text.Text);
            if (view is ViewGroup group)
                foreach (var child in group.Children) Collect(child, texts);
        }
    }
}

namespace Android.Webkit
{
    public partial class WebView : View
    {
        public WebView(Context context) : base(context) { }
    }
}

// Stand-in for Xam.Forms.QRCode (the QRCode view): only the members this app sets. It holds its values;
// the phone stand-in prints Content.
using Xamarin.Forms;

namespace Xam.Forms
{
    /// <summary>
    /// Holds the code's text, its error-correction level, defaulting to M, and its colour,
    /// defaulting to black, as bindable properties.
    /// </summary>
    public enum ErrorCorrectionLevel { L, M, Q, H }

    public class QRCode : View
    {
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(string), typeof(QRCode), null);

        public static readonly BindableProperty LevelProperty =
            BindableProperty.Create(nameof(Level), typeof(ErrorCorrectionLevel), typeof(QRCode), ErrorCorrectionLevel.M);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(QRCode), Color.Black);

        public string Content
        {
            get => (string)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public ErrorCorrectionLevel Level
        {
            get => (ErrorCorrectionLevel)GetValue(LevelProperty);
            set => SetValue(LevelProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }
    }
}

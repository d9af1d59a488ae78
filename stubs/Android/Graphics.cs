// Stand-in for Android.Graphics (Color, PaintFlags, PorterDuff.Mode, Bitmap, BitmapFactory) and
// Android.Graphics.Drawables (Drawable, ColorDrawable, GradientDrawable). Drawables keep what is set on
// them; a Bitmap holds the encoded image bytes.
using System.IO;
using System.Linq;
using Android.Graphics.Drawables;

namespace Android.Graphics
{
    public partial struct Color
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }
        public Color(byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Transparent => new Color(0);

        public static explicit operator int(Color color) => color.argb;

        public override string ToString() => "#" + ((uint)argb).ToString("X8");
    }

    [System.Flags]
    public enum PaintFlags
    {
        UnderlineText = 8,
    }

    public partial class PorterDuff
    {
        public partial class Mode
        {
            public static readonly Mode SrcAtop = new Mode("SRC_ATOP");

            readonly string name;
            Mode(string name) { this.name = name; }
            public override string ToString() => name;
        }
    }

    // An image as its encoded bytes.
    public partial class Bitmap
    {
        internal Bitmap(byte[] data) { Data = data; }
        public byte[] Data { get; }
    }

    public static partial class BitmapFactory
    {
        static readonly byte[][] Signatures =
        {
            new byte[] { 0x89, 0x50, 0x4E, 0x47 }, // PNG
            new byte[] { 0xFF, 0xD8, 0xFF },       // JPEG
            new byte[] { 0x47, 0x49, 0x46, 0x38 }, // GIF
            new byte[] { 0x42, 0x4D },             // BMP
            new byte[] { 0x52, 0x49, 0x46, 0x46 }, // RIFF (WebP)
        };

        // Null when the stream holds no image it can decode (empty, or not an image).
        public static Bitmap DecodeStream(Stream stream)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            byte[] data = buffer.ToArray();
            bool image = Signatures.Any(s => data.Length > s.Length && data.Take(s.Length).SequenceEqual(s));
            return image ? new Bitmap(data) : null;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public partial class Drawable
    {
        public Drawable() { }
        internal Drawable(int resourceId) { ResourceId = resourceId; }

        // The drawable resource it came from (0 when made in code).
        public int ResourceId { get; }
        public Color? FilterColor { get; private set; }
        public PorterDuff.Mode FilterMode { get; private set; }

        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            FilterColor = color;
            FilterMode = mode;
        }
    }

    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; }
    }

    public partial class GradientDrawable : Drawable
    {
        public Color Color { get; private set; }
        public void SetColor(int argb) => Color = new Color(argb);
    }
}

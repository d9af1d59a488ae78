// The class the Android build generates from Resources/ (aapt's R), written here with just the
// resources the code uses, since no Android toolchain runs in this build.
namespace MibeNor.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int entry = 0x7f020000;
            public const int ic_stat_notify_icon = 0x7f020001;
            public const int icon = 0x7f020002;
            public const int toast_frame = 0x7f020003;
        }

        public partial class Id
        {
            public const int infoSnippet = 0x7f050000;
            public const int infoTitle = 0x7f050001;
            public const int progressBar = 0x7f050002;
        }

        public partial class Layout
        {
            public const int MyMapInfoWindow = 0x7f030000;
            public const int Tabbar = 0x7f030001;
            public const int Toolbar = 0x7f030002;
        }
    }
}

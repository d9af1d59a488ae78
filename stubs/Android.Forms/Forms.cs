// Stand-in for Xamarin.Forms.Platform.Android's Forms.SetFlags/Init and ExportRendererAttribute, and for
// Xamarin.Forms.Maps.Android's FormsMaps.Init: Init puts a platform under the served Xamarin.Forms core
// (Device.PlatformServices on the phone's UI thread, Device.Info from the phone's screen, the renderer and
// DependencyService registrations over the loaded assemblies, an ISystemResourcesProvider).
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using StandIn;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static bool flagsSet, initialized;

        internal static Context Current { get; private set; }

        public static void SetFlags(params string[] flags)
        {
            if (flagsSet) return;
            flagsSet = true;
            Device.SetFlags(flags);
        }

        public static void Init(Context activity, Bundle bundle)
        {
            Current = activity;
            foreach (var name in activity.GetType().Assembly.GetReferencedAssemblies()) Assembly.Load(name);
            Phone.RunOnUiThread = Ui.Post;
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            if (initialized) return;
            initialized = true;
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
        }

        class PlatformServices : IPlatformServices
        {
            static readonly HttpClient http = new HttpClient();

            public bool IsInvokeRequired => !Ui.IsUiThread;
            /// <summary>
            /// Always Light in this stub, while Xamarin.Forms on Android reads the theme from the
            /// device's night-mode configuration.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;
            public void BeginInvokeOnMainThread(Action action) => Ui.Post(action);
            public Ticker CreateTicker() => new NoTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
            public Color GetNamedColor(string name) => Color.Default;
            /// <summary>
            /// Always reports a zero size, while Xamarin.Forms on Android measures the element's
            /// native view, so layouts that rely on measured native sizes get zero here.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);
            public IIsolatedStorageFile GetUserStoreForApplication() => new UserStore();
            public void QuitApplication() => (Current as Activity)?.Finish();

            // As on Android: ACTION_VIEW in a new task; a URI no app handles throws.
            public void OpenUriAction(Uri uri)
            {
                var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString()));
                intent.SetFlags(ActivityFlags.NewTask);
                Current.StartActivity(intent);
            }

            // Sizes in sp of the device default text appearances.
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 18;
                    case NamedSize.Large: return 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Caption: return 12;
                    case NamedSize.Header: return 96;
                    case NamedSize.Title: return 24;
                    case NamedSize.Subtitle: return 16;
                    default:
                        return typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType) ? 18 : 14;
                }
            }

            // Repeats on the UI thread while the callback returns true.
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => Ui.Post(() =>
                {
                    if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else timer.Dispose();
                }), null, interval, Timeout.InfiniteTimeSpan);
            }
        }

        // The app's private files folder.
        class UserStore : IIsolatedStorageFile
        {
            static readonly string root = Directory.CreateDirectory(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "files")).FullName;

            static string At(string path) => Path.Combine(root, path);
            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(At(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(At(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(At(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(At(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(At(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(At(path), mode, access, share));
        }

        // Animations jump to their end.
        class NoTicker : Ticker
        {
            public override bool SystemEnabled => false;
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }

        class PhoneInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(Phone.WidthPixels, Phone.HeightPixels);
            public override Size ScaledScreenSize => new Size(Phone.WidthPixels / Phone.Density, Phone.HeightPixels / Phone.Density);
            public override double ScalingFactor => Phone.Density;
        }

        class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// An empty dictionary in this stub, while the Android platform supplies the system
            /// styles such as Device.Styles.BodyStyle, so those style keys resolve to nothing here.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin
{
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Only sets the flag, while Xamarin.Forms.Maps on Android also initializes the Google Maps
        /// SDK here.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle) => IsInitialized = true;
    }
}

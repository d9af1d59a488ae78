// Stand-in for the Android halves of Rg.Plugins.Popup (Popup.Init/SendBackPressed), FFImageLoading
// (CachedImageRenderer.Init), Plugin.CurrentActivity, Plugin.Permissions (PermissionsImplementation),
// Plugin.Connectivity and Plugin.Geolocator (answered from the phone's state) and XLabs.Platform
// (AndroidDevice, the StartActivity/AddAttachments extensions).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Plugin.CurrentActivity;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Services;
using StandIn;
using AndroidPermission = Android.Content.PM.Permission;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context, Bundle bundle) { }

        // The top popup gets the back press (and closes unless it handles it); with none, the handler runs.
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }
            if (!popup.SendBackButtonPressed()) Ui.Post(() => PopupNavigation.Instance.PopAsync());
            return true;
        }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer) { }
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivity();

        class CurrentActivity : ICurrentActivity
        {
            public Activity Activity { get; set; }

            // Also puts the phone's implementations behind the cross-platform plugins.
            public void Init(Activity activity, Bundle bundle)
            {
                Activity = activity;
                CrossConnectivity.Implementation ??= new PhoneConnectivity();
                CrossPermissions.Implementation ??= PermissionsImplementation.Current;
                CrossGeolocator.Implementation ??= new PhoneGeolocator();
            }
        }

        class PhoneConnectivity : IConnectivity
        {
            public bool IsConnected => Phone.NetworkConnected;
            /// <summary>
            /// Adding or removing handlers does nothing, so ConnectivityChanged never fires, while
            /// the plugin raises it when the network state changes; IsConnected still follows the
            /// phone.
            /// </summary>
            public event ConnectivityChangedEventHandler ConnectivityChanged { add { } remove { } }
        }

        // Available with a location permission, enabled with the phone's location setting on.
        class PhoneGeolocator : IGeolocator
        {
            public bool IsGeolocationAvailable => PermissionsImplementation.Status(Permission.Location) == PermissionStatus.Granted;
            public bool IsGeolocationEnabled => Phone.LocationOn;
            public double DesiredAccuracy { get; set; } = 100;

            Position Fix => IsGeolocationAvailable && IsGeolocationEnabled && Phone.Latitude != null && Phone.Longitude != null
                ? new Position(Phone.Latitude.Value, Phone.Longitude.Value) : null;

            public Task<Position> GetLastKnownLocationAsync() => Task.FromResult(Fix);

            /// <summary>
            /// Polls every 100 ms until a fix exists and throws TaskCanceledException after the
            /// timeout, which is one minute by default. includeHeading and DesiredAccuracy are not
            /// used, and the Position holds only latitude and longitude, unlike the plugin, which
            /// also fills accuracy and timestamp.
            /// </summary>
            public async Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
            {
                var end = DateTime.UtcNow + (timeout ?? TimeSpan.FromMinutes(1));
                while (Fix == null)
                {
                    if (DateTime.UtcNow > end) throw new TaskCanceledException("No location fix");
                    await Task.Delay(100, token ?? CancellationToken.None);
                }
                return Fix;
            }
        }
    }
}

namespace Plugin.Permissions
{
    // Asks for the manifest-declared Android permissions behind a plugin permission (request code 25).
    public class PermissionsImplementation : IPermissions
    {
        const int RequestCode = 25;
        static readonly string[] LocationNames = { "android.permission.ACCESS_COARSE_LOCATION", "android.permission.ACCESS_FINE_LOCATION" };
        static string[] declared;
        readonly HashSet<string> deniedBefore = new HashSet<string>();
        TaskCompletionSource<Dictionary<Permission, PermissionStatus>> request;
        Dictionary<Permission, PermissionStatus> results;

        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        static Context Context => CrossCurrentActivity.Current.Activity ?? Application.Context;

        static string[] Names(Permission permission)
        {
            if (declared == null)
            {
                var path = Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml");
                XNamespace android = "http://schemas.android.com/apk/res/android";
                declared = File.Exists(path)
                    ? XDocument.Load(path).Descendants("uses-permission").Select(e => (string)e.Attribute(android + "name")).ToArray()
                    : new string[0];
            }
            // Only Location maps to Android permission names, and only to those the manifest
            // declares, so every other permission gets Unknown here and is never requested, unlike
            // the plugin, which maps each one to its manifest permissions.
            return permission == Permission.Location ? LocationNames.Where(declared.Contains).ToArray() : new string[0];
        }

        internal static PermissionStatus Status(Permission permission)
        {
            var names = Names(permission);
            if (names.Length == 0) return PermissionStatus.Unknown;
            return names.All(n => Context.CheckSelfPermission(n) == AndroidPermission.Granted) ? PermissionStatus.Granted : PermissionStatus.Denied;
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) => Task.FromResult(Status(permission));

        // True once the user has denied it before (Android's shouldShowRequestPermissionRationale).
        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) =>
            Task.FromResult(Names(permission).Any(deniedBefore.Contains));

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            request?.TrySetCanceled();
            results = new Dictionary<Permission, PermissionStatus>();
            var names = new List<string>();
            foreach (var permission in permissions)
            {
                var status = Status(permission);
                if (status == PermissionStatus.Granted || status == PermissionStatus.Unknown) results[permission] = status;
                else names.AddRange(Names(permission));
            }
            if (names.Count == 0) return Task.FromResult(results);
            request = new TaskCompletionSource<Dictionary<Permission, PermissionStatus>>();
            CrossCurrentActivity.Current.Activity.RequestPermissions(names.ToArray(), RequestCode);
            return request.Task;
        }

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, AndroidPermission[] grantResults)
        {
            if (requestCode != RequestCode || request == null) return;
            for (int i = 0; i < permissions.Length; i++)
            {
                bool granted = grantResults[i] == AndroidPermission.Granted;
                if (granted) deniedBefore.Remove(permissions[i]); else deniedBefore.Add(permissions[i]);
                if (LocationNames.Contains(permissions[i]) && !results.ContainsKey(Permission.Location))
                    results[Permission.Location] = granted ? PermissionStatus.Granted : PermissionStatus.Denied;
            }
            var done = request;
            request = null;
            done.TrySetResult(results);
        }
    }
}

namespace XLabs.Platform.Device
{
    public class AndroidDevice : IDevice
    {
        public static IDevice CurrentDevice { get; } = new AndroidDevice();

        public IDisplay Display { get; } = new PhoneDisplay();

        class PhoneDisplay : IDisplay
        {
            public int Width => Phone.WidthPixels;
            public int Height => Phone.HeightPixels;
            public double Scale => Phone.Density;
        }
    }
}

namespace XLabs.Platform
{
    public static class ObjectExtensions
    {
        // A Context starts it; anything else starts it in a new task from the application context.
        public static void StartActivity(this object o, Intent intent)
        {
            if (o is Context context)
            {
                context.StartActivity(intent);
                return;
            }
            intent.SetFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }
    }

    public static class IntentExtensions
    {
        public static void AddAttachments(this Intent intent, IEnumerable<string> attachments)
        {
            if (attachments == null || !attachments.Any())
            {
                Console.Error.WriteLine("Intent.AddAttachments: No attachments to attach.");
                return;
            }
            intent.PutExtra(Intent.ExtraStream, attachments.Select(a => "file://" + Path.GetFullPath(a)).ToArray());
        }
    }
}

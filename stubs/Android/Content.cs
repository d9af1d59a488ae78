// Stand-in for Android.Content (Context, Intent), Android.Content.PM (PackageManager, permissions,
// activity attribute enums) and Android.Net.Uri: only the members the app and the Forms platform call.
// Starting an intent goes to the phone (StandIn.Phone): activities are launched by the host, web/tel/
// mail/geo links are "opened", mail drafts are shown, and other schemes have no app to handle them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.Content
{
    public partial class Context
    {
        public const string NotificationService = "notification", LayoutInflaterService = "layout_inflater";

        LayoutInflater inflater;

        public virtual object GetSystemService(string name)
        {
            switch (name)
            {
                case NotificationService: return NotificationManager.FromContext(this);
                case LayoutInflaterService: return inflater ??= new LayoutInflater(this);
                // Any other name gives null here, even for services Android does provide, such as
                // the location or connectivity service.
                default: return null;
            }
        }

        public virtual void StartActivity(Intent intent)
        {
            if (intent.ComponentType != null)
            {
                if (Phone.LaunchActivity == null)
                    throw new ActivityNotFoundException("No host to launch " + intent.ComponentType.Name);
                Phone.LaunchActivity(intent);
                return;
            }
            switch (intent.Action)
            {
                case Intent.ActionView:
                    string scheme = intent.Data?.Scheme?.ToLowerInvariant();
                    if (scheme == "http" || scheme == "https" || scheme == "tel" || scheme == "mailto" || scheme == "geo")
                    {
                        Phone.Show("opened: " + intent.Data);
                        return;
                    }
                    break;
                case Intent.ActionSend:
                case Intent.ActionSendMultiple:
                    string line = "mail draft: to=" + Join(intent.Extras?.Get(Intent.ExtraEmail));
                    if (intent.HasExtra(Intent.ExtraCc)) line += " cc=" + Join(intent.Extras.Get(Intent.ExtraCc));
                    if (intent.HasExtra(Intent.ExtraBcc)) line += " bcc=" + Join(intent.Extras.Get(Intent.ExtraBcc));
                    line += " subject=" + Join(intent.Extras?.Get(Intent.ExtraSubject));
                    line += " text=" + Join(intent.Extras?.Get(Intent.ExtraText));
                    if (intent.HasExtra(Intent.ExtraStream)) line += " attachments=" + Join(intent.Extras.Get(Intent.ExtraStream));
                    Phone.Show(line.Replace("\r", "").Replace("\n", "\\n"));
                    return;
            }
            throw new ActivityNotFoundException("No Activity found to handle " + intent);
        }

        static string Join(object value)
        {
            if (value == null) return "";
            if (value is string s) return s;
            if (value is System.Collections.IEnumerable list)
                return string.Join(",", list.Cast<object>().Select(o => o?.ToString() ?? ""));
            return value.ToString();
        }

        public string PackageName => AppManifest.Package;

        public PackageManager PackageManager => PackageManager.Instance;

        /// <summary>
        /// At every SDK level any permission name is treated alike, whether the manifest declares
        /// it or not. Android reports a permission the manifest does not declare as denied.
        /// </summary>
        public Permission CheckSelfPermission(string permission)
        {
            if (Phone.SdkInt < 23) return Permission.Granted; // before Android 6 permissions are granted at install
            lock (Phone.GrantedPermissions)
                return Phone.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }

    public partial class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraBcc = "android.intent.extra.BCC";
        public const string ExtraStream = "android.intent.extra.STREAM";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type activityType) { ComponentType = activityType; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public Type ComponentType { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }

        // Null until an extra is put.
        public Bundle Extras { get; private set; }

        public bool HasExtra(string name) => Extras != null && Extras.ContainsKey(name);
        public string GetStringExtra(string name) => Extras?.GetString(name);

        public Intent PutExtra(string name, string value) { PutAny(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { PutAny(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) { PutAny(name, value); return this; }

        void PutAny(string name, object value)
        {
            Extras ??= new Bundle();
            Extras.Put(name, value);
        }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent SetType(string type) { Type = type; return this; }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (Flags != 0) parts.Add("flg=0x" + ((int)Flags).ToString("x"));
            if (ComponentType != null) parts.Add("cmp=" + ComponentType.Name);
            if (Extras != null) parts.Add("(has extras)");
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        NewTask = 0x10000000,
    }

    public partial class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    // The app's manifest (Properties/AndroidManifest.xml next to the program), read once.
    static class AppManifest
    {
        public static readonly string Package = "com.mibenor.app";
        public static readonly string VersionName = "1.0";

        static AppManifest()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml");
            if (!File.Exists(path)) return;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var root = XDocument.Load(path).Root;
            Package = (string)root.Attribute("package") ?? Package;
            VersionName = (string)root.Attribute(android + "versionName") ?? VersionName;
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0,
        Denied = -1,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
    }

    public partial class PackageManager
    {
        internal static readonly PackageManager Instance = new PackageManager();

        // Only the app itself is installed as far as the app can see.
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != AppManifest.Package) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = AppManifest.Package, VersionName = AppManifest.VersionName };
        }

        public partial class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }

    public partial class PackageInfo
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }
}

namespace Android.Net
{
    public partial class Uri
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        // The part before the first ':' when it is a valid scheme, else null.
        public string Scheme
        {
            get
            {
                int colon = text.IndexOf(':');
                if (colon <= 0) return null;
                string scheme = text.Substring(0, colon);
                bool valid = char.IsLetter(scheme[0]) && scheme.All(c => char.IsLetterOrDigit(c) || c == '+' || c == '-' || c == '.');
                return valid ? scheme : null;
            }
        }

        public override string ToString() => text;
    }
}

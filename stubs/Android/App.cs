// Stand-in for Android.App: Activity, Application, Service, PendingIntent, NotificationManager,
// Notification, NotificationChannel and the manifest attributes — only what the app and the Forms
// platform call. Permission and location prompts go to the phone (StandIn.Phone.Prompt); posted
// notifications land in StandIn.Phone.Notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.App
{
    public partial class Activity : Context
    {
        View content;

        // Never null for a launched activity.
        public Intent Intent { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        // Stand-in hook: the host "launches" the activity by calling this.
        public void PerformCreate(Bundle savedInstanceState)
        {
            Intent ??= new Intent("android.intent.action.MAIN") { ComponentType = GetType() };
            Application.Context = this;
            OnCreate(savedInstanceState);
        }

        public virtual void OnBackPressed() => Finish();

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// Only marks the activity as finishing and prints a line. Android would go on to call
        /// OnPause, OnStop and OnDestroy, but no such callback follows here.
        /// </summary>
        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Phone.Show("finished: " + GetType().Name);
        }

        public void RunOnUiThread(Action action) => Phone.RunOnUiThread(action);

        public virtual void SetContentView(View view) { content = view; }

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.From(this).Inflate(layoutResID, null));

        // Null unless a view with that id was set as content.
        public View FindViewById(int id) => content?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        internal void DispatchActivityResult(int requestCode, Result resultCode, Intent data)
            => Phone.RunOnUiThread(() => OnActivityResult(requestCode, resultCode, data));

        // Permissions already granted are answered at once; the rest go to the phone's permission prompt.
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var pending = permissions.Where(p => CheckSelfPermission(p) != Permission.Granted).Distinct().ToArray();
            if (pending.Length == 0)
            {
                var all = permissions.Select(p => Permission.Granted).ToArray();
                Phone.RunOnUiThread(() => OnRequestPermissionsResult(requestCode, permissions, all));
                return;
            }
            string label = (GetType().GetCustomAttributes(typeof(ActivityAttribute), true).FirstOrDefault() as ActivityAttribute)?.Label ?? GetType().Name;
            string what = string.Join(" and ", pending.Select(Describe).Distinct());
            // One yes-or-no answer grants or denies every pending permission together. Android
            // asks once per permission group, so there some can be granted while others are
            // denied.
            Phone.Ask("Allow " + label + " to " + what + "? (" + string.Join(", ", pending) + ")", allow =>
            {
                lock (Phone.GrantedPermissions)
                    foreach (var p in pending)
                        if (allow) Phone.GrantedPermissions.Add(p); else Phone.GrantedPermissions.Remove(p);
                var results = permissions.Select(p => CheckSelfPermission(p)).ToArray();
                Phone.RunOnUiThread(() => OnRequestPermissionsResult(requestCode, permissions, results));
            });
        }

        static string Describe(string permission)
        {
            switch (permission)
            {
                case "android.permission.ACCESS_FINE_LOCATION":
                case "android.permission.ACCESS_COARSE_LOCATION":
                    return "access this device's location";
                case "android.permission.CAMERA":
                    return "take pictures and record video";
                case "android.permission.READ_EXTERNAL_STORAGE":
                case "android.permission.WRITE_EXTERNAL_STORAGE":
                    return "access photos, media, and files on your device";
                default:
                    return "use " + permission.Substring(permission.LastIndexOf('.') + 1);
            }
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public partial class Application : Context
    {
        // The launched activity (set by Activity.PerformCreate).
        public static Context Context { get; set; }
    }

    public partial class Service : Context { }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        UpdateCurrent = 0x08000000,
    }

    // As on a phone: asking again for an equal intent (action, data, type, component; extras do not
    // count) with the same request code returns the live PendingIntent, with its first intent and extras.
    // With UpdateCurrent it is kept but carries the new intent's extras. A OneShot one is gone once sent.
    public partial class PendingIntent
    {
        static readonly List<PendingIntent> live = new List<PendingIntent>();
        bool canceled;

        public Context Context { get; private set; }
        public int RequestCode { get; private set; }
        public Intent Intent { get; private set; }
        public PendingIntentFlags Flags { get; private set; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (live)
            {
                var same = live.FirstOrDefault(p => p.RequestCode == requestCode && FilterEquals(p.Intent, intent));
                if (same != null && (flags & PendingIntentFlags.UpdateCurrent) != 0) same.Intent = intent;
                if (same != null) return same;
                var created = new PendingIntent { Context = context, RequestCode = requestCode, Intent = intent, Flags = flags };
                live.Add(created);
                return created;
            }
        }

        static bool FilterEquals(Intent a, Intent b) =>
            a.Action == b.Action && a.Data?.ToString() == b.Data?.ToString() && a.Type == b.Type && a.ComponentType == b.ComponentType;

        // What the phone does when the user taps the notification holding it.
        public void Send()
        {
            lock (live)
            {
                if (canceled) throw new CanceledException();
                if ((Flags & PendingIntentFlags.OneShot) != 0)
                {
                    canceled = true;
                    live.Remove(this);
                }
            }
            Context.StartActivity(Intent);
        }

        public partial class CanceledException : Exception { }
    }

    public enum NotificationImportance
    {
        Max = 5,
    }

    public enum NotificationPriority
    {
        Max = 2,
    }

    public enum NotificationVisibility
    {
        Public = 1,
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
        Vibrate = 2,
    }

    public partial class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; set; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    // Built by NotificationCompat.Builder; keeps every value set.
    public partial class Notification
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public int SmallIcon { get; internal set; }
        public int Color { get; internal set; }
        public int Priority { get; internal set; }
        public int Visibility { get; internal set; }
        public int Defaults { get; internal set; }
        public bool ShowWhen { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public Android.Support.V4.App.NotificationCompat.Style Style { get; internal set; }
        public Bitmap LargeIcon { get; internal set; }
        public DateTime When { get; internal set; }
    }

    // One per phone. From Android 8 (SDK 26) a notification whose channel was not created is not shown.
    public partial class NotificationManager
    {
        static readonly NotificationManager phone = new NotificationManager();
        readonly List<NotificationChannel> channels = new List<NotificationChannel>();

        public static NotificationManager FromContext(Context context) => phone;

        // Creating an existing channel again only updates its name and description.
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (channels)
            {
                var existing = channels.FirstOrDefault(c => c.Id == channel.Id);
                if (existing == null) { channels.Add(channel); return; }
                // An existing channel's importance is never changed here. Android also lowers it
                // when the new importance is lower and the user has not edited the channel.
                existing.Name = channel.Name;
                existing.Description = channel.Description;
            }
        }

        public void Notify(int id, Notification notification)
        {
            if (Phone.SdkInt >= 26)
            {
                bool hasChannel;
                lock (channels) hasChannel = channels.Any(c => c.Id == notification.ChannelId);
                if (!hasChannel)
                {
                    Console.Error.WriteLine("notification " + id + " not posted: no channel \"" + notification.ChannelId + "\"");
                    return;
                }
            }
            var style = notification.Style;
            var posted = new PostedNotification
            {
                Id = id,
                Channel = notification.ChannelId,
                Title = notification.Title,
                Text = notification.Text,
                BigText = (style as Android.Support.V4.App.NotificationCompat.BigTextStyle)?.Text,
                HasPicture = (style as Android.Support.V4.App.NotificationCompat.BigPictureStyle)?.Picture != null,
                ContentIntent = notification.ContentIntent,
                Notification = notification,
            };
            lock (Phone.Notifications)
            {
                Phone.Notifications.RemoveAll(n => n.Id == id);
                Phone.Notifications.Add(posted);
            }
            Phone.Show("notification: " + notification.Title + " — " + notification.Text);
        }
    }
}

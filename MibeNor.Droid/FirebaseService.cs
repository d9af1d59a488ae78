/*
 * Receives Firebase Cloud Messaging events on Android. Each new token is stored on MainActivity,
 * broadcast through MessagingCenter, and registered with an Azure Notification Hub under the app's
 * subscription tags, as both a native and a template registration. Each incoming data message with
 * a "message" entry is parsed as JSON into an AzureNotification. That notification is shown
 * locally, and its tap intent reopens MainActivity carrying NotificationId, PublicUrl and
 * InAppUrl, the extras MainActivity.OnCreate reads back. The notification can carry a large icon
 * downloaded from a URL, and then either a big-text or a big-picture style.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Firebase.Messaging;
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using Xamarin.Forms;

namespace MibeNor.Droid
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class FirebaseService : FirebaseMessagingService
    {
        public override void OnNewToken(string token)
        {
            MainActivity.FCMRegistrationToken = token;
            // Subscribers of Constants.TokenRegistered receive the token string itself as the
            // message sender.
            Xamarin.Forms.MessagingCenter.Send(token, Constants.TokenRegistered);
            SendRegistrationTokenToAzureNotificationHub(token);
        }

        void SendRegistrationTokenToAzureNotificationHub(string token)
        {
            // A failure during hub registration is reported as a handled error, so "TagsRegistered"
            // is sent only when both the native and the template registrations succeed.
            try
            {
                //INSERT YOUR HUB INFO HERE
                var hub = new WindowsAzure.Messaging.NotificationHub(Constants.NotificationHubName, "Endpoint=sb://your-namespace.servicebus.windows.net/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=YOUR_SHARED_ACCESS_KEY", this);
                // Registers the FCM token as a native registration tagged with
                // Constants.SubscriptionTags.
                var registration = hub.Register(token, Constants.SubscriptionTags);
                // The template registration reuses the PNS handle returned by the native
                // registration, so it has to come after it; both use the same tags.
                hub.RegisterTemplate(registration.PNSHandle, "defaultTemplate", Constants.FCMTemplateBody, Constants.SubscriptionTags);
                // The tag list itself is sent as the sender of the TagsRegistered message.
                Xamarin.Forms.MessagingCenter.Send(Constants.SubscriptionTags, Constants.TagsRegistered);
            }
            catch (Exception e)
            {
                // The token stays stored on MainActivity and broadcast even when the hub
                // registration fails.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(e);
            }
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);

            // Only data messages with a "message" key lead to a notification; any other message is
            // ignored after the base call.
            AzureNotification azureNotification = ParseJsonData(message);
            if (azureNotification != null)
            {
                SendLocalNotification(azureNotification);
            }
        }

        // Returns null when the data has no "message" key. Otherwise each field stays at its
        // default for every JSON key that is absent. A "message" value that is not valid JSON
        // makes the JSONObject constructor throw, and this method does not catch it.
        AzureNotification ParseJsonData(RemoteMessage rm)
        {
            AzureNotification azureNotification = null;

            if (rm.Data.ContainsKey("message"))
            {
                azureNotification = new AzureNotification();

                string message = rm.Data["message"];
                var json = new Org.Json.JSONObject(message);

                if (json.Has("title"))
                {
                    azureNotification.Title = json.GetString("title");
                }
                if (json.Has("body"))
                {
                    azureNotification.Message = json.GetString("body");
                }
                if (json.Has("largeIcon"))
                {
                    azureNotification.LargeIcon = json.GetString("largeIcon");
                }
                if (json.Has("hasBigPicture"))
                {
                    var hasBigPicture = json.GetString("hasBigPicture");
                    // Only the string "yes", in any letter case, turns the big picture on: "Yes"
                    // gives true, while "true" or "1" leaves HasBigPicture false.
                    if (!string.IsNullOrWhiteSpace(hasBigPicture) && hasBigPicture.Equals("yes", StringComparison.OrdinalIgnoreCase))
                    {
                        azureNotification.HasBigPicture = true;
                    }
                }
                if (json.Has("bigText"))
                {
                    azureNotification.BigText = json.GetString("bigText");
                }
                if (json.Has("notificationId"))
                {
                    azureNotification.NotificationId = json.GetString("notificationId");
                }
                if (json.Has("publicUrl"))
                {
                    azureNotification.PublicUrl = json.GetString("publicUrl");
                }
                if (json.Has("inAppUrl"))
                {
                    azureNotification.InAppUrl = json.GetString("inAppUrl");
                }
            }

            return azureNotification;
        }

        void SendLocalNotification(AzureNotification notification)
        {
            var intent = new Intent(this, typeof(MainActivity));
            // With ClearTop, any activities above an existing MainActivity in the task are closed.
            intent.AddFlags(ActivityFlags.ClearTop);

            // These three keys match the ones MainActivity.OnCreate reads back when the
            // notification is tapped.
            intent.PutExtra("NotificationId", notification.NotificationId);
            intent.PutExtra("PublicUrl", notification.PublicUrl);
            intent.PutExtra("InAppUrl", notification.InAppUrl);

            // Request code 0 and OneShot mean the intent can be sent only once; each new
            // notification reuses the same request code, so UpdateCurrent puts in its extras.
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);

            //BUILD LARGE ICON BITMAP
            Android.Graphics.Bitmap largeIconBitmap = null;
            Java.Net.HttpURLConnection connection = null;
            // The flag starts true only for a non-blank URL and is reset if the download throws.
            // The icon and big-picture branches below depend on it.
            bool hasLargeIcon = !string.IsNullOrWhiteSpace(notification.LargeIcon);
            if (hasLargeIcon)
            {
                try
                {
                    var url = new Java.Net.URL(notification.LargeIcon);
                    // The cast expects an HTTP connection; any other URL scheme throws here, and
                    // the catch then turns the icon off.
                    connection = (Java.Net.HttpURLConnection)url.OpenConnection();
                    connection.DoInput = true;
                    connection.Connect();
                    using var inputStream = connection.InputStream;
                    largeIconBitmap = Android.Graphics.BitmapFactory.DecodeStream(inputStream);
                }
                catch
                {
                    hasLargeIcon = false;
                }
                finally
                {
                    // Runs on success and failure alike; connection stays null if creating the URL
                    // or opening the connection threw first.
                    connection?.Disconnect();
                }
            }

            //BUILD NOTIFICATION
            var notificationBuilder = new NotificationCompat.Builder(this)
                .SetContentTitle(notification.Title)
                .SetSmallIcon(Resource.Drawable.ic_stat_notify_icon)
                .SetColor(0xF37B2F)
                .SetContentText(notification.Message)
                .SetPriority((int)NotificationPriority.Max)
                .SetVisibility((int)NotificationVisibility.Public)
                .SetDefaults(((int)NotificationDefaults.Vibrate | (int)NotificationDefaults.Sound))
                .SetShowWhen(true)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent);

            //BIG TEXT IF SPECIFIED, ELSE TRY BIG PICTURE
            var bigText = string.IsNullOrWhiteSpace(notification.BigText) ? "" : notification.BigText + "\n\n";
            // bigText is either empty or the text followed by two line breaks, so this test holds
            // exactly when BigText is non-blank.
            if (!string.IsNullOrWhiteSpace(bigText))
            {
                var bigTextStyle = new NotificationCompat.BigTextStyle();
                bigTextStyle.BigText(bigText);
                notificationBuilder.SetStyle(bigTextStyle);
            }

            // The large icon is set whether or not a big-text style was chosen above.
            if (hasLargeIcon)
            {
                notificationBuilder.SetLargeIcon(largeIconBitmap);

                //IF NO BIG TEXT AND HAS BIG PICTURE THEN DISPLAY BIG PICTURE
                if (string.IsNullOrWhiteSpace(notification.BigText) && notification.HasBigPicture)
                {
                    // Big picture is used only with no big text, HasBigPicture set and a
                    // downloaded icon; the same bitmap serves as the picture.
                    var bigPictureStyle = new NotificationCompat.BigPictureStyle();
                    bigPictureStyle.BigPicture(largeIconBitmap);
                    // A null large icon for the expanded view hides the small copy of the image
                    // while the big picture is shown.
                    bigPictureStyle.BigLargeIcon(null);
                    notificationBuilder.SetStyle(bigPictureStyle);
                }
            }

            // NOTIFICATION MANAGER
            var notificationManager = NotificationManager.FromContext(this);

            // Notification channels exist from Android 8.0; below that, the builder's priority and
            // defaults apply instead. Creating a channel whose id already exists does not reset
            // its settings.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                string channelId = Constants.NotificationChannelId;
                string channelName = Constants.NotificationChannelName;
                NotificationImportance importance = NotificationImportance.Max;
                var notificationChannel = new NotificationChannel(channelId, channelName, importance);
                notificationChannel.Description = Constants.AppName;
                notificationBuilder.SetChannelId(channelId);

                notificationManager.CreateNotificationChannel(notificationChannel);
            }

            // Every notification uses id 0, so a new one replaces the one still shown instead of
            // stacking.
            notificationManager.Notify(0, notificationBuilder.Build());
        }
    }
}

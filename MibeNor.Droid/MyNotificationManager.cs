/*
 * Android implementation of the notification interface, exposed to shared code through the
 * Xamarin.Forms dependency service. It hands out the FCM token kept on MainActivity and registers
 * that token with a notification hub, either under a tag set or under no tags. Results are not
 * returned: success and failure go out as MessagingCenter messages, so callers must subscribe to
 * those messages to learn the outcome.
 */
using MibeNor.Classes.Static;
using MibeNor.Droid;
using MibeNor.Interfaces;
using System;
using Xamarin.Forms;

[assembly: Dependency(typeof(MyNotificationManager))]
namespace MibeNor.Droid
{
    class MyNotificationManager : INotificationManager
    {
        public string GetRegistrationToken()
        {
            return MainActivity.FCMRegistrationToken;
        }

        public void RegisterToNewTags(string token, string[] tags)
        {
            try
            {
                var hub = new WindowsAzure.Messaging.NotificationHub(Constants.NotificationHubName, "Endpoint=sb://notifications.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=YOUR_SHARED_ACCESS_KEY", MainActivity.Instance);
                // The native registration must come first because the template registration reuses
                // the handle it returns, and both carry the same tags.
                var reg = hub.Register(token, tags);
                hub.RegisterTemplate(reg.PNSHandle,
                    "defaultTemplate", Constants.FCMTemplateBody, tags);
                MessagingCenter.Send<string[]>(tags, Constants.TagsRegistered);
            }
            catch (Exception ex)
            {
                // The exception is caught here, so only its message text reaches subscribers.
                MessagingCenter.Send<string>(ex.Message, Constants.ErrorRegistering);
            }
        }

        public void UnregisterAllTags(string token)
        {
            try
            {
                var hub = new WindowsAzure.Messaging.NotificationHub(Constants.NotificationHubName, "Endpoint=sb://notifications.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=YOUR_SHARED_ACCESS_KEY", MainActivity.Instance);
                // Null tags register the token under no tags at all.
                var reg = hub.Register(token, (string[])null);
                hub.RegisterTemplate(reg.PNSHandle,
                    "defaultTemplate", Constants.FCMTemplateBody, (string[])null);
                // Subscribers get an empty array to signal that no tags remain.
                MessagingCenter.Send<string[]>(new string[] { }, Constants.TagsRegistered);
            }
            catch (Exception ex)
            {
                MessagingCenter.Send<string>(ex.Message, Constants.ErrorRegistering);
            }
        }
    }
}

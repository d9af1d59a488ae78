/*
 * Builds the app's starting state: it starts the helper services, subscribes to registration
 * messages, opens any absolute link carried in notification parameters, and then shows the
 * pre-login page in a navigation stack. Token and tag messages are persisted through DBHelper, and
 * tags are also kept in Constants.SubscriptionTags.
 */
using MibeNor.Classes.Static;
using MibeNor.Helpers;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor
{
    public partial class App : Application
    {
        public App(Dictionary<string, object> notificationParameters = default(Dictionary<string, object>))
        {            
            InitializeComponent();

            AppCenterManager.Init("<APPCENTER_ANDROID_APP_SECRET>", "<APPCENTER_IOS_APP_SECRET>");
            DeviceHelper.Init();

            // Each App instance adds its own handlers here, and nothing in this class unsubscribes
            // them.
            RegisterToMessagingCenter();

            //This is when logging in after push notifications
            if(notificationParameters != null)
            {
                object urlValue;
                // A missing key, a non-string value, a blank string or a link that is not absolute all
                // mean no link is opened, and the pre-login page still receives the parameters.
                var url = notificationParameters.TryGetValue("PublicUrl", out urlValue) ? urlValue as string : null;

                // TryCreate returns false for a null url, so no separate null check is needed; a
                // relative path such as "/news" also fails and is skipped.
                if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
                {
                    Device.OpenUri(uri);
                }                
            }

            // Null parameters, the normal launch without a notification, are passed on unchanged.
            MainPage = new NavigationPage(new Views.PreLogInPage(notificationParameters));
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        private void RegisterToMessagingCenter()
        {
            MessagingCenter.Subscribe<string>(this, Constants.TokenRegistered, async (token) =>
            {
                // Blank tokens are dropped rather than stored.
                if (!string.IsNullOrWhiteSpace(token))
                {
                    await DBHelper.Instance.AddToken(token);
                }
            });

            MessagingCenter.Subscribe<string[]>(this, Constants.TagsRegistered, async (tags) =>
            {
                // A null array becomes empty, so neither the stored tags nor SubscriptionTags are
                // set to null here.
                if (tags == null)
                {
                    tags = new string[0];
                }

                // The in-memory tags change before the awaited database write.
                Constants.SubscriptionTags = tags;
                await DBHelper.Instance.UpdateRegisteredTag(tags);
            });

            MessagingCenter.Subscribe<string>(this, Constants.ErrorRegistering, (errorMessage) =>
            {
            });

            MessagingCenter.Subscribe<string>(this, Constants.ErrorUnregistering, (errorMessage) =>
            {
            });
        }
    }
}

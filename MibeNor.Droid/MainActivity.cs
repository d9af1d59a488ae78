/*
 * Hosts the Xamarin.Forms application on Android and provides platform services to it. OnCreate
 * initialises Forms, maps, popups and the current-activity plugin, and registers this activity as
 * the IInitialize and ILocationsManager singletons. It then starts App with the three extras a
 * tapped notification carries, or with null when the launch intent has no extras. The static
 * Instance and Activity properties expose this activity as context to the toast, the location
 * check and other classes. The static timer drives the press-twice-to-exit logic that
 * BackButtonHandler calls. Shared code calls InitDevice to set up the XLabs resolver and
 * CheckLocationService to check location settings.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using FFImageLoading.Forms.Platform;
using Plugin.CurrentActivity;
using Rg.Plugins.Popup;
using System;
using System.Collections.Generic;
using WindowsAzure.Messaging;
using MibeNor.Classes.Static;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services.Email;
using Xamarin.Forms.Platform.Android;
using Android.OS;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using XLabs.Forms.Controls;
using MibeNor.CustomViews;
using Android.Runtime;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using MarkerOptions = Android.Gms.Maps.Model.MarkerOptions;
using Plugin.Permissions;

namespace MibeNor.Droid
{
    [Activity(Label = "MIBENOR", MainLauncher = true, Icon = "@drawable/icon", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : FormsAppCompatActivity, Interfaces.IInitialize, Interfaces.ILocationsManager
    {
        /// <summary>
        /// Last FCM token written by FirebaseService.OnNewToken; null until a token arrives.
        /// </summary>
        internal static string FCMRegistrationToken;
        /// <summary>
        /// Set at the start of each OnCreate, so they point to the newest MainActivity instance.
        /// </summary>
        internal static Android.Content.Context Instance { get; private set; }
        internal static Android.App.Activity Activity { get; private set; }

        #region Request Code
        /// <summary>
        /// Request code passed to the location-settings resolution dialog so that its result can be
        /// told apart from other activity results.
        /// </summary>
        private const int REQUEST_LOCATION = 1324;

        /// <summary>
        /// Non-null only during the 2-second window after a first back press; both
        /// ShouldExitApplication and Timer_Elapsed set it back to null.
        /// </summary>
        private static System.Timers.Timer Timer;
        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            // These layout resources are assigned before base.OnCreate so the AppCompat base can
            // use them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            Instance = this;
            Activity = this;
            base.OnCreate(bundle);

            // Forms flags take effect only when set before Forms.Init.
            Xamarin.Forms.Forms.SetFlags("FastRenderers_Experimental");
            Xamarin.Forms.Forms.Init(this, bundle);
            Xamarin.FormsMaps.Init(this, bundle);
            Popup.Init(this, bundle);
            CrossCurrentActivity.Current.Init(this, bundle);
            DependencyService.RegisterSingleton<Interfaces.IInitialize>(this);
            DependencyService.RegisterSingleton<Interfaces.ILocationsManager>(this);
            // A tap on a FirebaseService notification arrives here with extras. Each missing key
            // becomes an empty string, so App always gets all three keys. For example, an intent
            // with only PublicUrl yields NotificationId "", PublicUrl set and InAppUrl "".
            if (this.Intent.Extras != null)
            {
                var param = new Dictionary<string, object>();
                string notificationIdKey = "NotificationId";
                string publicUrlKey = "PublicUrl";
                string inAppUrlKey = "InAppUrl";

                string notificationId = "";
                string publicUrl = "";
                string inAppUrl = "";

                if (this.Intent.HasExtra(notificationIdKey))
                {
                    notificationId = this.Intent.GetStringExtra(notificationIdKey);
                }
                if (this.Intent.HasExtra(publicUrlKey))
                {
                    publicUrl = this.Intent.GetStringExtra(publicUrlKey);
                }
                if (this.Intent.HasExtra(inAppUrlKey))
                {
                    inAppUrl = this.Intent.GetStringExtra(inAppUrlKey);
                }

                param.Add(notificationIdKey, notificationId);
                param.Add(publicUrlKey, publicUrl);
                param.Add(inAppUrlKey, inAppUrl);

                LoadApplication(new App(param));
            }
            else
                LoadApplication(new App(null));

            // Without Google Play services the method returns early, and the notification channel
            // is not created here.
            if (!IsPlayServiceAvailable())
            {
                return;
            }
            CreateNotificationChannel();
        }

        /// <summary>
        /// Forwards permission results to Plugin.Permissions so its pending requests complete, then
        /// to the base activity.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }


        public override void OnBackPressed()
        {
            // The popup library handles the press when a popup is open; otherwise it calls the
            // base back behaviour passed in.
            Popup.SendBackPressed(base.OnBackPressed);
        }

        private bool IsPlayServiceAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            return resultCode == ConnectionResult.Success;
        }

        private void CreateNotificationChannel()
        {
            // Uses the same channel id and name as FirebaseService, here with an empty
            // description.
            if (Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
            {
                string description = string.Empty;
                var channel = new NotificationChannel(Constants.NotificationChannelId, Constants.NotificationChannelName,
                    NotificationImportance.Max)
                {
                    Description = description
                };

                var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                notificationManager.CreateNotificationChannel(channel);
            }
        }

        public void InitDevice()
        {
            // The image renderer is initialised on every call; the container below is built only
            // while the XLabs resolver is unset.
            CachedImageRenderer.Init(true);
            // Create the Container
            if (!Resolver.IsSet)
            {
                var container = new SimpleContainer();

                //Device
                container.Register<IDevice>(t => AndroidDevice.CurrentDevice);
                //Email
                container.Register<IEmailService>(t => new EmailService());
                //-- Resolver
                Resolver.SetResolver(container.GetResolver());
            }
        }

        public async void CheckLocationService()
        {

            //Set location request preferences
            int priority = LocationRequest.PriorityBalancedPowerAccuracy;
            // Values are in milliseconds: an update every 60 s, never faster than every 50 s.
            int interval = 60000;
            int fastestInterval = 50000;

            GoogleApiClient apiClient = new GoogleApiClient.Builder(Instance)
                .AddApi(LocationServices.API)
                .Build();
            apiClient.Connect();
            LocationRequest mLocationRequest = LocationRequest.Create()
              .SetPriority(priority)
              .SetInterval(interval)
              .SetFastestInterval(fastestInterval);

            LocationSettingsRequest.Builder builder = new LocationSettingsRequest.Builder()
                .AddLocationRequest(mLocationRequest);
            builder.SetAlwaysShow(false);

            // The client serves only this one check and is disconnected as soon as the result is
            // back.
            LocationSettingsResult result = await LocationServices.SettingsApi.CheckLocationSettingsAsync(apiClient, builder.Build());
            apiClient.Disconnect();

            // Only ResolutionRequired opens the system dialog asking to turn location on; success
            // or an unresolvable status does nothing.
            if (result.Status.StatusCode == LocationSettingsStatusCodes.ResolutionRequired)
            {
                result.Status.StartResolutionForResult(MainActivity.Activity, REQUEST_LOCATION);
            }

        }

        /// <summary>
        /// The first call starts a 2000 ms timer, shows the toast and returns true. A second call
        /// before the timer fires stops it, clears it and returns false. For example, presses at 0
        /// s and 1.5 s return true then false. Presses at 0 s and 2.5 s both return true, because
        /// Timer_Elapsed cleared the timer in between.
        /// </summary>
        internal static bool ShouldExitApplication(string message)
        {
            if (Timer == null)
            {
                Timer = new System.Timers.Timer();
                Timer.Interval = 2000;
                Timer.Elapsed += Timer_Elapsed;
                Timer.Start();
                ShowToast(message);

                return true;
            }

            Timer?.Stop();
            Timer = null;

            return false;
        }


        /// <summary>
        /// Runs on a timer thread when the 2-second window ends, so the next back press counts as a
        /// first press again.
        /// </summary>
        static void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Timer?.Stop();
            Timer = null;
        }

        /// <summary>
        /// Builds a custom toast view with white 18 dip text, centred vertically on the toast_frame
        /// drawable, shown for the short duration.
        /// </summary>
        static void ShowToast(string message)
        {
            //Creating holder layout manually
            LinearLayout layout = new LinearLayout(Instance);
            TextView txtView = new TextView(Instance);
            txtView.SetTextColor(Android.Graphics.Color.White);
            txtView.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);
            txtView.Gravity = GravityFlags.CenterVertical;
            txtView.Background = ContextCompat.GetDrawable(Instance, Resource.Drawable.toast_frame);
            txtView.Text = message;

            layout.AddView(txtView);

            Toast toast = new Toast(Instance);
            toast.View = layout;
            toast.Duration = ToastLength.Short;

            toast.Show();
        }
    }
}

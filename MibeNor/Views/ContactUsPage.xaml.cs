/*
 * Sets up the contact screen: a map of store pins plus tap handlers that open phone, mail, web and
 * social links. Store data comes from the shared LogInManager.AllStores cache, which is fetched
 * only when empty. The view model then turns it into pins, and AddPinsToMap copies those pins onto
 * the map. On iOS, pins load in OnAppearing. On Android they load in the map-ready handler, which
 * also runs the location permission and service checks before showing the user's position. Pin
 * clicks, info-window clicks and picker changes link map pins back to view model pins and store
 * records.
 */
using System;
using System.Globalization;
using System.Linq;
using Plugin.Permissions.Abstractions;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Static;
using MibeNor.CustomViews;
using MibeNor.Extensions;
using MibeNor.Interfaces;
using MibeNor.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;
using DeviceHelper = MibeNor.Classes.Static.DeviceHelper;

namespace MibeNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsPage : MyContentPage
    {
        /// <summary>
        /// Set after the Android map-ready handler loads pins, so a repeated ready event returns at
        /// once and does not add the pins again.
        /// </summary>
        private bool PinsHaveBeenLoaded;
        public ContactUsPage()
        {
            InitializeComponent();

            // iOS shows the user's location straight away; Android leaves it off until the
            // map-ready handler has checked permission and device location.
            if (DeviceHelper.IsiOS)
            {
                MyMap.IsShowingUser = true;
            }

            // Gives the map a fixed starting region with a 50 km radius until a user location
            // arrives.
            CenterMapToPosition(35.111355, 33.382891);

            if (DeviceHelper.IsAndroid)
            {
                // On Android, pin loading and location checks wait for this event rather than
                // running in OnAppearing.
                MyMap.OnMapReady += MyMap_OnOnMapReady;
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Later appearances return here, so stores are not fetched again and pins are not
            // added twice.
            if (IsPageLoaded) return;

            if (LogInManager.AllStores == null || LogInManager.AllStores.Count < 1)
                await this.GetAllStores();

            // Only iOS loads pins here; Android does it in MyMap_OnOnMapReady.
            if (DeviceHelper.IsiOS)
            {
                ViewModel.InitMapPins();
                AddPinsToMap();
            }

            IsPageLoaded = true;
        }

        private async void MyMap_OnOnMapReady(object sender, EventArgs e)
        {
            if (PinsHaveBeenLoaded)
                return;

            if (LogInManager.AllStores == null || LogInManager.AllStores.Count == 0)
                await this.GetAllStores();

            ViewModel.InitMapPins();
            AddPinsToMap();

            PinsHaveBeenLoaded = true;

            // Location display stays off unless every check below passes; each failed check
            // returns early and leaves it off.
            MyMap.IsShowingUser = false;

            if (!LocationHelper.IsLocationServiceSupported)
                return;

            if (LocationHelper.IsLocationPermisionEnabled == false)
            {
                // If the user does not grant the permission, the handler returns and the user's
                // position is never shown.
                var status = await this.RequestPermision(Permission.Location);
                if (status != PermissionStatus.Granted)
                    return;
            }

            if (!LocationHelper.IsDeviceLocationEnabled)   // cannot get location
            {
                // When location is switched off on the device, the platform service is asked to
                // check it, and the user's position stays hidden.
                DependencyService.Get<ILocationsManager>().CheckLocationService();
                return;
            }

            MyMap.IsShowingUser = true;
        }

        private void Phone_OnTapped(object sender, EventArgs e)
        {
            // Android gets the number with a space in it, other platforms without.
            Device.OpenUri(new Uri(DeviceHelper.IsAndroid ? "tel:+357 00000000" : "tel:+35700000000"));
        }

        private async void Mail_OnTapped(object sender, EventArgs e)
        {
            var emailService = XLabs.Ioc.Resolver.Resolve<XLabs.Platform.Services.Email.IEmailService>();
            // If no mail client can send, an error message is shown instead of a draft.
            if (emailService.CanSend)
            {
                emailService.ShowDraft(string.Empty, string.Empty, true, "info@store.example", Enumerable.Empty<string>());
            }
            else
            {
                await this.ShowErrorMessage(AppStrings.NoEmailServiceFound, null);
            }
        }

        private void Web_OnTapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.store.example/"));
        }

        private void Facebook_OnTapped(object sender, EventArgs e)
        {

            // On Android, opening the app link is tried first and any exception falls back to the
            // web page. iOS asks IUriHandler beforehand whether the app link can open.
            if (DeviceHelper.IsAndroid)
            {
                try
                {
                    Device.OpenUri(new Uri(Constants.FacebookAppAddress));

                }
                catch
                {
                    Device.OpenUri(new Uri("https://www.facebook.com/store.example/"));
                }
            }
            else
            {
                if (DependencyService.Get<IUriHandler>().CanOpenUrl(Constants.FacebookAppAddressIos))
                {
                    Device.OpenUri(new Uri(Constants.FacebookAppAddressIos));
                }
                else
                {
                    Device.OpenUri(new Uri("https://www.facebook.com/store.example/"));
                }
            }
        }

        private void Instagram_OnTapped(object sender, EventArgs e)
        {
            // Same app-first, web-fallback pattern as the Facebook handler.
            if (DeviceHelper.IsAndroid)
            {
                try
                {
                    Device.OpenUri(new Uri("instagram://user?username=store.example"));
                }
                catch
                {
                    Device.OpenUri(new Uri("https://www.instagram.com/store.example/"));
                }
            }
            else
            {
                if (DependencyService.Get<IUriHandler>().CanOpenUrl("instagram://user?username=store.example"))
                {
                    Device.OpenUri(new Uri("instagram://user?username=store.example"));
                }
                else
                {
                    Device.OpenUri(new Uri("https://www.instagram.com/store.example/"));
                }

            }
        }

        private void ImgGarsalin_OnTapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(Constants.GarsalinWebAddress));

        }

        private void Picker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (ViewModel.SelectedPin == null)
                return;

            var pin = ViewModel.SelectedPin;
            // A pin with the default position (0,0) counts as having no location, so the map is
            // not moved.
            if (pin.Position == default(Position))
                return;

            // Zooms to a 100 m radius around the chosen pin, then focuses it.
            MyMap.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(pin.Position.Latitude, pin.Position.Longitude), Distance.FromMeters(100)));
            MyMap.FocusPin(pin);
        }

        /// <summary>
        /// Event for updated location. It should be called only once.
        /// </summary>
        private void MyMap_OnUserLocationChange(object sender, Position e)
        {
            CenterMapToPosition(e.Latitude, e.Longitude);
            // Cancelling the listener after the first update keeps later updates from re-centering
            // the map.
            MyMap.CancelLocationListener();
        }

        private void MyMap_OnPinClicked(object sender, Pin pin)
        {
            if (pin == null)
                return;

            // Matches by MarkerId; SelectedPin becomes null when no view model pin has that id.
            ViewModel.SelectedPin = ViewModel.MapPins.FirstOrDefault(c => c.MarkerId == pin.MarkerId);
        }

        /// <summary>
        /// When a pin info window is clicked
        /// </summary>
        private async void MyMap_OnInfoWindowClick(object sender, Pin e)
        {
            Store store = null;
            // A store matches when both of its parsed coordinates are within 0.001 degrees of the
            // pin. For example, 35.1000 against 35.1004 differs by 0.0004 and matches. Stores with
            // unparsable coordinates are skipped, and the first match wins. If AllStores is null,
            // the lifted comparison is false and the loop does not run.
            for (int i = 0; i < LogInManager.AllStores?.Count; i++)
            {
                var candidate = LogInManager.AllStores[i];
                if (double.TryParse(candidate.GpsLatitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) && double.TryParse(candidate.GpsLongitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                {
                    if (Math.Abs(lat - e.Position.Latitude) < 0.001)
                        if (Math.Abs(lon - e.Position.Longitude) < 0.001)
                        {
                            store = candidate;
                            break;
                        }
                }

            }

            // No store matched the pin: there is nothing to call.
            if (store == null)
                return;

            var otherOptions = new System.Collections.Generic.List<string>();

            // Call is offered only when the store has a non-blank telephone number; Navigate is
            // always offered.
            if (!string.IsNullOrWhiteSpace(store.Telephone))
                otherOptions.Add(AppStrings.Call);

            otherOptions.Add(AppStrings.Navigate);
            var result = await DisplayActionSheet(AppStrings.ChooseAction, AppStrings.Cancel, null, otherOptions.ToArray());

            // A dismissed sheet returns null, which is handled the same way as Cancel.
            if (result == null || result == AppStrings.Cancel)
            {
                return;
            }

            if (result == AppStrings.Call)
            {
                Device.OpenUri(new Uri($"tel:{store.Telephone}"));
            }
            else
            {
                // Invariant formatting keeps a dot as the decimal separator, so 35.1 stays "35.1"
                // and is not written "35,1" under a comma culture.
                Device.OpenUri(new Uri(FormattableString.Invariant($"https://www.google.com/maps/dir/?api=1&destination={e.Position.Latitude},{e.Position.Longitude}&travelmode=driving")));
            }
        }


        private void AddPinsToMap()
        {
            // Clears the map's MapPins list before refilling it, and adds each pin to both Pins
            // and MapPins.
            MyMap.MapPins.Clear();

            for (var i = 1; i < ViewModel.MapPins.Count; i++)
            {
                MyMap.Pins.Add(ViewModel.MapPins.ElementAt(i));
                MyMap.MapPins.Add(ViewModel.MapPins.ElementAt(i));
            }
        }

        private void CenterMapToPosition(double latitude, double longitude)
        {
            MyMap.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(latitude, longitude),
                Distance.FromKilometers(50)));
        }
    }
}

/*
 * Builds the store-map pins from the store list in LogInManager. It adds one leading pin at a
 * default position, labeled with the store-locator string, then one pin per store whose GPS
 * strings parse as numbers, and selects the leading pin.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using PropertyChanged;
using MibeNor.Classes.Static;
using MibeNor.Extensions;
using MibeNor.Resources;
using Xamarin.Forms.Maps;

namespace MibeNor.ViewModels
{
    internal class ContactUsPageViewModel : BaseViewModel
    {
        public ObservableCollection<Pin> MapPins { get; set; }

        public Pin SelectedPin { get; set; }

        public ContactUsPageViewModel() : base(AppStrings.Stores)
        {
            InitCustomMargin(DeviceHelper.ViewWidthTo8Percent, DeviceHelper.ViewWidthTo5Percent);
            MapPins = new ObservableCollection<Pin>();
        }

        public void InitMapPins()
        {
            MapPins.Clear();

            var currentLocationPin = new Pin
            {
                Type     = PinType.Place,
                Position = new Position(),
                Label    = AppStrings.StoreLocator
            };

            MapPins.Add(currentLocationPin);

            var markerCounter = 0;

            // If AllStores is null, the nullable comparison is false and only the leading pin is
            // added.
            for (var i = 0; i < LogInManager.AllStores?.Count; i++)
            {
                var store = LogInManager.AllStores[i];

                // Coordinates are parsed with the invariant culture, so "34.68" is read with a dot
                // whatever the device locale; a store failing either parse gets no pin.
                if (double.TryParse(store.GpsLatitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude) &&
                    double.TryParse(store.GpsLongitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
                {
                    var position = new Position(latitude, longitude);

                    var marker = new Pin
                    {
                        MarkerId = markerCounter,
                        Type     = PinType.Place,
                        Position = position,
                        Label    = store.StoreName.ToMibenorStoreName(),
                        Address  = $"{store.AddressLine1} {store.AddressLine2} {store.AddressLine3}\n{store.Telephone}"
                    };

                    MapPins.Add(marker);
                }

                // Incremented even for skipped stores, so MarkerId is the store's index in
                // AllStores, not its position in MapPins.
                markerCounter++;
            }

            SelectedPin = MapPins[0];
        }
    }
}

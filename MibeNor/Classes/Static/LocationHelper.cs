/*
 * Gets the device position through the Geolocator plugin and uses a cached fix before asking for a
 * fresh one. Init sets the desired accuracy that GetCurrentPosition applies, so it should run
 * first; if it does not, the accuracy stays zero.
 */
using System;
using System.Threading.Tasks;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace MibeNor.Classes.Static
{
    static class LocationHelper
    {
        #region Events
        public static event EventHandler<bool> IsPermissionGranted;
        #endregion

        #region Properties
        public static bool IsLocationServiceSupported => CrossGeolocator.IsSupported;
        public static bool IsLocationPermisionEnabled => CrossGeolocator.Current.IsGeolocationAvailable;
        public static bool IsDeviceLocationEnabled => CrossGeolocator.Current.IsGeolocationEnabled;
        static double LocationAccuracy { get; set; }
        #endregion

        #region Public and private methods
        public static void Init()
        {
            // Geolocator reads the desired accuracy in metres.
            LocationAccuracy = 50;
        }

        /// <summary>
        /// Returns null when there is no cached fix and geolocation is unavailable or disabled, or
        /// when a call throws, since the empty catch swallows every exception.
        /// </summary>
        public static async Task<Position> GetCurrentPosition()
        {
            Position position = null;

            try
            {
                var locator = CrossGeolocator.Current;
                locator.DesiredAccuracy = LocationAccuracy;

                position = await locator.GetLastKnownLocationAsync();

                if (position != null)
                {
                    return position;
                }

                if (!locator.IsGeolocationAvailable || !locator.IsGeolocationEnabled)
                {
                    return null;
                }

                // Waits up to 30 seconds, with no cancellation token and with heading included.
                position = await locator.GetPositionAsync(TimeSpan.FromSeconds(30), null, true);
            }
            catch { }

            return position;
        }
        #endregion
    }
}

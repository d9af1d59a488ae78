// Stand-in for Plugin.Geolocator (CrossGeolocator, IGeolocator, Position): only the members this app
// calls. The phone stand-in (stubs/Android) installs the implementation in CrossGeolocator.Implementation.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position() { }

        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface IGeolocator
    {
        bool IsGeolocationAvailable { get; }
        bool IsGeolocationEnabled { get; }
        double DesiredAccuracy { get; set; }
        Task<Position> GetLastKnownLocationAsync();
        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        /// <summary>Set by the platform side at start.</summary>
        public static IGeolocator Implementation { get; set; }

        public static bool IsSupported => Implementation != null;

        public static IGeolocator Current =>
            Implementation ?? throw new NotImplementedException("Plugin.Geolocator: no platform implementation installed");
    }
}

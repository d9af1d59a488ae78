// Stand-in for Google Play services: Android.Gms.Common (GoogleApiAvailability, ConnectionResult),
// Android.Gms.Common.Apis (GoogleApiClient, Api, Status) and Android.Gms.Location (LocationRequest,
// LocationSettingsRequest, LocationServices.SettingsApi). The location settings check reads the phone's
// location setting (StandIn.Phone.LocationOn); resolving it is the phone's "Turn on device location?"
// prompt, whose answer goes to the activity's OnActivityResult.
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Common.Apis;
using StandIn;

namespace Android.Gms.Common
{
    public partial class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    public partial class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        /// <summary>
        /// Any context is accepted and ignored, and only Success or ServiceMissing comes back, by
        /// Phone.PlayServicesAvailable; Play services also reports other codes, such as an update
        /// being required or the service being disabled.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) =>
            Phone.PlayServicesAvailable ? ConnectionResult.Success : ConnectionResult.ServiceMissing;
    }
}

namespace Android.Gms.Common.Apis
{
    public partial class Api
    {
        internal Api(string name) { Name = name; }
        public string Name { get; }
    }

    public partial class GoogleApiClient
    {
        GoogleApiClient() { }

        public bool IsConnected { get; private set; }

        /// <summary>
        /// Connects at once, so IsConnected can be read on the next line; the real GoogleApiClient
        /// connects asynchronously and reports through connection callbacks.
        /// </summary>
        public void Connect() => IsConnected = Phone.PlayServicesAvailable;

        public void Disconnect() => IsConnected = false;

        public partial class Builder
        {
            public Builder(Context context) { }
            /// <summary>
            /// The Api is ignored here, while the real builder registers it with the client.
            /// </summary>
            public Builder AddApi(Api api) => this;
            public GoogleApiClient Build() => new GoogleApiClient();
        }
    }

    public partial class Status
    {
        internal Status(int statusCode) { StatusCode = statusCode; }

        public int StatusCode { get; }
        public bool HasResolution => StatusCode == CommonStatusCodes.ResolutionRequired;

        // Shows the phone's location prompt; the answer comes back to activity.OnActivityResult.
        public void StartResolutionForResult(Activity activity, int requestCode)
        {
            if (!HasResolution) return;
            Phone.Ask("Turn on device location?", allow =>
            {
                if (allow) Phone.LocationOn = true;
                activity.DispatchActivityResult(requestCode, allow ? Result.Ok : Result.Canceled, new Intent());
            });
        }
    }

    public partial class CommonStatusCodes
    {
        public const int Success = 0;
        public const int ResolutionRequired = 6;
    }
}

namespace Android.Gms.Location
{
    public partial class LocationRequest
    {
        public const int PriorityBalancedPowerAccuracy = 102;

        public int Priority { get; private set; } = PriorityBalancedPowerAccuracy;
        public long Interval { get; private set; } = 3600000;
        public long FastestInterval { get; private set; } = 600000;

        public static LocationRequest Create() => new LocationRequest();

        public LocationRequest SetPriority(int priority) { Priority = priority; return this; }
        public LocationRequest SetInterval(long millis) { Interval = millis; return this; }
        public LocationRequest SetFastestInterval(long millis) { FastestInterval = millis; return this; }
    }

    public partial class LocationSettingsRequest
    {
        public System.Collections.Generic.List<LocationRequest> Requests { get; } = new System.Collections.Generic.List<LocationRequest>();
        public bool AlwaysShow { get; private set; }

        public partial class Builder
        {
            readonly LocationSettingsRequest request = new LocationSettingsRequest();

            public Builder AddLocationRequest(LocationRequest locationRequest) { request.Requests.Add(locationRequest); return this; }
            public Builder SetAlwaysShow(bool show) { request.AlwaysShow = show; return this; }
            public LocationSettingsRequest Build() => request;
        }
    }

    public partial class LocationSettingsStatusCodes : CommonStatusCodes { }

    public partial class LocationSettingsResult
    {
        internal LocationSettingsResult(Status status) { Status = status; }
        public Status Status { get; }
    }

    public static partial class LocationServices
    {
        public static Api API { get; } = new Api("LocationServices.API");
        public static SettingsApi SettingsApi { get; } = new SettingsApi();
    }

    public partial class SettingsApi
    {
        internal SettingsApi() { }

        // Success when the phone's location is on, else ResolutionRequired.
        public Task<LocationSettingsResult> CheckLocationSettingsAsync(GoogleApiClient client, LocationSettingsRequest request) =>
            Task.FromResult(new LocationSettingsResult(new Status(
                Phone.LocationOn ? LocationSettingsStatusCodes.Success : LocationSettingsStatusCodes.ResolutionRequired)));
    }
}

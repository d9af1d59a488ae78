// Stand-in for Google Maps on Android (Android.Gms.Maps, .Model), Android.Locations.Location and
// Xamarin.Forms.Maps.Android's MapRenderer: a native map keeps its markers, camera centre, open info window
// and "my location" switch; the host taps markers and info windows and moves the phone through it.
// The renderer moves the camera on "MapMoveToRegion" and shows the user from Map.IsShowingUser; it does
// not draw Map.Pins.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Widget;
using StandIn;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class MapView : AViewGroup
    {
        internal GoogleMap map;

        public MapView(Context context) : base(context) { }

        // Answers later on the UI thread, with the one map of this view.
        public void GetMapAsync(IOnMapReadyCallback callback) => Ui.Post(() => callback.OnMapReady(map ??= new GoogleMap()));
    }

    public class GoogleMap
    {
        // Every native map made in this process (stand-in: the host moves the phone's location through them).
        public static readonly List<GoogleMap> All = new List<GoogleMap>();

        readonly List<Marker> markers = new List<Marker>();
        IInfoWindowAdapter adapter;
        bool myLocationEnabled;

        internal GoogleMap() => All.Add(this);

        public event EventHandler<MarkerClickEventArgs> MarkerClick;
        public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;
        public event EventHandler<InfoWindowCloseEventArgs> InfoWindowClose;
        public event EventHandler<MyLocationChangeEventArgs> MyLocationChange;

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0));
        public IReadOnlyList<Marker> Markers => markers;
        public Marker InfoWindowMarker { get; private set; }
        public string InfoWindowText { get; private set; }

        // Turning it on reports the phone's position once a fix is there.
        public bool MyLocationEnabled
        {
            get => myLocationEnabled;
            // Takes the value without checking permissions, while Google Maps throws a
            // SecurityException when this is enabled without a location permission; here
            // MapRenderer.SetUserVisible does that check before setting it.
            set
            {
                bool turnedOn = value && !myLocationEnabled;
                myLocationEnabled = value;
                if (turnedOn) Ui.Post(ReportLocation);
            }
        }

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => this.adapter = adapter;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            markers.Add(marker);
            return marker;
        }

        internal void MoveCamera(LatLng target) => CameraPosition = new CameraPosition(target);

        // A tap on a marker: MarkerClick, then unless handled the default (centre on it, open its window).
        public void ClickMarker(Marker marker)
        {
            var args = new MarkerClickEventArgs(false, marker);
            MarkerClick?.Invoke(this, args);
            if (args.Handled) return;
            MoveCamera(marker.Position);
            marker.ShowInfoWindow();
        }

        public void ClickInfoWindow() => InfoWindowClick?.Invoke(this, new InfoWindowClickEventArgs(InfoWindowMarker));

        // The phone's position as the "my location" layer reports it.
        public void ReportLocation()
        {
            if (!myLocationEnabled || !Phone.LocationOn || Phone.Latitude == null || Phone.Longitude == null) return;
            var location = new Android.Locations.Location("fused") { Latitude = Phone.Latitude.Value, Longitude = Phone.Longitude.Value };
            MyLocationChange?.Invoke(this, new MyLocationChangeEventArgs(location));
        }

        // The window shows the adapter's view (or the title and snippet); a marker without a title has none.
        internal void ShowInfoWindow(Marker marker)
        {
            var view = adapter?.GetInfoWindow(marker) ?? adapter?.GetInfoContents(marker);
            if (view == null && marker.Title == null) return;
            if (InfoWindowMarker != null && InfoWindowMarker != marker) HideInfoWindow(InfoWindowMarker);
            var texts = new List<string>();
            if (view != null) Texts(view, texts);
            else texts.AddRange(new[] { marker.Title, marker.Snippet }.Where(t => !string.IsNullOrEmpty(t)));
            InfoWindowMarker = marker;
            InfoWindowText = string.Join(" / ", texts);
        }

        internal void HideInfoWindow(Marker marker)
        {
            if (InfoWindowMarker != marker) return;
            InfoWindowMarker = null;
            InfoWindowText = null;
            InfoWindowClose?.Invoke(this, new InfoWindowCloseEventArgs(marker));
        }

        internal void Remove(Marker marker)
        {
            HideInfoWindow(marker);
            markers.Remove(marker);
        }

        static void Texts(AView view, List<string> texts)
        {
            if (view.Visibility != Android.Views.ViewStates.Visible) return;
            if (view is TextView text && !string.IsNullOrEmpty(text.Text)) texts.Add(text.Text);
            if (view is AViewGroup group) foreach (var child in group.Children) Texts(child, texts);
        }

        public interface IInfoWindowAdapter
        {
            AView GetInfoContents(Marker marker);
            AView GetInfoWindow(Marker marker);
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(bool handled, Marker marker) { Handled = handled; Marker = marker; }
            public bool Handled { get; set; }
            public Marker Marker { get; }
        }

        public class InfoWindowClickEventArgs : EventArgs
        {
            public InfoWindowClickEventArgs(Marker marker) => Marker = marker;
            public Marker Marker { get; }
        }

        public class InfoWindowCloseEventArgs : EventArgs
        {
            public InfoWindowCloseEventArgs(Marker marker) => Marker = marker;
            public Marker Marker { get; }
        }

        public class MyLocationChangeEventArgs : EventArgs
        {
            public MyLocationChangeEventArgs(Android.Locations.Location location) => Location = location;
            public Android.Locations.Location Location { get; }
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng
    {
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class CameraPosition
    {
        public CameraPosition(LatLng target) => Target = target;
        public LatLng Target { get; }
    }

    public class MarkerOptions
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
    }

    public class Marker
    {
        readonly GoogleMap map;

        internal Marker(GoogleMap map, MarkerOptions options)
        {
            this.map = map;
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public void ShowInfoWindow() => map.ShowInfoWindow(this);
        public void HideInfoWindow() => map.HideInfoWindow(this);
        public void Remove() => map.Remove(this);
    }
}

namespace Android.Locations
{
    public class Location
    {
        public Location(string provider) => Provider = provider;
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

namespace Xamarin.Forms.Maps.Android
{
    public class MapRenderer : ViewRenderer<Map, MapView>, IOnMapReadyCallback
    {
        const string MoveMessage = "MapMoveToRegion";

        protected GoogleMap NativeMap;

        public MapRenderer(Context context) : base(context) { }

        protected override MapView CreateNativeControl() => new MapView(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                MessagingCenter.Unsubscribe<Map, MapSpan>(this, MoveMessage);
                e.OldElement.PropertyChanged -= ElementPropertyChanged;
            }
            if (e.NewElement == null) return;
            MessagingCenter.Subscribe<Map, MapSpan>(this, MoveMessage, (map, span) => MoveToRegion(span), e.NewElement);
            e.NewElement.PropertyChanged += ElementPropertyChanged;
            Control.GetMapAsync(this);
        }

        void IOnMapReadyCallback.OnMapReady(GoogleMap map) => OnMapReady(map);

        protected virtual void OnMapReady(GoogleMap map)
        {
            if (map == null) return;
            NativeMap = map;
            SetUserVisible();
            if (Element.LastMoveToRegion != null) MoveToRegion(Element.LastMoveToRegion);
        }

        /// <summary>
        /// Only the span's centre moves the camera and its radius is ignored, whereas the
        /// Xamarin.Forms.Maps renderer also zooms so that the whole span is in view.
        /// </summary>
        void MoveToRegion(MapSpan span) => NativeMap?.MoveCamera(new LatLng(span.Center.Latitude, span.Center.Longitude));

        void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Map.IsShowingUserProperty.PropertyName) SetUserVisible();
        }

        // The "my location" layer needs a location permission, else it stays off.
        void SetUserVisible()
        {
            if (NativeMap == null) return;
            bool allowed = Context.CheckSelfPermission("android.permission.ACCESS_FINE_LOCATION") == Permission.Granted
                || Context.CheckSelfPermission("android.permission.ACCESS_COARSE_LOCATION") == Permission.Granted;
            NativeMap.MyLocationEnabled = Element.IsShowingUser && allowed;
        }
    }
}

/*
 * Bridges MyMap to a native Google map on Android. Pin events from MyMap add and remove native
 * markers, kept in the Markers list, and focus requests open a marker's info window. Native marker
 * clicks, info-window clicks and closes, and my-location changes are reported back to MyMap.
 * Markers and pins are matched only by position, with latitude and longitude each within 0.0001
 * degrees, so pins that close together cannot be told apart. Info windows use the default frame
 * with the MyMapInfoWindow layout inside.
 */
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using MibeNor.CustomViews;
using MibeNor.Interfaces;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(MibeNor.CustomViews.MyMap), typeof(MibeNor.Droid.MyMapRenderer))]
namespace MibeNor.Droid
{
    class MyMapRenderer : MapRenderer, GoogleMap.IInfoWindowAdapter
    {
        MibeNor.CustomViews.MyMap MyMap;
        List<Marker> Markers;
        /// <summary>
        /// Marker last focused through OnRequestMarkerFocus, cleared when its info window closes;
        /// marker clicks do not set it.
        /// </summary>
        Marker SelectedMarker;

        public MyMapRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Maps.Map> e)
        {
            base.OnElementChanged(e);
            // Setup and event subscriptions run only for the first element; a replacement element
            // is not wired.
            if (e.OldElement != null) return;

            MyMap = (CustomViews.MyMap)e.NewElement;
            Markers = new List<Marker>();

            // The native map arrives in OnMapReady (the base renderer asks for it), and no pin
            // events can reach the native map before it does.
            MyMap.OnPinAdded += MyMap_OnPinAdded;
            MyMap.OnPinRemoved += MyMap_OnPinRemoved;
            MyMap.OnRequestMarkerFocus += MyMap_OnRequestMarkerFocus;
            MyMap.OnRequestCancelLocationListener += Map_OnRequestCancelLocationListener;
        }
        protected override void OnMapReady(GoogleMap map)
        {
            base.OnMapReady(map);
            if (map == null) return;
            NativeMap = map;

            // Handlers and the info-window adapter are attached before MyMap.MapIsReady, so code
            // reacting to readiness sees a fully wired map.
            NativeMap.MyLocationChange += NativeMap_MyLocationChange;
            NativeMap.InfoWindowClick += NativeMap_InfoWindowClick;
            NativeMap.MarkerClick += NativeMap_MarkerClick;
            NativeMap.InfoWindowClose += NativeMap_InfoWindowClose;
            NativeMap.SetInfoWindowAdapter(this);

            MyMap.MapIsReady();
        }

        private void NativeMap_InfoWindowClose(object sender, GoogleMap.InfoWindowCloseEventArgs e)
        {
            // With a focused marker, only the close of that same marker (by position) clears it
            // and reports no selection; closes of other markers are ignored. Without one, every
            // close reports no selection.
            if (SelectedMarker != null)
            {
                if (Math.Abs(SelectedMarker.Position.Latitude - e.Marker.Position.Latitude) <= 0.0001)
                    if (Math.Abs(SelectedMarker.Position.Longitude - e.Marker.Position.Longitude) <= 0.0001)
                    {
                        SelectedMarker = null;
                        MyMap.PinSelected(null);
                    }
            }
            else
                MyMap.PinSelected(null);
        }

        private void NativeMap_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            SendSelectedMarker(e.Marker);
            e.Marker.ShowInfoWindow();
        }
        /// <summary>
        /// Reports the first pin in MapPins within 0.0001 degrees of the marker, and nothing if
        /// none matches. For example, a marker at (10.00005, 20.0) matches a pin at (10.0, 20.0).
        /// </summary>
        private void SendSelectedMarker(Marker marker)
        {
            for (int x = 0; x < MyMap.MapPins.Count; x++)
            {
                var pin = MyMap.MapPins[x];
                if (Math.Abs(pin.Position.Latitude - marker.Position.Latitude) <= 0.0001)
                    if (Math.Abs(pin.Position.Longitude - marker.Position.Longitude) <= 0.0001)
                        {
                            MyMap.PinSelected(pin);
                            break;
                        }
            }
        }
        /// <summary>
        /// Title and snippet come from the pin's Label and Address, which were set on the marker in
        /// MyMap_OnPinAdded.
        /// </summary>
        public Android.Views.View GetInfoContents(Marker marker)
        {
            var inflater = Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService) as Android.Views.LayoutInflater;
                if (inflater != null)
                {
                    Android.Views.View view;
 
                    //Custom infowindow for a marker
                    view = inflater.Inflate(Resource.Layout.MyMapInfoWindow, null);
                Android.Widget.TextView infoTitle = view.FindViewById<Android.Widget.TextView>(Resource.Id.infoTitle);
                Android.Widget.TextView infoSnippet = view.FindViewById<Android.Widget.TextView>(Resource.Id.infoSnippet);

                infoTitle.Text = marker.Title;
                    infoSnippet.Text = marker.Snippet;

                    return view;
                }
            
            return null;
        }

        /// <summary>
        /// Returning null keeps the default info-window frame, and Google Maps then asks
        /// GetInfoContents for what goes inside it.
        /// </summary>
        public Android.Views.View GetInfoWindow(Marker marker)
        {
            return null;
        }

        /// <summary>
        /// Only the marker's position is passed to MyMap, not the pin itself.
        /// </summary>
        void NativeMap_InfoWindowClick(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {
            //permite seleccionar un pin
            MyMap.InfoWindowSelected(new Position(e.Marker.Position.Latitude, e.Marker.Position.Longitude));
        }

        /// <summary>
        /// Fires only while subscribed; Map_OnRequestCancelLocationListener removes this handler,
        /// and nothing here adds it back.
        /// </summary>
        void NativeMap_MyLocationChange(object sender, GoogleMap.MyLocationChangeEventArgs e)
        {
            MyMap.LocationChanged(new Position(e.Location.Latitude, e.Location.Longitude));
        }
        void MyMap_OnPinAdded(object sender, Pin pin)
        {
            var marker = new MarkerOptions();
            marker.SetPosition(new LatLng(pin.Position.Latitude, pin.Position.Longitude));
            marker.SetTitle(pin.Label);
            marker.SetSnippet(pin.Address);

            // Each added pin gets one native marker in Markers, used later for removal and focus;
            // this needs NativeMap, which is set in OnMapReady.
            this.Markers.Add(NativeMap.AddMarker(marker));
        }

        void MyMap_OnPinRemoved(object sender, Pin pin)
        {
            // Removes the first marker within 0.0001 degrees of the pin's position.
            Marker mark = this.Markers.Find(c => Math.Abs(c.Position.Latitude - pin.Position.Latitude) <= 0.0001
                                                && Math.Abs(c.Position.Longitude - pin.Position.Longitude) <= 0.0001);
            mark.Remove();
            this.Markers.Remove(mark);
        }

        void MyMap_OnRequestMarkerFocus(object sender, Pin pin)
        {
            // Opens the info window of the first marker near the pin and keeps it as
            // SelectedMarker, so its close can be matched later; with no match nothing changes.
            for (int x = 0; x < Markers.Count; x++)
            {
                if (Math.Abs(Markers[x].Position.Latitude - pin.Position.Latitude) <= 0.0001)
                    if (Math.Abs(Markers[x].Position.Longitude - pin.Position.Longitude) <= 0.0001)
                    {
                        SelectedMarker = Markers[x];
                        Markers[x].ShowInfoWindow();
                        break;
                    }
            }
        }

        private void Map_OnRequestCancelLocationListener(object sender, EventArgs e)
        {
            // Stops forwarding location changes to MyMap; a repeated request only removes a
            // handler that is already gone.
            NativeMap.MyLocationChange -= NativeMap_MyLocationChange;
        }
    }
}

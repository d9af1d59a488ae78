/*
 * Map that bridges shared code and platform map code through events. Changes to the MapPins
 * collection are forwarded as OnPinAdded and OnPinRemoved, but only once the map is ready: on iOS
 * from construction, on other platforms after MapIsReady is called. The public methods such as
 * LocationChanged, FocusPin, PinSelected and InfoWindowSelected each raise their matching event
 * when it has subscribers.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using MibeNor.Classes.Static;
using Xamarin.Forms.Maps;

namespace MibeNor.CustomViews
{
    public class MyMap : Xamarin.Forms.Maps.Map
    {
        /// <summary>
        /// Adding or removing pins here raises OnPinAdded and OnPinRemoved.
        /// </summary>
        public ObservableCollection<Pin> MapPins;

        /// <summary>
        /// Starts true on iOS; elsewhere stays false until MapIsReady, and collection changes made
        /// before that are not forwarded or replayed.
        /// </summary>
        bool IsMapReady;

        public event EventHandler<Position> OnUserLocationChange;
        public event EventHandler<Pin> OnRequestMarkerFocus;
        public event EventHandler OnRequestCancelLocationListener;
        public event EventHandler OnMapReady;
        public event EventHandler<Pin> OnPinAdded;
        public event EventHandler<Pin> OnPinRemoved;
        public event EventHandler<Pin> OnPinClicked;
        public event EventHandler<Pin> OnInfoWindowClick;
        
        public MyMap()
        {
            MapPins = new ObservableCollection<Pin>();
            MapPins.CollectionChanged += MapPins_CollectionChanged;
            IsMapReady = DeviceHelper.IsiOS;
        }


        void MapPins_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!IsMapReady)
            {
                return;
            }

            // Only Add and Remove are forwarded; other collection actions raise no pin event.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (OnPinAdded == null)
                {
                    return;
                }
                // One event per pin, so adding a range raises OnPinAdded once for each new item.
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    OnPinAdded(this, (Pin) e.NewItems[i]);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (OnPinRemoved == null)
                {
                    return;
                }
                for (int i = 0; i < e.OldItems.Count; i++)
                {
                    OnPinRemoved(this, (Pin) e.OldItems[i]);
                }
            }
        }

        public void MapIsReady()
        {
            // Set before raising OnMapReady so handlers that add pins get those additions
            // forwarded.
            IsMapReady = true;
            if (OnMapReady != null)
            {
                OnMapReady(this, null);
            }
        }

        public void LocationChanged(Position position)
        {
            if (OnUserLocationChange != null)
            {
                OnUserLocationChange(this, position);
            }
        }

        public void FocusPin(Pin pin)
        {
            if (OnRequestMarkerFocus != null)
            {
                OnRequestMarkerFocus(this, pin);
            }
        }
        
        public void PinSelected(Pin pin)
        {
            if (OnPinClicked != null)
            {
                OnPinClicked(this, pin);
            }
        }

        public void InfoWindowSelected(Position position)
        {
            if (OnInfoWindowClick == null)
            {
                return;
            }

            // A pin matches when both latitude and longitude differ by less than 0.001; e.g. a pin
            // at 59.9130, 10.7500 matches 59.9135, 10.7504. With no match the event gets a null
            // pin.
            Pin pin = MapPins.FirstOrDefault(c => Math.Abs(c.Position.Latitude - position.Latitude)<0.001 && Math.Abs(c.Position.Longitude - position.Longitude)<0.001 );
            OnInfoWindowClick(this, pin);
        }

        internal void CancelLocationListener()
        {
            if (OnRequestCancelLocationListener != null)
            {
                OnRequestCancelLocationListener(this, null);
            }
        }
    }
}

// Stands in for Google Play services maps (Xamarin.GooglePlayServices.Maps): map fragment and view, a map that records markers, camera and listeners.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Device;
using Android.Gms.Maps.Model;
using LocationManager = Android.Locations.LocationManager;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback : IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    // The app asks only for normal maps and the map's controls draw nothing here: the options change nothing.
    public sealed class GoogleMapOptions : Java.Lang.Object
    {
        public GoogleMapOptions InvokeMapType(int mapType) => this;
        public GoogleMapOptions InvokeZoomControlsEnabled(bool enabled) => this;
        public GoogleMapOptions InvokeCompassEnabled(bool enabled) => this;
        public GoogleMapOptions InvokeRotateGesturesEnabled(bool enabled) => this;
        public GoogleMapOptions InvokeMapToolbarEnabled(bool enabled) => this;
        public GoogleMapOptions InvokeTiltGesturesEnabled(bool enabled) => this;
        public GoogleMapOptions InvokeScrollGesturesEnabled(bool enabled) => this;
        public GoogleMapOptions InvokeZoomGesturesEnabled(bool enabled) => this;
        public GoogleMapOptions InvokeZOrderOnTop(bool zOrderOnTop) => this;
    }

    // The fragment's view is a MapView; the map is handed out once that view exists.
    public class SupportMapFragment : Support.V4.App.Fragment
    {
        MapView view;
        readonly List<IOnMapReadyCallback> waiting = new List<IOnMapReadyCallback>();

        public static SupportMapFragment NewInstance(GoogleMapOptions options) => new SupportMapFragment();

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = new MapView(Activity);
            foreach (var callback in waiting) view.GetMapAsync(callback);
            waiting.Clear();
            return view;
        }

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (view != null) view.GetMapAsync(callback);
            else waiting.Add(callback);
        }
    }

    public class MapView : FrameLayout
    {
        readonly GoogleMap map = new GoogleMap();

        public MapView(Context context) : base(context) { }

        public void GetMapAsync(IOnMapReadyCallback callback) => Phone.Ui.Post(() => callback.OnMapReady(map));

        // The map prints its camera, then one line per marker (tap: a marker click).
        protected internal override Node Describe() => new Node { Detail = map.Describe() };

        protected internal override void Snapshot(List<Node> nodes, int depth)
        {
            if (Visibility != ViewStates.Visible) return;
            base.Snapshot(nodes, depth);
            for (var i = 0; i < map.Markers.Count; i++)
            {
                var m = map.Markers[i];
                var index = i;
                nodes.Add(new Node
                {
                    Depth = depth + 1, Type = "marker", Text = m.Title,
                    Detail = $"[{i}] at {m.Position}" + (m.Snippet != null ? $" snippet=\"{m.Snippet}\"" : "")
                             + (m.Icon != null ? " icon=" + m.Icon.Source : "") + (map.InfoWindow == m ? " (info window)" : ""),
                    Tap = () => map.ClickMarker(index),
                });
            }
        }

        // The device verbs "marker N" and "infowindow N" act on the first map the top activity shows.
#pragma warning disable CA2255 // the stand-in's verbs join the device API when the assembly loads
        [ModuleInitializer]
#pragma warning restore CA2255
        internal static void AddCommands()
        {
            Phone.Commands["marker"] = n => OnMap(n, false);
            Phone.Commands["infowindow"] = n => OnMap(n, true);
        }

        static void OnMap(string n, bool infoWindow)
        {
            var index = int.Parse(n, CultureInfo.InvariantCulture);
            GoogleMap map = null;
            Phone.Ui.Invoke(() =>
            {
                map = (Phone.TopActivity == null || Phone.InBackground ? null : Find(Phone.TopActivity.Decor))?.map ?? throw new ArgumentException("no visible map");
                if (index < 0 || index >= map.Markers.Count) throw new ArgumentException($"no marker {index}");
                if (infoWindow && map.InfoWindow != map.Markers[index]) throw new ArgumentException($"the info window of marker {index} is not shown");
            }, Phone.IdleCap);
            // Nothing in the app listens to info-window clicks: a shown window takes the tap and nothing follows.
            Phone.Run(() => { if (!infoWindow) map.ClickMarker(index); });
        }

        static MapView Find(Android.Views.View v) => v.Visibility != ViewStates.Visible ? null
            : v as MapView ?? v.Shown.Select(Find).FirstOrDefault(m => m != null);
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;

        internal readonly List<Marker> Markers = new List<Marker>();
        internal Marker InfoWindow;
        bool myLocationEnabled;

        internal GoogleMap() { }

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);

        // With my location on, the map reports the phone's position (DEVICE_LOCATION) when it has one.
        public bool MyLocationEnabled
        {
            get => myLocationEnabled;
            // No location permission is checked here, and MyLocationChange fires at most once, on
            // the next UI turn after turning it on; the library throws SecurityException without
            // the permission and raises the event again on each location update.
            set
            {
                myLocationEnabled = value;
                if (value && LocationManager.Current != null)
                    Phone.Ui.Post(() =>
                    {
                        if (myLocationEnabled && LocationManager.Current is Android.Locations.Location l) MyLocationChange?.Invoke(this, new MyLocationChangeEventArgs(l));
                    });
            }
        }

        public event EventHandler<MyLocationChangeEventArgs> MyLocationChange;

        public event EventHandler<MarkerClickEventArgs> MarkerClick;

        public void Clear()
        {
            Markers.Clear();
            InfoWindow = null;
        }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options);
            Markers.Add(marker);
            return marker;
        }

        public void MoveCamera(CameraUpdate update) => CameraPosition = update.Apply(CameraPosition);

        /// <summary>
        /// The camera jumps at once and durationMs is ignored, with OnFinish posted for the next UI
        /// turn; the library moves the camera over durationMs and calls OnFinish when the animation
        /// ends, or OnCancel if it is interrupted.
        /// </summary>
        public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback)
        {
            MoveCamera(update);
            if (callback != null) Phone.Ui.Post(callback.OnFinish);
        }

        // The map is drawn at once: the callback comes next on the UI thread.
        public void SetOnMapLoadedCallback(IOnMapLoadedCallback callback)
        {
            if (callback != null) Phone.Ui.Post(callback.OnMapLoaded);
        }

        // A marker click goes to the listener; unless it consumes it, the map centres on the marker and shows its info window.
        internal void ClickMarker(int index)
        {
            var marker = Markers[index];
            var e = new MarkerClickEventArgs(true, marker);
            MarkerClick?.Invoke(this, e);
            if (MarkerClick != null && e.Handled) return;
            CameraPosition = new CameraPosition(marker.Position, CameraPosition.Zoom);
            InfoWindow = marker.Title != null ? marker : null;
        }

        internal string Describe() => $"normal camera {CameraPosition.Target} zoom {CameraPosition.Zoom.ToString(CultureInfo.InvariantCulture)}"
            + (myLocationEnabled && LocationManager.Current is Android.Locations.Location l ? $" my-location {new LatLng(l.Latitude, l.Longitude)}" : "");

        public interface IOnMapLoadedCallback : IJavaObject
        {
            void OnMapLoaded();
        }

        public interface ICancelableCallback : IJavaObject
        {
            void OnFinish();
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(bool handled, Marker p0)
            {
                Handled = handled;
                Marker = p0;
            }

            public bool Handled { get; set; }
            public Marker Marker { get; }
        }

        public class MyLocationChangeEventArgs : EventArgs
        {
            public MyLocationChangeEventArgs(Android.Locations.Location p0) => Location = p0;
            public Android.Locations.Location Location { get; }
        }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        readonly Func<CameraPosition, CameraPosition> apply;
        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply) => this.apply = apply;
        internal CameraPosition Apply(CameraPosition current) => apply(current);
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(_ => new CameraPosition(latLng, zoom));
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Values are stored as given here; the library's LatLng clamps latitude to -90..90 and
        /// wraps longitude into -180..180.
        /// </summary>
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        /// <summary>
        /// Prints "lat,lng"; the library's toString prints "lat/lng: (lat,lng)".
        /// </summary>
        public override string ToString() => Latitude.ToString(CultureInfo.InvariantCulture) + "," + Longitude.ToString(CultureInfo.InvariantCulture);
    }

    // The app builds bounds and then moves the camera by point and zoom: nothing reads the bounds themselves.
    public sealed class LatLngBounds : Java.Lang.Object
    {
        public sealed class Builder : Java.Lang.Object
        {
            bool any;

            public Builder Include(LatLng point)
            {
                any = true;
                return this;
            }

            /// <summary>
            /// Bounds made here record no points; with none included the library also refuses, but
            /// with IllegalStateException.
            /// </summary>
            public LatLngBounds Build() => any ? new LatLngBounds() : throw new InvalidOperationException("no included points");
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        internal readonly float Zoom;

        internal CameraPosition(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal string Source;
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor { Source = AppResources.Drawable(resourceId) };
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position;
        internal string Title, Snippet;
        internal BitmapDescriptor Icon;

        public MarkerOptions SetPosition(LatLng latlng)
        {
            Position = latlng;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetSnippet(string snippet)
        {
            Snippet = snippet;
            return this;
        }

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            return this;
        }
    }

    public sealed class Marker : Java.Lang.Object
    {
        internal readonly string Title, Snippet;
        internal BitmapDescriptor Icon;

        internal Marker(MarkerOptions options)
        {
            Position = options.Position ?? throw new ArgumentException("no position");
            Title = options.Title;
            Snippet = options.Snippet;
            Icon = options.Icon;
        }

        public LatLng Position { get; }

        public void SetIcon(BitmapDescriptor iconDescriptor) => Icon = iconDescriptor;
    }
}

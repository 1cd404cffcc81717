/*
 * Shows a horizontal card list of the tours and routes that have coordinates and a Google map with
 * one pin per item, and keeps the two in step. OnViewCreated builds the parallel lists, attaches
 * the adapter and snap scrolling, and asks for the map; OnMapReady wires location and marker
 * clicks and waits for the map to load before drawMapPins creates the markers. Snapping to a card
 * moves the camera and highlights that card's pin, and tapping a pin scrolls the list to its card.
 * CurrentSelected, MarkerClicked and FromOutside are shared by these paths, so the order of marker
 * clicks and scroll callbacks matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media.TV;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Firebase;
using Firebase.Auth;
using Firebase.Iid;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace DraviTix.Droid.Fragments
{
    class ToursAndRoutesMapFragment : BestBaseFragment, Android.Gms.Maps.IOnMapReadyCallback
    {
        protected override int LayoutResource => Resource.Layout.tour_and_routs_location;

        /// <summary>
        /// Coordinates in the same order as facilities, so index i in facilities, Locations,
        /// markers and the adapter all refer to the same item.
        /// </summary>
        private List<(double, double)> Locations = new List<(double, double)>();
        private bool ViewCreated { get; set; } = false;
        /// <summary>
        /// Pin to open on when both coordinates were passed to the constructor; null means the map
        /// opens on the first item.
        /// </summary>
        Tuple<double?, double?> selectedLocation;
        private SupportMapFragment _mapFragment;
        private Android.Gms.Maps.GoogleMap _map;
        private RecyclerView recycler;
        private LinearLayoutManager recyclerManager;
        private PagerSnapHelper snapHelper;
        /// <summary>
        /// Marker currently drawn with the active icon; every other marker uses the plain
        /// placeholder icon.
        /// </summary>
        private Android.Gms.Maps.Model.Marker CurrentSelected { get; set; } = null;
        private List<Android.Gms.Maps.Model.Marker> markers { get; set; } = new List<Android.Gms.Maps.Model.Marker>();
        /// <summary>
        /// Set when a marker tap starts a list scroll, so the scroll's idle callback does not move
        /// the camera a second time; cleared after each idle callback.
        /// </summary>
        private bool MarkerClicked = false;
        private List<IFacility> facilities;
        /// <summary>
        /// True while the map was opened on a given location; marker taps then jump the camera
        /// instead of animating it, and a repeat tap is not ignored.
        /// </summary>
        private bool FromOutside = false;
        /// <summary>
        /// Blocks a second detail screen from opening on a double tap; OnResume clears it.
        /// </summary>
        private bool alreadyClicked = false;
        private bool first = true;
        /// <summary>
        /// Ensures only the first location fix is stored and pushed to the list.
        /// </summary>
        private bool alreadychanged = false;

        public ToursAndRoutesMapFragment(double? Lattitude, double? Longtitude)
        {
            // Both coordinates must be present; if only one is given, the fragment behaves as if
            // none was.
            if (Lattitude != null && Longtitude != null)
            {
                selectedLocation = new Tuple<double?, double?>(Lattitude, Longtitude);
                FromOutside = true;
            }
            else
                selectedLocation = null;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var Gradient = View.FindViewById<ImageView>(Resource.Id.Gradient);

            // Top-to-bottom fade from fully transparent black to opaque white, used as the
            // overlay's background.
            var colors = new List<Android.Graphics.Color>();
            colors.Add(new Android.Graphics.Color(Color.Argb(0, 0, 0, 0)));
            colors.Add(new Android.Graphics.Color(Color.Rgb(255, 255, 255)));
            var GradientObject = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                  new[] { (int)colors[0], (int)colors[1] });
            Gradient.Background = GradientObject;

            // Items without coordinates are dropped here, so adapter positions count only mapped
            // items.
            facilities = Information.Instance.ToursAndRoutes.Where(x => x.Coordinates != null).ToList();

            Locations.Clear();
            foreach (var facility in facilities)
            {
                Locations.Add((facility.Coordinates.Latitude, facility.Coordinates.Longitude));
            }

            var mapContainer = View.FindViewById<FrameLayout>(Resource.Id.fragment_containerMappp);

            // Reuses a map fragment already registered under the "map" tag so a second map is not
            // added; GetMapAsync then calls OnMapReady on this fragment.
            _mapFragment = FragmentManager.FindFragmentByTag(@"map") as SupportMapFragment;
            if (_mapFragment == null)
            {
                var googleMapOptions = new Android.Gms.Maps.GoogleMapOptions()
                  .InvokeMapType(Android.Gms.Maps.GoogleMap.MapTypeNormal)
                  .InvokeZoomControlsEnabled(false)
                  .InvokeCompassEnabled(false)
                  .InvokeRotateGesturesEnabled(false);


                var fragTx = this.FragmentManager.BeginTransaction();
                _mapFragment = SupportMapFragment.NewInstance(googleMapOptions);
                fragTx.Add(Resource.Id.Map, _mapFragment, @"map");
                fragTx.Commit();
            }
            _mapFragment.GetMapAsync(this);

            recycler = View.FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.recyclerView);
            recyclerManager = new Android.Support.V7.Widget.LinearLayoutManager(this.Context, Android.Support.V7.Widget.LinearLayoutManager.Horizontal, false);
            recycler.SetLayoutManager(recyclerManager);

            recycler.SetAdapter(new MapCatalogRecyclerAdapter(facilities, Context)
            {
                CardClicked = (e) =>
                {
                    // The flag stays set until OnResume, so only the first tap starts the detail
                    // activity.
                    if (alreadyClicked)
                        return;

                    alreadyClicked = true;

                    //ToStayDetail
                    var intent = new Android.Content.Intent(Context, typeof(ToStayDetailActivity));
                    // The selected item is passed through the shared Information instance rather
                    // than the intent.
                    Information.Instance.SelectedFacility = facilities.ElementAt(e);

                    StartActivity(intent);
                },
                DirectionClicked = (e) =>
                {
                    string googleMapsPackageName = "com.google.android.apps.maps";

                    var lat = e.Coordinates.Latitude.ToString();
                    var lon = e.Coordinates.Longitude.ToString();
                    // Cultures with a comma decimal separator format 45.5 as "45,5", which would
                    // split the navigation query; replacing it gives "45.5".
                    if (lat.Contains(","))
                    {
                        lat = lat.Replace(',', '.');
                    }
                    if (lon.Contains(","))
                    {
                        lon = lon.Replace(',', '.');
                    }
                    var geoUri = $"google.navigation:q={lat},{lon}";

                    var mapIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));

                    // Restricts the intent to the Google Maps app package instead of showing a
                    // chooser.
                    mapIntent.SetPackage(googleMapsPackageName);
                    StartActivity(mapIntent);
                },
                ShareClicked = (e) =>
                {
                    var sendIntent = new Intent();
                    sendIntent.SetAction(Intent.ActionSend);
                    sendIntent.PutExtra(Intent.ExtraText, facilities[e].Url);
                    sendIntent.SetType("text/plain");
                    StartActivity(sendIntent);
                },
                BookmarkClicked = (e) =>
                {
                    // Toggles the favorite flag; the returned task is not awaited, so this
                    // callback returns before the change completes.
                    facilities[e].SetFavoriteAsync(!facilities[e].IsFavorite);
                }
            });


            snapHelper = new PagerSnapHelper();
            snapHelper.AttachToRecyclerView(recycler);
            recycler.AddOnScrollListener(new RecyclerScrolledManager(snapHelper, recyclerManager)
            {
                Scrolled = (e) =>
                {
                    // Skips the camera move when the scroll was caused by a marker tap, which has
                    // already moved the camera.
                    if (!MarkerClicked)
                        RecycleScrolled(e);

                    MarkerClicked = false;
                }
            });

            RequestGPS();
            // With no connection the OfflineMap frame is hidden here; drawMapPins also hides it
            // once pins are drawn.
            if (!CrossConnectivity.Current.IsConnected)
                View.FindViewById<FrameLayout>(Resource.Id.OfflineMap).Visibility = ViewStates.Invisible;
        }
        public override void OnResume()
        {
            base.OnResume();
            alreadyClicked = false;
        }
        /// <summary>
        /// Runs only when online and both location permissions are granted. It asks for
        /// high-accuracy updates every 30 s, allowing 5 s at the fastest, and if the device
        /// settings must change, shows the system prompt with request code 998. Any exception from
        /// starting that prompt is ignored.
        /// </summary>
        public async void RequestGPS()
        {
            if (CrossConnectivity.Current.IsConnected && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted
                             && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
            {
                var locationRequest = Android.Gms.Location.LocationRequest.Create();
                locationRequest.SetPriority(Android.Gms.Location.LocationRequest.PriorityHighAccuracy);
                locationRequest.SetInterval(30 * 1000);
                locationRequest.SetFastestInterval(5 * 1000);

                var builder = new Android.Gms.Location.LocationSettingsRequest.Builder().AddLocationRequest(locationRequest);
                builder.SetAlwaysShow(true);

                var result = await Android.Gms.Location.LocationServices.SettingsApi.CheckLocationSettingsAsync(PlayServices.mGoogleApiClient, builder.Build());

                if (result.Status.StatusCode == Android.Gms.Location.LocationSettingsStatusCodes.ResolutionRequired)
                {
                    try
                    {
                        result.Status.StartResolutionForResult(Activity, 998);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Divides by screen density and rounds; at density 2.0, 15 px gives 7.5, which Math.Round
        /// turns into 8.
        /// </summary>
        int convertPxToDp(int px)
        {
            float density = Context.Resources.DisplayMetrics.Density;
            return (int)(Math.Round(px / density));
        }
        /// <summary>
        /// Multiplies by density; 15 dp at density 2.0 gives 30 px.
        /// </summary>
        int convertDpToPx(int px)
        {
            float density = Context.Resources.DisplayMetrics.Density;
            return (int)Math.Round(px * density);
        }

        /// <summary>
        /// Position comes from the snap helper when scrolling stops. If the selected marker already
        /// sits at that item's coordinates nothing changes. Any exception in that check, such as a
        /// null CurrentSelected or a position outside Locations, ends the method without moving the
        /// camera.
        /// </summary>
        private void RecycleScrolled(int Position)
        {
            try
            {
                if (CurrentSelected.Position.Latitude == Locations[Position].Item1 && CurrentSelected.Position.Longitude == Locations[Position].Item2)
                {
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }

            var Mid = midPoint(Locations[Position].Item1, Locations[Position].Item2, _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);
            // Centers the item at zoom 14 over 1500 ms, then moves the active icon from the old
            // marker to this item's marker.
            CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom(new Android.Gms.Maps.Model.LatLng(Locations[Position].Item1, Locations[Position].Item2), 14);
            _map.AnimateCamera(cameraUpdate, 1500, null);
            if (CurrentSelected == null)
                CurrentSelected = markers[Position];
            else
                CurrentSelected.SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromResource(Resource.Drawable.Placeholder));

            markers[Position].SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromResource(Resource.Drawable.Placeholder_Active));
            CurrentSelected = markers[Position];
        }

        public void OnMapReady(Android.Gms.Maps.GoogleMap googleMap)
        {
            _map = googleMap;

            // Both fine and coarse permission are needed before the my-location layer and its
            // change event are turned on.
            if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted
                && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
            {
                _map.MyLocationEnabled = true;
                _map.MyLocationChange += Location_Changed;
            }
            else
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(Context);
                // The request with code 999 is skipped when the "PermissionAsked" preference is
                // true; this code only reads that flag.
                bool IsAsked = prefs.GetBoolean("PermissionAsked", false);
                if (!IsAsked)
                    ActivityCompat.RequestPermissions(Activity, new List<string>() { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }.ToArray(), 999);
            }

            // Pins are drawn only after the map has finished loading, and the loaded callback
            // needs a Java object, hence the wrapper.
            _map.SetOnMapLoadedCallback(new OnMapLoadedEventHolder(drawMapPins));
            _map.MarkerClick += _map_MarkerClick;
        }

        public void Location_Changed(object sender, Android.Gms.Maps.GoogleMap.MyLocationChangeEventArgs args)
        {
            // Only the first fix is saved to Information.Instance.CurrentPosition, after which the
            // whole list is rebound so items can use the new position.
            if (!alreadychanged)
            {
                Information.Instance.CurrentPosition = new Plugin.Geolocator.Abstractions.Position(args.Location.Latitude, args.Location.Longitude);

                recycler.GetAdapter().NotifyDataSetChanged();
                alreadychanged = true;
            }
        }

        /// <summary>
        /// Spherical law of cosines: the central angle in degrees times 60 nautical miles per
        /// degree times 1.1515 gives statute miles. For two points one degree of latitude apart on
        /// one meridian, that is 69.09 miles, or 111.19 km with the default 'K'. Any other unit
        /// letter returns miles.
        /// </summary>
        public static double DistanceTo(double lat1, double lon1, double lat2, double lon2, char unit = 'K')
        {
            double rlat1 = Math.PI * lat1 / 180;
            double rlat2 = Math.PI * lat2 / 180;
            double theta = lon1 - lon2;
            double rtheta = Math.PI * theta / 180;
            double dist =
                Math.Sin(rlat1) * Math.Sin(rlat2) + Math.Cos(rlat1) *
                Math.Cos(rlat2) * Math.Cos(rtheta);
            dist = Math.Acos(dist);
            dist = dist * 180 / Math.PI;
            dist = dist * 60 * 1.1515;

            switch (unit)
            {
                case 'K': //Kilometers -> default
                    return dist * 1.609344;
                case 'N': //Nautical Miles 
                    return dist * 0.8684;
                case 'M': //Miles
                    return dist;
            }

            return dist;
        }


        double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        //converts angle from radians to degrees 
        private double RadianToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// Great-circle midpoint in degrees. For (0, 0) and (0, 90), dLon is π/2, Bx is 0 and By is
        /// 1, so lat3 is atan2(0, √2) = 0 and lon3 is atan2(1, 1) = 45°, giving (0, 45).
        /// </summary>
        public Tuple<double, double> midPoint(double lat1, double lon1, double lat2, double lon2)
        {

            double dLon = DegreeToRadian((lon2 - lon1));

            //convert to radians
            lat1 = DegreeToRadian(lat1);
            lat2 = DegreeToRadian(lat2);
            lon1 = DegreeToRadian(lon1);

            double Bx = Math.Cos(lat2) * Math.Cos(dLon);
            double By = Math.Cos(lat2) * Math.Sin(dLon);
            double lat3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2),
                              Math.Sqrt((Math.Cos(lat1) + Bx) * (Math.Cos(lat1) + Bx) + By * By));
            double lon3 = lon1 + Math.Atan2(By, Math.Cos(lat1) + Bx);
            return new Tuple<double, double>(RadianToDegree(lat3), RadianToDegree(lon3));


        }

        /// <summary>
        /// Called by map taps and once by drawMapPins with a null sender.
        /// </summary>
        private void _map_MarkerClick(object sender, Android.Gms.Maps.GoogleMap.MarkerClickEventArgs e)
        {
            // Tapping the already selected marker does nothing, except while FromOutside is set.
            // The FromOutside test comes first, so CurrentSelected is not read during the call
            // drawMapPins makes after setting it to null.
            if (!FromOutside && e.Marker.Position.Latitude == CurrentSelected.Position.Latitude && e.Marker.Position.Longitude == CurrentSelected.Position.Longitude)
            {
                return;
            }

            var Mid = midPoint(e.Marker.Position.Latitude, e.Marker.Position.Longitude, _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);
            CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom(new Android.Gms.Maps.Model.LatLng(e.Marker.Position.Latitude, e.Marker.Position.Longitude), 14);
            // FromOutside survives the first call because first is still true. Trace: drawMapPins'
            // call sets first to false and jumps the camera; the next tap jumps again and clears
            // FromOutside; later taps animate over 1000 ms.
            if (FromOutside)
            {
                if (!first)
                {
                    FromOutside = false;
                }
                first = false;
                _map.MoveCamera(cameraUpdate);
            }
            else
                _map.AnimateCamera(cameraUpdate, 1000, null);

            if (CurrentSelected == null)
                CurrentSelected = e.Marker;
            else
                CurrentSelected.SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromResource(Resource.Drawable.Placeholder));
            e.Marker.SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromResource(Resource.Drawable.Placeholder_Active));
            CurrentSelected = e.Marker;

            // Marks the coming scroll so its idle callback does not move the camera again.
            MarkerClicked = true;
            // Finds the card by exact coordinate match; with duplicate coordinates the first index
            // wins, and First throws if nothing matches.
            var i = markers.IndexOf(markers.Where(x => x.Position.Latitude == e.Marker.Position.Latitude && x.Position.Longitude == e.Marker.Position.Longitude).First());
            recycler.SmoothScrollToPosition(i);
        }

        /// <summary>
        /// Uses the platform dp conversion and rounds up; 15 dp at density 2.625 gives 39.375,
        /// which becomes 40 px.
        /// </summary>
        public int FromDpToPixel(float dp)
        {
            Android.Content.Res.Resources r = Resources;
            float px = TypedValue.ApplyDimension(ComplexUnitType.Dip,
                dp, r.DisplayMetrics);
            return (int)Math.Ceiling(px);
        }

        class OnMapLoadedEventHolder : Java.Lang.Object, Android.Gms.Maps.GoogleMap.IOnMapLoadedCallback
        {
            private Action _onMapLoaded;

            public OnMapLoadedEventHolder(Action onMapLoaded)
            {
                _onMapLoaded = onMapLoaded;
            }

            public void OnMapLoaded()
            {
                _onMapLoaded?.Invoke();
            }
        }

        /// <summary>
        /// Clearing the map and the list together keeps markers index-aligned with Locations on
        /// every redraw. At least one location is needed, because Locations[0] is read
        /// unconditionally.
        /// </summary>
        private void drawMapPins()
        {
            if (_map == null)
                return;

            _map.Clear();
            markers.Clear();

            Android.Gms.Maps.Model.LatLngBounds.Builder builder = new Android.Gms.Maps.Model.LatLngBounds.Builder();
            foreach (var mapPin in Locations)
            {
                var markerOptions = new Android.Gms.Maps.Model.MarkerOptions();
                markerOptions.SetPosition(new Android.Gms.Maps.Model.LatLng(mapPin.Item1, mapPin.Item2));
                markerOptions.SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromResource(Resource.Drawable.Placeholder));
                markers.Add(_map.AddMarker(markerOptions));
                builder.Include(new Android.Gms.Maps.Model.LatLng(mapPin.Item1, mapPin.Item2));
            }

            var bounds = builder.Build();
            int padding = FromDpToPixel(15);
            var cu = CameraUpdateFactory.NewLatLngZoom(new Android.Gms.Maps.Model.LatLng(Locations[0].Item1, Locations[0].Item2), 14);
            if (selectedLocation == null)
            {
                _map.MoveCamera(cu);
                // With no requested location the camera starts on the first item at zoom 14 and
                // that item's pin is marked active.
                markers.Where(x => x.Position.Latitude == Locations[0].Item1 && x.Position.Longitude == Locations[0].Item2).First().SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromResource(Resource.Drawable.Placeholder_Active));
            }
            ViewCreated = true;

            if (selectedLocation != null)
            {
                // The previous selection is reset before the simulated tap so that only one marker
                // keeps the active icon.
                if(CurrentSelected != null)
                {
                    CurrentSelected.SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromResource(Resource.Drawable.Placeholder));
                    CurrentSelected = null;
                }

                // Needs a marker whose coordinates equal the requested ones exactly; First throws
                // otherwise.
                var selectedMarker = markers.Where(x => x.Position.Latitude == selectedLocation.Item1 && x.Position.Longitude == selectedLocation.Item2).First();
                _map_MarkerClick(null, new Android.Gms.Maps.GoogleMap.MarkerClickEventArgs(true, selectedMarker));
                View.FindViewById<FrameLayout>(Resource.Id.OfflineMap).Visibility = ViewStates.Invisible;
                CurrentSelected = selectedMarker;
            }
            else
            {
                CurrentSelected = markers.First();
                View.FindViewById<FrameLayout>(Resource.Id.OfflineMap).Visibility = ViewStates.Invisible;
            }
        }
    }

    /// <summary>
    /// Waits for the list to stop scrolling, takes the view the snap helper settled on, and reports
    /// its adapter position through Scrolled. Scrolled must be assigned before any scroll ends,
    /// since it is invoked without a null check.
    /// </summary>
    class RecyclerScrolledManager : RecyclerView.OnScrollListener
    {
        private PagerSnapHelper snapHelper;
        private LinearLayoutManager manager;
        public Action<int> Scrolled { get; set; }

        public RecyclerScrolledManager(PagerSnapHelper snapHelper, LinearLayoutManager manager)
        {
            this.snapHelper = snapHelper;
            this.manager = manager;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
            if (newState == RecyclerView.ScrollStateIdle)
            {
                View snapView = snapHelper.FindSnapView(manager);
                int pos = manager.GetPosition(snapView);
                Scrolled.Invoke(pos);
            }
        }


    }
}

/*
 * Shows facilities that have coordinates as pins on a Google map, with a horizontal card list that
 * snaps one card at a time underneath. Swiping to a card moves the camera to its pin and turns
 * that pin orange. Tapping a pin does the same and scrolls the list to the matching card. The
 * facilities, Locations and markers lists share one index order, so a card position also names a
 * location and a pin. OnViewCreated builds Locations and asks for the map asynchronously.
 * OnMapReady then wires the handlers and leaves pin drawing to the map-loaded callback.
 * drawMapPins creates the markers and picks the starting pin: either the coordinates given to the
 * constructor or the first location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using Plugin.Connectivity;

namespace DraviTix.Droid.Fragments
{
    internal class ToStayMapFragment : BestBaseFragment, IOnMapReadyCallback
    {
        /// <summary>
        /// Pin to select once the map has loaded. Null means the first location is selected
        /// instead.
        /// </summary>
        private Tuple<double?, double?> selectedLocation;

        protected override int LayoutResource { get; } = Resource.Layout.ToStayMapsFragment;

        private SupportMapFragment _mapFragment;
        private GoogleMap _map;
        /// <summary>
        /// Filled in the same order as facilities, and drawMapPins builds markers in this order
        /// too, so index i refers to the same card, coordinate and pin.
        /// </summary>
        private List<(double, double)> Locations = new List<(double, double)>();
        private RecyclerView recycler;
        private LinearLayoutManager recyclerManager;
        private PagerSnapHelper snapHelper;
        private List<Marker> markers { get; set; } = new List<Marker>();
        private bool ViewCreated { get; set; }
        /// <summary>
        /// Set by a pin selection so that the list scroll it starts is not turned into a second
        /// camera move.
        /// </summary>
        private bool MarkerClicked = false;
        private Marker CurrentSelected { get; set; }
        private List<IFacility> facilities;
        /// <summary>
        /// True when the constructor received coordinates. It skips the already-selected check in
        /// _map_MarkerClick and lets the scroll that the preselection starts still reach
        /// RecycleScrolled.
        /// </summary>
        private bool FromOutside = false;
        /// <summary>
        /// Lets FromOutside survive the first programmatic pin selection. After that, a selection
        /// clears FromOutside.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// A pin is preselected only when both coordinates are non-null. Otherwise the map opens on
        /// the first location.
        /// </summary>
        public ToStayMapFragment(double? Lattitude, double? Longtitude)
        {
            if (Lattitude != null && Longtitude != null)
            {
                selectedLocation = new Tuple<double?, double?>(Lattitude, Longtitude);
                FromOutside = true;
            }
            else
                selectedLocation = null;
        }

        /// <summary>
        /// Limits Location_Changed to storing the user's position once.
        /// </summary>
        public bool alreadyLoaded = false;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Gradient bottom layer
            var GradientView = View.FindViewById<ImageView>(Resource.Id.MapGradientBottomView);
            // Fades from fully transparent at the top to opaque white at the bottom.
            GradientDrawable bottomGD = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                new int[] { new Android.Graphics.Color((int)Color.Argb(0, 0, 0, 0)),
                new Android.Graphics.Color((int)Color.Rgb(255, 255, 255))
                }
            );
            GradientView.Background = bottomGD;

            // Uses the filtered list when one exists. Facilities without coordinates are dropped
            // so that every card has a pin.
            if (Information.Instance.FilteredToStays != null)
                facilities = Information.Instance.FilteredToStays.Where(x => x.Coordinates != null).ToList();
            else
                facilities = Information.Instance.ToStays.Where(x => x.Coordinates != null).ToList();

            // Cleared first, so a recreated view on the same fragment instance does not append
            // duplicate coordinates.
            Locations.Clear();
            foreach (var item in facilities)
            {
                Locations.Add((item.Coordinates.Latitude, item.Coordinates.Longitude));
            }

            var MapContainer = View.FindViewById<FrameLayout>(Resource.Id.MapContainer);
            // Reuses a map fragment already tagged "map" in FragmentManager instead of adding a
            // second one.
            _mapFragment = FragmentManager.FindFragmentByTag("map") as SupportMapFragment;
            if (_mapFragment == null)
            {
                GoogleMapOptions mapOptions = new GoogleMapOptions()
                  .InvokeMapType(GoogleMap.MapTypeNormal)
                  .InvokeZoomControlsEnabled(false)
                  .InvokeCompassEnabled(false)
                  .InvokeRotateGesturesEnabled(false);

                Android.Support.V4.App.FragmentTransaction fragTx = FragmentManager.BeginTransaction();
                _mapFragment = SupportMapFragment.NewInstance(mapOptions);
                fragTx.Add(Resource.Id.MapContainer, _mapFragment, "map");
                fragTx.Commit();
            }

            // The map arrives later through OnMapReady, so _map is still unset for the rest of
            // this method.
            _mapFragment.GetMapAsync(this);

            recycler = View.FindViewById<RecyclerView>(Resource.Id.CatalogRecycler);
            recyclerManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);

            recycler.SetLayoutManager(recyclerManager);
            // CardClicked, ShareClicked and BookmarkClicked receive a card index into facilities.
            // DirectionClicked receives the facility itself.
            recycler.SetAdapter(new MapCatalogRecyclerAdapter(facilities, Context)
            {
                CardClicked = (e) =>
                {
                    // Blocks a second tap from opening a second detail screen. OnResume clears the
                    // flag when the user comes back.
                    if (alreadyCliceked)
                        return;
                    alreadyCliceked = true;
                    Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
                    // The chosen facility is passed through the shared Information instance rather
                    // than through the intent.
                    Information.Instance.SelectedFacility = facilities.ElementAt(e);
                    StartActivity(intent);
                },
                DirectionClicked = (e) =>
                {
                    string googleMapsPackageName = "com.google.android.apps.maps";
                    string lat = e.Coordinates.Latitude.ToString();
                    string lon = e.Coordinates.Longitude.ToString();
                    // Replaces a decimal comma, which ToString produces under some cultures, with
                    // a dot. For example, 48,15 becomes 48.15 in the URI.
                    if (lat.Contains(","))
                        lat = lat.Replace(',', '.');
                    if (lon.Contains(","))
                        lon = lon.Replace(',', '.');
                    var navUri = string.Format("google.navigation:q={0},{1}", lat, lon);
                    var mapIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(navUri));
                    // Restricts the intent to the Google Maps app, so only that app can handle the
                    // navigation URI.
                    mapIntent.SetPackage(googleMapsPackageName);
                    StartActivity(mapIntent);
                },
                ShareClicked = (e) =>
                {
                    Intent i = new Intent();
                    i.SetAction(Intent.ActionSend);
                    // Shares the facility's URL as plain text through the system share sheet.
                    i.PutExtra(Intent.ExtraText, facilities[e].Url);
                    i.SetType("text/plain");
                    Activity.StartActivity(i);
                },
                BookmarkClicked = (e) =>
                {
                    // Flips the current favourite state of the facility at this card index.
                    facilities[e].SetFavoriteAsync(!facilities[e].IsFavorite);
                }
            });

            // PagerSnapHelper makes the list settle on exactly one card. RecyclerScrolledManager
            // reports that card's position through Scrolled.
            snapHelper = new PagerSnapHelper();
            snapHelper.AttachToRecyclerView(recycler);
            recycler.AddOnScrollListener(new RecyclerScrolledManager(snapHelper, recyclerManager)
            {
                Scrolled = (e) =>
                {
                    // A scroll started by a pin selection is ignored, because _map_MarkerClick
                    // already moved the camera. The exception is a selection made from constructor
                    // coordinates. Both flags are reset after every report, so only one scroll is
                    // affected.
                    if (!MarkerClicked || FromOutside)
                        RecycleScrolled(e);
                    MarkerClicked = false;
                    FromOutside = false;
                }
            });

            // Runs as async void, so the settings check finishes after OnViewCreated has returned.
            RequestGPS();

            // Offline, the map may never load and drawMapPins would never hide the progress
            // overlay, so it is hidden here.
            if (!CrossConnectivity.Current.IsConnected)
            {
                var ProgressView = View.FindViewById<FrameLayout>(Resource.Id.ProgressLayout);
                ProgressView.Visibility = ViewStates.Invisible;
            }
        }

        bool alreadyCliceked = false;
        public override void OnResume()
        {
            base.OnResume();
            alreadyCliceked = false;
        }

        /// <summary>
        /// Runs only when online and both location permissions are granted. It asks Play Services
        /// whether the device settings meet a high-accuracy request (30 s interval, 5 s fastest).
        /// If the user can change them, it shows the system dialog under request code 998, whose
        /// answer goes to the activity's result handler.
        /// </summary>
        public async void RequestGPS()
        {
            if (CrossConnectivity.Current.IsConnected)
                if ((ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted) && (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted))
                {
                    var locationRequest = LocationRequest.Create();
                    locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                    locationRequest.SetInterval(30000);
                    locationRequest.SetFastestInterval(5000);
                    var builder = new LocationSettingsRequest.Builder().AddLocationRequest(locationRequest);
                    // Makes the settings dialog show without a "never" choice.
                    builder.SetAlwaysShow(true);
                    var result = await LocationServices.SettingsApi.CheckLocationSettingsAsync(PlayServices.mGoogleApiClient, builder.Build());
                    if (result.Status.StatusCode == LocationSettingsStatusCodes.ResolutionRequired)
                    {
                        try
                        {
                            result.Status.StartResolutionForResult(Activity, 998);
                        }
                        catch (Exception e)
                        {
                        }
                    }
                }
        }

        /// <summary>
        /// Divides by screen density and rounds. For example, 30 px at density 2.0 gives 15 dp.
        /// </summary>
        private int convertPxToDp(int px)
        {
            return ((int)Math.Round(px / Context.Resources.DisplayMetrics.Density));
        }

        /// <summary>
        /// Multiplies by screen density and rounds. For example, 15 dp at density 2.0 gives 30 px.
        /// </summary>
        private int convertDpToPx(int px)
        {
            return ((int)Math.Round(px * Context.Resources.DisplayMetrics.Density));
        }

        /// <summary>
        /// Called with a snapped card position. Moves the camera to that card's pin at zoom 14 over
        /// 1 s and moves the orange highlight to it. Does nothing if that pin is already selected.
        /// </summary>
        private void RecycleScrolled(int Position)
        {
            // If CurrentSelected is still null or Position is outside Locations, the exception
            // ends the method. So nothing happens before drawMapPins has picked a pin.
            try
            {
                if (CurrentSelected.Position.Latitude == Locations[Position].Item1 && CurrentSelected.Position.Longitude == Locations[Position].Item2)
                    return;
            }
            catch (Exception e)
            {
                return;
            }

            var center = midPoint(Locations[Position].Item1, Locations[Position].Item2, _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);
            var zoomLocation = CameraUpdateFactory.NewLatLngZoom(new LatLng(Locations[Position].Item1, Locations[Position].Item2), 14);
            _map.AnimateCamera(zoomLocation, 1000, null);
            if (CurrentSelected == null)
            {
                CurrentSelected = markers[Position];
            }
            else
            {
                // Resets the previous pin to the plain icon before the new one is highlighted.
                CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.PlacePin));
            }
            markers[Position].SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.PlacePinOrange));
            CurrentSelected = markers[Position];
        }

        /// <summary>
        /// Turns on the my-location layer and position updates only when both permissions are
        /// granted. Otherwise it requests them under code 999, unless the "PermissionAsked"
        /// preference is already true.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;
            if ((ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted) && (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted))
            {
                _map.MyLocationEnabled = true;
                _map.MyLocationChange += Location_Changed;
            }
            else
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Context);
                var promptShown = prefs.GetBoolean("PermissionAsked", false);
                if (!(promptShown))
                {
                    ActivityCompat.RequestPermissions(Activity, new List<string>() { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }.ToArray(), 999);
                }
            }

            // drawMapPins runs once the map has loaded, wrapped in OnMapLoadedEventHolder because
            // the API needs a Java callback object.
            _map.SetOnMapLoadedCallback(new OnMapLoadedEventHolder(drawMapPins));
            _map.MarkerClick += _map_MarkerClick;
        }

        /// <summary>
        /// Stores the first location fix as CurrentPosition and refreshes every card so the cards
        /// can use it. Later fixes are ignored.
        /// </summary>
        public void Location_Changed(object sender, GoogleMap.MyLocationChangeEventArgs args)
        {
            if (!alreadyLoaded)
            {
                Information.Instance.CurrentPosition = new Plugin.Geolocator.Abstractions.Position(args.Location.Latitude, args.Location.Longitude);
                recycler.GetAdapter().NotifyDataSetChanged();
                alreadyLoaded = !alreadyLoaded;
            }
        }

        /// <summary>
        /// Great-circle distance by the spherical law of cosines. The central angle in degrees is
        /// converted at 60 nautical miles per degree and 1.1515 statute miles per nautical mile.
        /// 'K' returns kilometres, 'N' nautical miles, and 'M' or any other character statute
        /// miles. For example, points 1° apart on one meridian give 69.09 mi, which is 111.19 km.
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
            // Math.Acos returns NaN for an argument just above 1, which rounding can produce when
            // both points coincide.
            dist = Math.Acos(dist);
            dist = dist * 180 / Math.PI;
            dist = dist * 60 * 1.1515;

            switch (unit)
            {
                case 'K': return dist * 1.609344;
                case 'N': return dist * 0.8684;
                case 'M': return dist;
            }

            return dist;
        }

        private double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        private double RadianToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// Spherical midpoint of two points given in degrees, returned as (lat, lon) in degrees.
        /// For example, (0, 0) and (0, 90) give Bx = 0 and By = 1, so lat3 = atan2(0, √2) = 0 and
        /// lon3 = atan2(1, 1) = 45°.
        /// </summary>
        public Tuple<double, double> midPoint(double lat1, double lon1, double lat2, double lon2)
        {
            // dLon is taken before lon1 is converted, so both operands are still in degrees.
            double dLon = (DegreeToRadian(lon2 - lon1));

            //convert to radians
            lat1 = DegreeToRadian(lat1);
            lat2 = DegreeToRadian(lat2);
            lon1 = DegreeToRadian(lon1);

            double Bx = (Math.Cos(lat2) * Math.Cos(dLon));
            double By = (Math.Cos(lat2) * Math.Sin(dLon));

            double lat3 = (Math.Atan2((Math.Sin(lat1) + Math.Sin(lat2)), Math.Sqrt((Math.Cos(lat1) + Bx) * (Math.Cos(lat1) + Bx) + By * By)));
            double lon3 = lon1 + (Math.Atan2(By, Math.Cos(lat1) + Bx));
            return new Tuple<double, double>(RadianToDegree(lat3), RadianToDegree(lon3));
        }

        /// <summary>
        /// Also called directly by drawMapPins with a null sender for the preselected pin. A
        /// preselection jumps the camera instantly, while a user tap animates it over 1.5 s. Both
        /// then move the highlight and scroll the list to the matching card.
        /// </summary>
        private void _map_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            // Unless FromOutside is true, CurrentSelected must be set here, because the comparison
            // reads its Position.
            if (!FromOutside && e.Marker.Position.Latitude == CurrentSelected.Position.Latitude && e.Marker.Position.Longitude == CurrentSelected.Position.Longitude)
                return;

            var center = midPoint(e.Marker.Position.Latitude, e.Marker.Position.Longitude, _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);
            var zoomLocation = CameraUpdateFactory.NewLatLngZoom(new LatLng(e.Marker.Position.Latitude, e.Marker.Position.Longitude), 14);
            if (FromOutside)
            {
                // The first call, from drawMapPins, leaves FromOutside true so that the scroll it
                // starts still reaches RecycleScrolled. Any later call clears it.
                if (!first)
                    FromOutside = false;
                first = false;
                _map.MoveCamera(zoomLocation);
            }
            else
                _map.AnimateCamera(zoomLocation, 1500, null);

            if (CurrentSelected == null)
            {
                CurrentSelected = e.Marker;
            }
            else
            {
                CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.PlacePin));
            }

            e.Marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.PlacePinOrange));
            CurrentSelected = e.Marker;

            // Set before scrolling, so the Scrolled callback ignores the scroll this tap causes.
            MarkerClicked = true;
            // Finds the card index by exact coordinate match. Pins with the same coordinates
            // resolve to the first one, and First throws if nothing matches.
            var index = markers.IndexOf(markers.Where(x => x.Position.Latitude == e.Marker.Position.Latitude && x.Position.Longitude == e.Marker.Position.Longitude).First());
            recycler.SmoothScrollToPosition(index);
        }

        /// <summary>
        /// Rounds up. For example, 15 dp at density 2.625 gives 39.375, which becomes 40 px.
        /// </summary>
        public int FromDpToPixel(float dp)
        {
            Android.Content.Res.Resources r = Resources;
            float px = TypedValue.ApplyDimension(
                                                ComplexUnitType.Dip,
                                                dp,
                                                r.DisplayMetrics
                                          );
            return (int)Math.Ceiling(px);
        }

        /// <summary>
        /// Rebuilds every marker from Locations in order, so markers[i] matches card i, then
        /// selects the starting pin and hides the progress overlay. Locations must hold at least
        /// one entry, since Locations[0] is read directly.
        /// </summary>
        private void drawMapPins()
        {
            if (_map == null)
                return;
            // Removes the old pins, so a repeated map load does not leave duplicates.
            _map.Clear();
            markers.Clear();

            var builder = new LatLngBounds.Builder();
            foreach (var item in Locations)
            {
                MarkerOptions mo = new MarkerOptions();
                mo.SetPosition(new LatLng(item.Item1, item.Item2));
                mo.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.PlacePin));
                markers.Add(_map.AddMarker(mo));
                builder.Include(new LatLng(item.Item1, item.Item2));
            }
            LatLngBounds bounds = builder.Build();
            int padding = FromDpToPixel(15);
            var zoomLocation = CameraUpdateFactory.NewLatLngZoom(new LatLng(Locations[0].Item1, Locations[0].Item2), 14);
            // Without a preselection, the camera jumps to the first location and that location's
            // pin is highlighted.
            if (selectedLocation == null)
            {
                _map.MoveCamera(zoomLocation);
                markers.Where(x => x.Position.Latitude == Locations[0].Item1 && x.Position.Longitude == Locations[0].Item2).First().SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.PlacePinOrange));
            }

            ViewCreated = true;

            // With a preselection, any earlier highlight is cleared. The marker matching the
            // constructor coordinates exactly is then passed through the tap handler, which moves
            // the camera and scrolls the list. First throws if no marker matches.
            if (selectedLocation != null)
            {
                if (CurrentSelected != null)
                {
                    CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.PlacePin));
                    CurrentSelected = null;
                }
                var Selected = markers.Where(x => x.Position.Latitude == selectedLocation.Item1 && x.Position.Longitude == selectedLocation.Item2).First();
                _map_MarkerClick(null, new GoogleMap.MarkerClickEventArgs(true, Selected));
                var MapContainer = View.FindViewById<FrameLayout>(Resource.Id.ProgressLayout);
                MapContainer.Visibility = ViewStates.Invisible;
                CurrentSelected = Selected;
            }
            else
            {
                // The first marker corresponds to Locations[0], which was highlighted above.
                CurrentSelected = markers.First();
                var MapContainer = View.FindViewById<FrameLayout>(Resource.Id.ProgressLayout);
                MapContainer.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Adapts a C# Action to the Java IOnMapLoadedCallback interface. It derives from
        /// Java.Lang.Object, as Xamarin requires for classes that implement Java interfaces.
        /// </summary>
        private class OnMapLoadedEventHolder : Java.Lang.Object, GoogleMap.IOnMapLoadedCallback
        {
            Action _onMapLoaded;

            public OnMapLoadedEventHolder(Action onMapLoaded)
            {
                _onMapLoaded = onMapLoaded;
            }

            public void OnMapLoaded()
            {
                _onMapLoaded?.Invoke();
            }
        }
    }
}

/*
 * Shows a list of facilities both as pins on a Google map and as a horizontal, snapping card list,
 * and keeps the selected pin and the visible card in step. Facility coordinates are copied into
 * Locations, and drawMapPins builds markers in the same order, so one index picks the same
 * facility in facilities, Locations, markers and the adapter. Scrolling the cards moves the camera
 * and highlights the matching pin through RecycleScrolled, and tapping a pin scrolls the cards
 * through _map_MarkerClick. The MarkerClicked flag stops those two paths from triggering each
 * other. UpdateMap reloads the data from the catalog service using the shared filters and rebuilds
 * the pins and cards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Gms.Common;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Helper;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Core.Translations;
using MPDC.Container;
using Plugin.Connectivity;
using Plugin.Geolocator.Abstractions;

namespace DraviTix.Droid.Fragments
{
    class CatalogMapFragment : BestBaseFragment, IOnMapReadyCallback
    {
        #region Variables

        /// <summary>
        /// Coordinates of a facility to preselect when the map first draws; null means the first
        /// location is selected instead. UpdateMap clears it so later redraws select the first pin.
        /// </summary>
        private Tuple<double?, double?> selectedLocation = null;
        private SupportMapFragment _mapFragment;
        private GoogleMap _map;
        private RecyclerView recycler;
        private LinearLayoutManager recyclerManager;
        private PagerSnapHelper snapHelper;
        bool ViewCreated { get; set; }
        Marker CurrentSelected { get; set; }
        private bool previousPermission;
        /// <summary>
        /// Markers in the same order as Locations, so markers[i] is the pin for Locations[i];
        /// drawMapPins clears and rebuilds it.
        /// </summary>
        List<Marker> markers { get; set; } = new List<Marker>();
        /// <summary>
        /// Set by a pin tap so that the scroll event caused by SmoothScrollToPosition does not move
        /// the camera again; the scroll listener resets it.
        /// </summary>
        bool MarkerClicked;
        protected override int LayoutResource => Resource.Layout.fragment_catalog_map;

        List<(double, double)> Locations = new List<(double, double)>();
        private List<IFacility> facilities;
        /// <summary>
        /// True when the fragment was opened with a preselected location; the first simulated pin
        /// click then jumps the camera instead of animating, and skips the same-marker check.
        /// </summary>
        private bool FromOutside;
        /// <summary>
        /// Stops a double tap from opening two detail screens; OnResume resets it.
        /// </summary>
        private bool alreadyClicked;
        private bool AlreadyInitedLocation;

        #endregion

        #region Constructor

        /// <summary>
        /// A location is kept only when both coordinates are given; with either one null the map
        /// starts on the first facility.
        /// </summary>
        public CatalogMapFragment(double? Lattitude, double? Longtitude)
        {
            if (Lattitude != null && Longtitude != null)
            {
                selectedLocation = new Tuple<double?, double?>(Lattitude, Longtitude);
                FromOutside = true;
            }
            else
            {
                selectedLocation = null;
            }
        }

        #endregion



        /// <summary>
        /// Must run after OnMapReady has set _map. An empty result, or any other failure, ends in
        /// the catch below, which shows a short message and resets the shared filters.
        /// </summary>
        public async void UpdateMap()
        {
            try
            {
                if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted
                  && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted
                 )
                {

                    _map.MyLocationEnabled = true;

                }
                // The current position is sent only when the Nearby filter is on; otherwise the
                // service gets null for it.
                var lstFacs = await MPDCContainer.Instance.Get<ICachedCatalogService>().GetFiltersForMap(Information.Instance.FacilityFilters.CategoryID,
                    Information.Instance.FacilityFilters.PlaceID,
                    Information.Instance.FacilityFilters.RegionID,
                    Information.Instance.FacilityFilters.Nearby ? Information.Instance.CurrentPosition : null);

                var newfacs = lstFacs.ToList();

                if (newfacs == null || newfacs.Count == 0)
                {
                    throw new Exception();
                }
                facilities = newfacs;

                // Clearing selectedLocation makes drawMapPins select the first new facility rather
                // than an old coordinate.
                selectedLocation = null;
                CurrentSelected = null;
                markers.Clear();
                _map.Clear();
                Locations.Clear();

                // Locations is rebuilt in the order of newfacs, so marker and card indexes still
                // match after the reload.
                foreach (var value in newfacs)
                {
                    Locations.Add((value.Coordinates.Latitude, value.Coordinates.Longitude));
                }
                drawMapPins();


                // A new adapter replaces the old one, with the same handlers as in OnViewCreated,
                // so the closures capture the newly assigned facilities list.
                recycler.SetAdapter(new MapCatalogRecyclerAdapter(facilities, Context)
                {
                    CardClicked = x =>
                    {
                        if (alreadyClicked)
                        {
                            return;
                        }
                        alreadyClicked = true;
                        var detailIntent = new Intent(Context,
                            typeof(ToStayDetailActivity));

                        // The chosen facility goes into the shared Information instance rather
                        // than into the intent.
                        Information.Instance.SelectedFacility = facilities.ElementAt(x);

                        StartActivity(detailIntent);
                    },
                    DirectionClicked = x =>
                    {
                        var uri = "com.google.android.apps.maps";
                        var latitude = x.Coordinates.Latitude.ToString();
                        var longitude = x.Coordinates.Longitude.ToString();
                        // ToString uses the current culture, which can write a comma as the
                        // decimal separator, for example 41,7151; that becomes 41.7151 so the
                        // navigation URI keeps its lat,lng form.
                        if (latitude.Contains(","))
                        {
                            latitude = latitude.Replace(',', '.');
                        }

                        if (longitude.Contains(","))
                        {
                            longitude = longitude.Replace(',', '.');

                        }
                        string path = $"google.navigation:q={latitude},{longitude}";
                        Intent mapsIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(path));
                        // Limiting the intent to the Google Maps package sends the
                        // google.navigation URI straight to that app.
                        mapsIntent.SetPackage(uri);
                        StartActivity(mapsIntent);
                    },
                    ShareClicked = x =>
                    {
                        var sendIntent = new Intent();
                        sendIntent.SetAction(Intent.ActionSend);
                        sendIntent.PutExtra(Intent.ExtraText, facilities[x].Url);
                        sendIntent.SetType("text/plain");
                        StartActivity(sendIntent);

                    },
                    BookmarkClicked = x =>
                    {
                        // Toggles the favorite flag; the returned task is not awaited.
                        facilities[x].SetFavoriteAsync(!facilities[x].IsFavorite);
                    }
                }
                );

            }
            catch (Exception e)
            {
                // The message text is chosen by the current app language: English, Georgian, or
                // the Russian text for any other language.
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" :
                                            WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                Information.Instance.FacilityFilters = null;
            }

        }

        public override void OnResume()
        {

            base.OnResume();
            // Allows a card tap again after coming back from the detail screen.
            alreadyClicked = false;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            previousPermission = Information.Instance.LocationPermissionGranted;
            // The gradient goes from fully transparent to opaque white, top to bottom, over the
            // map shadow image.
            var lstColors = new List<Color>
            {
                new Color(Color.Argb(0, 0, 0, 0)),
                new Color(Color.Rgb(255, 255, 255))
            };
            var shadowImageView = View.FindViewById<ImageView>(Resource.Id.map_shadow_image);
            var shadowImageView_gradient = new GradientDrawable(
                        GradientDrawable.Orientation.TopBottom,
                        new int[]
                        {
                           (int)lstColors[0],
                           (int)lstColors[1]
                        }
                    );
            shadowImageView.Background = shadowImageView_gradient;
            // Facilities without coordinates are dropped here, so each remaining one gets a pin
            // and the card indexes line up with Locations.
            facilities = Information.Instance.Facilities.Where(x => x.Coordinates != null).ToList();
            Locations.Clear();
            foreach (var f in facilities)
            {
                Locations.Add((f.Coordinates.Latitude, f.Coordinates.Longitude));
            }
            var mapholder = View.FindViewById<FrameLayout>(Resource.Id.map_container);
            // Reuses a map fragment already added under the "map" tag, for example after the view
            // is recreated, instead of adding a second one.
            _mapFragment = FragmentManager.FindFragmentByTag("map") as SupportMapFragment;

            if (_mapFragment == null)
            {
                GoogleMapOptions mapOptions = new GoogleMapOptions()
                                                .InvokeMapType(GoogleMap.MapTypeNormal)
                                                .InvokeZoomControlsEnabled(false)
                                                .InvokeCompassEnabled(false)
                                                .InvokeRotateGesturesEnabled(false);

                var fragTx = FragmentManager.BeginTransaction();
                _mapFragment = SupportMapFragment.NewInstance(mapOptions);
                fragTx.Add(Resource.Id.map_container, _mapFragment, "map");
                fragTx.Commit();
            }
            // Map setup continues asynchronously in OnMapReady.
            _mapFragment.GetMapAsync(this);

            recycler = View.FindViewById<RecyclerView>(Resource.Id.rvLocations);
            // Orientation 0 is horizontal, not reversed.
            recyclerManager = new LinearLayoutManager(Context, 0, false);
            recycler.SetLayoutManager(recyclerManager);
            recycler.SetAdapter(new MapCatalogRecyclerAdapter(facilities, Context)
            {
                CardClicked = x =>
                {
                    if (alreadyClicked)
                    {
                        return;
                    }
                    alreadyClicked = true;
                    var detailIntent = new Intent(Context,
                        typeof(ToStayDetailActivity));

                    Information.Instance.SelectedFacility = facilities.ElementAt(x);

                    StartActivity(detailIntent);
                },
                DirectionClicked = x =>
                {
                    var uri = "com.google.android.apps.maps";
                    var latitude = x.Coordinates.Latitude.ToString();
                    var longitude = x.Coordinates.Longitude.ToString();
                    if (latitude.Contains(","))
                    {
                        latitude = latitude.Replace(',', '.');
                    }

                    if (longitude.Contains(","))
                    {
                        longitude = longitude.Replace(',', '.');

                    }
                    string path = $"google.navigation:q={latitude},{longitude}";
                    Intent mapsIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(path));
                    mapsIntent.SetPackage(uri);
                    StartActivity(mapsIntent);
                },
                ShareClicked = x =>
                {
                    var sendIntent = new Intent();
                    sendIntent.SetAction(Intent.ActionSend);
                    sendIntent.PutExtra(Intent.ExtraText, facilities[x].Url);
                    sendIntent.SetType("text/plain");
                    StartActivity(sendIntent);

                },
                BookmarkClicked = x =>
                {
                    facilities[x].SetFavoriteAsync(!facilities[x].IsFavorite);
                }
            }
            );

            // PagerSnapHelper makes the cards settle one at a time, so each scroll ends on a
            // single card whose position drives the map.
            snapHelper = new PagerSnapHelper();
            snapHelper.AttachToRecyclerView(recycler);
            recycler.AddOnScrollListener(new RecyclerScrolledManager(snapHelper, recyclerManager)
            {
                Scrolled = x =>
                {
                    // A scroll that a pin tap started is ignored once, because the tap has already
                    // moved the camera and the icons.
                    if (!MarkerClicked)
                    {
                        RecycleScrolled(x);
                    }
                    MarkerClicked = false;
                }
            });

            RequestGPS();
            if (!CrossConnectivity.Current.IsConnected)
            {
                var holder = View.FindViewById<FrameLayout>(Resource.Id.no_connection_layout);
                // The no-connection layout is set Invisible when the device is offline.
                holder.Visibility = ViewStates.Invisible;
            }

        }

        #region Helpers

        private int convertPxToDp(int px)
        {
            // Divides by the screen density; for example, 30 px at density 2.0 gives 15 dp.
            var dp = (int)Math.Round(px / Context.Resources.DisplayMetrics.Density);
            return dp;

        }

        private int convertDpToPx(int px)
        {

            // Multiplies by the density, rounding to the nearest pixel; for example, 15 at density
            // 2.0 gives 30.
            var dp = (int)Math.Round(px * Context.Resources.DisplayMetrics.Density);

            return dp;

        }

        /// <summary>
        /// Position is the card index from the scroll listener and is used directly as an index
        /// into Locations and markers.
        /// </summary>
        private void RecycleScrolled(int Position)
        {
            try
            {
                // When the card already matches the selected pin, nothing changes. If no pin is
                // selected yet or the index is out of range, the exception is caught and the
                // method returns without moving the map.
                if (CurrentSelected.Position.Latitude == Locations[Position].Item1 && CurrentSelected.Position.Longitude == Locations[Position].Item2)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                return;
            }
            var center = midPoint(Locations[Position].Item1, Locations[Position].Item2, _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);
            // Centers the card's location at zoom level 14, animated over one second.
            CameraUpdate update = CameraUpdateFactory.NewLatLngZoom(new LatLng(Locations[Position].Item1, Locations[Position].Item2), 14);
            _map.AnimateCamera(update, 1000, null);
            if (CurrentSelected == null)
            {
                CurrentSelected = markers[Position];
            }
            else
            {
                CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.unselected_marker));
            }

            // The new pin is highlighted after the previous one has been reset to the unselected
            // icon, and is then stored as CurrentSelected.
            markers[Position].SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.selected_marker2));
            CurrentSelected = markers[Position];
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;
            // The blue dot and the first-location handler are enabled only when both fine and
            // coarse location are granted.
            if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted
              && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
            {

                _map.MyLocationEnabled = true;
                _map.MyLocationChange += Location_change;

            }
            else
            {
                var preferences = PreferenceManager.GetDefaultSharedPreferences(Context);
                // Permission is requested only while the "PermissionAsked" preference is false or
                // absent; 999 is the request code passed to the activity's result callback.
                var permissionAsked = preferences.GetBoolean("PermissionAsked", false);
                if (!permissionAsked)
                {
                    ActivityCompat.RequestPermissions(Activity, new List<string>
                    {
                        Android.Manifest.Permission.AccessFineLocation,
                        Android.Manifest.Permission.AccessCoarseLocation
                    }.ToArray(),
                        999);
                }


            }

            // Pins are drawn once the map has finished loading, through the wrapper class below.
            _map.SetOnMapLoadedCallback(new OnMapLoadedEventHolder(drawMapPins));

            _map.MarkerClick += _map_MarkerClick;
        }

        public void Location_change(object sender, GoogleMap.MyLocationChangeEventArgs e)
        {
            // Only the first location fix is stored, then the flag stays true. The cards are
            // rebound so they can use the stored position.
            if (!AlreadyInitedLocation)
            {
                Information.Instance.CurrentPosition = new Position(e.Location.Latitude, e.Location.Longitude);
                recycler.GetAdapter().NotifyDataSetChanged();
                AlreadyInitedLocation = !AlreadyInitedLocation;
            }
        }
        /// <summary>
        /// Uses the spherical law of cosines. The arc in degrees times 60 gives nautical miles, and
        /// times 1.1515 gives statute miles, which is the unit of dist. 'K' converts to kilometers
        /// and 'N' to nautical miles; any other character returns miles.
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
        private double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }
        private double RadianToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }
        /// <summary>
        /// Great-circle midpoint of two points in degrees. For example, (0,0) and (0,90) give Bx =
        /// 0 and By = 1, so lat3 = atan2(0, √2) = 0 and lon3 = atan2(1, 1) = 45°, which returns
        /// (0,45).
        /// </summary>
        public Tuple<double, double> midPoint(double lat1, double lon1, double lat2, double lon2)
        {
            double dLon = DegreeToRadian(lon2 - lon1);
            lat1 = DegreeToRadian(lat1);
            lat2 = DegreeToRadian(lat2);
            lon1 = DegreeToRadian(lon1);

            double Bx = Math.Cos(lat2) * Math.Cos(dLon);
            double By = Math.Cos(lat2) * Math.Sin(dLon);
            double lat3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2), Math.Sqrt((Math.Cos(lat1) + Bx) * (Math.Cos(lat1) + Bx) + By * By));
            double lon3 = lon1 + Math.Atan2(By, Math.Cos(lat1) + Bx);
            return new Tuple<double, double>(RadianToDegree(lat3), RadianToDegree(lon3));
        }

        /// <summary>
        /// Called for real pin taps and also by drawMapPins, with a null sender, to preselect a
        /// marker. Tapping the already selected pin does nothing unless the fragment came from
        /// outside.
        /// </summary>
        private void _map_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            if (!FromOutside && e.Marker.Position.Latitude == CurrentSelected.Position.Latitude && e.Marker.Position.Longitude == CurrentSelected.Position.Longitude)
            {
                return;
            }
            var center = midPoint(e.Marker.Position.Latitude, e.Marker.Position.Longitude,
                _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);
            CameraUpdate update = CameraUpdateFactory.NewLatLngZoom(new LatLng(e.Marker.Position.Latitude, e.Marker.Position.Longitude), 14);

            // The first selection from outside jumps straight to the pin; later taps animate over
            // 1.5 seconds.
            if (FromOutside)
            {
                _map.MoveCamera(update);
                FromOutside = false;
            }
            else
            {
                _map.AnimateCamera(update, 1500, null);
            }


            if (CurrentSelected == null)
            {
                CurrentSelected = e.Marker;
            }
            else
            {
                CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.unselected_marker));
            }

            e.Marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.selected_marker2));
            CurrentSelected = e.Marker;
            // Set before scrolling the cards so the scroll listener does not move the map a second
            // time.
            MarkerClicked = true;
            // The card index is the first marker with the same coordinates, so with duplicate
            // coordinates the earliest facility's card is shown.
            var place = markers.IndexOf(
                    markers.Where(x => x.Position.Latitude == e.Marker.Position.Latitude &&
                                       x.Position.Longitude == e.Marker.Position.Longitude).First());
            recycler.SmoothScrollToPosition(place);

        }

        /// <summary>
        /// Wraps a .NET Action as the Java map-loaded callback; deriving from Java.Lang.Object lets
        /// the class implement a Java interface.
        /// </summary>
        private class OnMapLoadedEventHolder : Java.Lang.Object, GoogleMap.IOnMapLoadedCallback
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

        public int FromDpToPixel(float dp)
        {
            var resources = Resources;
            // Converts density-independent pixels to pixels with the display metrics and rounds
            // up; for example, 15 dp at density 2.625 gives 39.375, which becomes 40.
            float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, dp,
                resources.DisplayMetrics);
            return (int)Math.Ceiling(px);
        }

        /// <summary>
        /// Runs only when the device is online and both location permissions are granted. It asks
        /// Play Services whether the location settings allow high-accuracy updates.
        /// </summary>
        public async void RequestGPS()
        {
            bool IsConnected = CrossConnectivity.Current.IsConnected;
            if (IsConnected && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted
              && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
            {
                LocationRequest request = LocationRequest.Create();
                request.SetPriority(LocationRequest.PriorityHighAccuracy);

                // Asks for updates every 30 seconds, but accepts them as often as every 5 seconds.
                request.SetInterval(30000);
                request.SetFastestInterval(5000);
                LocationSettingsRequest.Builder builder = new LocationSettingsRequest.Builder().AddLocationRequest(request);
                // Always shows the settings dialog when a resolution is needed.
                builder.SetAlwaysShow(true);

                var result =
                    await LocationServices.SettingsApi.CheckLocationSettingsAsync(PlayServices.mGoogleApiClient, builder.Build());


                    // If the settings must change, the system dialog opens with request code 998;
                    // any exception from starting it is ignored.
                    if (result.Status.StatusCode == LocationSettingsStatusCodes.ResolutionRequired)
                    {
                        try
                        {
                            result.Status.StartResolutionForResult(Activity, 998);
                        }
                        catch
                        {

                        }
                    }



            }

        }



        /// <summary>
        /// Rebuilds every pin from Locations and sets the starting selection. It does nothing until
        /// the map exists and there is at least one location.
        /// </summary>
        private void drawMapPins()
        {
            if (_map == null || Locations.Count == 0)
            {
                return;
            }

            // The map and the markers list are cleared together so that indexes in markers keep
            // matching Locations.
            _map.Clear();
            markers.Clear();
            var builder = new LatLngBounds.Builder();
            foreach (var location in Locations)
            {
                MarkerOptions markerOption = new MarkerOptions();
                markerOption.SetPosition(new LatLng(location.Item1, location.Item2));
                markerOption.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.unselected_marker));

                markers.Add(_map.AddMarker(markerOption));
                builder.Include(new LatLng(location.Item1, location.Item2));


            }
            var cameraback = builder.Build();
            var pixelsSpace = FromDpToPixel(15);
            // Zoom level 14 on the first location is the default view when nothing is preselected.
            CameraUpdate listUpdate = CameraUpdateFactory.NewLatLngZoom(new LatLng(Locations[0].Item1, Locations[0].Item2), 14);

            if (selectedLocation == null)
            {
                _map.MoveCamera(listUpdate);
                // The first location's pin is highlighted to match the first card.
                markers.Where(x =>
                        x.Position.Latitude == Locations[0].Item1 &&
                        x.Position.Longitude == Locations[0].Item2).First()
                    .SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.selected_marker2));
            }

            ViewCreated = true;

            if (selectedLocation != null)
            {
                if (CurrentSelected != null)
                {
                    CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.unselected_marker));
                    CurrentSelected = null;
                }

                // Finds the pin at the preselected coordinates and runs it through the same path
                // as a tap, so the camera, icons and card list all follow.
                var firstMarker = markers.Where(x =>
                    x.Position.Latitude == selectedLocation.Item1 &&
                    x.Position.Longitude == selectedLocation.Item2).First();
                
                _map_MarkerClick(null, new GoogleMap.MarkerClickEventArgs(true, firstMarker));
                var holder = View.FindViewById<FrameLayout>(Resource.Id.no_connection_layout);
                holder.Visibility = ViewStates.Invisible;
            }
            else
            {

                // Records the first pin as selected, matching the icon set above, so the next
                // scroll or tap can reset it.
                CurrentSelected = markers.First();
                var holder = View.FindViewById<FrameLayout>(Resource.Id.no_connection_layout);
                holder.Visibility = ViewStates.Invisible;
            }

        }

        #endregion
    }

}

/*
 * Shows the food facilities that have coordinates as pins on a Google map, next to a horizontal
 * card list that snaps one page at a time, and keeps the selected pin and the visible card in
 * step. OnViewCreated builds the facility and Locations lists, then adds or reuses a map fragment
 * tagged "map" and requests the map. OnMapReady registers drawMapPins to run once the map has
 * loaded; drawMapPins creates one marker per location, in the same order as the cards. Scrolling
 * the cards calls RecycleScrolled, which moves the camera and swaps pin icons. Tapping a pin runs
 * _map_MarkerClick, which does the same and scrolls the list, setting MarkerClicked so that the
 * resulting scroll callback is skipped once. A coordinate pair given to the constructor sets
 * FromOutside, which makes the first selection jump straight to that pin.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Plugin.Connectivity;
using Android.Locations;
using Java.Util;
using Android.Support.V4.Content;
using DraviTix.Droid.Activities;
using Android.Content;
using SupportingEvents = Android.Support.Design.Widget;
using Android.Widget;
using Android.Preferences;
using Android.Content.Res;
using Java.Net;
using Plugin.Geolocator.Abstractions;
using Android.Gms.Location;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace DraviTix.Droid.Fragments
{
    class FoodsMapFragment : BestBaseFragment, IOnMapReadyCallback
    {
        /// <summary>
        /// Non-null only when the constructor got both coordinates; drawMapPins then selects the
        /// marker at exactly these coordinates instead of the first one.
        /// </summary>
        Tuple<double?, double?> selectedLocation;
        RecyclerView recycler;
        LinearLayoutManager recyclerManager;
        PagerSnapHelper snapHelper;
        List<IFacility> facilities;
        /// <summary>
        /// The marker now drawn with the selected icon; its position is compared to skip
        /// reselecting the same place.
        /// </summary>
        Marker CurrentSelected { get; set; }
        protected override int LayoutResource { get; } = Resource.Layout.layoutActivityCatalogMap;
        /// <summary>
        /// Index-aligned with facilities, the adapter's cards and markers, so one position index
        /// addresses all four.
        /// </summary>
        List<(double Lattitude, double Longtitude)> Locations = new List<(double Lattitude, double Longtitude)>();

        /// <summary>
        /// Both values must be present to count as a preselection; if either is null the fragment
        /// opens on the first facility.
        /// </summary>
        public FoodsMapFragment(double? Lattitude, double? Longtitude)
        {
            if (Lattitude.HasValue && Longtitude.HasValue)
            {
                selectedLocation = new Tuple<double?, double?>(Lattitude, Longtitude);
                // Tells _map_MarkerClick to move the camera without animation and not to ignore a
                // tap on the current marker.
                FromOutside = true;
                return;
            }
            selectedLocation = null;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Paints the gradient view from fully transparent black at the top to opaque white at
            // the bottom.
            ImageView gradient = View.FindViewById<ImageView>(Resource.Id.gradient);
            var colorsToUse = new List<Color>();
            colorsToUse.Add(new Android.Graphics.Color((int)Android.Graphics.Color.Argb(0, 0, 0, 0)));
            colorsToUse.Add(new Android.Graphics.Color((int)Android.Graphics.Color.Rgb(255, 255, 255   )));
            GradientDrawable gdDesign = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { colorsToUse[0], colorsToUse[1] });
            gradient.Background = gdDesign;

            // The filtered list wins whenever it is non-null, even if it is empty; facilities
            // without coordinates are dropped, so they get neither a card nor a pin.
            if (Information.Instance.FilteredFoods != null)
            {
                facilities = Information.Instance.FilteredFoods.Where(x => x.Coordinates != null).ToList();
            }
            else
            {
                facilities = Information.Instance.Foods.Where(x => x.Coordinates != null).ToList();
            }
            // The field outlives a recreated view, so it is emptied before refilling; duplicates
            // would break the index alignment with markers.
            Locations.Clear();
            foreach (var x in facilities)
            {
                Locations.Add((x.Coordinates.Latitude, x.Coordinates.Longitude));
            }
            var mapcontainer = View.FindViewById<FrameLayout>(Resource.Id.map_container);
            // Reuses a map fragment already registered under the "map" tag and creates one only
            // when none exists, with zoom controls, compass and rotate gestures turned off.
            _mapFragment = FragmentManager.FindFragmentByTag("map") as SupportMapFragment;
            if (_mapFragment == null)
            {
                var options = new GoogleMapOptions()
                  .InvokeMapType(GoogleMap.MapTypeNormal)
                  .InvokeZoomControlsEnabled(false)
                  .InvokeCompassEnabled(false)
                  .InvokeRotateGesturesEnabled(false);
                var fragTx = FragmentManager.BeginTransaction();
                _mapFragment = SupportMapFragment.NewInstance(options);
                fragTx.Add(Resource.Id.map, _mapFragment, "map");
                fragTx.Commit();
            }
            // The map is delivered later to OnMapReady.
            _mapFragment.GetMapAsync(this);

            recycler = View.FindViewById<RecyclerView>(Resource.Id.map_recyclerView);
            recyclerManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            recycler.SetLayoutManager(recyclerManager);

            recycler.SetAdapter(new MapCatalogRecyclerAdapter(facilities, Context)
            {
                CardClicked = (e) =>
                {
                    // Blocks a second detail activity from rapid taps until OnResume clears the
                    // flag; card index e picks the facility handed over through
                    // Information.Instance.SelectedFacility.
                    if (alreadyClicked) return;
                    alreadyClicked = true;
                    Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
                    Information.Instance.SelectedFacility = facilities.ElementAt(e);
                    StartActivity(intent);
                },
                DirectionClicked = (e) =>
                {
                    string package = "com.google.android.apps.maps";
                    var Longitude = e.Coordinates.Longitude.ToString();
                    var Lattitude = e.Coordinates.Latitude.ToString();
                    // The number-to-string conversion may use a comma as the decimal separator, so
                    // commas become dots to keep the navigation URI parseable, e.g. "52,37"
                    // becomes "52.37".
                    if (Longitude.Contains(",")) { Longitude = Longitude.Replace(',', '.'); }
                    if (Lattitude.Contains(",")) { Lattitude = Lattitude.Replace(',', '.'); }

                    var navigationUrl = string.Format("google.navigation:q={0},{1}", Lattitude, Longitude);
                    var gmmIntentUri = Android.Net.Uri.Parse(navigationUrl);

                    var Directions = new Intent(Intent.ActionView, gmmIntentUri);
                    // Restricts the intent to the Google Maps app package.
                    Directions.SetPackage(package);
                    StartActivity(Directions);
                },
                ShareClicked = (e) =>
                {
                    Intent sendIntent = new Intent();
                    sendIntent.SetAction(Intent.ActionSend);
                    // Sends the facility URL as plain text with ACTION_SEND.
                    sendIntent.PutExtra("android.intent.extra.TEXT", facilities[e].Url);

                    sendIntent.SetType("text/plain");
                    StartActivity(sendIntent);
                },
                BookmarkClicked = (e) =>
                {
                    facilities[e].SetFavoriteAsync(!facilities[e].IsFavorite);
                }
            });
            snapHelper = new PagerSnapHelper();
            snapHelper.AttachToRecyclerView(recycler);
            // Scrolled receives the snapped card position. After a marker tap the map is left
            // alone, because it has already moved, and the flag is reset so later user scrolls
            // move the map again.
            recycler.AddOnScrollListener(new RecyclerScrolledManager(snapHelper, recyclerManager)
            {
                Scrolled = (e) =>
                {
                    if (!MarkerClicked)
                    {
                        RecycleScrolled(e);
                    }
                    MarkerClicked = false;
                }
            });
            RequestGPS();
            // With no network, the progress overlay is hidden here; otherwise drawMapPins hides it
            // after the map loads.
            if (!CrossConnectivity.Current.IsConnected)
            {
                View.FindViewById<FrameLayout>(Resource.Id.progressbar_container).Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Runs only when connected and both location permissions are granted. It asks Play
        /// Services whether the device settings satisfy a high-accuracy request (30 s interval, 5 s
        /// fastest); if the user can resolve the mismatch, the system dialog is shown and its
        /// result returns to the activity with request code 998.
        /// </summary>
        public async void RequestGPS()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted &&
                    ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted)
                {
                    LocationRequest locationRequest = LocationRequest.Create();
                    locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                    locationRequest.SetInterval(30 * 1000);
                    locationRequest.SetFastestInterval(5 * 1000);
                    var builder = new LocationSettingsRequest.Builder().AddLocationRequest(locationRequest);
                    builder.SetAlwaysShow(true);
                    var result = await LocationServices.SettingsApi.CheckLocationSettingsAsync(PlayServices.mGoogleApiClient, builder.Build());
                    if (result.Status.StatusCode == LocationSettingsStatusCodes.ResolutionRequired)
                    {
                        try
                        {
                            result.Status.StartResolutionForResult(Activity, 998);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }

        }

        public override void OnResume()
        {
            base.OnResume();
            // Re-enables card taps on returning from the detail activity.
            alreadyClicked = false;

        }
        private bool ViewCreated { get; set; }

        private bool MarkerClicked = false;

        /// <summary>
        /// Divides by display density, e.g. 30 px at density 3.0 gives 10 dp; convertDpToPx below
        /// multiplies instead.
        /// </summary>
        int convertPxToDp(int px)
        {
            return (int)Math.Round(px / Context.Resources.DisplayMetrics.Density);
        }
        int convertDpToPx(int px)
        {
            return (int)Math.Round(px * Context.Resources.DisplayMetrics.Density);
        }

        /// <summary>
        /// Selects the facility at a card position. It returns early when the selected marker
        /// already sits at that location; otherwise it animates to zoom 14 over 1500 ms and swaps
        /// icons.
        /// </summary>
        void RecycleScrolled(int Position)
        {
            try
            {
                if (CurrentSelected.Position.Latitude == Locations[Position].Lattitude && CurrentSelected.Position.Longitude == Locations[Position].Longtitude)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                return;
            }
            Tuple<double, double> middlePoint = midPoint(Locations[Position].Lattitude, Locations[Position].Longtitude,
                _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);

            var cameraPos = CameraUpdateFactory.NewLatLngZoom(new LatLng(Locations[Position].Lattitude, Locations[Position].Longtitude), 14);
            _map.AnimateCamera(cameraPos, 1500, null);

            // The previous pin goes back to the normal icon before the new pin gets the selected
            // icon.
            if (CurrentSelected == null)
            {
                CurrentSelected = markers[Position];
            }
            else
            {
                CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done));
            }
            markers[Position].SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done_selected));
            CurrentSelected = markers[Position];
        }
        SupportMapFragment _mapFragment;
        GoogleMap _map;
        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;
            // If either permission is missing, both are requested with code 999 unless the
            // "PermissionAsked" preference is true; this method only reads that flag. Otherwise
            // the my-location layer is shown and location changes are followed.
            if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted || ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) != Android.Content.PM.Permission.Granted)
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(Context);
                var Asked = prefs.GetBoolean("PermissionAsked", false);
                if (!Asked)
                {
                    ActivityCompat.RequestPermissions(Activity, new List<string>() { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }.ToArray(), 999);
                }
            }
            else
            {
                _map.MyLocationEnabled = true;
                _map.MyLocationChange += Location_Changed;
            }
            // Pins are drawn only after map tiles finish loading, whatever the permission state.
            _map.SetOnMapLoadedCallback(new OnMapLoadedEventHolder(drawMapPins));
            _map.MarkerClick += _map_MarkerClick;
        }
        bool alreadychanged = false;
        /// <summary>
        /// Only the first fix is stored as Information.Instance.CurrentPosition, and the adapter
        /// refreshes so the cards can use it; later changes are ignored through alreadychanged.
        /// </summary>
        public void Location_Changed(object sender, GoogleMap.MyLocationChangeEventArgs args)
        {
            if (!alreadychanged)
            {
                Information.Instance.CurrentPosition = new Position(args.Location.Latitude, args.Location.Longitude);
                recycler.GetAdapter().NotifyDataSetChanged();
                alreadychanged = true;
            }
        }
        /// <summary>
        /// Great-circle distance by the spherical law of cosines. The central angle in degrees
        /// times 60 arc-minutes times 1.1515 gives statute miles; 'K' converts to km, 'N' to
        /// nautical miles, and any other unit stays in miles. Example: points one degree of
        /// latitude apart give 69.09 miles, or 111.19 km.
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
                case 'K':
                    return dist * 1.609344;
                case 'N':
                    return dist * 0.8684;
                case 'M':
                    return dist;
                default:
                    return dist;
            }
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
        /// Midpoint of the great-circle path between two points, in degrees; Bx and By place the
        /// second point relative to the first point's meridian. Example: (0,0) and (0,90) give
        /// dLon=π/2, Bx=0, By=1, lat3=atan2(0,√2)=0 and lon3=atan2(1,1)=45°, so the result is
        /// (0,45).
        /// </summary>
        public Tuple<double, double> midPoint(double lat1, double lon1, double lat2, double lon2)
        {

            double dLon = DegreeToRadian(lon2 - lon1);

            //convert to radians
            lat1 = DegreeToRadian(lat1);
            lat2 = DegreeToRadian(lat2);
            lon1 = DegreeToRadian(lon1);

            double Bx = Math.Cos(lat2) * Math.Cos(dLon);
            double By = Math.Cos(lat2) * Math.Sin(dLon);
            double lat3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2), Math.Sqrt((Math.Cos(lat1) + Bx) * (Math.Cos(lat1) + Bx) + By * By));
            double lon3 = lon1 + Math.Atan2(By, Math.Cos(lat1) + Bx);

            return new Tuple<double, double>(RadianToDegree(lat3), RadianToDegree(lon3));
        }



        private void _map_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            // A tap on the already selected marker does nothing, except while FromOutside is set.
            if (!FromOutside && (e.Marker.Position.Latitude == CurrentSelected.Position.Latitude && e.Marker.Position.Longitude == CurrentSelected.Position.Longitude))
            {
                return;
            }
            Tuple<double, double> middlePoint = midPoint(e.Marker.Position.Latitude, e.Marker.Position.Longitude,
                            _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);

            var cameraPos = CameraUpdateFactory.NewLatLngZoom(new LatLng(e.Marker.Position.Latitude, e.Marker.Position.Longitude), 14);

            // For a preselection the camera jumps without animation. Because first is cleared only
            // after its check, FromOutside stays set through the first call and is cleared on the
            // second.
            if (FromOutside)
            {
                if (!first)
                {
                    FromOutside = false;
                }
                first = false;
                _map.MoveCamera(cameraPos);
            }
            else
            {
                _map.AnimateCamera(cameraPos, 1000, null);
            }
            if (CurrentSelected == null)
            {
                CurrentSelected = e.Marker;
            }
            else
            {
                CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done));
            }
            e.Marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done_selected));
            CurrentSelected = e.Marker;
            MarkerClicked = true;
            // Finds the card index by position, which takes the first marker at those coordinates
            // if several share them; MarkerClicked stops the resulting scroll callback from moving
            // the map again.
            var xmarker = markers.IndexOf(markers.Where(x => x.Position.Latitude == e.Marker.Position.Latitude && x.Position.Longitude == e.Marker.Position.Longitude).First());

            recycler.SmoothScrollToPosition(xmarker);
        }
        /// <summary>
        /// One marker per Locations entry, in the same order, rebuilt by drawMapPins.
        /// </summary>
        List<Marker> markers { get; set; } = new List<Marker>();
        /// <summary>
        /// Converts dp to pixels and rounds up, e.g. 15 dp at density 2.75 gives 41.25, then 42.
        /// </summary>
        public int FromDpToPixel(float dp)
        {
            Resources r = Resources;
            float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, r.DisplayMetrics);

            return (int)Math.Ceiling(px);
        }
        /// <summary>
        /// Clears the map and the marker list, then adds one normal-icon pin per location while
        /// collecting bounds.
        /// </summary>
        private void drawMapPins()
        {
            if (_map == null) return;
            _map.Clear();
            markers.Clear();

            LatLngBounds.Builder cameraBounds = new LatLngBounds.Builder();
            foreach (var item in Locations)
            {
                MarkerOptions markerOptions = new MarkerOptions();
                markerOptions.SetPosition(new LatLng(item.Lattitude, item.Longtitude));

                markerOptions.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done));

                Marker addedMarker = _map.AddMarker(markerOptions);

                markers.Add(addedMarker);
                cameraBounds.Include(new LatLng(item.Lattitude, item.Longtitude));
            }

            LatLngBounds bounds = cameraBounds.Build();
            int width = FromDpToPixel(15);
            // Without a preselection, the camera jumps to the first location at zoom 14 and that
            // pin gets the selected icon.
            var cameraPos = CameraUpdateFactory.NewLatLngZoom(new LatLng(Locations.First().Lattitude, Locations.First().Longtitude), 14);
            if (selectedLocation == null)
            {
                _map.MoveCamera(cameraPos);
                markers.Where(x => x.Position.Latitude == Locations.First().Lattitude && x.Position.Longitude == Locations.First().Longtitude).First().SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done_selected));
            }

            ViewCreated = true;
            // A preselection resets any current selection and then feeds the marker with matching
            // coordinates through _map_MarkerClick as if tapped, so the camera moves and the list
            // scrolls; CurrentSelected is set again afterwards.
            if (selectedLocation != null)
            {
                if (CurrentSelected != null)
                {
                    CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done));
                    CurrentSelected = null;
                }
                var marker = markers.Where(x => x.Position.Latitude == selectedLocation.Item1 && x.Position.Longitude == selectedLocation.Item2).First();
                _map_MarkerClick(null, new GoogleMap.MarkerClickEventArgs(true, marker));
                View.FindViewById<FrameLayout>(Resource.Id.progressbar_container).Visibility = ViewStates.Invisible;
                CurrentSelected = marker;
                return;
            }
            // By default the first marker, matching the first card, counts as selected.
            CurrentSelected = markers.First();
            View.FindViewById<FrameLayout>(Resource.Id.progressbar_container).Visibility = ViewStates.Invisible;
        }

        bool FromOutside = false;
        bool alreadyClicked = false;
        /// <summary>
        /// Lets FromOutside survive the first _map_MarkerClick call.
        /// </summary>
        private bool first = true;

        /// <summary>
        /// Adapts a C# Action to the Java map-loaded callback interface; a null action is ignored.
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
    }

}

/*
 * Shows the facilities that have coordinates on a Google map, with a horizontal card list below it
 * that snaps one card at a time. Cards and pins share one index: facilities, Locations and markers
 * are built in the same order, so position N in the list is marker N on the map. The flow is
 * OnViewCreated, then GetMapAsync, then OnMapReady, then the map-loaded callback, which runs
 * drawMapPins. Scrolling the cards moves the camera and highlights the pin. Tapping a pin scrolls
 * the cards, and the MarkerClicked flag stops that scroll from moving the camera a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Util;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Droid.Extensions;
using Plugin.Connectivity;

namespace DraviTix.Droid.Fragments
{
    /// <summary>
    /// Only the selected pin uses the marker drawable; every other pin uses invisibleMarker.
    /// CurrentSelected tracks which pin is highlighted so it can be hidden again when the selection
    /// moves.
    /// </summary>
    class OthersMapFragment : BestBaseFragment, IOnMapReadyCallback
{
        /// <summary>
        /// Becomes true after the first location fix, so only that first fix is stored and
        /// refreshes the cards.
        /// </summary>
        public bool alreadychanged;
        protected override int LayoutResource { get; } = Resource.Layout.fragment_othersmap;

        /// <summary>
        /// Latitude and longitude pairs in the same order as facilities; drawMapPins builds the
        /// markers from this list in the same order.
        /// </summary>
        private List<(double, double)> Locations = new List<(double, double)>();
        private Tuple<double?,double?> selectedLocation;
        private SupportMapFragment _mapFragment;
        private GoogleMap _map;
        private bool ViewCreated { get; set; }
        private RecyclerView recycler;
        private LinearLayoutManager recyclerManager;
        private PagerSnapHelper snapHelper;
        private Marker CurrentSelected { get; set; }
        /// <summary>
        /// Set by a pin tap just before the list is scrolled, so the scroll callback that follows
        /// skips moving the camera and then clears the flag.
        /// </summary>
        private bool MarkerClicked;
        private List<Marker> markers { get; set; } = new List<Marker>();
        private List<IFacility> facilities;
        /// <summary>
        /// first and FromOutside together make the first two marker clicks after a preselected
        /// location move the camera at once instead of animating.
        /// </summary>
        private bool first = true;
        private bool alreadyClicked = false;
        private bool FromOutside = false;
        /// <summary>
        /// Both coordinates must be non-null for the map to open on a preselected facility;
        /// otherwise selectedLocation stays null and the first facility is shown.
        /// </summary>
        public OthersMapFragment(double? Lattitude, double? Longtitude)
        {
            if(Lattitude != null && Longtitude != null)
            {
                selectedLocation = new Tuple<double?, double?>(Lattitude, Longtitude);
                FromOutside = true;
                return;
            }
            selectedLocation = null;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Background gradient runs from fully transparent at the top to opaque white at the
            // bottom.
            ImageView img = View.FindViewById<ImageView>(Resource.Id.image);
            var colors = new List<Color>()
                {
                   (Color)Color.Argb(0, 0, 0, 0),
                   (Color)Color.Rgb(255,255,255)
                };
            // Create GradientDrawable with colors
            var gd = new Android.Graphics.Drawables.GradientDrawable(
             Android.Graphics.Drawables.GradientDrawable.Orientation.TopBottom, new int[] { (int)colors[0], (int)colors[1] });

            // Set GradientBackground to your component.
            img.Background = gd;

            // The filtered set is used when it exists, otherwise all facilities; entries without
            // coordinates are dropped so every card has a pin.
            if (Information.Instance.FilteredOthers != null)
            {
                facilities = Information.Instance.FilteredOthers.Where(x => x.Coordinates != null).ToList();
            }
            else
            {
                facilities = Information.Instance.Others.Where(x => x.Coordinates != null).ToList();
            }
            
            // Cleared before refilling so a second view creation does not append duplicate
            // locations and break the index match with markers.
            Locations.Clear();
            foreach(var input in facilities)
            {
                Locations.Add((input.Coordinates.Latitude, input.Coordinates.Longitude));
            }
            // Looks up an existing map fragment by the "map" tag first, so a recreated view reuses
            // it instead of adding a second map.
            _mapFragment = FragmentManager.FindFragmentByTag("map") as SupportMapFragment;
            if (_mapFragment == null)
            {
                // Plain map with zoom buttons, compass and rotate gestures turned off.
                GoogleMapOptions mapOptions = new GoogleMapOptions()
                    .InvokeMapType(GoogleMap.MapTypeNormal)
                    .InvokeZoomControlsEnabled(false)
                    .InvokeCompassEnabled(false)
                    .InvokeRotateGesturesEnabled(false);

                FragmentTransaction fragTx = FragmentManager.BeginTransaction();
                _mapFragment = SupportMapFragment.NewInstance(mapOptions);
                fragTx.Add(Resource.Id.map, _mapFragment, "map");
                fragTx.Commit();
            }
            // OnMapReady is called back with the map once it is available.
            _mapFragment.GetMapAsync(this);

            recycler = View.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            recycler.SetLayoutManager(recyclerManager);
            
            recycler.SetAdapter(new MapCatalogRecyclerAdapter(facilities, Context) {
                CardClicked = new Action<int>((e)=>{
                    // Guards against opening the detail screen twice from quick taps; OnResume
                    // clears the flag when the user comes back.
                    if(alreadyClicked)
                    {
                        return;
                    }
                    alreadyClicked = true;
                    Intent i = new Intent(Context, typeof(ToStayDetailActivity));
                    // SelectedFacility is set before the activity starts so the detail screen can
                    // read it.
                    Information.Instance.SelectedFacility = facilities.ElementAt(e);
                    StartActivity(i);
                }),
                DirectionClicked = new Action<IFacility>((e) => {
                    // The navigation intent is pinned to the Google Maps package and asks for
                    // directions to the facility.
                    string googleMapsPackageName = "com.google.android.apps.maps";

                    string lat = e.Coordinates.Latitude.ToString();
                    string lon = e.Coordinates.Longitude.ToString();
                    // ToString follows the current culture, so a value like 48,2 becomes 48.2 and
                    // the URI gets dot decimals.
                    if (lat.Contains(","))
                    {
                        lat = lat.Replace(',', '.');
                    }
                    if (lon.Contains(","))
                    {
                        lon = lon.Replace(',', '.');
                    }
                    string geoUri = String.Format("google.navigation:q={0},{1}",lat, lon);

                    var geoIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));
                    geoIntent.SetPackage(googleMapsPackageName);
                    StartActivity(geoIntent);
                }),
                ShareClicked = new Action<int>((e) =>{
                // Shares the facility Url as plain text through the system share sheet.
                var sendIntent = new Intent();
                sendIntent.SetAction(Intent.ActionSend);
                sendIntent.PutExtra(Intent.ExtraText, facilities[e].Url);
                sendIntent.SetType("text/plain");
                StartActivity(sendIntent);
                }),
                BookmarkClicked = new Action<int>((e) => {
                    // Flips the favorite state; the async call is started without being awaited.
                    facilities[e].SetFavoriteAsync(!(facilities[e].IsFavorite));
                })});
            // PagerSnapHelper makes the list stop on whole cards, so the reported position is the
            // card in view.
            snapHelper = new PagerSnapHelper();
            snapHelper.AttachToRecyclerView(recycler);
            recycler.AddOnScrollListener(new RecyclerScrolledManager(snapHelper, recyclerManager)
            {
                Scrolled = new Action<int>((e) => {
                    // A scroll caused by a pin tap is ignored once, then the flag is reset so
                    // later user scrolls move the camera again.
                    if (!MarkerClicked)
                    {
                        RecycleScrolled(e);
                    }
                    MarkerClicked = false;
                })
            });
            
            RequestGPS();
            // When offline the loading overlay is hidden here; otherwise drawMapPins hides it
            // after the map loads.
            if(!CrossConnectivity.Current.IsConnected)
            {
                (View.FindViewById<FrameLayout>(Resource.Id.loading)).Visibility = ViewStates.Invisible;
            }
        }
        public override void OnResume()
        {
            base.OnResume();
            // Allows the detail screen to be opened again after returning to this fragment.
            alreadyClicked = false;
        }
        /// <summary>
        /// Runs only when online and both location permissions are granted. It asks Play Services
        /// whether the device location settings allow high-accuracy updates (30 s interval, 5 s
        /// fastest). If the user must change them, the system dialog is shown with request code
        /// 998.
        /// </summary>
        public async void RequestGPS()
        {
            if (CrossConnectivity.Current.IsConnected && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == (Permission.Granted) &&
                ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == (Permission.Granted))
            {
                LocationRequest locationRequest = Android.Gms.Location.LocationRequest.Create();
                locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                locationRequest.SetInterval(30 * 1000);
                locationRequest.SetFastestInterval(5 * 1000);
                LocationSettingsRequest.Builder builder = new LocationSettingsRequest.Builder().AddLocationRequest(locationRequest);
                builder.SetAlwaysShow(true);
                LocationSettingsResult result = await LocationServices.SettingsApi.CheckLocationSettingsAsync(PlayServices.mGoogleApiClient, builder.Build());
                if (result.Status.StatusCode == Android.Gms.Common.Apis.CommonStatusCodes.ResolutionRequired)
                {
                    // api says device level gps off but we want location so show the dialog..
                    try
                    {
                        // ask user to turn on gps
                        result.Status.StartResolutionForResult(Activity, 998);
                    }
                    catch (Exception)
                    {
                        //pass
                    }
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Divides by the display density and rounds, e.g. 30 px at density 2.0 gives 15 dp.
        /// </summary>
        int convertPxToDp(int px)
        {
            return (int)Math.Round(px / (Context.Resources.DisplayMetrics.Density));
        }

        /// <summary>
        /// Multiplies by the display density and rounds, e.g. 15 dp at density 2.0 gives 30 px.
        /// </summary>
        int convertDpToPx(int px)
        {
            return (int)Math.Round(px * (Context.Resources.DisplayMetrics.Density));
        }
       /// <summary>
       /// Moves the camera to the card at Position (zoom 14, 1 s animation) and moves the highlight
       /// to its marker. It returns early if that marker is already selected. It also returns early
       /// if CurrentSelected is still null or Position is out of range, because the comparison
       /// throws and the catch returns, so scrolling does nothing until drawMapPins has run.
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
            catch(Exception)
            {
                return;
            }
            Tuple<double, double> mid = midPoint(Locations[Position].Item1, Locations[Position].Item2, _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);
            CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom(new LatLng(Locations[Position].Item1, Locations[Position].Item2), 14);
            _map.AnimateCamera(cameraUpdate, 1000, null); //milis
            if(CurrentSelected == null)
            {
                CurrentSelected = markers[Position];
            }
            else
            {
                CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.invisibleMarker));
            }
     
            markers[Position].SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.marker));
            CurrentSelected = markers[Position];
        }

        /// <summary>
        /// If both location permissions are granted, the my-location layer is turned on and the
        /// first location change is handled. Otherwise permission is requested (code 999), but only
        /// while the "PermissionAsked" preference is false. Pins are drawn only after the map has
        /// fully loaded.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;
            if(ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == (Permission.Granted) &&
               ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == (Permission.Granted))
            {
                _map.MyLocationEnabled = true;
                _map.MyLocationChange += Location_Changed;
            }
            else
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Context);
                bool asked = prefs.GetBoolean("PermissionAsked", false);
                if (!asked)
                {
                    ActivityCompat.RequestPermissions(Activity, new List<string>() { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }.ToArray(), 999);
                }
            }
            _map.SetOnMapLoadedCallback(new OnMapLoadedEventHolder(drawMapPins));
            _map.MarkerClick += _map_MarkerClick;
        }
        /// <summary>
        /// Saves only the first reported position as the current position and redraws the cards,
        /// whose content can depend on it.
        /// </summary>
        public void Location_Changed(object sender, GoogleMap.MyLocationChangeEventArgs args)
        {
            if (!alreadychanged)
            {
                Information.Instance.CurrentPosition = new Plugin.Geolocator.Abstractions.Position(args.Location.Latitude, args.Location.Longitude);
                (recycler.GetAdapter() as MapCatalogRecyclerAdapter).NotifyDataSetChanged();
                alreadychanged = !alreadychanged;
            }
        }
        double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        //  radian to degree
        double RadianToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// Computes the midpoint on the great circle between two points in degrees. For example
        /// (0,0) and (0,90) give dLon = π/2, Bx = 0 and By = 1, so lat3 = atan2(0, √2) = 0 and lon3
        /// = atan2(1, 1) = 45°, returning (0, 45).
        /// </summary>
        public Tuple<double, double> midPoint(double lat1, double lon1, double lat2, double lon2)
        {
            //  longitude difference
            double dLon = DegreeToRadian(lon2 - lon1);

            //convert to radians
            lat1 = DegreeToRadian(lat1);
            lat2 = DegreeToRadian(lat2);
            lon1 = DegreeToRadian(lon1);

            var Bx = Math.Cos(lat2) * Math.Cos(dLon);
            var By = Math.Cos(lat2) * Math.Sin(dLon);
            var lat3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2), Math.Sqrt((Math.Cos(lat1) + Bx) * (Math.Cos(lat1) + Bx) + By * By));
            var lon3 = lon1 + Math.Atan2(By, Math.Cos(lat1) + Bx);

            //print out in degrees
            return new Tuple<double, double>(RadianToDegree(lat3),RadianToDegree(lon3));
        }

        /// <summary>
        /// Handles taps on a pin, and also the preselection from drawMapPins. It ignores a tap on
        /// the pin that is already selected unless FromOutside is set; CurrentSelected is only read
        /// when FromOutside is false. With FromOutside the camera jumps without animation: the
        /// first call only clears first, and the second call also clears FromOutside, after which
        /// taps animate over 1.5 s at zoom 14.
        /// </summary>
        private void _map_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            //This marker was clicked from the inside. We dont wanna scroll more than it was clicked already.
            if(!FromOutside && (e.Marker.Position.Latitude == CurrentSelected.Position.Latitude && e.Marker.Position.Longitude == CurrentSelected.Position.Longitude))
            {
                return;
            }
            Tuple<double, double> mid = midPoint(e.Marker.Position.Latitude, e.Marker.Position.Longitude, _map.CameraPosition.Target.Latitude, _map.CameraPosition.Target.Longitude);
            CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom(new LatLng(e.Marker.Position.Latitude, e.Marker.Position.Longitude), 14);
            if (FromOutside)
            {
                if(first == false)
                {
                    FromOutside = false;
                }
                first = false;
                _map.MoveCamera(cameraUpdate);
            }
            else
            {
                _map.AnimateCamera(cameraUpdate, 1500, null); //milis
            }
            if(CurrentSelected == null)
            {
                CurrentSelected = e.Marker;
            }
            else
            {
                CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.invisibleMarker));
            }
            // Swap the highlight: the previous pin becomes invisible and the tapped one shows the
            // marker drawable.
            e.Marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.marker));
            CurrentSelected = e.Marker;
            // Set before scrolling so the scroll listener does not send the camera back.
            MarkerClicked = true;
            // The card index is the first marker with exactly the same coordinates, so pins
            // sharing coordinates scroll to the earliest card.
            var index = markers.IndexOf(markers.Where(x => x.Position.Latitude == e.Marker.Position.Latitude && x.Position.Longitude == e.Marker.Position.Longitude).First());
            (recycler as RecyclerView).SmoothScrollToPosition(index);
        }

        /// <summary>
        /// Converts dp to pixels with the display metrics and rounds up, e.g. 15 dp at density
        /// 2.625 is 39.375, giving 40.
        /// </summary>
        public int FromDpToPixel(float dp)
        {
            Android.Content.Res.Resources r = Resources;
            float px = TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, r.DisplayMetrics);
            return (int)Math.Ceiling(px);
        }

        /// <summary>
        /// Rebuilds all pins from Locations, each hidden at first, after clearing the map and the
        /// marker list so redraws do not stack.
        /// </summary>
        private void drawMapPins()
        {
            if (_map == null)
                return;

            _map.Clear();
            markers.Clear();

            LatLngBounds.Builder builder = new LatLngBounds.Builder();
            foreach ((double, double) input in Locations)
            {
                MarkerOptions opt = new MarkerOptions();
                opt.SetPosition(new LatLng(input.Item1, input.Item2));
                opt.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.invisibleMarker));

                markers.Add(_map.AddMarker(opt));
                builder.Include(new LatLng(input.Item1, input.Item2));
            }

            LatLngBounds bounds = builder.Build();
            int padding = FromDpToPixel(15);
            // Without a preselection the camera jumps to the first location at zoom 14 and that
            // marker is shown as selected.
            CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom(new LatLng(Locations[0].Item1, Locations[0].Item2), 14);
            if (selectedLocation == null)
            {
                _map.MoveCamera(cameraUpdate);
                markers.Where(x => x.Position.Latitude == Locations[0].Item1 && x.Position.Longitude == Locations[0].Item2).First().SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.marker));
            }
            ViewCreated = true;
            if (selectedLocation != null)
            {
                // The old highlight is hidden and CurrentSelected is cleared before simulating the
                // tap, so the tap handler treats the preselected pin as new.
                if(CurrentSelected != null)
                {
                    CurrentSelected.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.invisibleMarker));
                    CurrentSelected = null;
                }
                // The preselected coordinates must equal a marker position exactly for First to
                // find it.
                var selected = markers.Where(x => x.Position.Latitude == selectedLocation.Item1 && x.Position.Longitude == selectedLocation.Item2).First();
                // Reuses the tap handler to move the camera, highlight the pin and scroll the list
                // to the matching card.
                _map_MarkerClick(null, new GoogleMap.MarkerClickEventArgs(true, selected));
                (View.FindViewById<FrameLayout>(Resource.Id.loading)).Visibility = ViewStates.Invisible;
                CurrentSelected = selected;
                return;
            }
            // The first marker becomes the selection, matching the first card shown in the list.
            CurrentSelected = (markers as List<Marker>).First();
            (View.FindViewById<FrameLayout>(Resource.Id.loading)).Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Wraps a C# Action so it can be passed to the map as a Java map-loaded callback; a null
        /// action is ignored.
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
                if (_onMapLoaded != null)
                {
                    _onMapLoaded();
                }
            }
        }
    }
}

/*
 * Runs the contact screen. Phone, email and office-address rows and two floating buttons each hand
 * off to another app through an intent, and an embedded map shows one fixed marker. OnViewCreated
 * wires the click handlers, sets the address text, creates or reuses the child map fragment and
 * requests the map asynchronously. OnMapReady stores the map, then either enables the my-location
 * layer or requests location permission. It leaves drawing the marker to the map-loaded callback,
 * which also hides the loading overlay. RequestGPS is a separate public entry point that shows the
 * system location-settings dialog when the settings check says a resolution is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;
using Android.Preferences;
using Android;
using Android.Gms.Common.Apis;
using Android.Gms.Common;
using DraviTix.Core.Translations;
using DraviTix.Core;
using Android.Net;
using Plugin.Connectivity;
using Android.Content.PM;
using DraviTix.Droid.Extensions;
using DraviTix.Core.Extensions;
using static DraviTix.Droid.Extensions.Extensions;
using DraviTix.Core.Abstractions.Models;
using Android.Webkit;
using System.Web;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.CustomViews;

namespace DraviTix.Droid.Fragments
{
    internal class ContactFragment : BestBaseFragment, IOnMapReadyCallback
    {
        protected override int LayoutResource { get; } = Resource.Layout.fragment_contact;

        private SupportMapFragment _mapFragment;
        private GoogleMap _map;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Each floating button shares its handler with a row: sendMailFAB with the email row
            // and locateFAB with the address row. The rows hook the TextView's parent through an
            // as-cast, so every one of these texts must sit directly inside a LinearLayout, or the
            // cast yields null and the += throws.
            View.FindViewById<FloatingActionButton>(Resource.Id.sendMailFAB).Click += ContactFragment_Click;
            View.FindViewById<FloatingActionButton>(Resource.Id.locateFAB).Click  += ContactFragment_Click1;
            (View.FindViewById<TextView>(Resource.Id.phone1Text).Parent as LinearLayout).Click += ContactFragment_Click2;
            (View.FindViewById<TextView>(Resource.Id.phone2Text).Parent as LinearLayout).Click += ContactFragment_Click3;
            (View.FindViewById<TextView>(Resource.Id.emailText).Parent as LinearLayout).Click += ContactFragment_Click;
            (View.FindViewById<TextView>(Resource.Id.officeAddressText).Parent as LinearLayout).Click += ContactFragment_Click1;
            View.FindViewById<TextView>(Resource.Id.officeAddressText).Text = Words.OfficeAddress;

            // initialize map fragment
            _mapFragment = ChildFragmentManager.FindFragmentByTag("map") as SupportMapFragment;

            // ChildFragmentManager keeps an added child fragment across view re-creation, so
            // looking it up by its tag first prevents a second map from being stacked on the
            // first.
            if (_mapFragment == null)
            {
                // Zoom buttons, compass and rotate gestures are off, while pan and pinch zoom stay
                // available.
                var mapOptions = new GoogleMapOptions()
                    .InvokeMapType(GoogleMap.MapTypeNormal)
                    .InvokeZoomControlsEnabled(false)
                    .InvokeCompassEnabled(false)
                    .InvokeRotateGesturesEnabled(false);

                var fragTx = ChildFragmentManager.BeginTransaction();

                _mapFragment = SupportMapFragment.NewInstance(mapOptions);
                fragTx.Add(Resource.Id.mapFrame, _mapFragment, "map");
                fragTx.Commit();
            }

            // The fragment is its own callback, so OnMapReady runs once the map instance is
            // available.
            _mapFragment.GetMapAsync(this);
        }

        private void ContactFragment_Click3(object sender, EventArgs e)
        {
            Uri number = Uri.Parse("tel:+995(0)400000002");
            // ActionDial opens the dialer with the number filled in but does not place the call,
            // so no call permission is needed.
            Intent callIntent = new Intent(Intent.ActionDial, number);



            StartActivity(callIntent);

        }

        /// <summary>
        /// Same as the handler above, for the first phone row.
        /// </summary>
        private void ContactFragment_Click2(object sender, EventArgs e)
        {
            Uri number = Uri.Parse("tel:+995(0)400000001");
            Intent callIntent = new Intent(Intent.ActionDial, number);



            StartActivity(callIntent);
        }

        /// <summary>
        /// Starts turn-by-turn navigation to the same fixed coordinates that drawMapPins marks on
        /// the map.
        /// </summary>
        private void ContactFragment_Click1(object sender, EventArgs e)
        {
            string navigationAppPackageName = "com.google.android.apps.maps";

            //setting up map
            var mapLat = @"41.646638";
            var mapLng = @"41.632624";

            // The navigation URI needs a dot as decimal separator, so any comma is swapped, e.g.
            // "41,5" becomes "41.5".
            if (mapLat.Contains(","))
            {
                mapLat = mapLat.Replace(',', '.');
            }
            if (mapLng.Contains(","))
            {
                mapLng = mapLng.Replace(',', '.');
            }
            var geoUrl = $"google.navigation:q={mapLat},{mapLng}";
            Intent mapIntent = new Intent(Intent.ActionView, Uri.Parse(geoUrl));
            // SetPackage restricts the intent to the named maps app, so StartActivity throws
            // ActivityNotFoundException when that app is not installed.
            mapIntent.SetPackage(navigationAppPackageName);
            StartActivity(mapIntent);
        }

        private void ContactFragment_Click(object sender, EventArgs e)
        {
            // ActionSendto with a mailto URI is resolved only by email apps, with the address in
            // the data as recipient.
            Intent email = new Intent(Intent.ActionSendto);
            email.SetData(Uri.Parse("mailto:info@contact.example"));
            StartActivity(email);
        }

        /// <summary>
        /// Does nothing unless the device reports a connection and both fine and coarse location
        /// permissions are granted. Being async void, callers cannot await it.
        /// </summary>
        public async void RequestGPS()
        {
            if (CrossConnectivity.Current.IsConnected &&
                ContextCompat.CheckSelfPermission(Context, Manifest.Permission.AccessFineLocation) == Permission.Granted &&
                ContextCompat.CheckSelfPermission(Context, Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
            {

                // High-accuracy request with a 30000 ms interval and a 5000 ms fastest interval.
                // It only describes what the settings check must satisfy; no location updates are
                // requested here.
                LocationRequest locationRequest = LocationRequest.Create();
                locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                locationRequest.SetInterval(30000);
                locationRequest.SetFastestInterval(5000);

                LocationSettingsRequest.Builder builder = new LocationSettingsRequest.Builder()
                    .AddLocationRequest(locationRequest);

                builder.SetAlwaysShow(true);


                var result = await LocationServices.SettingsApi.CheckLocationSettingsAsync(PlayServices.mGoogleApiClient,
                    builder.Build());
                // Only ResolutionRequired leads to a dialog; other status codes fall through
                // silently. StartResolutionForResult shows the system dialog, and its outcome
                // comes back to the activity's result handler with request code 998. An exception
                // while starting it is ignored.
                if (result.Status.StatusCode == LocationSettingsStatusCodes.ResolutionRequired)
                {
                    try
                    {
                        result.Status.StartResolutionForResult(Activity, 998);
                    }
                    catch (Exception) { }
                }

            }
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;

            // The my-location layer is switched on only when both fine and coarse permission are
            // already granted.
            if (ContextCompat.CheckSelfPermission(Context, Manifest.Permission.AccessFineLocation) == Permission.Granted &&
                ContextCompat.CheckSelfPermission(Context, Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
                _map.MyLocationEnabled = true;
            else
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(Context);

                // The flag is only read here, so while it stays false the request is issued on
                // every map ready. Request code 999 identifies it in the activity's permission
                // result.
                bool permissionAsked = prefs.GetBoolean("PermissionAsked", false);
                if (!permissionAsked)
                {
                    ActivityCompat.RequestPermissions(Activity, new List<string>() { Manifest.Permission.AccessFineLocation, Manifest.Permission.AccessCoarseLocation }.ToArray(), 999);
                }
            }

            // Add markers after the map loads
            _map.SetOnMapLoadedCallback(new OnMapLoadedEventHolder(() =>
            {
                drawMapPins();
            }));

        }

        /// <summary>
        /// Clears the map first so repeated load callbacks do not stack markers. It then places the
        /// pointer icon at the fixed coordinates and centres the camera there at zoom 14.
        /// </summary>
        private void drawMapPins()
        {
            if (_map == null)
                return;

            _map.Clear();

            var marker = new MarkerOptions();

            marker.SetPosition(new LatLng(41.646638, 41.632624));
            marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.pointer));

            _map.AddMarker(marker);

            var camera = CameraUpdateFactory.NewLatLngZoom(new LatLng(41.646638, 41.632624), 14);

            _map.MoveCamera(camera);

            // Hide mapFrameProgress
            View.FindViewById<FrameLayout>(Resource.Id.mapFrameProgress).Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Adapts a managed Action to the Java IOnMapLoadedCallback interface; deriving from
        /// Java.Lang.Object gives it the Java peer that the maps API requires.
        /// </summary>
        private class OnMapLoadedEventHolder : Object, GoogleMap.IOnMapLoadedCallback
        {
            private readonly Action _onMapLoaded;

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

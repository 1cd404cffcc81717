/*
 * Shows the tours-and-routes map fragment, optionally giving it coordinates passed in by the
 * caller, and handles the answer to a location permission request. The first time that answer is
 * handled with permission granted, it checks GPS and fetches the current position into the shared
 * Information instance. It then triggers an optional map refresh and records in preferences that
 * this has been done.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.Fragments;
using Plugin.Geolocator;

namespace DraviTix.Droid.Activities
{
    [Activity(HardwareAccelerated = true, Label = "FoodsMapActivity", MainLauncher = false, Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class ToursAndRoutesMapActivity : BestBaseActivity
    {
        protected override int LayoutResource => Resource.Layout.tours_and_routs_map;

        /// <summary>
        /// Both stay null unless DirectionClicked is true, and in that case the fragment receives
        /// nulls.
        /// </summary>
        double? lattitude;
        double? longitude;

        Action UpdateMap;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            bool isDirect = Intent.GetBooleanExtra("DirectionClicked", false);

            if (isDirect)
            {
                // If the flag is set but an extra is missing, the coordinate becomes 0 rather than
                // null.
                lattitude = Intent.GetDoubleExtra("Lattitude", 0);
                longitude = Intent.GetDoubleExtra("Longitude", 0);
            }

            var mapFragment = new ToursAndRoutesMapFragment(lattitude, longitude);
            ChangeFragmentPage(mapFragment, Resource.Id.content_frame);


            FindViewById<ImageView>(Resource.Id.back).Click += BackButton_Click;
            FindViewById<ImageView>(Resource.Id.search).Visibility = ViewStates.Gone;
        }

        public async override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Only request code 65 is handled. Results for any other code are ignored.
            if (requestCode == 65)
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                bool PermissionAsked = prefs.GetBoolean("PermissionAsked", false);

                // Once PermissionAsked has been stored, later results for this code do nothing.
                if (!PermissionAsked)
                {
                    Information.Instance.LocationPermissionGranted = ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted;

                    // A denial returns before the preference is written, so a later result is
                    // processed again.
                    if (!Information.Instance.LocationPermissionGranted)
                        return;

                    LocationManager locationManager = (LocationManager)GetSystemService(Context.LocationService);
                    if (!locationManager.IsProviderEnabled(LocationManager.GpsProvider))
                    {
                        // The settings screen is opened without awaiting its result, and execution
                        // continues straight to the position request.
                        StartActivityForResult(new Intent(Android.Provider.Settings.ActionLocationSourceSettings), 90);
                    }

                    var location = CrossGeolocator.Current;

                    try
                    {
                        Information.Instance.CurrentPosition = await location.GetPositionAsync();
                    }
                    catch (Exception)
                    {
                        // A failed lookup sets CurrentPosition to null rather than keeping an
                        // older value.
                        Information.Instance.CurrentPosition = null;
                    }
                    UpdateMap?.Invoke();

                    var editor = prefs.Edit();
                    editor.PutBoolean("PermissionAsked", true);
                    // Commit writes synchronously, so the flag is stored before the method
                    // returns.
                    editor.Commit();
                    return;
                }
            }
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            Finish();
        }

        public override void OnBackPressed()
        {
            Finish();
        }
    }
}

/*
 * Hosts the catalog map fragment, opens the map filter screen from its filter button, and
 * refreshes the map through the fragment's UpdateMap delegate when the filter returns Result.Ok or
 * when location access is first settled. Coordinates in the launching intent reach the fragment
 * only when DirectionClicked is true; otherwise it gets nulls. Facility filters live on the shared
 * Information singleton and are cleared on every way out (back icon, system back and destroy), so
 * the next visit starts unfiltered.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Fragments;
using Plugin.Geolocator;
using System;
using static Android.Support.V4.App.ActivityCompat;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "CatalogMapActivity", MainLauncher = false, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/AppTheme",HardwareAccelerated = true, ResizeableActivity = false)]
    class CatalogMapActivity : BestBaseActivity
    {
        #region Fields
        protected override int LayoutResource => Resource.Layout.fragment_container;
        /// <summary>
        /// Stay null unless the intent sets DirectionClicked; null tells the fragment that no
        /// target point was given.
        /// </summary>
        double? lattitude;
        double? longitude;
        /// <summary>
        /// Bound to the fragment's UpdateMap in OnCreate, then invoked after an Ok filter result or
        /// a location lookup.
        /// </summary>
        Action UpdateMap;
        /// <summary>
        /// Stops a quick second tap from starting MapFilterActivity twice before the first launch
        /// covers this screen.
        /// </summary>
        bool alreadyClicked;
        #endregion
        #region Lifecycle
        protected override void OnResume()
        {
            base.OnResume();
            // Coming back from the filter screen resumes this activity, so the filter button works
            // again from here.
            alreadyClicked = false;
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            bool isDirectionClicked = Intent.GetBooleanExtra("DirectionClicked", false);

            var filterButton = FindViewById<ImageView>(Resource.Id.filterbtnWholeMap);
            filterButton.Click += CatalogMapActivity_Click;
            if (isDirectionClicked)
            {
                // A missing extra yields 0, so DirectionClicked without coordinates points the map
                // at 0,0 rather than passing null.
                lattitude = Intent.GetDoubleExtra("Lattitude", 0);
                longitude = Intent.GetDoubleExtra("Longitude", 0);
            }

            var catalogFragment = new CatalogMapFragment(lattitude, longitude);
            // Kept as a delegate so OnActivityResult and the permission callback can refresh the
            // map without holding the fragment.
            UpdateMap = catalogFragment.UpdateMap;
            ChangeFragmentPage(catalogFragment, Resource.Id.frame_container, false, false);

            var backBtn = FindViewById<ImageView>(Resource.Id.backBtnInner);
            backBtn.Click += BackButton_Click;

        }
        private void CatalogMapActivity_Click(object sender, EventArgs e)
        {
            if (alreadyClicked) return;
            alreadyClicked = true;
            Intent intent = new Intent(this, typeof(MapFilterActivity));
            StartActivityForResult(intent, MapFilterActivity.requestCode);
        }

        /// <summary>
        /// Acts only on request code 65 and only while PermissionAsked is false. That key sits in
        /// the default shared preferences, and the favorites and foods map activities read and set
        /// the same key, so the flow completes at most once across all three. A denial returns
        /// before the key is written, so a later callback tries again.
        /// </summary>
        public async override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == 65)
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                var permissionAsked = prefs.GetBoolean("PermissionAsked", false);
                if (!permissionAsked)
                {
                    // The shared flag is true only when both fine and coarse location are granted.
                    Information.Instance.LocationPermissionGranted =
                       Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted &&
                       Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted;

                    if (!Information.Instance.LocationPermissionGranted)
                    {
                        return;
                    }
                    LocationManager manager = (LocationManager)GetSystemService(Context.LocationService);
                    // Starting the settings screen does not pause this method, so the position
                    // lookup below runs at once, possibly before GPS is on.
                    if (!manager.IsProviderEnabled(LocationManager.GpsProvider))
                    {
                        StartActivityForResult(new Intent(Android.Provider.Settings.ActionLocationSourceSettings), 90);
                    }
                    try
                    {
                        // Any exception leaves CurrentPosition null, and the map is refreshed
                        // either way.
                        Information.Instance.CurrentPosition = await CrossGeolocator.Current.GetPositionAsync();
                    }
                    catch (Exception)
                    {
                        Information.Instance.CurrentPosition = null;
                    }
                    UpdateMap?.Invoke();
                    // Written after the position attempt, whether or not a fix was obtained.
                    var preferenceEditor = prefs.Edit();
                    preferenceEditor.PutBoolean("PermissionAsked", true);
                    preferenceEditor.Commit();
                }

            }
        }
        private void BackButton_Click(object sender, EventArgs e)
        {
            Finish();
            // Cleared after Finish, and OnDestroy clears it again, so each exit path drops the
            // facility filters.
            Information.Instance.FacilityFilters = null;
        }
        public override void OnBackPressed()
        {
            Finish();
            Information.Instance.FacilityFilters = null;
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Information.Instance.FacilityFilters = null;
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            // A cancelled filter screen leaves the map as it is.
            if (resultCode == Android.App.Result.Canceled)
            {
                return;
            }
            if (requestCode == MapFilterActivity.requestCode && resultCode == Result.Ok)
            {
                UpdateMap?.Invoke();
            }
        }
        #endregion
    }
}

/*
 * Hosts the main pager screen and coordinates location access, the toolbar's right-hand action and
 * results coming back from child screens. OnCreate installs the pager and gives it a
 * RequestPermission callback. That callback asks for location permission with code 65. Once
 * permission is granted, the handler fetches a position and calls RequestGPS, which may open the
 * location-settings dialog with code 998. Fixes and permission outcomes are written to the shared
 * Information.Instance and pushed to the pager through updateCatalog, while fragmentChange swaps
 * the toolbar action as pages change. Results other than the menu's language-change signal are
 * forwarded to the pager.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using Plugin.Geolocator;
using DraviTix.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using FFImageLoading;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Droid.Fragments;
using MPDC.Container;
using Android.Gms.Location;
using Android.Locations;
using Plugin.Connectivity;
using System.Runtime.CompilerServices;
using Android.Graphics;
using System.Dynamic;
using DraviTix.Droid.Adapters;
using Android.Preferences;
using Android.Gms.Common;
using Android.Gms.Location.Places;
using Android.Gms.Common.Apis;
using Android.Gms.Maps.Model;
using Plugin.Connectivity.Abstractions;

namespace DraviTix.Droid.Activities
{
    [Activity(HardwareAccelerated = true, Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = false,
                ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,ResizeableActivity =false)]
    class MainActivity : BestBaseActivity, Android.Gms.Location.ILocationListener
    {
        /// <summary>
        /// Toolbar image whose icon and click target change with the pager page. Its Click runs
        /// whatever RightUpperClicked holds at the moment of the tap.
        /// </summary>
        Android.Widget.ImageView toolbarItemRight;
        /// <summary>
        /// Current right-toolbar action, replaced by fragmentChange on each page switch.
        /// </summary>
        private Action RightUpperClicked;
        MainPagerFragmentV1 pager;
        /// <summary>
        /// Set to the pager's HandleResults in OnCreate. It receives every activity result except a
        /// Canceled result for request code 125.
        /// </summary>
        private Action<int, int, Intent> ActivityResult;
        /// <summary>
        /// Set by each toolbar action before it starts a screen and cleared in OnResume, so further
        /// taps are ignored until this activity is visible again.
        /// </summary>
        private bool alreadyClicked = false;
        /// <summary>
        /// Becomes true after the first location fix, so the catalog refresh in OnLocationChanged
        /// runs only once per activity instance.
        /// </summary>
        private bool alreadyupdated;

        /// <summary>
        /// Whenever the system reports memory pressure, at any trim level, this clears
        /// FFImageLoading's in-memory image cache and forces a blocking collection of all
        /// generations.
        /// </summary>
        public override async void OnTrimMemory([Android.Runtime.GeneratedEnum] TrimMemory level)
        {
            base.OnTrimMemory(level);
            ImageService.Instance.InvalidateMemoryCache();
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Counts as granted only when both fine and coarse location are granted; if either is
            // missing, the flag is false.
            Information.Instance.LocationPermissionGranted = ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted &&
                                                             ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted;

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            toolbarItemRight = FindViewById<Android.Widget.ImageView>(Resource.Id.toolbarItemRight);
            // Attached once. Because the lambda reads RightUpperClicked on each tap, later
            // reassignments by fragmentChange take effect without rewiring the event.
            toolbarItemRight.Click += (s, e) =>
            {
                RightUpperClicked?.Invoke();
            };

            // Initial action before any page change. It opens the events filter with FirstLaunch
            // set, an extra the position-0 action in fragmentChange does not pass.
            RightUpperClicked = () =>
            {
                if (alreadyClicked)
                    return;

                alreadyClicked = true;
                var intent = new Intent(this, typeof(EventsFilterActivity));
                intent.PutExtra("FirstLaunch", true);
                StartActivity(
                    intent
                    );
            };
            var menuButton = FindViewById<Android.Widget.ImageView>(Resource.Id.toolbarMenuButton);
            menuButton.Click += (s, e) =>
            {
                var intent = new Intent(this, typeof(MenuActivity));
                // Request code 125 is matched in OnActivityResult, where a Canceled result from
                // the menu restarts the app through LoadingActivity.
                this.StartActivityForResult(intent, 125);
                OverridePendingTransition(Resource.Animation.abc_slide_in_left, Resource.Animation.abc_slide_out_right);
            };

            // fragmentChange is handed to the pager so page switches are reported back here.
            pager = new MainPagerFragmentV1(fragmentChange);
            ActivityResult = pager.HandleResults;
            // Called by the pager and does nothing while offline. RequestGPS runs first but
            // returns early until both permissions are granted, so on a first launch the settings
            // check really happens after the permission result arrives.
            pager.RequestPermission = () =>
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    RequestGPS();

                    var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                    var isAsked = prefs.GetBoolean("PermissionAsked", false);

                    // PermissionAsked is written only in OnRequestPermissionsResult after a grant.
                    // A user who denied is therefore asked again on the next call.
                    if ( !isAsked )   
                       ActivityCompat.RequestPermissions(this,
                                new List<string>{ Android.Manifest.Permission.AccessFineLocation,
                                                 Android.Manifest.Permission.AccessCoarseLocation,
                                }.ToArray(),
                                65);
                }
            };
            ChangeFragmentPage(pager, Resource.Id.mainFragmentPlaceholder, false);

            AppCore.Init();

            // For a pending event notification, the event is looked up by id in the cached event
            // list and stored in Information.Instance.Event before the detail screen starts.
            if (Information.Instance.NotificationID != null)
            {
                var intent = new Intent(this, typeof(EventDetailActivity));
                Information.Instance.Event = (await MPDCContainer.Instance.Get<ICachedEventService>().GetEventsAsync())
                                                .FirstOrDefault(x => x.Id == Information.Instance.NotificationID);
                // When no event matches, OnCreate ends here. This skips the news-notification
                // check below and leaves NotificationID unchanged.
                if (Information.Instance.Event == null)
                    return;
                StartActivity(intent);
                // Cleared only after the detail screen has been started.
                Information.Instance.NotificationID = null;
            }
            // A pending news notification opens PostDetailActivity on its link, with Type set to
            // true.
            if (!string.IsNullOrEmpty(Information.Instance.NotificationNewsUril))
            {
                var intent = new Intent(this, typeof(PostDetailActivity));
                intent.PutExtra("Link", Information.Instance.NotificationNewsUril);
                intent.PutExtra("Type", true);
                StartActivity(intent);
            }
        }

        /// <summary>
        /// Handles only request code 65. The body is skipped once PermissionAsked is saved or once
        /// the location-settings dialog has been answered (AlreadyAskedPermission).
        /// </summary>
        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == 65)
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                var isAsked = prefs.GetBoolean("PermissionAsked", false);
                if (!isAsked)
                {
                    if (!Information.Instance.AlreadyAskedPermission)
                    {
                        Information.Instance.LocationPermissionGranted = ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted &&
                                                                         ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted;

                        // On denial it returns before saving PermissionAsked, so the request can
                        // be repeated later.
                        if (!Information.Instance.LocationPermissionGranted)
                            return;

                        // If the one-off position lookup fails for any reason, CurrentPosition is
                        // left null instead of the exception escaping the async void handler.
                        try
                        {
                            Information.Instance.CurrentPosition = await CrossGeolocator.Current.GetPositionAsync();
                        }
                        catch (Exception)
                        {
                            Information.Instance.CurrentPosition = null;
                        }
                        // Lets the pager reload its catalog with the new permission state and
                        // position.
                        pager.updateCatalog?.Invoke();
                        var editor = prefs.Edit();
                        editor.PutBoolean("PermissionAsked", true);
                        editor.Commit();

                        // Permissions are now granted, so RequestGPS can go on to check the
                        // device's location settings.
                        RequestGPS();
                    }
                }

            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Re-enables the toolbar action after returning from any screen it launched.
            alreadyClicked = false;
        }

        /// <summary>
        /// Maps pager positions to a toolbar icon and action: 0 is the events filter, 1 to 4 the
        /// catalog map, 5 and 6 search, and 7 the news page. Any other position keeps the previous
        /// icon and action. For example, Position 3 shows ic_toolbar_map and a tap opens
        /// CatalogMapActivity.
        /// </summary>
        private void fragmentChange(int Position)
        {
            if (Position == 0)
            {
                toolbarItemRight.SetImageResource(Resource.Drawable.ic_filter);
                RightUpperClicked = () =>
                {
                    if (alreadyClicked)
                        return;
                    alreadyClicked = true;

                    var intent = new Intent(this, typeof(EventsFilterActivity));
                    StartActivity(
                        intent
                        );
                };

            }
            else if (Position >= 1 && Position <= 4)
            {
                toolbarItemRight.SetImageResource(Resource.Drawable.ic_toolbar_map);
                RightUpperClicked = () =>
                {
                    if (alreadyClicked)
                        return;
                    alreadyClicked = true;
                    var intent = new Intent(this, typeof(CatalogMapActivity));
                    StartActivity(
                             intent
                            );
                };
            }
            else if (Position > 4 && Position < 7)
            {
                toolbarItemRight.SetImageResource(Resource.Drawable.ic_search_toolbar);
                RightUpperClicked = () =>
                {
                    if (alreadyClicked)
                        return;
                    alreadyClicked = true;
                    var intent = new Intent(this, typeof(SearchActivity));
                    StartActivity(
                            intent
                            );
                };
            }
            else if (Position == 7)
            {
                toolbarItemRight.SetImageResource(Resource.Drawable.ic_news_toolbar);
                RightUpperClicked = () =>
                {                                    
                    if (alreadyClicked)
                        return;
                    // Position 7 acts in place. It casts the adapter's fragment at index 7 to
                    // BlogFragment and calls OpenNewsPage, rather than starting an activity here.
                    alreadyClicked = true;

                    ( (pager._viewPager.Adapter as ViewPagerAdapter).fragments[Position] as BlogFragment).OpenNewsPage();
                };
            }
            // Requests a new layout pass after the icon change.
            toolbarItemRight.RequestLayout();
        }

        /// <summary>
        /// Three request codes are handled. Every result except a Canceled result for code 125 is
        /// also forwarded to the pager, including results for 998 and 90.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {

            // Answer from the location-settings dialog opened in RequestGPS. On Ok, fused updates
            // start at high accuracy every 30 000 ms, and no more often than every 5 000 ms.
            if (requestCode == 998)
            {
                if (resultCode == Result.Ok)
                {
                    var locationRequest = LocationRequest.Create();

                    locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                    locationRequest.SetInterval(30 * 1000);
                    locationRequest.SetFastestInterval(5 * 1000);

                    await LocationServices.FusedLocationApi.RequestLocationUpdates(PlayServices.mGoogleApiClient, locationRequest, this);
                    // Either answer sets AlreadyAskedPermission. RequestGPS and the permission
                    // handler then return early, so the dialog is not shown again.
                    Information.Instance.AlreadyAskedPermission = true;
                }
                else if(resultCode != Result.Ok)
                {
                    Information.Instance.AlreadyAskedPermission = true;
                }
            }


            // If GPS is still off after a result with code 90, location is treated as unavailable
            // and the stored position is dropped.
            if (requestCode == 90)
            {
                LocationManager locationManager = (LocationManager)GetSystemService(Context.LocationService);
                if (!locationManager.IsProviderEnabled(LocationManager.GpsProvider))
                {
                    Information.Instance.LocationPermissionGranted = false;
                    Information.Instance.CurrentPosition = null;
                }
            }

            // MenuActivity returns Canceled only after a language change. This activity then
            // finishes and starts LoadingActivity with CalledAfterLanguageChange. Closing the menu
            // by its close action or by back returns Ok, which goes to the pager instead.
            if (resultCode == Result.Canceled && requestCode == 125)
            {
                var intent = new Intent(this, typeof(LoadingActivity));
                Finish();
                intent.PutExtra("CalledAfterLanguageChange", true);
                StartActivity(intent);
            }
            else
            {
                ActivityResult?.Invoke(requestCode, (int)resultCode, data);
            }
        }

        /// <summary>
        /// Back sends the whole task to the background instead of finishing, so this activity stays
        /// alive.
        /// </summary>
        public override void OnBackPressed()
        {
            MoveTaskToBack(true);
        }

        /// <summary>
        /// Needs connectivity and both location permissions, and does nothing once the settings
        /// dialog has been answered. It checks the device settings against a high-accuracy 30 s / 5
        /// s request. If the settings already satisfy it, fused updates start with this activity as
        /// the listener. If they can be resolved, the system dialog opens with code 998 and
        /// OnActivityResult continues. Other status codes are ignored.
        /// </summary>
        public async void RequestGPS()
        {
            if( Information.Instance.AlreadyAskedPermission || !CrossConnectivity.Current.IsConnected)
                return;

            if ( ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted &&
                 ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted)
            {
                var locationRequest = LocationRequest.Create();

                locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                locationRequest.SetInterval(30 * 1000);
                locationRequest.SetFastestInterval(5 * 1000);

                var builder = new LocationSettingsRequest.Builder().AddLocationRequest(locationRequest);

                builder.SetAlwaysShow(true);

                LocationSettingsResult result = await LocationServices.SettingsApi
                            .CheckLocationSettingsAsync(PlayServices.mGoogleApiClient, builder.Build());

                if (result.Status.StatusCode == LocationSettingsStatusCodes.Success)
                {
                    await LocationServices.FusedLocationApi.RequestLocationUpdates(PlayServices.mGoogleApiClient, locationRequest, this);

                }
                else if (result.Status.StatusCode == LocationSettingsStatusCodes.ResolutionRequired)
                {
                    // An exception while launching the resolution dialog is swallowed, and
                    // location updates stay unstarted.
                    try
                    {
                        result.Status.StartResolutionForResult(this, 998);
                    }
                    catch (Exception)
                    {
                    } 
                }
            }
        }

        protected override int LayoutResource => Resource.Layout.activity_main;
        /// <summary>
        /// Stores each fix as the shared current position. Only the first fix after creation
        /// triggers the pager's catalog refresh.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
            Information.Instance.CurrentPosition = new Plugin.Geolocator.Abstractions.Position ( location.Latitude, location.Longitude);

            if (!alreadyupdated)
            {
                pager?.updateCatalog.Invoke();
                // The branch runs only while the flag is false, so flipping it makes the refresh a
                // one-time switch.
                alreadyupdated = !alreadyupdated;
            }
        }
    }
}

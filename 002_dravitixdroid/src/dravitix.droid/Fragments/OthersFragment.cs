/*
 * Shows a list of "other" places in a RecyclerView, reading them from the shared
 * Information.Instance singleton: either the full Others list or the FilteredOthers list, chosen
 * by the Filtered flag, which is mirrored into the adapter's filtered field. A return from the
 * filter screen through OnActivityResult reloads FilteredOthers from ICachedCatalogService using
 * OtherFilters, and a swipe-to-refresh reloads whichever list is active. The map button opens a
 * map screen only when the active list has at least one item with coordinates. Row buttons open
 * directions, share a link, toggle a bookmark or open the detail screen. OnResume redraws rows
 * whose ids are queued in BookmarkIDS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using MPDC.Container;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Android.Content;
using Android.Net;
using Java.Lang;
using DraviTix.Core.Extensions;
using Android.Support.V4.Content;
using Android.Content.PM;
using Android.Locations;
using Android.App;
using static Android.Support.V4.Widget.SwipeRefreshLayout;
using Android.Util;
using DraviTix.Core.Services;

namespace DraviTix.Droid.Fragments
{
    class OthersFragment:BestBaseFragment
    {
        /// <summary>
        /// Copy of the location-permission flag taken when the view is created; the shown code
        /// writes it but never reads it.
        /// </summary>
        private bool previousPermission;
        protected override int LayoutResource => Resource.Layout.fragment_others;
        public RecyclerView RecyclerView { get; private set; }

        public LinearLayout FilterBtn { get; set; }

        public LinearLayout MapFilterBtn { get; set; }

        /// <summary>
        /// Decides which shared list the fragment works on. It starts false and is set true only
        /// after the filter screen returns Ok, and then stays true.
        /// </summary>
        private bool Filtered = false;
        public override void OnResume()
        {
            base.OnResume();

            // BookmarkIDS queues ids whose rows need redrawing. Each id found in the active list
            // gets its row redrawn and is removed. Ids that are not found stay queued.
            for (int i = 0; i < Information.Instance.BookmarkIDS.Count; i++)
            {
                if (Filtered)
                {
                    if (Information.Instance.FilteredOthers.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i]) != null)
                    {
                        // The row position is the index of the first item with that id. This is
                        // why the ids in the list are expected to be unique for the right row to
                        // change.
                        RecyclerView.GetAdapter().NotifyItemChanged(Information.Instance.FilteredOthers.IndexOf(Information.Instance.FilteredOthers.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i])));
                        Information.Instance.BookmarkIDS.Remove(Information.Instance.BookmarkIDS[i]);
                        // Steps back after the removal so the id that slid into slot i is not
                        // skipped. For example, with ids [5, 9] and 5 matched, i drops to -1, the
                        // loop raises it to 0 and 9 is checked.
                        i--;
                    }
                }
                else
                {
                    if (Information.Instance.Others.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i]) != null)
                    {
                        RecyclerView.GetAdapter().NotifyItemChanged(Information.Instance.Others.IndexOf(Information.Instance.Others.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i])));
                        Information.Instance.BookmarkIDS.Remove(Information.Instance.BookmarkIDS[i]);
                        i--;
                    }
                }
            }
            // Re-enables item taps after coming back from the detail screen; Item_Clicked sets
            // this guard.
            alreadyClicked = false;
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var frame = View.FindViewById<FrameLayout>(Resource.Id.errorTextField);
            (frame.GetChildAt(0) as TextView).Text = Words.FilterError;
            // Saved before any filtering happens, so it reflects the permission at view creation.
            previousPermission = Information.Instance.LocationPermissionGranted;

            FilterBtn = View.FindViewById<LinearLayout>(Resource.Id.FilterBtn);
            MapFilterBtn = View.FindViewById<LinearLayout>(Resource.Id.mapFilterBtn);

            RecyclerView = View.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.OverScrollMode = OverScrollMode.Never;
            FilterBtn.Click += FilterBtn_Click;
            MapFilterBtn.Click += MapFilterBtn_Click;

            DisplayMetrics displayMetrics = Context.Resources.DisplayMetrics;
            // Converts the pixel width to density-independent units. For example, 1440 px at
            // density 3.0 gives 480, which stays single-column, while 1600 px at density 2.0 gives
            // 800.
            float width = displayMetrics.WidthPixels / displayMetrics.Density;

            (FilterBtn.GetChildAt(0) as TextView).Text = Words.Filter;
            (MapFilterBtn.GetChildAt(0) as TextView).Text = Words.Map;

            // Screens wider than 480 units get two columns.
            if (width > 480)
            {
                isdouble = true;
            }
            if (isdouble)
            {
                // Replaces the linear layout manager set a few lines above.
                RecyclerView.SetLayoutManager(new GridLayoutManager(Context, 2));
            }
            var adapter = new OthersAdapter();
            // Starts the adapter's flag equal to the fragment's, which is false on a fresh view.
            adapter.filtered = Filtered;
            adapter.DirectionBtnClicked += DirectionBtn_Clicked;
            adapter.ShareBtnClicked += ShareBtn_Clicked;
            adapter.BookmarkBtnClicked += BookmarkBtn_Clicked;
            adapter.ItemClicked += Item_Clicked;
            RecyclerView.SetAdapter(adapter);

            View.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.container).Refresh += OthersFragment_Refresh;
        }

        /// <summary>
        /// Re-queries the active list with the current OtherFilters. The saved position is passed
        /// only when Nearby is set; otherwise the results are shuffled. The spinner is stopped on
        /// the UI thread once the adapter has been told to redraw.
        /// </summary>
        private async void OthersFragment_Refresh(object sender, EventArgs e)
        {
            if (Filtered)
            {
                Information.Instance.FilteredOthers = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetOtherPlaces(Information.Instance.OtherFilters.CategoryID, Information.Instance.OtherFilters.PlaceID, Information.Instance.OtherFilters.RegionID, Information.Instance.OtherFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                // Nearby results are not shuffled, so the order the service returns is kept.
                if (!Information.Instance.OtherFilters.Nearby)
                {
                    Information.Instance.FilteredOthers.ShuffleCollection();
                }
                (RecyclerView.GetAdapter() as OthersAdapter).filtered = true;
            }
            else
            {
                Information.Instance.Others = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetOtherPlaces(Information.Instance.OtherFilters.CategoryID, Information.Instance.OtherFilters.PlaceID, Information.Instance.OtherFilters.RegionID, Information.Instance.OtherFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                if (!Information.Instance.OtherFilters.Nearby)
                {
                    Information.Instance.Others.ShuffleCollection();
                }
                (RecyclerView.GetAdapter() as OthersAdapter).filtered = false;
            }

            RecyclerView.GetAdapter().NotifyDataSetChanged();
            Activity.RunOnUiThread(() =>
            {
                View.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.container).Refreshing = false;
            });
        }

        /// <summary>
        /// Redraws every row, for example after the position changes. Any exception is caught and
        /// dropped, such as a null RecyclerView when this is called before OnViewCreated.
        /// </summary>
        public void UpdateOnLocation()
        {
            try
            {
                RecyclerView.GetAdapter().NotifyDataSetChanged();
            }
            catch (System.Exception)
            {
            }
        }
        void MapFilterBtn_Click(object sender, EventArgs e)
        {
            // When the app first loaded offline, only a toast is shown and no map opens.
            if (DraviTix.Core.AppCore.IsFirstLoadedWithoutInternet)
            {
                // Toast text is chosen by the current language; the English text is "Nothing To
                // Show".
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                return;
            }

            if (Filtered)
            {
                // The map opens only if the active list exists and at least one item has
                // coordinates. No data goes in the intent.
                if (Information.Instance.FilteredOthers != null
                    && Information.Instance.FilteredOthers.FirstOrDefault(X => X.Coordinates != null) != null)
                {
                    Intent intent = new Intent(Context, typeof(OthersMapActivity));
                    StartActivity(intent);
                }
                else
                {
                    Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                }
            }
            else
            {
                if (Information.Instance.Others != null 
                    && Information.Instance.Others.FirstOrDefault(X => X.Coordinates != null) != null)
                {
                    Intent intent = new Intent(Context, typeof(OthersMapActivity));
                    StartActivity(intent);
                }
                else
                {
                    Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                }
                
            }

        }
        private void FilterBtn_Click(object sender, EventArgs e)
        {
            // The request code is sent both as the "ReqCode" extra and as the request code of the
            // call.
            Intent intent = new Intent(Context, typeof(OthersFilterActivity));
            intent.PutExtra("ReqCode", OthersFilterActivity.requestCode);
            // Started on the hosting activity, not the fragment, so the result first reaches that
            // activity's OnActivityResult.
            Activity.StartActivityForResult(intent, OthersFilterActivity.requestCode);
        }
        bool isdouble = false;

        /// <summary>
        /// Blocks a second tap from opening the detail screen twice before OnResume clears it.
        /// </summary>
        bool alreadyClicked = false;
        private void Item_Clicked(IFacility e)
        {
            if (alreadyClicked)
            {
                return;
            }
            else
            {
                alreadyClicked = true;
            }
            Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
            // The detail screen gets the tapped facility through this shared field, since the
            // intent carries no extras.
            Information.Instance.SelectedFacility = e;
            StartActivity(intent);
        }

        private void DirectionBtn_Clicked(IFacility e)
        {
            string googleMapsPackageName = "com.google.android.apps.maps";
            // Builds a turn-by-turn navigation URI from the facility's latitude and longitude. The
            // explicit package limits handling to the Google Maps app.
            var uri = string.Format("google.navigation:q={0},{1}", e.Coordinates.Latitude, e.Coordinates.Longitude);
            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
            intent.SetPackage(googleMapsPackageName);
            StartActivity(intent);
        }

        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // A cancelled result from any request leaves the list and the flags unchanged.
            if (resultCode == (int)Result.Canceled)
            {
                return;
            }
            if (requestCode == OthersFilterActivity.requestCode && resultCode == (int)Result.Ok)
            {
                LocationManager locationManager = (LocationManager)this.Activity.GetSystemService(Context.LocationService);
                // A fresh position is fetched only when the device is online, both location
                // permissions are granted and the GPS provider is on. Otherwise, or if the lookup
                // throws, the position is cleared.
                if (CrossConnectivity.Current.IsConnected && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted && locationManager.IsProviderEnabled(LocationManager.GpsProvider))
                {
                    try
                    {
                        Information.Instance.CurrentPosition = await CrossGeolocator.Current.GetPositionAsync();
                    }
                    catch (System.Exception)
                    {
                        Information.Instance.CurrentPosition = null;
                    }
                }
                else
                {
                    Information.Instance.CurrentPosition = null;
                }
                var cs = MPDCContainer.Instance.Get<ICachedCatalogService>();
                // The filtered query is built the same way as in the refresh handler, but unlike
                // there the results are never shuffled here.
                Information.Instance.FilteredOthers = (await cs.GetOtherPlaces(Information.Instance.OtherFilters.CategoryID,
                                                        Information.Instance.OtherFilters.PlaceID,
                                                        Information.Instance.OtherFilters.RegionID,
                                                        Information.Instance.OtherFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                // A null or empty result shows the error text in place of the list.
                if (Information.Instance.FilteredOthers == null || Information.Instance.FilteredOthers.Count == 0)
                {
                    View.FindViewById<FrameLayout>(Resource.Id.errorTextField).Visibility = ViewStates.Visible;
                    View.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.container).Visibility = ViewStates.Gone;
                    // Set even when nothing matched, so later refreshes and map taps work on
                    // FilteredOthers.
                    Filtered = true;
                }
                else
                {
                    View.FindViewById<FrameLayout>(Resource.Id.errorTextField).Visibility = ViewStates.Gone;
                    View.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.container).Visibility = ViewStates.Visible;
                    Filtered = true;
                    (RecyclerView.GetAdapter() as OthersAdapter).filtered = Filtered;
                    RecyclerView.GetAdapter().NotifyDataSetChanged();
                    RecyclerView.ScrollToPosition(0);
                }
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Detaches the adapter so the RecyclerView no longer holds it after the fragment is
            // destroyed.
            RecyclerView.SetAdapter(null);
        }

        private void ShareBtn_Clicked(IFacility e)
        {
            // Shares the facility's Url as plain text through ACTION_SEND, without wrapping the
            // intent in a chooser.
            var intent = new Intent();
            intent.SetAction(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraText, e.Url);
            intent.SetType("text/plain");
            StartActivity(intent);
        }

        private void BookmarkBtn_Clicked(IFacility e)
        {
             // Flips the current favorite state. The returned task is not awaited, so the handler
             // returns at once.
             e.SetFavoriteAsync(!e.IsFavorite);
        }
    }
}

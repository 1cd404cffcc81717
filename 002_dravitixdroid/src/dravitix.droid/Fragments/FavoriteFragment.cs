/*
 * Shows the user's favorite facilities in a RecyclerView and offers a filter screen and a map
 * screen. The full list and the filtered list live in the shared Information.Instance singleton
 * rather than in the fragment. OnViewCreated loads all favorites and wires the adapter's button
 * events. A successful filter result re-queries the catalog service with FavoriteFilters and
 * stores the result in FilteredFavorites. The Filtered field then decides which of the two lists
 * the map, bookmark and resume logic work on.
 */
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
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
using System;
using System.Linq;
using System.Timers;

namespace DraviTix.Droid.Fragments
{
    class FavoriteFragment : BestBaseFragment
    {
        /// <summary>
        /// Snapshot of the location permission flag, taken when the view is created.
        /// </summary>
        private bool previousPermission;
        public RecyclerView RecyclerView { get; private set; }
        public LinearLayout FilterBtn { get; set; }
        public LinearLayout MapFilterBtn { get; set; }

        /// <summary>
        /// Set to true by FilterList or by a non-empty filter result, and nothing in this class
        /// sets it back to false. It chooses FilteredFavorites over Favorites in the handlers
        /// below.
        /// </summary>
        bool Filtered;
        /// <summary>
        /// Set when the screen is wider than 480 dp, and switches the list to a two-column grid.
        /// </summary>
        bool isdouble = false;
        /// <summary>
        /// Blocks a second detail screen from opening on rapid taps. OnResume clears it when the
        /// user comes back.
        /// </summary>
        bool alreadyClicked = false;

        protected override int LayoutResource => Resource.Layout.FavoriteLayout;

        /// <summary>
        /// Re-runs the favorites query with the current filters and pushes the filtered flag into
        /// the adapter before redrawing.
        /// </summary>
        public async void FilterList()
        {
            Filtered = true;
            // The position is passed only for the Nearby filter. CurrentPosition can itself be
            // null if the last location lookup failed.
            Information.Instance.FilteredFavorites = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetFavorites(Information.Instance.FavoriteFilters.CategoryID, Information.Instance.FavoriteFilters.PlaceID, Information.Instance.FavoriteFilters.RegionID, Information.Instance.FavoriteFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
            (RecyclerView.GetAdapter() as Adapters.RecyclerViewAdapters.FavoriteAdapter).filtered = true;
            RecyclerView.GetAdapter().NotifyDataSetChanged();
        }
        public async override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            try
            {
                // The await happens before any view is wired, so RecyclerView stays null until
                // this load completes.
                Information.Instance.Favorites = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetFavorites()).ToList();
                (View.FindViewById<FrameLayout>(Resource.Id.empty).GetChildAt(0) as TextView).Text = Words.FilterError;
                // Shows the empty placeholder when there is nothing saved. Later visibility
                // changes happen only in OnActivityResult.
                if (Information.Instance.Favorites == null || Information.Instance.Favorites.Count == 0)
                {
                    View.FindViewById<FrameLayout>(Resource.Id.empty).Visibility = ViewStates.Visible;
                }
                previousPermission = Information.Instance.LocationPermissionGranted;
                FilterBtn = View.FindViewById<LinearLayout>(Resource.Id.FilterLl);
                MapFilterBtn = View.FindViewById<LinearLayout>(Resource.Id.MapFilterLl);
                RecyclerView = View.FindViewById<RecyclerView>(Resource.Id.recyclerview);
                RecyclerView.SetLayoutManager(new LinearLayoutManager(this.Context));
                RecyclerView.OverScrollMode = OverScrollMode.Never;
                FilterBtn.Click += FilterBtn_Click;
                MapFilterBtn.Click += MapFilterBtn_Click;
                DisplayMetrics displayMetrics = this.Context.Resources.DisplayMetrics;
                // Converts pixels to dp. For example, 1080 px at density 3.0 is 360 dp and stays
                // single column, while 1600 px at density 2.0 is 800 dp and gets the grid.
                float height = displayMetrics.HeightPixels / displayMetrics.Density;
                float width = displayMetrics.WidthPixels / displayMetrics.Density;
                (FilterBtn.GetChildAt(0) as TextView).Text = Words.Filter;
                (MapFilterBtn.GetChildAt(0) as TextView).Text = Words.Map;
                if (width > 480)
                {
                    isdouble = true;
                }
                // Replaces the linear layout manager set above.
                if (isdouble) RecyclerView.SetLayoutManager(new GridLayoutManager(Context, 2));
                FavoriteAdapter adapter = new FavoriteAdapter();
                // Copies the fragment's current mode into the new adapter, so a recreated view
                // keeps showing filtered results.
                adapter.filtered = Filtered;

                adapter.DirectionBtnClicked += DirectionBtn_Clicked;
                adapter.ShareBtnClicked += ShareBtn_Clicked;
                adapter.BookmarkBtnClicked += BookmarkBtn_Clicked;
                adapter.ItemClicked += Item_Clicked;

                RecyclerView.SetAdapter(adapter);
                // Pull-to-refresh is turned off for this list.
                View.FindViewById<SwipeRefreshLayout>(Resource.Id.swiperefreshcatalog).Enabled = false;
            }
            catch (Exception)
            {
                // Any setup failure is swallowed here, which can leave RecyclerView null. OnResume
                // checks for that case.
                System.Console.WriteLine();
            }
        }

        public async override void OnResume()
        {
            base.OnResume();
            alreadyClicked = false;
            // OnResume can run before the awaited load in OnViewCreated finishes, or after setup
            // failed. In both cases there is no adapter to refresh.
            if (RecyclerView == null)
                return;
            // In filtered mode the query runs again so the list matches the current filters and
            // position. Otherwise the adapter is only told to redraw.
            if (Filtered)
            {
                Information.Instance.FilteredFavorites = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetFavorites(Information.Instance.FavoriteFilters.CategoryID, Information.Instance.FavoriteFilters.PlaceID, Information.Instance.FavoriteFilters.RegionID, Information.Instance.FavoriteFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                (RecyclerView.GetAdapter() as Adapters.RecyclerViewAdapters.FavoriteAdapter).filtered = true;
                RecyclerView.GetAdapter().NotifyDataSetChanged();
            }
            else
            {
                (RecyclerView.GetAdapter() as Adapters.RecyclerViewAdapters.FavoriteAdapter).filtered = false;
                RecyclerView.GetAdapter().NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Does nothing without location permission. A failed lookup clears the position. Only the
        /// adapter is redrawn; the lists are not queried again.
        /// </summary>
        public async void UpdateOnLocation()
        {
            if (Information.Instance.LocationPermissionGranted)
            {
                try
                {
                    Information.Instance.CurrentPosition = await CrossGeolocator.Current.GetPositionAsync();
                }
                catch (Exception)
                {
                    Information.Instance.CurrentPosition = null;
                }
                RecyclerView.GetAdapter().NotifyDataSetChanged();
            }
        }


        private void MapFilterBtn_Click(object sender, EventArgs e)
        {
            // When the app first loaded without internet, the map is refused with a localized
            // toast.
            if (AppCore.IsFirstLoadedWithoutInternet)
            {
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                return;
            }
            // The map opens only if the active list has at least one item with coordinates. Every
            // other case falls through to the toast at the end.
            if (Filtered)
            {
                if (Information.Instance.FilteredFavorites != null)
                    if (Information.Instance.FilteredFavorites.FirstOrDefault(x => x.Coordinates != null) != null)
                    {
                        var intent2 = new Intent(Context, typeof(FavoritesMapActivity));
                        StartActivity(intent2);
                        return;
                    }
            }
            else
            {
                if (Information.Instance.Favorites != null)
                    if (Information.Instance.Favorites.FirstOrDefault(x => x.Coordinates != null) != null)
                    {
                        var intent2 = new Intent(Context, typeof(FavoritesMapActivity));
                        StartActivity(intent2);
                        return;
                    }
            }
            Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
        }

        void FilterBtn_Click(object sender, EventArgs e)
        {
            var intent = new Intent(Activity, typeof(FavoriteFilterActivity));
            // Started from the host activity, so the result is delivered to the activity first.
            Activity.StartActivityForResult(intent, FavoriteFilterActivity.requestCode);
        }

        void Item_Clicked(IFacility e)
        {
            // Ignores clicks until OnResume resets the flag.
            if (alreadyClicked)
            {
                return;
            }
            else
            {
                alreadyClicked = true;
                var intent = new Intent(Context, typeof(ToStayDetailActivity));
                // The chosen facility is handed over through the shared singleton, not through
                // intent extras.
                Information.Instance.SelectedFacility = e;
                Activity.StartActivity(intent);
            }
        }

        void DirectionBtn_Clicked(IFacility e)
        {
            string packageName = "com.google.android.apps.maps";
            string lat = e.Coordinates.Latitude.ToString();
            string lon = e.Coordinates.Longitude.ToString();
            // Cultures that use a decimal comma would give "41,7151", which is turned into
            // "41.7151" so the coordinate pair in the URI stays unambiguous.
            if (lat.Contains(",")) lat = lat.Replace(',', '.');
            if (lon.Contains(",")) lon = lon.Replace(',', '.');
            // For example, this gives google.navigation:q=41.7151,44.8271, and the package set
            // below makes the Google Maps app handle it.
            var geoUri = string.Format("google.navigation:q={0},{1}", lat, lon);
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));
            intent.SetPackage(packageName);
            StartActivity(intent);
        }

        public async override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {

            // A result code of 0 is Result.Canceled, so a cancelled filter screen leaves the list
            // as it was.
            if (resultCode == 0)
            {
                return;
            }
            else if (requestCode == FavoriteFilterActivity.requestCode && resultCode == (int)Android.App.Result.Ok)
            {
                LocationManager locationManager = (LocationManager)Activity.GetSystemService(Context.LocationService);
                // A position is requested only when the device is online, both location
                // permissions are granted and GPS is enabled. Otherwise it is cleared, so the
                // Nearby filter passes null.
                if (CrossConnectivity.Current.IsConnected && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted && locationManager.IsProviderEnabled(LocationManager.GpsProvider))
                {
                    try
                    {
                        Information.Instance.CurrentPosition = await CrossGeolocator.Current.GetPositionAsync();
                    }
                    catch (Exception)
                    {
                        Information.Instance.CurrentPosition = null;
                    }
                }
                else
                {
                    Information.Instance.CurrentPosition = null;
                }

                ICachedCatalogService catalogService = MPDCContainer.Instance.Get<ICachedCatalogService>();
                Information.Instance.FilteredFavorites = (await catalogService.GetFavorites(Information.Instance.FavoriteFilters.CategoryID, Information.Instance.FavoriteFilters.PlaceID, Information.Instance.FavoriteFilters.RegionID, Information.Instance.FavoriteFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                // On an empty result the placeholder replaces the list and Filtered is left
                // unchanged, so the map and bookmark handlers keep working on the previous list.
                if (Information.Instance.FilteredFavorites == null || Information.Instance.FilteredFavorites.Count == 0)
                {
                    View.FindViewById<FrameLayout>(Resource.Id.empty).Visibility = ViewStates.Visible;
                    View.FindViewById<SwipeRefreshLayout>(Resource.Id.swiperefreshcatalog).Visibility = ViewStates.Gone;
                }
                else
                {
                    View.FindViewById<FrameLayout>(Resource.Id.empty).Visibility = ViewStates.Gone;
                    View.FindViewById<SwipeRefreshLayout>(Resource.Id.swiperefreshcatalog).Visibility = ViewStates.Visible;
                    Filtered = true;
                    (RecyclerView.GetAdapter() as Adapters.RecyclerViewAdapters.FavoriteAdapter).filtered = true;
                    RecyclerView.GetAdapter().NotifyDataSetChanged();
                    // Returns to the top, since the new results replace whatever was scrolled to.
                    RecyclerView.ScrollToPosition(0);
                }
            }

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Detaches the adapter from the RecyclerView when the fragment is destroyed.
            RecyclerView?.SetAdapter(null);
        }

        void ShareBtn_Clicked(IFacility e)
        {

            var intent = new Intent();
            intent.SetAction(Intent.ActionSend);
            // Shares the facility's URL as plain text through the system share chooser.
            intent.PutExtra(Intent.ExtraText, e.Url);
            intent.SetType("text/plain");
            StartActivity(intent);
        }

        void BookmarkBtn_Clicked(IFacility e)
        {


            // The index is read before removal, because Remove would make IndexOf return -1 and
            // the removal animation would target the wrong row.
            if (Filtered)
            {
                RecyclerView.GetAdapter().NotifyItemRemoved(Information.Instance.FilteredFavorites.IndexOf(e));
                Information.Instance.FilteredFavorites.Remove(e);
            }
            else
            {
                RecyclerView.GetAdapter().NotifyItemRemoved(Information.Instance.Favorites.IndexOf(e));
                Information.Instance.Favorites.Remove(e);
            }
            // Flips the stored favorite state, which for items on this list means un-favoriting
            // them.
            e.SetFavoriteAsync(!e.IsFavorite);
            // The removed item's id is recorded in the shared BookmarkIDS collection.
            Information.Instance.BookmarkIDS.Add(e.Id);
        }


    }
}

/*
 * Shows a list of lodging facilities. The data comes from the shared Information singleton, which
 * holds either the unfiltered ToStays list or FilteredToStays. OnViewCreated builds the
 * RecyclerView and its ToStayAdapter, then wires the adapter's item, direction, share and bookmark
 * events to handlers here. The filter button starts ToStayFilterActivity for a result.
 * OnActivityResult then fetches a position when allowed, queries ICachedCatalogService with
 * Information.Instance.ToStayFilters, stores FilteredToStays and sets Filtered. Pull-to-refresh,
 * OnResume and the map button all read whichever list Filtered selects. Bookmark changes made
 * elsewhere reach this screen through Information.Instance.BookmarkIDS.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Plugin.Connectivity;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using MPDC.Container;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Droid.Activities;
using DraviTix.Core.Translations;
using Android.Content;
using System.Linq;
using Android.Locations;
using Android.Support.V4.Content;
using Android.Content.PM;
using Android.Net;
using DraviTix.Core.Extensions;
using Plugin.Geolocator;
using Android.Util;
using DraviTix.Core;

namespace DraviTix.Droid.Fragments
{
    class ToStayFragment : BestBaseFragment
    {
        /// <summary>
        /// Holds the location-permission state copied from Information.Instance when the view is
        /// created.
        /// </summary>
        bool previousPermission;
        protected override int LayoutResource => Resource.Layout.fragment_tostay;
        public RecyclerView RecyclerView { get; private set; }
        public LinearLayout FilterBtn { get; set; }
        public LinearLayout MapFilterBtn { get; set; }
        /// <summary>
        /// Chooses which shared list refresh, resume and the map button use. In this class it is
        /// only ever set to true, after a filter result returns, even when that result is empty.
        /// </summary>
        bool Filtered;
        /// <summary>
        /// Stops a fast double tap from opening two detail screens. OnResume clears it when the
        /// user comes back.
        /// </summary>
        bool alreadyClicked;
        /// <summary>
        /// Set when the screen is wider than 480 density-independent pixels, which switches the
        /// list to a two-column grid.
        /// </summary>
        bool isdouble;

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            // Frees the image loader's in-memory cache and then forces a full garbage collection
            // across all generations.
            FFImageLoading.ImageService.Instance.InvalidateMemoryCache();
            System.GC.Collect(System.GC.MaxGeneration, GCCollectionMode.Forced);
        }

        public override void OnResume()
        {
            base.OnResume();
            alreadyClicked = false;
            // BookmarkIDS holds ids whose rows need redrawing. Each id found in the active list
            // has its row notified and is removed, and i-- keeps the loop from skipping the
            // element that shifts into the freed slot. For example, with ids [5,9] where 5 is
            // found: the list becomes [9], i goes from 0 to -1 and back to 0, so 9 is still
            // checked. Ids not in the active list remain for later.
            for (int i = 0; i < Information.Instance.BookmarkIDS.Count; i++)
            {
                if (Filtered)
                {
                    if (Information.Instance.FilteredToStays.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i]) != null) {
                        RecyclerView.GetAdapter().NotifyItemChanged(Information.Instance.FilteredToStays.IndexOf(Information.Instance.FilteredToStays.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i])));
                        Information.Instance.BookmarkIDS.Remove(Information.Instance.BookmarkIDS[i]);
                        i--;
                    }
                }
                else
                {
                    if (Information.Instance.ToStays.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i]) != null)
                    {
                        RecyclerView.GetAdapter().NotifyItemChanged(Information.Instance.ToStays.IndexOf(Information.Instance.ToStays.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i])));
                        Information.Instance.BookmarkIDS.Remove(Information.Instance.BookmarkIDS[i]);
                        i--;
                    }
                }
            }
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (View.FindViewById<FrameLayout>(Resource.Id.Error).GetChildAt(0) as TextView).Text = Words.FilterError;
            previousPermission = Information.Instance.LocationPermissionGranted;
            FilterBtn = View.FindViewById<LinearLayout>(Resource.Id.FilterBtn);
            MapFilterBtn = View.FindViewById<LinearLayout>(Resource.Id.MapFilterBtn);
            RecyclerView = View.FindViewById<RecyclerView>(Resource.Id.RecyclerView);
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.OverScrollMode = OverScrollMode.Never;
            FilterBtn.Click += FilterBtn_Click;
            MapFilterBtn.Click += MapFilterBtn_Click;
            (FilterBtn.GetChildAt(0) as TextView).Text = Words.Filter;
            (MapFilterBtn.GetChildAt(0) as TextView).Text = Words.Map;
            DisplayMetrics metrics = Context.Resources.DisplayMetrics;
            // Divides pixels by density to get dp. For example, 1080 px / 2.625 ≈ 411 dp stays
            // single-column, while 1200 px / 1.5 = 800 dp gets the grid.
            var height = metrics.HeightPixels / metrics.Density;
            var width = metrics.WidthPixels / metrics.Density;

            if (width > 480)
            {
                isdouble = true;
            }
            if (isdouble)
            {
                // Replaces the linear layout manager set a few lines above.
                RecyclerView.SetLayoutManager(new GridLayoutManager(Context,2));
            }

            ToStayAdapter ToStayAdapter = new ToStayAdapter();
            // The adapter copies Filtered as it is at creation. Later changes are pushed to the
            // adapter's own field by refresh and OnActivityResult.
            ToStayAdapter.filtered = Filtered;
            ToStayAdapter.DirectionBtnClicked += DirectionBtn_Clicked;
            ToStayAdapter.ShareBtnClicked += ShareBtn_Clicked;
            ToStayAdapter.BookmarkBtnClicked += BookmarkBtn_Clicked;
            ToStayAdapter.ItemClicked += Item_Clicked;
            RecyclerView.SetAdapter(ToStayAdapter);

            View.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.Refresher).Refresh += ToStayFragment_Refresh;
        }
        /// <summary>
        /// Re-queries whichever list is active, using the current ToStayFilters. The stored
        /// CurrentPosition is passed only when Nearby is set. Results not filtered by proximity are
        /// shuffled, so their order changes on every refresh, while nearby results keep the
        /// service's order. Afterwards all rows are redrawn and the refresh spinner is stopped on
        /// the UI thread.
        /// </summary>
        async void ToStayFragment_Refresh(object sender, EventArgs e)
        {
            if (Filtered)
            {
                Information.Instance.FilteredToStays = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetToStays(Information.Instance.ToStayFilters.CategoryID, Information.Instance.ToStayFilters.PlaceID, Information.Instance.ToStayFilters.RegionID, Information.Instance.ToStayFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                if (!Information.Instance.ToStayFilters.Nearby)
                {
                    Information.Instance.FilteredToStays.ShuffleCollection();
                }
                (RecyclerView.GetAdapter() as ToStayAdapter).filtered = true;
            }
            else
            {
                Information.Instance.ToStays = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetToStays(Information.Instance.ToStayFilters.CategoryID, Information.Instance.ToStayFilters.PlaceID, Information.Instance.ToStayFilters.RegionID, Information.Instance.ToStayFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                if (!Information.Instance.ToStayFilters.Nearby)
                {
                    Information.Instance.ToStays.ShuffleCollection();
                }
                (RecyclerView.GetAdapter() as ToStayAdapter).filtered = false;
            }
            RecyclerView.GetAdapter().NotifyDataSetChanged();
            Activity.RunOnUiThread(() => View.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.Refresher).Refreshing = false);
        }

        /// <summary>
        /// Redraws every row so location-dependent content can update. Any exception is swallowed,
        /// for example when RecyclerView has not been assigned yet because the view was never
        /// created.
        /// </summary>
        public void UpdateOnLocation()
        {
            try
            {
                RecyclerView.GetAdapter().NotifyDataSetChanged();
            }
            catch (Exception)
            {
            }
        }

        void MapFilterBtn_Click(object sender, EventArgs e)
        {
            // When the app was first loaded without internet, a toast in the current language is
            // shown and the map is not opened.
            if(AppCore.IsFirstLoadedWithoutInternet == true)
            {
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                return;
            }
            if(Filtered)
            {
                // The map opens only if the active list exists and at least one facility has
                // coordinates. Otherwise the same toast is shown.
                if (Information.Instance.FilteredToStays != null)
                {
                    if (Information.Instance.FilteredToStays.FirstOrDefault(x => x.Coordinates != null) != null)
                    {
                         
                        Intent intent = new Intent(Context, typeof(ToStayMapActivity));
                        StartActivity(intent);
                        return;
                    }
                }
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
            }
            else
            {
                if (Information.Instance.ToStays != null)
                {
                    if (Information.Instance.ToStays.FirstOrDefault(X => X.Coordinates != null) != null)
                    {
                        Intent intent = new Intent(Context, typeof(ToStayMapActivity));
                        StartActivity(intent);
                        return;
                    }
                }
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
            }
        }
        void FilterBtn_Click(object sender, EventArgs e)
        {
            // The request code is sent both as an extra and as the result code. The activity is
            // started through the hosting Activity rather than the fragment.
            Intent Intent = new Intent(Context, typeof(ToStayFilterActivity));
            Intent.PutExtra("ReqCode", ToStayFilterActivity.requestCode);
            Activity.StartActivityForResult(Intent, ToStayFilterActivity.requestCode);
        }
        void Item_Clicked(DraviTix.Core.Abstractions.Models.IFacility e)
        {
            if (alreadyClicked)
            {
                return;
            }
            // Set before the detail screen is launched, so a second tap returns early until
            // OnResume clears the flag.
            alreadyClicked = true;
            Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
            // Stores the tapped facility in the shared singleton before the detail activity is
            // started.
            Information.Instance.SelectedFacility = e;
            StartActivity(intent);
        }
        void DirectionBtn_Clicked(DraviTix.Core.Abstractions.Models.IFacility e)
        {
            string mapPackageName = "com.google.android.apps.maps";
            // ToString uses the current culture, which may write a comma as the decimal separator.
            string latitude = e.Coordinates.Latitude.ToString();
            string longitude = e.Coordinates.Longitude.ToString();
            // Replaces a comma decimal separator with a dot, for example "41,7151" becomes
            // "41.7151". This way the only comma in the query is the one separating latitude from
            // longitude.
            if (latitude.Contains(","))
            {
                latitude = latitude.Replace(',','.');
            }
            if(longitude.Contains(","))
            {
                longitude = longitude.Replace(',', '.');
            }
            string navigationUrl = string.Format("google.navigation:q={0},{1}", latitude, longitude);
            var geoUri = Android.Net.Uri.Parse(navigationUrl);
            Intent mapIntent = new Intent(Intent.ActionView, geoUri);
            // Restricts the navigation intent to the Google Maps app package.
            mapIntent.SetPackage(mapPackageName);
            StartActivity(mapIntent);

         }
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // A cancelled filter screen leaves the list and Filtered unchanged.
            if (resultCode == (int)Android.App.Result.Canceled)
            {
                return;
            }
            if (requestCode == ToStayFilterActivity.requestCode && resultCode == (int)Android.App.Result.Ok)
            {
                LocationManager manager = (LocationManager)Activity.GetSystemService(Context.LocationService);
                // A fresh position is requested only when the device is connected, both fine and
                // coarse location permissions are granted and the "gps" provider is enabled. In
                // every other case, and when the lookup throws, CurrentPosition is cleared to
                // null.
                if (CrossConnectivity.Current.IsConnected &&  ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted && ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted && manager.IsProviderEnabled("gps")) {
                    try
                    {
                        Information.Instance.CurrentPosition = await CrossGeolocator.Current.GetPositionAsync();
                    }
                    catch (Exception)
                    {
                        Information.Instance.CurrentPosition = null;
                    }
                }
                else{
                    Information.Instance.CurrentPosition = null;
                }
                ICachedCatalogService cachedCatalogService = MPDCContainer.Instance.Get<ICachedCatalogService>();
                // Unlike refresh, this result is not shuffled.
                Information.Instance.FilteredToStays = (await cachedCatalogService.GetToStays(Information.Instance.ToStayFilters.CategoryID, Information.Instance.ToStayFilters.PlaceID, Information.Instance.ToStayFilters.RegionID, Information.Instance.ToStayFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                // With no matches, the error frame replaces the list but Filtered is still set.
                // Refresh, resume and the map button then work with the empty FilteredToStays.
                if (Information.Instance.FilteredToStays == null || Information.Instance.FilteredToStays.Count == 0)
                {
                    View.FindViewById<FrameLayout>(Resource.Id.Error).Visibility = ViewStates.Visible;
                    View.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.Refresher).Visibility = ViewStates.Gone;
                    Filtered = true;
                }
                else
                {
                   
                    View.FindViewById<FrameLayout>(Resource.Id.Error).Visibility = ViewStates.Gone;
                    View.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.Refresher).Visibility = ViewStates.Visible;
                    Filtered = true;
                    (RecyclerView.GetAdapter() as ToStayAdapter).filtered = true;
                    RecyclerView.GetAdapter().NotifyDataSetChanged();
                    // Returns to the top so the new result set starts at its first item.
                    RecyclerView.ScrollToPosition(0);
                }
            }
        }


        public override void OnDestroy()
        {
            base.OnDestroy();
            // Detaches the adapter from the RecyclerView when the fragment is destroyed.
            this.RecyclerView.SetAdapter(null);
        }
        void ShareBtn_Clicked(DraviTix.Core.Abstractions.Models.IFacility e)
        {
            // Shares the facility's Url as plain text through the system's ACTION_SEND chooser.
            Intent sendIntent = new Intent();
            sendIntent.SetAction(Intent.ActionSend);
            sendIntent.PutExtra(Intent.ExtraText, e.Url);
            sendIntent.SetType("text/plain");
            StartActivity(sendIntent);
        }
        void BookmarkBtn_Clicked(DraviTix.Core.Abstractions.Models.IFacility e)
        {
            // Flips the facility's favorite state by passing the negation of its current
            // IsFavorite.
            e.SetFavoriteAsync(!e.IsFavorite);
        }
    }
}

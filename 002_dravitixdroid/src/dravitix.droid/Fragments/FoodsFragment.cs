/*
 * Shows food places from the shared Information singleton in a RecyclerView, reading either Foods
 * or FilteredFoods depending on the Filtered flag. OnViewCreated builds a one- or two-column list
 * and wires the adapter's item and button events to handlers that open detail, navigation, share
 * or map screens, or toggle favorites. The filter button opens FoodsFilterActivity for a result.
 * OnActivityResult then reloads FilteredFoods from ICachedCatalogService and shows either the list
 * or the error panel. Pull-to-refresh reloads the active list with the same filters, and OnResume
 * redraws rows whose ids wait in BookmarkIDS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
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
using DraviTix.Core.Extensions;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace DraviTix.Droid.Fragments
{
    internal class FoodsFragment : BestBaseFragment
    {
        /// <summary>
        /// Copy of Information.Instance.LocationPermissionGranted taken when the view is created.
        /// </summary>
        private bool previousPermission;
        /// <summary>
        /// Chooses the shared list the fragment reads and refreshes: FilteredFoods when true, Foods
        /// when false. It starts false and is only set true by OnActivityResult after an Ok filter
        /// result, so once set it stays on FilteredFoods for the fragment's lifetime.
        /// </summary>
        private bool Filtered;

        /// <summary>
        /// Set when the screen is wider than 480 dp, and selects a two-column grid instead of a
        /// single column.
        /// </summary>
        private bool isdouble;
       
        protected override int LayoutResource => Resource.Layout.FoodsFragment_Layout;

        public RecyclerView RecyclerView { get; private set; }
        public LinearLayout FilterBtn { get; set; }
        public LinearLayout MapFilterBtn { get; set; }
        private bool alreadyClicked; //used to prevent multiple clicks on an item therefore prevents crashes when multiple activities are opened

        /// <summary>
        /// Redraws rows for facilities whose ids were queued in BookmarkIDS while another screen
        /// was shown. Each id found in the active list triggers NotifyItemChanged at that
        /// facility's index and is then removed from the queue. Ids not found stay queued for a
        /// later resume.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            // Cleared here because returning from the detail activity opened by Item_Clicked
            // passes through OnResume, which makes item clicks work again.
            alreadyClicked = false;
            for (int i = 0; i < Information.Instance.BookmarkIDS.Count; i++)
            {
                if (Filtered)
                {
                    if (Information.Instance.FilteredFoods.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i]) != null)
                    {
                        RecyclerView.GetAdapter().NotifyItemChanged(Information.Instance.FilteredFoods.IndexOf(Information.Instance.FilteredFoods.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i])));
                        Information.Instance.BookmarkIDS.Remove(Information.Instance.BookmarkIDS[i]);
                        // Removing the entry at i shifts the next id into slot i, so i is stepped
                        // back to check that slot again. For example, with ids [5, 9] and 5 found,
                        // 9 moves to index 0 and the loop increment brings i back to 0.
                        i--;
                    }
                }
                else
                {
                    if (Information.Instance.Foods.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i]) != null)
                    {
                        RecyclerView.GetAdapter().NotifyItemChanged(Information.Instance.Foods.IndexOf(Information.Instance.Foods.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i])));
                        Information.Instance.BookmarkIDS.Remove(Information.Instance.BookmarkIDS[i]);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Views are looked up before handlers are attached and the adapter is built. The adapter
        /// takes Filtered at creation, which is false on a fresh fragment, so the first list shown
        /// is Foods.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (View.FindViewById<FrameLayout>(Resource.Id.Fragment_ToStay_ErrorMessage).GetChildAt(0) as TextView).Text = Core.Translations.Words.FilterError;

            previousPermission = Information.Instance.LocationPermissionGranted;
            FilterBtn = View.FindViewById<LinearLayout>(Resource.Id.Btn_Filter);
            MapFilterBtn = View.FindViewById<LinearLayout>(Resource.Id.Btn_MapFilter);
            RecyclerView = View.FindViewById<RecyclerView>(Resource.Id.Fragment_ToStay_RecyclerView);

            // A single-column layout is set first and is replaced below by a two-column grid on
            // wide screens.
            RecyclerView.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(Context));
            RecyclerView.OverScrollMode = OverScrollMode.Never;

            FilterBtn.Click += FilterBtn_Click;
            MapFilterBtn.Click += MapFilterBtn_Click;

            // Width in density-independent pixels is pixels divided by density. For example, 1080
            // px at density 2.625 gives about 411 dp and stays single column, while 1600 px at
            // density 2.0 gives 800 dp and turns on the grid.
            DisplayMetrics displayMetrics = Context.Resources.DisplayMetrics;
            float dpHeight = displayMetrics.HeightPixels / displayMetrics.Density;
            float dpWidth = displayMetrics.WidthPixels / displayMetrics.Density;

            (FilterBtn.GetChildAt(0) as TextView).Text = Core.Translations.Words.Filter;
            (MapFilterBtn.GetChildAt(0) as TextView).Text = Core.Translations.Words.Map;

            if (dpWidth > 480)
            {
                isdouble = true;
            }

            if (isdouble)
            {
                RecyclerView.SetLayoutManager(new Android.Support.V7.Widget.GridLayoutManager(Context, 2));
            }

            var adapter = new FoodsAdapter
            {
                filtered = Filtered
            };
            adapter.DirectionBtnClicked += DirectionBtn_Clicked;
            adapter.ShareBtnClicked += ShareBtn_Clicked;
            adapter.BookmarkBtnClicked += BookmarkBtn_Clicked;
            adapter.ItemClicked += Item_Clicked;
            this.RecyclerView.SetAdapter(adapter);
            View.FindViewById<SwipeRefreshLayout>(Resource.Id.Fragment_ToStay_SwipeRefreshLayout).Refresh += FoodsFragment_Refresh;
        }

        /// <summary>
        /// Reloads the active list from ICachedCatalogService with the current FoodFilters, passing
        /// the position only when Nearby is set and null otherwise. Lists that are not nearby are
        /// shuffled, while a nearby list keeps the order returned. The adapter's filtered flag is
        /// set to match the list just loaded, all rows are redrawn, and the spinner is stopped on
        /// the UI thread.
        /// </summary>
        private async void FoodsFragment_Refresh(object sender, EventArgs e)
        {
            if (Filtered)
            {
                Information.Instance.FilteredFoods = (await MPDC.Container.MPDCContainer.Instance.Get<ICachedCatalogService>().GetFoodPlaces(Information.Instance.FoodFilters.CategoryID, Information.Instance.FoodFilters.PlaceID, Information.Instance.FoodFilters.RegionID, Information.Instance.FoodFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                if (!Information.Instance.FoodFilters.Nearby)
                {
                    Information.Instance.FilteredFoods.ShuffleCollection();
                }

                (RecyclerView.GetAdapter() as FoodsAdapter).filtered = true;
            }
            else
            {
                Information.Instance.Foods = (await MPDC.Container.MPDCContainer.Instance.Get<ICachedCatalogService>().GetFoodPlaces(Information.Instance.FoodFilters.CategoryID, Information.Instance.FoodFilters.PlaceID, Information.Instance.FoodFilters.RegionID, Information.Instance.FoodFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();
                if (!Information.Instance.FoodFilters.Nearby)
                {
                    Information.Instance.Foods.ShuffleCollection();
                }

                (RecyclerView.GetAdapter() as FoodsAdapter).filtered = false;
            }

            RecyclerView.GetAdapter().NotifyDataSetChanged();
            Activity.RunOnUiThread(() =>
            {
                View.FindViewById<SwipeRefreshLayout>(Resource.Id.Fragment_ToStay_SwipeRefreshLayout).Refreshing = false;
            });
        }

        /// <summary>
        /// Redraws every row on request from outside the fragment. Exceptions are swallowed, so a
        /// call made while RecyclerView or its adapter is still null does nothing.
        /// </summary>
        public void UpdateOnLocation()
        {
            try
            {
                RecyclerView.GetAdapter().NotifyDataSetChanged();
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Opens FoodsMapActivity only when the active list exists and at least one facility has
        /// Coordinates. Otherwise, or when the app first loaded without internet, it shows a short
        /// toast. The toast text is picked by CurrentLanguage: English, Georgian, or the third
        /// string for any other language.
        /// </summary>
        private void MapFilterBtn_Click(object sender, EventArgs e)
        {
            if (AppCore.IsFirstLoadedWithoutInternet)
            {
                Toast.MakeText(Context,
                    Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.English ? "Nothing To Show" : Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                return;
            }
            if (Filtered)
            {
                if(Information.Instance.FilteredFoods != null)
                    if (Information.Instance.FilteredFoods.FirstOrDefault(x => x.Coordinates != null) != null)
                    {
                        Intent mapIntent = new Intent(Context, typeof(FoodsMapActivity));
                        StartActivity(mapIntent);
                        return;
                    }

                Toast.MakeText(Context,
                    Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.English ? "Nothing To Show" : Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
            }
            else
            {
                if(Information.Instance.Foods != null)
                    if (Information.Instance.Foods.FirstOrDefault(x => x.Coordinates != null) != null)
                    {
                        Intent mapIntent = new Intent(Context, typeof(FoodsMapActivity));
                        StartActivity(mapIntent);
                        return;
                    }

                Toast.MakeText(Context,
                    Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.English ? "Nothing To Show" : Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();

            }
        }

        /// <summary>
        /// Started from the hosting activity, so the result reaches the activity's OnActivityResult
        /// first. This fragment's handler only runs when the activity passes that result on.
        /// </summary>
        private void FilterBtn_Click(object sender, EventArgs e)
        {
            Intent filterIntent = new Intent(Context, typeof(FoodsFilterActivity));
            Activity.StartActivityForResult(filterIntent, FoodsFilterActivity.requestCode);
        }
        /// <summary>
        /// Stores the tapped facility in Information.Instance.SelectedFacility before starting
        /// ToStayDetailActivity. Afterwards alreadyClicked blocks further starts until OnResume
        /// clears it.
        /// </summary>
        private void Item_Clicked(IFacility e)
        {
            if (alreadyClicked) return;
            Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
            Information.Instance.SelectedFacility = e;
            Activity.StartActivity(intent);

            alreadyClicked = true;
        }

        /// <summary>
        /// Starts navigation to the facility through a navigation URI aimed at the app in
        /// packageName. Coordinates are turned to text with the current culture, which may use a
        /// comma as the decimal separator. For example, 12,5 becomes 12.5, so the q parameter
        /// splits cleanly into lat,lon.
        /// </summary>
        private void DirectionBtn_Clicked(IFacility e)
        {
            string packageName = "com.google.android.apps.maps";
            var lat = e.Coordinates.Latitude.ToString();
            var lon = e.Coordinates.Longitude.ToString();

            if (lat.Contains(","))
            {
                lat = lat.Replace(',', '.');
            }

            if (lon.Contains(","))
            {
                lon = lon.Replace(',', '.');
            }
            string url = string.Format("google.navigation:q={0},{1}", lat, lon);
            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            intent.SetPackage(packageName);
            StartActivity(intent);
        }

        /// <summary>
        /// Acts only on a non-canceled result that carries FoodsFilterActivity.requestCode and Ok.
        /// A position is requested only when the device is online, both location permissions are
        /// granted and the GPS provider is enabled. Any exception or unmet condition leaves
        /// CurrentPosition null, and FilteredFoods is then reloaded from the saved FoodFilters.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data)
        {
            if (resultCode == (int)Result.Canceled)
                return;

            if (requestCode == FoodsFilterActivity.requestCode)
            {
                if (resultCode == (int)Result.Ok)
                {
                    var locationManager = (LocationManager)Activity.GetSystemService(Context.LocationService);
                    if (CrossConnectivity.Current.IsConnected && ContextCompat.CheckSelfPermission(Context, Manifest.Permission.AccessFineLocation) == Permission.Granted
                        && ContextCompat.CheckSelfPermission(Context, Manifest.Permission.AccessCoarseLocation) == Permission.Granted
                        && locationManager.IsProviderEnabled(LocationManager.GpsProvider))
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

                    Information.Instance.FilteredFoods = (await MPDC.Container.MPDCContainer.Instance.Get<ICachedCatalogService>().GetFoodPlaces(Information.Instance.FoodFilters.CategoryID, Information.Instance.FoodFilters.PlaceID, Information.Instance.FoodFilters.RegionID, Information.Instance.FoodFilters.Nearby ? Information.Instance.CurrentPosition : null)).ToList();

                    // A null or empty result hides the list and shows the error panel. Filtered is
                    // still set, so OnResume and the map button work on the empty FilteredFoods,
                    // while the adapter's own flag is left unchanged.
                    if (Information.Instance.FilteredFoods == null || Information.Instance.FilteredFoods.Count == 0)
                    {
                        View.FindViewById<FrameLayout>(Resource.Id.Fragment_ToStay_ErrorMessage).Visibility = ViewStates.Visible;
                        View.FindViewById<SwipeRefreshLayout>(Resource.Id.Fragment_ToStay_SwipeRefreshLayout).Visibility = ViewStates.Gone;
                        Filtered = true;
                    }
                    else
                    {
                        View.FindViewById<FrameLayout>(Resource.Id.Fragment_ToStay_ErrorMessage).Visibility = ViewStates.Gone;
                        View.FindViewById<SwipeRefreshLayout>(Resource.Id.Fragment_ToStay_SwipeRefreshLayout).Visibility = ViewStates.Visible;
                        Filtered = true;
                        (RecyclerView.GetAdapter() as FoodsAdapter).filtered = true;
                        RecyclerView.GetAdapter().NotifyDataSetChanged();
                        // Returns to the first row of the newly loaded list.
                        RecyclerView.ScrollToPosition(0);
                    }
                }
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            this.RecyclerView.SetAdapter(null);
        }

        /// <summary>
        /// Offers the facility's Url as plain text to any app that handles ActionSend.
        /// </summary>
        private void ShareBtn_Clicked(IFacility e)
        {
            var intent = new Intent();
            intent.SetAction(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraText, e.Url);
            intent.SetType("text/plain");
            StartActivity(intent);
        }
        /// <summary>
        /// Requests the opposite of the current IsFavorite. The call is not awaited, so this
        /// handler returns before the change completes.
        /// </summary>
        private void BookmarkBtn_Clicked(IFacility e)
        {
            e.SetFavoriteAsync(!e.IsFavorite);
        }
    }
}

/*
 * Shows the shared tours-and-routes list from Information.Instance in a RecyclerView, as one
 * column or, on screens wider than 480 dp, a two-column grid. The adapter raises events for item
 * taps, directions, sharing and bookmarks, and this fragment answers them by starting activities
 * or intents. Pull-to-refresh reloads the list from the cached catalog service, shuffles it and
 * redraws it. OnResume redraws rows whose bookmark IDs are pending in BookmarkIDS. A result from
 * OthersFilterActivity fetches the current position when possible, queries other places with the
 * saved filters and stores any matches in FilteredOthers.
 */
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Extensions;
using DraviTix.Core.Translations;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using MPDC.Container;
using Plugin.Connectivity;
using Plugin.Geolocator;
using System;
using System.Linq;

namespace DraviTix.Droid.Fragments
{
    internal class ToursAndRoutesFragment : BestBaseFragment
    {
        protected override int LayoutResource
        {
            get => Resource.Layout.fragment_stay_list;
        }

        public RecyclerView RecyclerView { get; private set; }

        public LinearLayout FilterBtn { get; set; }

        public LinearLayout MapFilterBtn { get; set; }

        private bool previousPermission = false;

        /// <summary>
        /// Set to true in OnViewCreated when the screen width is over 480 dp, and then selects the
        /// two-column grid layout.
        /// </summary>
        private bool isdouble = false;

        /// <summary>
        /// Copied into the adapter when it is created, and set to true once a filter result returns
        /// at least one place.
        /// </summary>
        private bool Filtered = false;

        /// <summary>
        /// Blocks a second detail screen from opening on rapid repeated taps; OnResume clears it so
        /// taps work again after returning.
        /// </summary>
        private bool alreadyCliceked = false;

        public override void OnResume()
        {
            base.OnResume();
            alreadyCliceked = false;
            // Each pending bookmark ID that matches a facility in ToursAndRoutes has its row
            // redrawn and is removed from the list. IDs with no match stay in the list. For
            // example, with IDs [5, 9] where 5 matches, the list becomes [9], and i-- sets i back
            // to 0 so that 9 is checked next and not skipped.
            for (int i = 0; i < Information.Instance.BookmarkIDS.Count; i++)
            {
                if (Information.Instance.ToursAndRoutes.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i]) != null)
                {
                    // The index of the first facility with that ID in ToursAndRoutes is passed as
                    // the row position to redraw.
                    RecyclerView.GetAdapter().NotifyItemChanged(Information.Instance.ToursAndRoutes.IndexOf(Information.Instance.ToursAndRoutes.FirstOrDefault(x => x.Id == Information.Instance.BookmarkIDS[i])));
                    Information.Instance.BookmarkIDS.Remove(Information.Instance.BookmarkIDS[i]);
                    i--;
                }
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            previousPermission = Information.Instance.LocationPermissionGranted;

            FilterBtn = View.FindViewById<LinearLayout>(Resource.Id.FilterBtn);
            MapFilterBtn = View.FindViewById<LinearLayout>(Resource.Id.MapFilterBtn);

            // A vertical linear layout is set first; below it is replaced by a grid when the
            // screen is wide.
            RecyclerView = View.FindViewById<RecyclerView>(Resource.Id.StayList);
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));

            RecyclerView.OverScrollMode = OverScrollMode.Never;

            // The filter button and the second child of its parent are hidden, so only the map
            // button gets a click handler.
            FilterBtn.Visibility = ViewStates.Gone;
            ((((FilterBtn.Parent as LinearLayout)).GetChildAt(1) as FrameLayout)).Visibility = ViewStates.Gone;
            MapFilterBtn.Click += MapFilterBtn_Click;

            var displayMetrics = Context.Resources.DisplayMetrics;
            // Pixels divided by density gives dp. For example, 1440 px at density 3.0 is 480 dp,
            // which is not over 480, so one column stays; 1600 px at 2.0 is 800 dp, which gives
            // the grid.
            float dpHeight = displayMetrics.HeightPixels / displayMetrics.Density;
            float dpWidth = displayMetrics.WidthPixels / displayMetrics.Density;

            ((MapFilterBtn.GetChildAt(0)) as TextView).Text = Words.Map;

            if (dpWidth > 480)
            {
                isdouble = true;
            }

            if (isdouble)
            {
                RecyclerView.SetLayoutManager(new GridLayoutManager(Context, 2));
            }

            // A new adapter is built each time the view is created, with every row event wired to
            // the handlers below.
            ToursAndRoutesAdapter adapter = new ToursAndRoutesAdapter();
            adapter.filtered = Filtered;
            adapter.DirectionBtnClicked += DirectionBtn_Clicked;
            adapter.ShareBtnClicked += ShareBtn_Clicked;
            adapter.BookmarkBtnClicked += BookmarkBtn_Clicked;
            adapter.ItemClicked += Item_Clicked;
            RecyclerView.SetAdapter(adapter);

            View.FindViewById<SwipeRefreshLayout>(Resource.Id.StayListRefresher).Refresh += ToursAndRoutesFragment_Refresh;
        }

        private async void ToursAndRoutesFragment_Refresh(object sender, EventArgs e)
        {
            // The list is replaced with fresh catalog data and shuffled in place, so the row order
            // changes on each refresh.
            Information.Instance.ToursAndRoutes = (await MPDCContainer.Instance.Get<ICachedCatalogService>().GetToursAndRoutesAsync()).ToList();
            Information.Instance.ToursAndRoutes.ShuffleCollection();

            RecyclerView.GetAdapter().NotifyDataSetChanged();

            // Setting Refreshing to false hides the pull-to-refresh spinner once the new data is
            // bound.
            Activity.RunOnUiThread(() =>
            {
                View.FindViewById<SwipeRefreshLayout>(Resource.Id.StayListRefresher).Refreshing = false;
            });
        }

        /// <summary>
        /// Redraws every row after a location update. Any exception is swallowed, for example the
        /// null RecyclerView when this is called before OnViewCreated has run.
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

        private void MapFilterBtn_Click(object sender, EventArgs e)
        {
            // Three cases show the same localized toast: the app first loaded without internet,
            // the list is null, or no item has coordinates. English and Georgian get their own
            // text, and any other language gets the Russian text.
            if (AppCore.IsFirstLoadedWithoutInternet)
            {
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                return;
            }
            if (Information.Instance.ToursAndRoutes == null)
            {
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
                return;
            }

            // The map opens only if at least one tour or route has Coordinates.
            if (Information.Instance.ToursAndRoutes.FirstOrDefault(X => X.Coordinates != null) != null)
            {
                Intent intent = new Intent(Context, typeof(ToursAndRoutesMapActivity));
                StartActivity(intent);
            }
            else
            {
                Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "Nothing To Show" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "შეუძლებელია" : "невозможно", ToastLength.Short).Show();
            }
        }

        private void FilterBtn_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Context, typeof(OthersFilterActivity));
            intent.PutExtra("ReqCode", OthersFilterActivity.requestCode);
            Activity.StartActivityForResult(intent, OthersFilterActivity.requestCode);
        }

        private void Item_Clicked(IFacility e)
        {
            if (alreadyCliceked == true)
            {
                return;
            }
            alreadyCliceked = true;

            Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
            // The tapped facility is stored in the shared Information instance before
            // ToStayDetailActivity starts.
            Information.Instance.SelectedFacility = e;
            StartActivity(intent);
        }

        private void DirectionBtn_Clicked(IFacility e)
        {
            // This is the Google Maps app package; SetPackage sends the navigation intent to that
            // app only.
            var uri = "com.google.android.apps.maps";
            string lat = e.Coordinates.Latitude.ToString();
            string lon = e.Coordinates.Longitude.ToString();
            // Coordinates formatted with a decimal comma are rewritten to use a dot, so 41,7151
            // becomes 41.7151 and the query reads q=41.7151,44.8271. Otherwise the comma would
            // also separate latitude from longitude.
            if (lat.Contains(","))
            {
                lat = lat.Replace(',', '.');
            }
            if (lon.Contains(","))
            {
                lon = lon.Replace(',', '.');
            }

            var url = $"google.navigation:q={lat},{lon}";
            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));

            intent.SetPackage(uri);
            StartActivity(intent);
        }

        public async override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // A cancelled result, such as one from the back button, ends the method before any
            // filter work.
            if (resultCode == (int)Android.App.Result.Canceled) // when back button in phone clicked
            {
                return;
            }

            if (requestCode == OthersFilterActivity.requestCode && resultCode == (int)Android.App.Result.Ok)
            {
                // A position is requested only when the device is online, both fine and coarse
                // location permissions are granted, and the GPS provider is enabled. A failed
                // request or any missing condition leaves CurrentPosition null, and the catalog
                // query then receives null.
                LocationManager locationManager = (LocationManager)Activity.GetSystemService(Context.LocationService);
                if (
     CrossConnectivity.Current.IsConnected &&
     ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted &&
     ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted &&
     locationManager.IsProviderEnabled(LocationManager.GpsProvider))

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

                var catalogService = MPDCContainer.Instance.Get<ICachedCatalogService>();
                // Category, place and region come from the filters saved in OtherFilters.
                var places = await catalogService.GetOtherPlaces(Information.Instance.OtherFilters.CategoryID, Information.Instance.OtherFilters.PlaceID, Information.Instance.OtherFilters.RegionID, Information.Instance.CurrentPosition);



                var placeList = places.ToList();
                // An empty result shows a localized toast and leaves the current list and Filtered
                // unchanged.
                if (placeList == null || placeList.Count == 0)
                {
                    Toast.MakeText(Context, WordsOptions.Instance.CurrentLanguage == Language.English ? "No Facilities Found" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "ადგილები ვერ მოიძებნა" : "поиск завершен неудачно", ToastLength.Short).Show();
                }
                else
                {
                    // Matches are stored, the list is redrawn, and the view scrolls back to the
                    // first row.
                    Information.Instance.FilteredOthers = placeList;
                    Filtered = true;
                    if (isdouble == false)
                    {
                        (this.RecyclerView.GetAdapter() as OthersAdapter).filtered = true;
                    }
                    RecyclerView.GetAdapter().NotifyDataSetChanged();
                    RecyclerView.ScrollToPosition(0);
                }
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The adapter is detached from the RecyclerView when the fragment is destroyed.
            RecyclerView.SetAdapter(null);
        }

        private void ShareBtn_Clicked(IFacility e)
        {
            // The facility's Url is offered as plain text through the system share chooser via
            // ACTION_SEND.
            var sendIntent = new Intent();
            sendIntent.SetAction(Intent.ActionSend);
            sendIntent.PutExtra(Intent.ExtraText, e.Url);
            sendIntent.SetType("text/plain");
            StartActivity(sendIntent);
        }

        private void BookmarkBtn_Clicked(IFacility e)
        {
            // Flips the favorite state by passing the negation of IsFavorite; the call's result is
            // not awaited.
            e.SetFavoriteAsync(!e.IsFavorite);
        }
    }
}

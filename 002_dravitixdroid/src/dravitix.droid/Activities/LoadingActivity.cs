/*
 * Fills the shared Information store at start-up and then hands over to MainActivity. On a normal
 * start it registers the platform's strings and paths in the container, starts Xamarin.Forms and
 * connects a Google API client; when started with the CalledAfterLanguageChange extra it skips
 * that and only reruns AppCore.Init, which returns at once after its first call. It then reads the
 * notification extras and loads events, facilities, the three place lists using the device
 * position when there is one, tours and routes, news, reasons and tourism types from the cached
 * services. Only after every load has finished does it finish itself and start MainActivity.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.OS;
using Android.Support.V4.Content;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.DependencyServiceInterface;
using MPDC.Container;
using Plugin.Geolocator;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "DraviTix", Theme = "@style/SplashTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class LoadingActivity : BestBaseActivity
    {
        protected override int LayoutResource => Resource.Layout.loadidngLayout;

        /// <summary>
        /// Async void, as this override must be; each load below is awaited in turn, so they run
        /// one after another.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without the extra (false by default) the platform services are registered here, and
            // AppCore.Init below needs ILocalStrings and IPlatformSpecificPath registered before
            // it runs.
            if (!Intent.GetBooleanExtra("CalledAfterLanguageChange", false))
            {
                MPDCContainer.Instance.Register<ILocalStrings>(new LocalStrings());
                MPDCContainer.Instance.Register<IPlatformSpecificPath>(new PlatformSpecificPath());
                Xamarin.Forms.Forms.Init(this, savedInstanceState);
                // The client lives in the static PlayServices.mGoogleApiClient and is connected at
                // once.
                PlayServices.mGoogleApiClient = new GoogleApiClient.Builder(this).AddApi(LocationServices.API).Build();
                PlayServices.mGoogleApiClient.Connect();
            }
            // Runs on every creation but registers only once; later calls return at once, so the
            // services and what their caches hold are kept.
            AppCore.Init();
            Information.Instance.ScreenHeight = Resources.DisplayMetrics.HeightPixels;
            // A tapped notification starts the app with the event or the news post it is about.
            Information.Instance.NotificationID = int.TryParse(Intent.GetStringExtra("NotificationID"), out var eventId) ? eventId : (int?)null;
            // NotificationID becomes null when its extra is missing or is not a whole number ("12"
            // gives 12, "abc" gives null), while the news extra is copied unchanged and is null
            // when absent.
            Information.Instance.NotificationNewsUril = Intent.GetStringExtra("NotificationNewsUril");

            // The flag read on the next line is checked only after this load has finished.
            var eventService = MPDCContainer.Instance.Get<ICachedEventService>();
            var events = await eventService.GetEventsAsync();
            // Nothing stored and no network: the service's embedded events come through GetCurrentMonthEventsAsync.
            Information.Instance.events = (AppCore.IsFirstLoadedWithoutInternet ? await eventService.GetCurrentMonthEventsAsync() : events).ToList();
            // The catalog service is the one shared instance registered in AppCore, so the lists
            // below come from the same facilities.
            var catalog = MPDCContainer.Instance.Get<ICachedCatalogService>();
            Information.Instance.Facilities = (await catalog.GetFacilityCollectionAsync()).ToList();
            // with the location allowed, the places come nearest first
            Plugin.Geolocator.Abstractions.Position position;
            try
            {
                // Only checks the fine location permission and never asks for it; without it no
                // position is requested.
                position = ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted
                    ? await CrossGeolocator.Current.GetPositionAsync() : null;
            }
            catch (System.Exception)
            {
                // Any exception from the check or from GetPositionAsync leaves the position null,
                // so the lists below still load instead of start-up stopping.
                position = null;
            }
            // Kept for later screens; it may be null.
            Information.Instance.CurrentPosition = position;
            // Each place list gets null for its first three arguments and the same, possibly null,
            // position as its last.
            Information.Instance.ToStays = (await catalog.GetToStays(null, null, null, position)).ToList();
            Information.Instance.Foods = (await catalog.GetFoodPlaces(null, null, null, position)).ToList();
            Information.Instance.Others = (await catalog.GetOtherPlaces(null, null, null, position)).ToList();
            // the new tabs start unfiltered, and so do their maps
            Information.Instance.FilteredToStays = null;
            Information.Instance.FilteredFoods = null;
            Information.Instance.FilteredOthers = null;
            // Tours and routes take no position argument.
            Information.Instance.ToursAndRoutes = (await catalog.GetToursAndRoutesAsync()).ToList();
            // ICachedNewsService declares no methods, so the instance is cast to INewsService; the
            // cast throws InvalidCastException if the registered type does not implement
            // INewsService.
            var news = (INewsService)MPDCContainer.Instance.Get<ICachedNewsService>();
            // Both news sequences are kept as returned, without ToList, unlike the other lists.
            Information.Instance.AboutUsCollection = await news.GetWorldAboutUs();
            Information.Instance.LatestNewsCollection = await news.GetLatestNews();
            Information.Instance.Reasons = (await MPDCContainer.Instance.Get<ICachedReasonService>().GetReasonsAsync()).ToList();
            Information.Instance.TypesOfTourism = (await MPDCContainer.Instance.Get<ICachedTourismService>().GetTourCategoriesAsync()).ToList();

            // Finish comes before StartActivity, so this screen leaves the back stack and Back
            // from MainActivity does not return here.
            Finish();
            StartActivity(new Intent(this, typeof(MainActivity)));
        }
    }
}

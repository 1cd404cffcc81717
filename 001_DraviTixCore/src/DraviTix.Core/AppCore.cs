using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Services;
using DraviTix.Core.Services.Cached;
using MPDC.Container;

namespace DraviTix.Core
{
    public static class AppCore
    {
        // Set when events had to come from the embedded data (no network, nothing cached).
        public static bool IsFirstLoadedWithoutInternet { get; set; }

        static bool initialized;

        // Registers the core's services. The platform registers ILocalStrings and IPlatformSpecificPath first.
        // MainActivity calls it again after loading: the services, and what their caches hold, stay for the app's life.
        public static void Init()
        {
            if (initialized)
                return;
            initialized = true;
            var container = MPDCContainer.Instance;

            container.Register<INewsService, NewsService>();
            container.Register<ICachedNewsService, CachedNewsService>();
            container.Register<IReasonService, ReasonService>();
            container.Register<ICachedReasonService, CachedReasonService>();
            container.Register<ITourismService, TourismService>();
            container.Register<ICachedTourismService, CachedTourismService>();
            container.Register<ICatalogService, CatalogService>();
            // One catalog cache: the lists, maps and favourites share its facilities.
            container.Register<ICachedCatalogService>(new CachedCatalogService());
            container.Register<IEventService, EventService>();
            container.Register<ICachedEventService, CachedEventService>();
            container.Register<INearbyCatalogService, NearbyCatalogService>();
            container.Register<ISearchService, SearchService>();
            container.Register<IStaticMenuItemService, StaticMenuItemService>();
            container.Register<ITopFactsService, TopFactService>();
            container.Register<IProfileMenusService, ProfileMenuService>();
            container.Register<IMenuService, MenuService>();
            container.Register<IHotelServicesService, HotelServicesService>();
            container.Register<IHowToGetService, HowToGetService>();
            container.Register<ICatalogImagesService, CatalogImagesService>();
            container.Register<ITripAdvisorService, TripAdvisorService>();
            container.Register<IWebPostService, WebPostService>();
        }
    }
}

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

        // Registers the core's services. The platform registers ILocalStrings and IPlatformSpecificPath first.
        public static void Init()
        {
            var container = MPDCContainer.Instance;

            container.Register<INewsService, NewsService>();
            container.Register<ICachedNewsService, CachedNewsService>();
            container.Register<IReasonService, ReasonService>();
            container.Register<ICachedReasonService, CachedReasonService>();
            container.Register<ITourismService, TourismService>();
            container.Register<ICachedTourismService, CachedTourismService>();
            container.Register<ICatalogService, CatalogService>();
            container.Register<ICachedCatalogService, CachedCatalogService>();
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

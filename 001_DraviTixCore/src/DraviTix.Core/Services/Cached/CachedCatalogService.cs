/*
 * Supplies the app's facility catalog and its category, place and region filters, keeping one
 * loaded collection in memory and serving every public query from it. GetFacilityCollectionAsync
 * picks the source: the remote catalog service when online and not yet cached, otherwise the
 * SQLite copy, and as a last resort catalog JSON embedded in the Words resources. The Cached flag
 * and the facilityCollection field are the shared state, and connectivity events and a change of
 * current language reset or set the flag. The listing methods then narrow that collection by
 * category-Id ranges, place, region or favorite status. They can also move located facilities to
 * the front, ordered by distance from the user.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using HtmlAgilityPack;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.DB;
using DraviTix.Core.DB.Tables;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using DraviTix.Core.Services.DTO;
using DraviTix.Core.Translations;
using MPDC.Container;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.Connectivity;

namespace DraviTix.Core.Services.Cached
{
    /// <summary>
    /// Each public query calls GetFacilityCollectionAsync first. Only the first call after an
    /// invalidation loads data, and later calls reuse the in-memory collection until Cached is
    /// cleared.
    /// </summary>
    internal class CachedCatalogService : ICachedCatalogService
    {
        /// <summary>
        /// Last collection loaded from any source. It is null until the first load, and the
        /// connectivity handler checks for that before marking the cache usable offline.
        /// </summary>
        private  IFacilityCollection facilityCollection;

        /// <summary>
        /// When true, GetFacilityCollectionAsync returns facilityCollection without touching the
        /// network or database. It is set after every load and cleared on reconnect or on a
        /// language change.
        /// </summary>
        public bool Cached { get; set; } = false;

        /// <summary>
        /// Language the cached collection was loaded in. A mismatch with the current language on
        /// the next call forces a reload, so titles and URLs follow the new language.
        /// </summary>
        private Language language = WordsOptions.Instance.CurrentLanguage;

        public CachedCatalogService() : base()
        {
            // Hooks the process-wide connectivity event so cache validity tracks network state
            // between calls.
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
        }
        /// <summary>
        /// On reconnect, clears Cached so the next request refetches from the remote service. On
        /// disconnect, keeps serving memory only if a collection was already loaded; otherwise the
        /// next call falls through to SQLite.
        /// </summary>
        private void Current_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            if(e.IsConnected)
            {
                Cached = false;
            }
            else
            {
                Cached = facilityCollection != null;
            }
        }

        /// <summary>
        /// Returns the shared collection, trying sources in this order: remote service, then
        /// SQLite, then embedded JSON. Both branches end by setting Cached, so repeated calls
        /// return the same object without I/O.
        /// </summary>
        public async Task<IFacilityCollection> GetFacilityCollectionAsync()
        {
            ICatalogService _catalogService = MPDCContainer.Instance.Get<ICatalogService>();
            SQLiteClient dbClient = SQLiteClient.Instance;
            // Comparing against the stored language catches a language switch made elsewhere in
            // the app. The cache is invalidated and the new language remembered before the source
            // is chosen.
            if (language != WordsOptions.Instance.CurrentLanguage)
            {
                Cached = false;
                language = WordsOptions.Instance.CurrentLanguage;
            }
            // The remote path is taken only when the cache is stale and the device reports a
            // connection. Being offline or already cached both lead to the else branch.
            if (!Cached && CrossConnectivity.Current.IsConnected)
            {
                try
                {
                    // The service is resolved from the container on each call. Any exception it
                    // throws is caught below and turns into a local fallback instead of reaching
                    // the caller.
                    facilityCollection = await _catalogService.GetFacilityCollectionAsync();
                }
                catch (Exception ex)
                {
                    // A remote failure falls back to the last collection saved in SQLite. A null
                    // or empty result moves on to the embedded catalog.
                    facilityCollection = await dbClient.GetFacilityCollectionAsync();
                    if (facilityCollection == null || facilityCollection.Count == 0)
                    {
                        var groupedFilters = GetFilters();
                        var categoryFilters = groupedFilters.Where(x => x.Title == Words.CategoryFiltersGroup).SelectMany(x => x.Filters).Cast<ISelectableFilterCategory>();
                        var placeFilters = groupedFilters.Where(x => x.Title == Words.PlaceFiltersGroup).SelectMany(x => x.Filters);
                        var regionFilters = groupedFilters.Where(x => x.Title == Words.RegionFiltersGroup).SelectMany(x => x.Filters);


                        await GetStaticFacilityCollectionAsync(Words.CatalogToStayJson);
                        await GetStaticFacilityCollectionAsync(Words.CatalogFoodPlacesJson);
                        // The value kept is the embedded full catalog, with its entries ordered by
                        // their Order field.
                        facilityCollection = await GetStaticFacilityCollectionAsyncTest();
                    }                   
                }
                // Whatever was loaded, remote or fallback, is written back to SQLite so a later
                // offline start finds it.
                await dbClient.SaveFacilityCollectionAsync(facilityCollection);
                Cached = true;
                return facilityCollection;
            }
            else
            {
                // Already loaded and still valid, so there is no database or network access.
                if (Cached)
                {
                    return facilityCollection;
                }
                // Offline with nothing in memory, so the saved copy is read from SQLite.
                facilityCollection = await dbClient.GetFacilityCollectionAsync();
                // An empty saved copy, as on a first run without network, is replaced by the
                // embedded catalog. On this path the embedded collection is kept in memory only
                // and not written to SQLite.
                if (facilityCollection.Count == 0)
                {
                    var groupedFilters = GetFilters();
                    var categoryFilters = groupedFilters.Where(x => x.Title == Words.CategoryFiltersGroup).SelectMany(x => x.Filters).Cast<ISelectableFilterCategory>();
                    var placeFilters = groupedFilters.Where(x => x.Title == Words.PlaceFiltersGroup).SelectMany(x => x.Filters);
                    var regionFilters = groupedFilters.Where(x => x.Title == Words.RegionFiltersGroup).SelectMany(x => x.Filters);


                    facilityCollection = await GetStaticFacilityCollectionAsyncTest();
                }
                Cached = true;
                return facilityCollection;
            }
        }

        /// <summary>
        /// Builds a collection from the embedded food-places JSON. It keeps active entries, sorts
        /// them by Order, and converts each DTO into a Facility with parsed coordinates, price and
        /// filter links. The result carries the grouped filters built from the same embedded
        /// resources.
        /// </summary>
        private async Task<IFacilityCollection> GetStaticFoodPlacesAsync()
        {
           var groupedFilters = GetFilters();
           var categoryFilters = groupedFilters.Where(x => x.Title == Words.CategoryFiltersGroup).SelectMany(x => x.Filters).Cast<ISelectableFilterCategory>();
           var placeFilters = groupedFilters.Where(x => x.Title == Words.PlaceFiltersGroup).SelectMany(x => x.Filters);
           var regionFilters = groupedFilters.Where(x => x.Title == Words.RegionFiltersGroup).SelectMany(x => x.Filters);
           // Favorites come from SQLite, so the IsFavorite flag survives rebuilding the collection
           // from static data.
           var favorites = await SQLiteClient.Instance.GetFavoritesAsync();
           var food = Words.CatalogFoodPlacesJson.JsonAs<CatalogDTO>();
           var languageCode = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();

           // Active is parsed as an integer and any nonzero value counts as active: "1" or "2"
           // keeps the entry, while "0" or a non-number drops it. Order parses the same way: "3"
           // sorts as 3, and a missing or unparsable value becomes int.MaxValue, placing the entry
           // last.
           return new FacilityCollection(food.Facilities.Where(x => int.TryParse(x.Active, out int active) ? Convert.ToBoolean(active) : false).OrderBy(x => int.TryParse(x.Order, out int order) ? order : int.MaxValue).Select(x => {
               // Url is built from the current language code and the entry's slug rather than
               // taken from the JSON.
               var f = new Facility
               {
                   Id = x.Id,
                   Title = x.Title,
                   ImageUrl = x.Image,
                   Phone = x.Phone,
                   Address = x.Address,
                   WebSite = x.Website,
                   Email = x.Email,
                   TripAdvisor = x.Tripadvisor,
                   Social = x.Social,
                   OtherServices = x.OtherServices,
                   Url = $"http://tourist-catalog.example/{languageCode}/catalog/{x.Slug}"
               };
               // Coordinates are set only when both latitude and longitude parse with invariant
               // culture, so "41.69" works regardless of device locale. If either is missing or
               // invalid, the property is not assigned here.
               if (double.TryParse(x.Coordinates?.Lat, NumberStyles.Any, CultureInfo.InvariantCulture, out double lat)
               && double.TryParse(x.Coordinates?.Lng, NumberStyles.Any, CultureInfo.InvariantCulture, out double lng))
               {
                   f.Coordinates = new Coordinates
                   {
                       Latitude = lat,
                       Longitude = lng
                   };
               }
               // bool.TryParse accepts only "true" or "false" in any letter case. A value such as
               // "1" leaves IsRecommended unassigned.
               if (bool.TryParse(x.Recommended, out bool isRecommended))
               {
                   f.IsRecommended = isRecommended;
               }
               // A missing or unparsable price becomes null rather than 0.
               if (double.TryParse(x.Price, NumberStyles.Any, CultureInfo.InvariantCulture, out double price))
               {
                   f.Price = price;
               }
               else
               {
                   f.Price = null;
               }
               // Links the facility to the shared filter objects by Id: at most one place, then
               // one region, then any number of categories. An Id with no matching filter adds a
               // null entry, which the later "is" type checks skip.
               var filters = new List<IFilter>();
               if (int.TryParse(x.PlaceId, out int placeId))
               {
                   filters.Add(placeFilters.FirstOrDefault(y => y.Id == placeId));
               }
               if (int.TryParse(x.RegionId, out int regionId))
               {
                   filters.Add(regionFilters.FirstOrDefault(y => y.Id == regionId));
               }
               if (x.Categories != null)
               {
                   foreach (var item in x.Categories)
                   {
                       // Each category reference is matched only by Id; titles in the facility
                       // JSON are not used.
                       filters.Add(categoryFilters.FirstOrDefault(y => y.Id == item.Id));
                   }
               }
               // A facility with no favorite row counts as not favorite.
               f.IsFavorite = favorites.FirstOrDefault(y => y.FacilityId == x.Id)?.IsFavorite ?? false;
               f.Filters = filters;
               return f;
           }).ToList(), groupedFilters);
        }

        /// <summary>
        /// Builds the full embedded catalog used as the last fallback. Unlike the food-places
        /// builders, it keeps every entry regardless of Active.
        /// </summary>
        private async Task<IFacilityCollection> GetStaticFacilityCollectionAsyncTest()
        {
            var groupedFilters = GetFilters();
            var categoryFilters = groupedFilters.Where(x => x.Title == Words.CategoryFiltersGroup).SelectMany(x => x.Filters).Cast<ISelectableFilterCategory>();
            var placeFilters = groupedFilters.Where(x => x.Title == Words.PlaceFiltersGroup).SelectMany(x => x.Filters);
            var regionFilters = groupedFilters.Where(x => x.Title == Words.RegionFiltersGroup).SelectMany(x => x.Filters);
            var favorites = await SQLiteClient.Instance.GetFavoritesAsync();
            // Reads the Words.catalog resource, which is a different resource from the CatalogJson
            // read by the parameterless builder.
            var catalog = Words.catalog.JsonAs<CatalogDTO>();

            // Reordering done here matters only among entries with equal Order values. OrderBy is
            // a stable sort, so it keeps their relative order, including among all entries whose
            // Order sorts as int.MaxValue.
            catalog.Facilities.ShuffleCollection();

            var languageCode = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();

            return new FacilityCollection(catalog.Facilities.OrderBy(x => int.TryParse(x.Order, out int order) ? order : int.MaxValue).Select(x => {
                // Url comes straight from the entry's URI field, so unlike the other builders it
                // does not depend on the current language code.
                var f = new Facility
                {
                    Id = x.Id,
                    Title = x.Title,
                    ImageUrl = x.Image,
                    Phone = x.Phone,
                    Address = x.Address,
                    WebSite = x.Website,
                    Email = x.Email,
                    TripAdvisor = x.Tripadvisor,
                    Social = x.Social,
                    OtherServices = x.OtherServices,
                    Url = x.URI
                };
                if (double.TryParse(x.Coordinates?.Lat, NumberStyles.Any, CultureInfo.InvariantCulture, out double lat)
                && double.TryParse(x.Coordinates?.Lng, NumberStyles.Any, CultureInfo.InvariantCulture, out double lng))
                {
                    f.Coordinates = new Coordinates
                    {
                        Latitude = lat,
                        Longitude = lng
                    };
                }
                if (bool.TryParse(x.Recommended, out bool isRecommended))
                {
                    f.IsRecommended = isRecommended;
                }
                if (double.TryParse(x.Price, NumberStyles.Any, CultureInfo.InvariantCulture, out double price))
                {
                    f.Price = price;
                }
                else
                {
                    f.Price = null;
                }
                var filters = new List<IFilter>();
                if (int.TryParse(x.PlaceId, out int placeId))
                {
                    filters.Add(placeFilters.FirstOrDefault(y => y.Id == placeId));
                }
                if (int.TryParse(x.RegionId, out int regionId))
                {
                    filters.Add(regionFilters.FirstOrDefault(y => y.Id == regionId));
                }
                if(x.Categories != null)
                {
                    foreach (var item in x.Categories)
                    {
                        filters.Add(categoryFilters.FirstOrDefault(y => y.Id == item.Id));
                    }
                }
                f.IsFavorite = favorites.FirstOrDefault(y => y.FacilityId == x.Id)?.IsFavorite ?? false;
                f.Filters = filters;
                return f;
            }).ToList(), groupedFilters);
        }

        /// <summary>
        /// Applies the same conversion as the food-places builder to any catalog JSON string. It
        /// returns the plain facility list without grouped filters.
        /// </summary>
        private async Task<IEnumerable<IFacility>> GetStaticFacilityCollectionAsync(string json)
        {
            var groupedFilters = GetFilters();
            var categoryFilters = groupedFilters.Where(x => x.Title == Words.CategoryFiltersGroup).SelectMany(x => x.Filters).Cast<ISelectableFilterCategory>();
            var placeFilters = groupedFilters.Where(x => x.Title == Words.PlaceFiltersGroup).SelectMany(x => x.Filters);
            var regionFilters = groupedFilters.Where(x => x.Title == Words.RegionFiltersGroup).SelectMany(x => x.Filters);
            var favorites = await SQLiteClient.Instance.GetFavoritesAsync();
            var food = json.JsonAs<CatalogDTO>();

            var languageCode = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();

            // Same Active and Order rules as the food-places builder: a nonzero Active keeps an
            // entry, and an unparsable Order sorts last.
            return food.Facilities.Where(x => int.TryParse(x.Active, out int active) ? Convert.ToBoolean(active) : false).OrderBy(x => int.TryParse(x.Order, out int order) ? order : int.MaxValue).Select(x => {
                var f = new Facility
                {
                    Id = x.Id,
                    Title = x.Title,
                    ImageUrl = x.Image,
                    Phone = x.Phone,
                    Address = x.Address,
                    WebSite = x.Website,
                    Email = x.Email,
                    TripAdvisor = x.Tripadvisor,
                    Social = x.Social,
                    OtherServices = x.OtherServices,
                    Url = $"http://tourist-catalog.example/{languageCode}/catalog/{x.Slug}"
                };
                if (double.TryParse(x.Coordinates?.Lat, NumberStyles.Any, CultureInfo.InvariantCulture, out double lat)
                && double.TryParse(x.Coordinates?.Lng, NumberStyles.Any, CultureInfo.InvariantCulture, out double lng))
                {
                    f.Coordinates = new Coordinates
                    {
                        Latitude = lat,
                        Longitude = lng
                    };
                }
                if (bool.TryParse(x.Recommended, out bool isRecommended))
                {
                    f.IsRecommended = isRecommended;
                }
                if (double.TryParse(x.Price, NumberStyles.Any, CultureInfo.InvariantCulture, out double price))
                {
                    f.Price = price;
                }
                else
                {
                    f.Price = null;
                }
                var filters = new List<IFilter>();
                if (int.TryParse(x.PlaceId, out int placeId))
                {
                    filters.Add(placeFilters.FirstOrDefault(y => y.Id == placeId));
                }
                if (int.TryParse(x.RegionId, out int regionId))
                {
                    filters.Add(regionFilters.FirstOrDefault(y => y.Id == regionId));
                }
                if(x.Categories != null)
                {
                    foreach (var item in x.Categories)
                    {
                        filters.Add(categoryFilters.FirstOrDefault(y => y.Id == item.Id));
                    }
                }
                f.IsFavorite = favorites.FirstOrDefault(y => y.FacilityId == x.Id)?.IsFavorite ?? false;
                f.Filters = filters;
                return f;
            }).ToList();
        }
        /// <summary>
        /// Builds a collection from the embedded CatalogJson resource, with the active filter and
        /// slug-based URLs. Precondition: this builder reads Coordinates and Categories without
        /// null checks, so every entry needs both present.
        /// </summary>
        private async Task<IFacilityCollection> GetStaticFacilityCollectionAsync()
        {
            var groupedFilters = GetFilters();
            var categoryFilters = groupedFilters.Where(x => x.Title == Words.CategoryFiltersGroup).SelectMany(x => x.Filters).Cast<ISelectableFilterCategory>();
            var placeFilters = groupedFilters.Where(x => x.Title == Words.PlaceFiltersGroup).SelectMany(x => x.Filters);
            var regionFilters = groupedFilters.Where(x => x.Title == Words.RegionFiltersGroup).SelectMany(x => x.Filters);
            var favorites = await SQLiteClient.Instance.GetFavoritesAsync();
            // Reads CatalogJson, unlike the fallback path in GetFacilityCollectionAsync, which
            // reads Words.catalog.
            var catalog = Words.CatalogJson.JsonAs<CatalogDTO>();
            var languageCode = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();

            return new FacilityCollection(catalog.Facilities.Where(x => int.TryParse(x.Active, out int active) ? Convert.ToBoolean(active) : false).OrderBy(x => int.TryParse(x.Order, out int order) ? order : int.MaxValue).Select(x => {
                var f = new Facility
                {
                    Id = x.Id,
                    Title = x.Title,
                    ImageUrl = x.Image,
                    Phone = x.Phone,
                    Address = x.Address,
                    WebSite = x.Website,
                    Email = x.Email,
                    TripAdvisor = x.Tripadvisor,
                    Social = x.Social,
                    OtherServices = x.OtherServices,
                    Url = $"http://tourist-catalog.example/{languageCode}/catalog/{x.Slug}"
                };
                if (double.TryParse(x.Coordinates.Lat, NumberStyles.Any, CultureInfo.InvariantCulture, out double lat)
                && double.TryParse(x.Coordinates.Lng, NumberStyles.Any, CultureInfo.InvariantCulture, out double lng))
                {
                    f.Coordinates = new Coordinates
                    {
                        Latitude = lat,
                        Longitude = lng
                    };
                }
                if (bool.TryParse(x.Recommended, out bool isRecommended))
                {
                    f.IsRecommended = isRecommended;
                }
                if (double.TryParse(x.Price, NumberStyles.Any, CultureInfo.InvariantCulture, out double price))
                {
                    f.Price = price;
                }
                else
                {
                    f.Price = null;
                }
                var filters = new List<IFilter>();
                if (int.TryParse(x.PlaceId, out int placeId))
                {
                    filters.Add(placeFilters.FirstOrDefault(y => y.Id == placeId));
                }
                if (int.TryParse(x.RegionId, out int regionId))
                {
                    filters.Add(regionFilters.FirstOrDefault(y => y.Id == regionId));
                }
                foreach (var item in x.Categories)
                {
                    filters.Add(categoryFilters.FirstOrDefault(y => y.Id == item.Id));
                }
                f.IsFavorite = favorites.FirstOrDefault(y => y.FacilityId == x.Id)?.IsFavorite ?? false;
                f.Filters = filters;
                return f;
            }).ToList(), groupedFilters);
        }

        /// <summary>
        /// Category filters come from the embedded categories JSON. An Order that fails to parse
        /// leaves the out variable at 0, so such categories get Order 0.
        /// </summary>
        private IEnumerable<ISelectableFilterCategory> GetStaticCategoryFilters() => Words.CatalogCategoriesJson.JsonAs<FacilityFilterCategoryDTO>().Categories.Select(
            x => {
                int.TryParse(x.Order, out int order);
                return new SelectableFilterCategory { Id = x.Id, Title = x.Title, ImageUrl = x.Img, Summary = x.Summary, Order = order ++};
            }
        ).ToList();

        /// <summary>
        /// Places and regions share one JSON resource, and each of these two methods deserializes
        /// it separately.
        /// </summary>
        private IEnumerable<ISelectableFilterPlace> GetStaticPlaceFilters() => Words.CatalogPlacesRegionsJson.JsonAs<FacilityFilterDTO>().Places.Select(
            x => new SelectableFilterPlace { Id = x.Id, Title = x.Title, ImageUrl = x.Image }
        ).ToList();

        private IEnumerable<ISelectableFilterRegion> GetStaticRegionFilters() => Words.CatalogPlacesRegionsJson.JsonAs<FacilityFilterDTO>().Regions.Select(
            x => new SelectableFilterRegion { Id = x.Id, Title = x.Title, ImageUrl = x.Image}
        ).ToList();

        /// <summary>
        /// The three group titles set here are the keys every builder uses to find categories,
        /// places and regions again by Title comparison, so a title change must match those
        /// lookups. The Cast to ISelectableFilterCategory in the builders succeeds because the
        /// category group holds SelectableFilterCategory instances.
        /// </summary>
        private IEnumerable<IGroupedSelectableFilter> GetFilters()
        {
            var categories = GetStaticCategoryFilters();
            var places = GetStaticPlaceFilters();
            var regions = GetStaticRegionFilters();

            return new List<IGroupedSelectableFilter> {
                new GroupedSelectableFilter{
                    Title = Words.CategoryFiltersGroup,
                    Filters = categories
                },
                new GroupedSelectableFilter{
                    Title = Words.PlaceFiltersGroup,
                    Filters = places
                },
                new GroupedSelectableFilter{
                    Title = Words.RegionFiltersGroup,
                    Filters = regions
                }
            };
        }

        /// <summary>
        /// These accessors take filters from the loaded collection, not from GetFilters, so they
        /// reflect whichever source supplied the collection. Each call goes through
        /// GetFacilityCollectionAsync and its cache.
        /// </summary>
        public async Task<IEnumerable<IGroupedSelectableFilter>> GetFiltersAsync()
            => (await GetFacilityCollectionAsync()).GetFilters();
        public async Task<IEnumerable<ISelectableFilterCategory>> GetCategoryFiltersAsync()
            => (await GetFacilityCollectionAsync()).GetCategoryFilters();
        public async Task<IEnumerable<ISelectableFilterPlace>> GetPlaceFiltersAsync()
            => (await GetFacilityCollectionAsync()).GetPlaceFilters();
        public async Task<IEnumerable<ISelectableFilterRegion>> GetRegionFiltersAsync()
            => (await GetFacilityCollectionAsync()).GetRegionFilters();

        /// <summary>
        /// Accommodation categories are Ids 1 through 8, the same range CheckIfHotel maps to 1.
        /// </summary>
        public async Task<IEnumerable<ISelectableFilterCategory>> GetToStayCategoryFiltersAsync() => (await GetFacilityCollectionAsync()).GetCategoryFilters().Where(x => x.Id >= 1 && x.Id <= 8);
        /// <summary>
        /// Food categories are Ids 23 to 27 and 30 to 32, the ranges CheckIfHotel maps to 0.
        /// Because &amp;&amp; binds tighter than ||, the two ranges are tested independently.
        /// </summary>
        public async Task<IEnumerable<ISelectableFilterCategory>> GetFoodCategoryFiltersAsync() => (await GetFacilityCollectionAsync()).GetCategoryFilters().Where(X => (X.Id >= 23 && X.Id <= 27 || X.Id >= 30 && X.Id <= 32));
        /// <summary>
        /// Covers every remaining positive Id: 9 to 22, 28 to 29, and 33 upward except 48, which
        /// GetToursAndRoutesAsync lists. Ids of 0 or below match none of the three category lists.
        /// </summary>
        public async Task<IEnumerable<ISelectableFilterCategory>> GetOtherCategoryFiltersAsync() => (await GetFacilityCollectionAsync()).GetCategoryFilters().Where(x => (x.Id > 8 && x.Id < 23 || x.Id > 27 && x.Id < 30 || x.Id > 32) && x.Id != 48);

        /// <summary>
        /// Lists accommodation (CheckIfHotel == 1), then narrows by optional category, place and
        /// region Ids. When a user position is given, located facilities move to the front ordered
        /// by distance. The grouped filters attached to the result describe the full collection,
        /// not just the matches.
        /// </summary>
        public async Task<IFacilityCollection> GetToStays(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
        {
            var tostay = await GetFacilityCollectionAsync();

            // Classification uses only the facility's first category filter, while the CategoryID
            // test below accepts a match on any of its category filters.
            var lst = tostay.Where(x => x.Filters != null && CheckIfHotel(x) == 1).ToList();

            if (CategoryID != null)
            {
                // A facility with several categories passes if any one of them equals CategoryID.
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null &&
                x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID)).ToList();
            }


            if (PlaceID != null)
            {
                // Only the first place filter is compared. A facility whose place Id matched no
                // filter holds a null entry, which the type test skips, so it is dropped whenever
                // PlaceID is given.
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID).ToList();
            }


            if (RegionID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID).ToList();
            }


            // Without a position, the list keeps the collection's order after filtering.
            if (UserLoc != null)
            {
                // Distance sorting applies only to facilities with coordinates. The rest keep
                // their existing relative order and end up after the sorted ones.
                var dist = lst.Where(x => x.Coordinates != null).ToList();

                if (dist != null && dist.Count > 0)
                {
                    // Located facilities are taken out before sorting and inserted again at the
                    // front, so none appears twice.
                    lst.RemoveAll(x => x.Coordinates != null);
                    // Exchange sort: for each position i, any later entry closer to UserLoc is
                    // swapped in, so dist[i] ends as the nearest remaining facility. Example with
                    // distances 5, 2 and 9 miles: i=0 swaps 5 and 2, giving 2, 5, 9, and no
                    // further swaps occur. Both distances are recomputed for every pair, about n
                    // squared calls for n facilities.
                    for (int i = 0; i < dist.Count; i++)
                    {
                        for (int j = i + 1; j < dist.Count; j++)
                        {
                            double d1, d2;
                            d1 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[i].Coordinates.Latitude, dist[i].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            d2 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[j].Coordinates.Latitude, dist[j].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            // Ties are not swapped.
                            if (d1 > d2)
                            {
                                var t = dist[i];
                                dist[i] = dist[j];
                                dist[j] = t;
                            }
                        }
                    }
                    // The distance-sorted facilities go before those without coordinates.
                    lst.InsertRange(0, dist);
                }
            }

            // Resolves filters through the cached collection; no reload happens here unless the
            // cache was invalidated in the meantime.
            var groupedFilters = await GetFiltersAsync();
            return new FacilityCollection(lst, groupedFilters);
        }
        /// <summary>
        /// Same pipeline as GetToStays, applied to facilities that CheckIfHotel classifies as food
        /// (0).
        /// </summary>
        public async Task<IFacilityCollection> GetFoodPlaces(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
        {
            var foodPlaces = await GetFacilityCollectionAsync();
            var lst = foodPlaces.Where(x => x.Filters != null && CheckIfHotel(x) == 0).ToList();

            if (CategoryID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null &&
                x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID)).ToList();
            }


            if (PlaceID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID).ToList();
            }


            if (RegionID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID).ToList();
            }



            if (UserLoc != null)
            {
                var dist = lst.Where(x => x.Coordinates != null).ToList();

                if (dist != null && dist.Count > 0)
                {
                    lst.RemoveAll(x => x.Coordinates != null);

                    for (int i = 0; i < dist.Count; i++)
                    {
                        for (int j = i + 1; j < dist.Count; j++)
                        {
                            double d1, d2;
                            d1 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[i].Coordinates.Latitude, dist[i].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            d2 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[j].Coordinates.Latitude, dist[j].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            if (d1 > d2)
                            {
                                var t = dist[i];
                                dist[i] = dist[j];
                                dist[j] = t;
                            }
                        }
                    }
                    lst.InsertRange(0, dist);
                }
            }

            var groupedFilters = await GetFiltersAsync();
            return new FacilityCollection(lst, groupedFilters);
        }
        /// <summary>
        /// Tours and routes are facilities whose first category is Id 48. This list takes no
        /// category, place, region or distance options.
        /// </summary>
        public async Task<IFacilityCollection> GetToursAndRoutesAsync()
        {
            var tours = await GetFacilityCollectionAsync();
            var lst = tours.Where(x => x.Filters != null && CheckIfHotel(x) == 2).ToList();
            var groupedFilters = await GetFiltersAsync();
            return new FacilityCollection(lst, groupedFilters);
        }

        /// <summary>
        /// Lists everything not classified as food, accommodation or tours. That includes
        /// facilities with no category filter at all, since CheckIfHotel returns -1 for those.
        /// </summary>
        public async Task<IFacilityCollection> GetOtherPlaces(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
        {
            var others = await GetFacilityCollectionAsync();
            var lst = others.Where(x => x.Filters != null && CheckIfHotel(x) == -1).ToList();

            if (CategoryID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null &&
                x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID)).ToList();
            }


            if (PlaceID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID).ToList();
            }


            if (RegionID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID).ToList();
            }



            if (UserLoc != null)
            {
                var dist = lst.Where(x => x.Coordinates != null).ToList();

                if (dist != null && dist.Count > 0)
                {
                    lst.RemoveAll(x => x.Coordinates != null);

                    for (int i = 0; i < dist.Count; i++)
                    {
                        for (int j = i + 1; j < dist.Count; j++)
                        {
                            double d1, d2;
                            d1 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[i].Coordinates.Latitude, dist[i].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            d2 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[j].Coordinates.Latitude, dist[j].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            if (d1 > d2)
                            {
                                var t = dist[i];
                                dist[i] = dist[j];
                                dist[j] = t;
                            }
                        }
                    }
                    lst.InsertRange(0, dist);
                }
            }

            var groupedFilters = await GetFiltersAsync();
            return new FacilityCollection(lst, groupedFilters);
        }
        /// <summary>
        /// Classifies a facility by its first category filter's Id: 0 for 23 to 27 or 30 to 32, 1
        /// for 1 to 8, 2 for 48. It returns -1 for any other Id, or when there are no filters or no
        /// category filter. Example: a first category of 25 gives 0 even if a later category is 3.
        /// </summary>
        private int CheckIfHotel(IFacility Facility)
        {
            if (Facility.Filters != null)
            {
                // A facility whose filters hold only places, regions or null entries falls through
                // to -1.
                if (Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null)
                {
                    if (Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 23 &&
                        Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 27 ||
                        Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 30 &&
                        Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 32)
                    {
                        return 0;
                    }
                    else if (Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 1 &&
                        Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 8)
                    {
                        return 1;
                    }
                    else if (Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id == 48) //48 = Exureb id
                    {
                        return 2;
                    }
                }
            }
            return -1;
        }


        /// <summary>
        /// Haversine great-circle distance in kilometres, with Item1 as latitude and Item2 as
        /// longitude, both in degrees. Example: (0,0) to (0,1) gives dLon of about 0.017453 rad, a
        /// of about 7.615e-5 and c of about 0.017453, so the result is about 111.19 km.
        /// </summary>
        private double CalculationByDistance(Tuple<double, double> StartP, Tuple<double, double> EndP)
        {
            int R = 6371; // Radius of the earth in km
            double lat1 = StartP.Item1;
            double lat2 = EndP.Item1;
            double lon1 = StartP.Item2;
            double lon2 = EndP.Item2;
            double dLat = ToRadians(lat2 - lat1);
            double dLon = ToRadians(lon2 - lon1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                     Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) *
                     Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            double c = 2 * Math.Asin(Math.Sqrt(a));
            return R * c / 1;
        }
        //Convert to Radians.
        private double ToRadians(double val)
        {
            return (Math.PI / 180) * val;
        }

        /// <summary>
        /// Map variant of the listing pipeline. It starts from facilities with coordinates only.
        /// Without a CategoryID, it puts facilities whose first category is the first accommodation
        /// category ahead of the others.
        /// </summary>
        public async Task<IFacilityCollection> GetFiltersForMap(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
        {
            var facilityCollection = await GetFacilityCollectionAsync();

            // Facilities without coordinates are excluded before any other filter.
            var lst = facilityCollection.Where(x => x.Coordinates != null).ToList();
            if (CategoryID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null &&
                x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID)).ToList();
            }
            else
            {
                // Relies on at least one category with an Id from 1 to 8 existing, because First
                // throws on an empty sequence.
                var toStayCategory = await GetToStayCategoryFiltersAsync();
                var highClassHotel = toStayCategory.First().Id;

                // Facilities without any category filter match neither this query nor the one
                // below, so they drop out of the map list when no CategoryID is given.
                var noHighClassHotel = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null &&
                    x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id != highClassHotel).ToList();

                // Example: first-category Ids 5, 1, 12 with highClassHotel equal to 1 become 1, 5,
                // 12. The matching facilities move to the front, and the others keep their order.
                noHighClassHotel.InsertRange(0, lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null &&
                    x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id == highClassHotel).ToList());

                lst = noHighClassHotel;
            }

            if (PlaceID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID).ToList();
            }


            if (RegionID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID).ToList();
            }
            if (UserLoc != null)
            {
                // Every remaining entry has coordinates here, so the whole list is
                // distance-sorted. When UserLoc is given, this sort overrides the category
                // ordering above.
                var dist = lst.Where(x => x.Coordinates != null).ToList();

                if (dist != null && dist.Count > 0)
                {
                    lst.RemoveAll(x => x.Coordinates != null);
                    for (int i = 0; i < dist.Count; i++)
                    {
                        for (int j = i + 1; j < dist.Count; j++)
                        {
                            double d1, d2;
                            d1 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[i].Coordinates.Latitude, dist[i].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            d2 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[j].Coordinates.Latitude, dist[j].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            if (d1 > d2)
                            {
                                var t = dist[i];
                                dist[i] = dist[j];
                                dist[j] = t;
                            }
                        }
                    }
                    lst.InsertRange(0, dist);
                }
            }

            var groupedFilters = await GetFiltersAsync();
            return new FacilityCollection(lst, groupedFilters);
        }
        /// <summary>
        /// Favorites view: facilities whose IsFavorite flag was set when the collection was built.
        /// It then applies the same category, place, region and distance handling as the other
        /// lists.
        /// </summary>
        public async Task<IFacilityCollection> GetFavorites(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null)
        {
            var favoriteC = await GetFacilityCollectionAsync();
            var lst = favoriteC.Where(x => x.Filters != null && x.IsFavorite == true).ToList();

            if (CategoryID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null &&
                x.Filters.Any(u => u is ISelectableFilterCategory && u.Id == CategoryID)).ToList();
            }


            if (PlaceID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterPlace).Id == PlaceID).ToList();
            }


            if (RegionID != null)
            {
                lst = lst.Where(x => x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion) != null &&
                x.Filters.FirstOrDefault(u => u is ISelectableFilterRegion).Id == RegionID).ToList();
            }


            if (UserLoc != null)
            {
                var dist = lst.Where(x => x.Coordinates != null).ToList();

                if (dist != null && dist.Count > 0)
                {
                    lst.RemoveAll(x => x.Coordinates != null);

                    for (int i = 0; i < dist.Count; i++)
                    {
                        for (int j = i + 1; j < dist.Count; j++)
                        {

                            double d1, d2;
                            d1 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[i].Coordinates.Latitude, dist[i].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            d2 = GeolocatorUtils.CalculateDistance(UserLoc,
                                new Position(dist[j].Coordinates.Latitude, dist[j].Coordinates.Longitude),
                                GeolocatorUtils.DistanceUnits.Miles);

                            if (d1 > d2)
                            {
                                var t = dist[i];
                                dist[i] = dist[j];
                                dist[j] = t;

                            }
                        }
                    }
                    lst.InsertRange(0, dist);

                }
            }

            var groupedFilters = await GetFiltersAsync();
            return new FacilityCollection(lst, groupedFilters);
        }
    }
}

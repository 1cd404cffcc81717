/*
 * Maps model objects to SQLite rows and back. One instance per platform folder opens its
 * connection lazily and creates the tables on first use. The Save methods for news, reasons,
 * tours, facilities and events replace their whole table in a transaction, while favourites are
 * upserted one facility at a time. Catalog and event filters share FilterTable and are told apart
 * by a Kind string. Facilities refer to filters by kind:id keys and events by plain ids, and the
 * Get methods resolve these back into the filter objects they also place in the returned
 * collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.DB.Tables;
using DraviTix.Core.DependencyServiceInterface;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using DraviTix.Core.Translations;
using MPDC.Container;
using SQLite;

namespace DraviTix.Core.DB
{
    // The phone's database: favourites, and the last news, reasons, tours, catalog and events the app loaded.
    public class SQLiteClient
    {
        const string FileName = "dravitix.db3";

        /// <summary>
        /// Current instance, which Instance replaces whenever the platform folder changes; syncRoot
        /// guards that check-and-replace.
        /// </summary>
        static SQLiteClient instance;
        static readonly object syncRoot = new object();

        readonly string folder;
        /// <summary>
        /// Started on the first use of Db; every later caller awaits the same open task, so each
        /// instance opens the file and creates the tables once.
        /// </summary>
        readonly Lazy<Task<SQLiteAsyncConnection>> connection;

        /// <summary>
        /// Private, so instances come only from Instance.
        /// </summary>
        SQLiteClient(string folder)
        {
            this.folder = folder;
            connection = new Lazy<Task<SQLiteAsyncConnection>>(OpenAsync);
        }

        // The database in the folder the platform gives (IPlatformSpecificPath).
        public static SQLiteClient Instance
        {
            get
            {
                // Read on every access, outside the lock; the container must already hold
                // IPlatformSpecificPath.
                string folder = MPDCContainer.Instance.Get<IPlatformSpecificPath>().PlatformPath;

                lock (syncRoot)
                {
                    // A different folder gives a new instance with its own lazy connection.
                    if (instance == null || instance.folder != folder)
                        instance = new SQLiteClient(folder);

                    return instance;
                }
            }
        }

        async Task<SQLiteAsyncConnection> OpenAsync()
        {
            Directory.CreateDirectory(folder);
            var db = new SQLiteAsyncConnection(Path.Combine(folder, FileName));
            // sqlite-net creates any missing table here, so a new table class has to be added to
            // this list.
            await db.CreateTablesAsync(CreateFlags.None, typeof(FavoriteTable), typeof(NewsTable), typeof(ReasonTable),
                                       typeof(TourTable), typeof(FacilityTable), typeof(EventTable), typeof(FilterTable));
            return db;
        }

        Task<SQLiteAsyncConnection> Db => connection.Value;

        /// <summary>
        /// The delete-all and the insert run in one transaction: if inserting fails, the
        /// transaction rolls back and the previous rows stay. Callers pass lists built with ToList,
        /// so the mapping from models runs before the transaction starts.
        /// </summary>
        async Task ReplaceAsync<T>(IEnumerable<T> rows) where T : new()
        {
            await (await Db).RunInTransactionAsync(db =>
            {
                db.DeleteAll<T>();
                db.InsertAll(rows);
            });
        }

        /// <summary>
        /// Every row of T, in whatever order SQLite returns them.
        /// </summary>
        async Task<List<T>> AllAsync<T>() where T : new() =>
            await (await Db).Table<T>().ToListAsync();

        public async Task<IEnumerable<FavoriteTable>> GetFavoritesAsync() =>
            await AllAsync<FavoriteTable>();

        /// <summary>
        /// FacilityId is the primary key, so the first call inserts and later calls overwrite;
        /// false is stored, not deleted.
        /// </summary>
        public async Task SaveFavoriteAsync(int facilityId, bool isFavorite) =>
            await (await Db).InsertOrReplaceAsync(new FavoriteTable { FacilityId = facilityId, IsFavorite = isFavorite });

        /// <summary>
        /// PageIds becomes its ToJson text, which GetNewsAsync reverses with JsonAs&lt;int[]&gt;.
        /// </summary>
        public async Task SaveNewsAsync(IEnumerable<INews> news) =>
            await ReplaceAsync(news.Select(x => new NewsTable
            {
                Id = x.Id,
                Title = x.Title,
                URL = x.URL,
                ImageUrl = x.ImageUrl,
                Summary = x.Summary,
                Content = x.Content,
                PageIds = x.PageIds.ToJson()
            }).ToList());

        /// <summary>
        /// Returns a materialised list of News objects; an empty table gives an empty list.
        /// </summary>
        public async Task<IEnumerable<INews>> GetNewsAsync() =>
            (await AllAsync<NewsTable>()).Select(x => new News
            {
                Id = x.Id,
                Title = x.Title,
                URL = x.URL,
                ImageUrl = x.ImageUrl,
                Summary = x.Summary,
                Content = x.Content,
                PageIds = x.PageIds.JsonAs<int[]>()
            }).ToList();

        /// <summary>
        /// Only Id, Title, Content and ImageUrl are stored and restored.
        /// </summary>
        public async Task SaveReasonsAsync(IEnumerable<IReason> reasons) =>
            await ReplaceAsync(reasons.Select(x => new ReasonTable { Id = x.Id, Title = x.Title, Content = x.Content, ImageUrl = x.ImageUrl }).ToList());

        public async Task<IEnumerable<IReason>> GetReasonsAsync() =>
            (await AllAsync<ReasonTable>()).Select(x => new Reason { Id = x.Id, Title = x.Title, Content = x.Content, ImageUrl = x.ImageUrl }).ToList();

        /// <summary>
        /// ImageUrls is stored as ToJson text, or as null when the list is null; GetToursAsync
        /// restores null the same way.
        /// </summary>
        public async Task SaveToursAsync(IEnumerable<ITour> tours) =>
            await ReplaceAsync(tours.Select(x => new TourTable
            {
                Title = x.Title,
                ImageUrl = x.ImageUrl,
                ImageUrls = x.ImageUrls?.ToJson(),
                Body = x.Body,
                DetailsUrl = x.DetailsUrl
            }).ToList());

        public async Task<IEnumerable<ITour>> GetToursAsync() =>
            (await AllAsync<TourTable>()).Select(x => new Tour
            {
                Title = x.Title,
                ImageUrl = x.ImageUrl,
                ImageUrls = x.ImageUrls?.JsonAs<List<string>>(),
                Body = x.Body,
                DetailsUrl = x.DetailsUrl
            }).ToList();

        /// <summary>
        /// Gives a filter its kind by interface, taking the first case that matches; any other
        /// filter gets null. The strings must equal the kinds SaveFacilityCollectionAsync writes,
        /// because facility keys built through KeyOf are matched against FilterTable rows on load.
        /// </summary>
        static string KindOf(IFilter filter)
        {
            switch (filter)
            {
                case ISelectableFilterCategory _:
                    return "category";
                case ISelectableFilterPlace _:
                    return "place";
                case ISelectableFilterRegion _:
                    return "region";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds kind:id, so a category filter with Id 7 gives category:7. A filter of none of the
        /// three kinds gives :7, and null gives null.
        /// </summary>
        static string KeyOf(IFilter filter) =>
            filter == null ? null : KindOf(filter) + ":" + filter.Id;

        /// <summary>
        /// Only the concrete Selectable classes contribute ImageUrl, Summary and Order. Any other
        /// implementation is stored with kind, Id and Title only, and Order 0.
        /// </summary>
        static FilterTable FilterRow(string kind, IFilter filter)
        {
            var row = new FilterTable { Kind = kind, Id = filter.Id, Title = filter.Title };
            switch (filter)
            {
                case SelectableFilterCategory category:
                    row.ImageUrl = category.ImageUrl;
                    row.Summary = category.Summary;
                    row.Order = category.Order;
                    break;
                case SelectableFilterPlace place:
                    row.ImageUrl = place.ImageUrl;
                    break;
                case SelectableFilterRegion region:
                    row.ImageUrl = region.ImageUrl;
                    break;
            }
            return row;
        }

        /// <summary>
        /// Deletes only the listed kinds, so saving the catalog leaves the event filters in place
        /// and the reverse; the deletes and the insert share one transaction.
        /// </summary>
        async Task SaveFiltersAsync(string[] kinds, IEnumerable<FilterTable> rows)
        {
            await (await Db).RunInTransactionAsync(db =>
            {
                foreach (string kind in kinds)
                    db.Execute("delete from FilterTable where Kind = ?", kind);
                db.InsertAll(rows);
            });
        }

        /// <summary>
        /// Ordered by RowId, which grows with each insert, so filters come back in the order they
        /// were saved.
        /// </summary>
        async Task<List<FilterTable>> GetFiltersAsync(string kind) =>
            await (await Db).Table<FilterTable>().Where(x => x.Kind == kind).OrderBy(x => x.RowId).ToListAsync();

        /// <summary>
        /// Only category rows carry Summary and Order; the place and region readers take ImageUrl
        /// alone.
        /// </summary>
        async Task<List<SelectableFilterCategory>> GetCategoriesAsync(string kind) =>
            (await GetFiltersAsync(kind)).Select(x => new SelectableFilterCategory { Id = x.Id, Title = x.Title, ImageUrl = x.ImageUrl, Summary = x.Summary, Order = x.Order }).ToList();

        async Task<List<SelectableFilterPlace>> GetPlacesAsync(string kind) =>
            (await GetFiltersAsync(kind)).Select(x => new SelectableFilterPlace { Id = x.Id, Title = x.Title, ImageUrl = x.ImageUrl }).ToList();

        /// <summary>
        /// Filters are saved first and facilities second, in two separate transactions; if the
        /// second fails, the new filters sit beside the previous facility rows.
        /// </summary>
        public async Task SaveFacilityCollectionAsync(IFacilityCollection facilities)
        {
            await SaveFiltersAsync(new[] { "category", "place", "region" },
                facilities.GetCategoryFilters().Select(x => FilterRow("category", x))
                    .Concat(facilities.GetPlaceFilters().Select(x => FilterRow("place", x)))
                    .Concat(facilities.GetRegionFilters().Select(x => FilterRow("region", x)))
                    .ToList());

            // Each facility's Filters become a list of KeyOf keys, and a null Filters stays null.
            await ReplaceAsync(facilities.Select(x =>
            {
                // Social, IsRecommended and Price exist only on Facility; other IFacility
                // implementations store null, false and null.
                var facility = x as Facility;
                return new FacilityTable
                {
                    Id = x.Id,
                    Title = x.Title,
                    ImageUrl = x.ImageUrl,
                    Url = x.Url,
                    Phone = x.Phone,
                    Address = x.Address,
                    WebSite = x.WebSite,
                    Email = x.Email,
                    TripAdvisor = x.TripAdvisor,
                    Social = facility?.Social,
                    OtherServices = x.OtherServices,
                    Latitude = x.Coordinates?.Latitude,
                    Longitude = x.Coordinates?.Longitude,
                    IsRecommended = facility?.IsRecommended ?? false,
                    Price = facility?.Price,
                    Filters = x.Filters?.Select(KeyOf).ToList().ToJson()
                };
            }).ToList());
        }

        /// <summary>
        /// Rebuilds the catalog from FilterTable, FacilityTable and FavoriteTable; an empty cache
        /// gives an empty collection with three empty filter groups.
        /// </summary>
        public async Task<IFacilityCollection> GetFacilityCollectionAsync()
        {
            var categories = await GetCategoriesAsync("category");
            var places = await GetPlacesAsync("place");
            var regions = (await GetFiltersAsync("region")).Select(x => new SelectableFilterRegion { Id = x.Id, Title = x.Title, ImageUrl = x.ImageUrl }).ToList();
            // Keyed by KeyOf, so facility keys resolve to the same filter objects that the groups
            // hold; a repeated kind:id pair makes ToDictionary throw.
            var filters = categories.Cast<IFilter>().Concat(places).Concat(regions).ToDictionary(KeyOf);
            // Read once; each facility then looks up its own row, and a facility with no row is
            // not a favourite.
            var favorites = await GetFavoritesAsync();

            // Coordinates are built only when Latitude is non-null, and then Longitude.Value is
            // read as well. Filter keys that are null or missing from the dictionary become null
            // entries: with only category:7 cached, the keys [category:7, place:3] give [that
            // category, null].
            var facilities = (await AllAsync<FacilityTable>()).Select(x => new Facility
            {
                Id = x.Id,
                Title = x.Title,
                ImageUrl = x.ImageUrl,
                Url = x.Url,
                Phone = x.Phone,
                Address = x.Address,
                WebSite = x.WebSite,
                Email = x.Email,
                TripAdvisor = x.TripAdvisor,
                Social = x.Social,
                OtherServices = x.OtherServices,
                Coordinates = x.Latitude == null ? null : new Coordinates { Latitude = x.Latitude.Value, Longitude = x.Longitude.Value },
                IsRecommended = x.IsRecommended,
                Price = x.Price,
                IsFavorite = favorites.FirstOrDefault(y => y.FacilityId == x.Id)?.IsFavorite ?? false,
                Filters = x.Filters?.JsonAs<List<string>>().Select(key => key != null && filters.TryGetValue(key, out IFilter filter) ? filter : null).ToList()
            }).ToList();

            // The groups always come in the order category, place, region, with titles taken from
            // Words.
            return new FacilityCollection(facilities, new List<IGroupedSelectableFilter>
            {
                new GroupedSelectableFilter { Title = Words.CategoryFiltersGroup, Filters = categories },
                new GroupedSelectableFilter { Title = Words.PlaceFiltersGroup, Filters = places },
                new GroupedSelectableFilter { Title = Words.RegionFiltersGroup, Filters = regions }
            });
        }

        /// <summary>
        /// Event filters go under their own kinds, event-category and event-place, and then the
        /// events replace EventTable; as with facilities, these are two transactions.
        /// </summary>
        public async Task SaveEventsAsync(IEventCollection events)
        {
            await SaveFiltersAsync(new[] { "event-category", "event-place" },
                events.GetCategoryFilters().Select(x => FilterRow("event-category", x))
                    .Concat(events.GetPlaceFilters().Select(x => FilterRow("event-place", x)))
                    .ToList());

            // Events store only the place and category ids. CategoryIds keeps null entries for
            // null categories, and a null Categories stores null.
            await ReplaceAsync(events.Select(x => new EventTable
            {
                Id = x.Id,
                Title = x.Title,
                ImageUrl = x.ImageUrl,
                Url = x.Url,
                Promoted = x.Promoted,
                Price = x.Price,
                Location = x.Location,
                Summary = x.Summary,
                Latitude = x.Coordinates?.Latitude,
                Longitude = x.Coordinates?.Longitude,
                Created = x.Dates?.Created,
                Started = x.Dates?.Started,
                Ended = x.Dates?.Ended,
                Updated = x.Dates?.Updated,
                PlaceId = x.PlaceFilter?.Id,
                CategoryIds = x.Categories?.Select(y => y?.Id).ToList().ToJson()
            }).ToList());
        }

        /// <summary>
        /// Loads the event filters first, then the events, matching ids back to filter objects by
        /// Id.
        /// </summary>
        public async Task<IEventCollection> GetEventsAsync()
        {
            var categories = await GetCategoriesAsync("event-category");
            var places = await GetPlacesAsync("event-place");

            // Dates is always a new EventDates. A PlaceId that is null or matches no place gives a
            // null PlaceFilter, and unmatched category ids become null entries in Categories. Type
            // is not restored.
            var events = (await AllAsync<EventTable>()).Select(x => new Event
            {
                Id = x.Id,
                Title = x.Title,
                ImageUrl = x.ImageUrl,
                Url = x.Url,
                Promoted = x.Promoted,
                Price = x.Price,
                Location = x.Location,
                Summary = x.Summary,
                Coordinates = x.Latitude == null ? null : new Coordinates { Latitude = x.Latitude.Value, Longitude = x.Longitude.Value },
                Dates = new EventDates { Created = x.Created, Started = x.Started, Ended = x.Ended, Updated = x.Updated },
                PlaceFilter = places.FirstOrDefault(y => y.Id == x.PlaceId),
                Categories = x.CategoryIds?.JsonAs<List<int?>>().Select(id => categories.FirstOrDefault(y => y.Id == id)).ToList()
            }).ToList();

            // The collection's filter lists hold the same objects that the events point at.
            return new EventCollection(events, categories, places);
        }
    }
}

/*
 * Runs a text search against the backend's "search" endpoint and flattens the reply into one
 * collection of news, events and catalog facilities. GetSearchCollectionAsync fetches JSON with
 * the query and a language parameter, deserializes it to SearchDTO, then passes each group's
 * ByContent and ByTitle arrays through GetNews, GetEvents or GetCatalog. Each mapper drops
 * inactive entries and turns the rest into model objects typed as ISearchItem. Each item is tagged
 * with whether it matched by title or by content. The final list keeps the order news, events,
 * catalog, with content matches ahead of title matches inside each group.
 */
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using DraviTix.Core.Services.DTO;
using DraviTix.Core.Translations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraviTix.Core.Services
{
    class SearchService : ISearchService
    {
        /// <summary>
        /// Keeps only entries whose News.Active parses as an integer that is non-zero, since
        /// Convert.ToBoolean on an int is true for any non-zero value: "1" or "2" pass, while "0",
        /// empty or non-numeric text drop out. The URL is the site root followed by the entry's
        /// relative Url. ToList runs the mapping at once, so later enumeration doesn't repeat it.
        /// </summary>
        IEnumerable<ISearchItem> GetNews(SearchNews[] data) =>
            data.Where(x =>
            {
                int i;
                return int.TryParse(x.News.Active, out i) ?
                Convert.ToBoolean(i) : false;
            }).Select(x => new News
            {
                Id = x.Id,
                Title = x.Title,
                URL = "http://city-guide.example/" + (x.Url),
                Content = x.Text,
                ImageUrl = x.Image,
                Type = x.InTitle ? Abstractions.Enums.SearchItemType.ByTitle : Abstractions.Enums.SearchItemType.ByContent,
                Summary = x.Summary
            }).Cast<ISearchItem>().ToList();

        /// <summary>
        /// Uses the same active filter as GetNews, applied to Event.Active, then builds an Event
        /// whose price and dates come from the nested Event record.
        /// </summary>
        IEnumerable<ISearchItem> GetEvents(SearchEvents[] data)
        {
            string lang = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();
            return data.Where(x =>
             {
                 int i;
                 return int.TryParse(x.Event.Active, out i) ?
                 Convert.ToBoolean(i) : false;
             }).Select(x =>
             {
                 Event newEvent = new Event
                 {
                     Id = x.Id,
                     Title = x.Title,
                     ImageUrl = x.Image,
                     Url = "http://city-guide.example/" + (x.Url),
                     Type = x.InTitle ? Abstractions.Enums.SearchItemType.ByTitle : Abstractions.Enums.SearchItemType.ByContent,
                 };

                 double d;

                 // Parsing with the invariant culture and NumberStyles.Any makes "12.50" give 12.5
                 // whatever the device locale is. Text that won't parse, such as an empty string,
                 // leaves Price null rather than zero.
                 if (double.TryParse(x.Event.Price, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d))
                     newEvent.Price = d;
                 else
                     newEvent.Price = null;

                 // Each source timestamp is converted to a UTC DateTime, and a missing one stays
                 // null.
                 newEvent.Dates = new EventDates
                 {
                     Created = x.Event.CreatedAt?.UtcDateTime,
                     Ended = x.Event.EndedAt?.UtcDateTime,
                     Started = x.Event.StartedAt?.UtcDateTime,
                     Updated = x.Event.UpdatedAt?.UtcDateTime
                 };

                 return newEvent;
             }).Cast<ISearchItem>().ToList();
        }
        /// <summary>
        /// Filters on Facility.Active like the other mappers. The page URL path is the current
        /// language code, then "catalog", then the facility slug.
        /// </summary>
        IEnumerable<ISearchItem> GetCatalog(SearchCatalog[] data)
        {
            string lang = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();
            return data.Where(x =>
             {
                 int i;
                 return int.TryParse(x.Facility.Active, out i) ?
                 Convert.ToBoolean(i) : false;
             }).Select(x =>
             {
                 Facility facility = new Facility()
                 {
                     Id = x.Facility.Id,
                     Title = x.Title,
                     ImageUrl = x.Image,
                     Phone = x.Facility.Phone,
                     Address = x.Address,
                     WebSite = x.Facility.Website,
                     Email = x.Facility.Email,
                     TripAdvisor = x.Facility.Tripadvisor,
                     Social = x.Facility.Social,
                     OtherServices = x.OtherServices,
                     Url = $"http://city-guide.example/{lang}/catalog/{x.Facility.Slug}"
                 };

                 // A missing latitude or longitude becomes 0.
                 facility.Coordinates = new Coordinates
                 {
                     Latitude = x.Facility.Coordinates.Lat ?? 0,
                     Longitude = x.Facility.Coordinates.Lng ?? 0
                 };

                 bool b;
                 // If Recommended isn't "true" or "false" (case-insensitive), TryParse fails and
                 // leaves b false, so the facility counts as not recommended.
                 bool.TryParse(x.Facility.Recommended, out b);
                 facility.IsRecommended = b;

                 double d;
                 // Unlike events, the price is read from the top-level search row, not from the
                 // nested facility record.
                 if (double.TryParse(x.Price, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d))
                     facility.Price = d;
                 else
                     facility.Price = null;

                 return facility;
             }).Cast<ISearchItem>().ToList();
        }

        /// <summary>
        /// Requests the search endpoint with the query as parameter "q" plus the current language,
        /// then maps all six result arrays in a fixed order.
        /// </summary>
        public async Task<ISearchCollection> GetSearchCollectionAsync(string content)
        {
            var json = await new Clients.DraviTixClient().GetDataAsync("search"
                    , new Clients.Parameters.DynamicParameter("q",content)
                    , new Clients.Parameters.LanguageParameter());

            SearchDTO dto = json.JsonAs<SearchDTO>();

            List<ISearchItem> news = new List<ISearchItem>();
            news.AddRange(GetNews(dto.Data.News.ByContent));
            news.AddRange(GetNews(dto.Data.News.ByTitle));

            List<ISearchItem> events = new List<ISearchItem>();
            events.AddRange(GetEvents(dto.Data.Events.ByContent));
            events.AddRange(GetEvents(dto.Data.Events.ByTitle));

            List<ISearchItem> catalog = new List<ISearchItem>();
            catalog.AddRange(GetCatalog(dto.Data.Catalog.ByContent));
            catalog.AddRange(GetCatalog(dto.Data.Catalog.ByTitle));

            // The merged list keeps the order news, then events, then catalog.
            List<ISearchItem> items = new List<ISearchItem>();
            items.AddRange(news);
            items.AddRange(events);
            items.AddRange(catalog);

            return new SearchCollection(items);
        }
    }
}

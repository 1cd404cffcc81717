/*
 * Loads event listings, event categories and cities from the remote API through DraviTixClient and
 * turns the JSON replies into model objects. Every event overload, whether by month or with
 * defaults, ends in GetEventsAsync(DateTime?, DateTime?). That method requests events, cities and
 * categories at the same time and links each event to its city and categories. The grouped
 * overloads build on it, filtering by region and category and grouping the events by the calendar
 * day they start.
 */
using FFImageLoading;
using DraviTix.Core.Abstractions.Enums;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Clients;
using DraviTix.Core.Clients.Parameters;
using DraviTix.Core.Extensions;
using DraviTix.Core.Models;
using DraviTix.Core.Services.DTO;
using DraviTix.Core.Translations;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraviTix.Core.Services
{
    internal class EventService : ICachedEventService, IEventService
    {
        public bool Cached { get; set; }

        public async Task<IEnumerable<ISelectableFilterCategory>> GetCategoryFiltersAsync()
        {
            var client = new DraviTixClient();
            var categoriesJson = await client.GetDataAsync("events/categories", new LanguageParameter());
            var categories = categoriesJson.JsonAs<EventsCategoryDTO>().Categories;
            // Categories whose Order does not parse as an integer get int.MaxValue and sort last,
            // so orders "2", "x", "1" come out as 1, 2, x.
            var sortedCategories = categories.OrderBy(x => int.TryParse(x.Order, out var order) ? order : int.MaxValue).Select(x => x);

            return sortedCategories.Select(x => new SelectableFilterCategory
            {
                Id = x.Id,
                ImageUrl = x.Img,
                Title = x.Title
            }).ToList();
        }

        public async Task<IEnumerable<ISelectableFilterPlace>> GetPlaceFiltersAsync()
        {
            var client = new DraviTixClient();
            var citiesJson = await client.GetDataAsync("events/cities", new LanguageParameter());
            var cities = citiesJson.JsonAs<EventsCitiesDTO>().Cities;
            // Only cities with Active equal to 1 and a non-empty title become place filters.
            return cities.Where(x => x.Active == 1 && string.IsNullOrEmpty(x.Title) == false).Select(x => new SelectableFilterPlace
            {
                Id = x.Id,
                Title = x.Title
            }).ToList();
        }

        public async Task<IEnumerable<IEvent>> GetEventsAsync(DateTime? startDate, DateTime? endDate)
        {
            var client = new DraviTixClient();
            // The start defaults to now and is sent as year-month-day without zero padding, so
            // single-digit months and days go out as one digit.
            var from = new DynamicParameter("from", $"{(startDate ?? DateTime.Now).Year}-{(startDate ?? DateTime.Now).Month}-{(startDate ?? DateTime.Now).Day}");
            // With no end date, the range runs to midnight of today one year ahead.
            var to = endDate ?? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).AddYears(1);
            var toParameter = new DynamicParameter("to", $"{to.Year}-{to.Month}-{to.Day}");
            // The three requests are started without awaiting, so they run at the same time.
            // WhenAll waits for all three and throws if any of them failed. The awaits after it
            // only read results that are already there.
            var eventsJsonTask = client.GetDataAsync("all/events", from, toParameter, new LanguageParameter());
            var placeFiltersTask = GetPlaceFiltersAsync();
            var categoriesTask = GetCategoryFiltersAsync();
            await Task.WhenAll(new Task[] { eventsJsonTask, placeFiltersTask, categoriesTask });
            var categories = await categoriesTask;
            var placeFilters = await placeFiltersTask;
            var events = (await eventsJsonTask).JsonAs<EventDTO>();
            // The current UI language code goes into each event's URL path next to the event slug.
            var languageCode = WordsOptions.Instance.CurrentLanguage.GetLanguageCode();
            // Events are kept only if they have no start time or start in the future, and only if
            // Active parses to a non-zero integer. Promoted is true only for "1". Price and
            // coordinates are parsed with the invariant culture: an unparsable price becomes null,
            // and an unparsable coordinate becomes 0. Category ids not found among the fetched
            // categories yield null entries. The final OrderBy by start is stable, so events with
            // the same start keep their order by the Promoted string. Events with no start sort
            // first.
            return events.Data.Where(x => x.StartedAt == null || x.StartedAt.Value.DateTime > DateTime.Now).Where(x => int.TryParse(x.Active, out var active) && Convert.ToBoolean(active)).OrderBy(x => x.Promoted)
                .Select(x => new Event
                {
                    Id = x.Id,
                    Title = x.Title,
                    ImageUrl = x.Image,
                    Url = $"http://dravitix.example/{languageCode}/events/{x.Slug}",
                    Promoted = string.IsNullOrEmpty(x.Promoted) ? false : x.Promoted == "1" ? true : false,
                    Price = double.TryParse(x.Price, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var price) ? (double?)price : null,
                    Location = x.Location,
                    Summary = x.Summary,
                    PlaceFilter = placeFilters.FirstOrDefault(y => int.TryParse(x.CityId, out int cityId) && y.Id == cityId),
                    Coordinates = x.Coordinates == null ? null : new Coordinates { Latitude = (double.TryParse(x.Coordinates.Lat, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var lat) ? (double?)lat : null) ?? default, Longitude = (double.TryParse(x.Coordinates.Lng, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var lng) ? (double?)lng : null) ?? default },
                    Categories = x.Categories.Where(c => int.TryParse(c.Pivot.CategoryId, out _)).Select(c => categories.FirstOrDefault(y => y.Id == int.Parse(c.Pivot.CategoryId))).ToList(),
                    Dates = new EventDates { Created = x.CreatedAt?.DateTime, Ended = x.EndedAt?.DateTime, Started = x.StartedAt?.DateTime, Updated = x.UpdatedAt?.DateTime }
                }).OrderBy(o => o.Dates.Started).ToList();
        }

        public Task<IEnumerable<IEvent>> GetEventsAsync(Month startMonth, Month endMonth)
        {
            // Month is cast straight to a month number, so it must be 1–12 or the DateTime
            // constructor throws. Both months are taken in the current year.
            var startDate = new DateTime(DateTime.Now.Year, (int)startMonth, 1);
            // Going to the first of the following month and then back one day gives the last day
            // of endMonth. For December, AddMonths rolls into January of the next year and the
            // result is December 31.
            var endDate = new DateTime(DateTime.Now.Year, (int)endMonth, 1).AddMonths(1);
            return GetEventsAsync(startDate, endDate.AddDays(-1));
        }

        public Task<IEnumerable<IEvent>> GetEventsAsync(Month month)
        {
            return GetEventsAsync(month, month);
        }

        public Task<IEnumerable<IEvent>> GetEventsAsync()
        {
            // Passing nulls uses the defaults: from now to one year ahead.
            return GetEventsAsync(null, null);
        }

        public async Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(DateTime? startDate, DateTime? endDate, int? categoryId = null, int? regionId = null)
        {
            var events = await GetEventsAsync(startDate, endDate);
            // The category filter checks only an event's first category. Events are grouped by the
            // date part of their start. Events without a start share a group with a null key.
            // Groups appear in order of first occurrence, which follows the start-time order from
            // GetEventsAsync.
            return events.Where(x => (regionId == null || x.PlaceFilter?.Id == regionId) && (categoryId == null || x.Categories.FirstOrDefault()?.Id == categoryId))
                .GroupBy(x => x.Dates.Started == null ? null : new DateTime?(new DateTime(x.Dates.Started.Value.Year, x.Dates.Started.Value.Month, x.Dates.Started.Value.Day)))
                .Select(x =>
                new GroupedEvent
                {
                    DateTime = x.Key,
                    Events = x
                }).ToList();
        }

        public async Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(DateTime[] dateTimes, int? categoryId = null, int? regionId = null)
        {
            // A null or empty array leaves dates null, so the default range is used and no groups
            // are dropped. Otherwise each date is cut to midnight so it can match the group keys.
            var dates = (dateTimes?.Count() ?? 0) == 0 ? null : dateTimes?.Select(x =>
            {
                return new DateTime(x.Year, x.Month, x.Day);
            })?.ToList();

            // Only the earliest and latest dates bound the request. For days 3 and 10, events from
            // days 3–10 are fetched, but the filter below keeps only the groups for days 3 and 10
            // and drops the null-start group.
            var startDate = dates?.Min();
            var endDate = dates?.Max();

            return (await GetGroupedEventsAsync(startDate, endDate, categoryId, regionId)).ToList().Where(x => dates == null || (x.DateTime.HasValue && dates.Contains(x.DateTime.Value))).ToList();
        }

        public Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(Month startMonth, Month endMonth)
        {
            var startDate = new DateTime(DateTime.Now.Year, (int)startMonth, 1);
            var endDate = new DateTime(DateTime.Now.Year, (int)endMonth, 1).AddMonths(1);
            return GetGroupedEventsAsync(startDate, endDate.AddDays(-1));
        }

        public Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(Month month)
        {
            return GetGroupedEventsAsync(month, month);
        }

        public Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync()
        {
            // Uses the current month of the current year.
            return GetGroupedEventsAsync((Month)DateTime.Now.Month);
        }

        public Task<IEnumerable<IEvent>> GetCurrentMonthEventsAsync()
        {
            throw new NotImplementedException("Call This method from ICachedService interface");
        }
    }
}

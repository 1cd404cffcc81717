/*
 * Checks the cached event service's filter lists, its event list with promoted entries and one
 * event's details, and how events are grouped by day over a date range or over chosen dates with
 * optional filters. Each test runs in the shared Device collection, so no two tests run at once.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Services;
using Xunit;

namespace DraviTix.Tests
{
    [Collection("Device")]
    public class EventTests
    {
        /// <summary>
        /// Device.Start gives each test an empty data folder, the network up and newly registered
        /// services, so nothing one test caches reaches the next.
        /// </summary>
        public EventTests(Device device) => device.Start();

        [Fact]
        public async Task UpcomingEventsComeWithCategoriesCitiesAndPromotion()
        {
            var service = Device.Get<ICachedEventService>();

            var categories = await service.GetCategoryFiltersAsync();
            var cities = await service.GetPlaceFiltersAsync();
            var events = (await service.GetEventsAsync()).ToList();
            var jazz = events.Single(x => x.Id == 1);

            Assert.Equal(new[] { 34, 36, 37, 38, 39, 40, 41 }, categories.Select(x => x.Id));
            Assert.Equal(new[] { "Batumi", "Kobuleti", "Keda" }, cities.Select(x => x.Title));
            // The ids are sorted before comparing, so the order of the event list is not checked;
            // the range 1 through 8 means exactly eight events.
            Assert.Equal(Enumerable.Range(1, 8), events.Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(new[] { 1, 6 }, events.Where(x => x.Promoted).Select(x => x.Id));
            Assert.Equal(DateTime.Today.AddDays(3).AddHours(20), jazz.Dates.Started);
            Assert.Equal("Festivals", jazz.Categories.Single().Title);
            Assert.Equal("Batumi", jazz.PlaceFilter.Title);
            Assert.Equal(50, jazz.Price);
            Assert.Equal("http://dravitix.example/en/events/black-sea-jazz-festival", jazz.Url);
        }

        [Fact]
        public async Task EventsAreGroupedByDayForARangeAndForChosenDates()
        {
            var service = Device.Get<ICachedEventService>();
            var today = DateTime.Today;

            // The last two arguments filter the groups; with null for both, every day that has an
            // event in the range forms a group, seven of them here.
            var theatre = (await service.GetGroupedEventsAsync(DateTime.Now, DateTime.Now.AddYears(1), 37, 3)).ToList();
            var all = (await service.GetGroupedEventsAsync(DateTime.Now, DateTime.Now.AddYears(1), null, null)).ToList();
            // A chosen date at 9:00 still matches its whole day, so events 2 and 3 of day 5 come
            // back.
            var onDay5 = (await service.GetGroupedEventsAsync(new[] { today.AddDays(5).AddHours(9) }, null, null)).Single();
            var concerts = (await service.GetGroupedEventsAsync(new[] { today.AddDays(5), today.AddDays(10) }, 36, 3)).Single();
            var kobuleti = (await service.GetGroupedEventsAsync(new[] { today.AddDays(5), today.AddDays(10) }, null, 4)).Single();
            // An empty date array does not mean no days: it yields the same days as the unfiltered
            // one-year range.
            var anyDay = await service.GetGroupedEventsAsync(new DateTime[0], null, null);

            Assert.Equal(new DateTime?[] { today.AddDays(5), today.AddDays(7) }, theatre.Select(x => x.DateTime));
            Assert.Equal(7, all.Count);
            Assert.Equal(new[] { 2, 3 }, onDay5.Events.Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(2, concerts.Events.Single().Id);
            Assert.Equal(5, kobuleti.Events.Single().Id);
            Assert.Equal(all.Select(x => x.DateTime), anyDay.Select(x => x.DateTime));
        }
    }
}

/*
 * Checks the cached services when the network is down, when the servers fail, when connectivity
 * changes before the first request, and after a restart with kept data and no network.
 * Device.Offline marks the phone offline and also sends requests to a closed port, while
 * Device.ServerDown only redirects the requests. A fresh phone still answers in the current
 * language and sets AppCore.IsFirstLoadedWithoutInternet. A phone that loaded earlier answers
 * offline with what it stored and leaves that flag false.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using Xunit;

namespace DraviTix.Tests
{
    [Collection("Device")]
    public class OfflineTests
    {
        readonly Device device;

        public OfflineTests(Device device)
        {
            this.device = device;
            device.Start();
        }

        [Fact]
        public async Task WithoutNetworkOnAFreshPhoneTheServicesAnswerFromTheEmbeddedData()
        {
            device.Offline();
            // The language is set after going offline, so the offline answers must also be in
            // Georgian.
            WordsOptions.Instance.CurrentLanguage = Language.Georgian;

            var news = (INewsService)Device.Get<ICachedNewsService>();
            var reasons = await Device.Get<ICachedReasonService>().GetReasonsAsync();
            var tours = (await Device.Get<ICachedTourismService>().GetTourCategoriesAsync()).ToList();
            var events = Device.Get<ICachedEventService>();
            var facts = await Device.Get<ITopFactsService>().GetTopFactsAsync();

            Assert.Equal(3, (await news.GetWorldAboutUs()).Count());
            Assert.Equal(3, (await news.GetLatestNews()).Count());
            Assert.Equal("მთები და ჩანჩქერები", reasons.First().Title);
            Assert.Equal("საზღვაო ტურიზმი", tours[0].Title);
            Assert.Contains("ბათუმის", tours[0].Body);
            Assert.Equal("ფესტივალები", (await events.GetCategoryFiltersAsync()).First().Title);
            // Device.Start resets this flag to false, so true here comes from this test's loads
            // alone.
            Assert.True(AppCore.IsFirstLoadedWithoutInternet);
            Assert.Equal("სუბტროპიკული კლიმატი", facts.First().Title);
        }

        [Fact]
        public async Task WhenTheServersFailTheServicesFallBackToTheEmbeddedData()
        {
            // Connectivity still reports the network as up, so every request is tried and fails
            // against the closed port.
            device.ServerDown();
            WordsOptions.Instance.CurrentLanguage = Language.Russian;

            var news = await ((INewsService)Device.Get<ICachedNewsService>()).GetLatestNews();
            var reasons = await Device.Get<ICachedReasonService>().GetReasonsAsync();
            var tours = await Device.Get<ICachedTourismService>().GetTourCategoriesAsync();
            var food = await Device.Get<ICachedCatalogService>().GetFoodPlaces();
            var categories = await Device.Get<ICachedEventService>().GetCategoryFiltersAsync();
            var facts = await Device.Get<ITopFactsService>().GetTopFactsAsync();

            // The ids are sorted first, so only which items come back is checked, not their order.
            Assert.Equal(new[] { 2, 4, 5 }, news.Select(x => x.Id).OrderBy(x => x));
            Assert.Equal("Горы и водопады", reasons.First().Title);
            Assert.Equal(4, tours.Count());
            Assert.Equal(new[] { 105, 106, 107 }, food.Select(x => x.Id).OrderBy(x => x));
            Assert.Equal("Фестивали", categories.First().Title);
            Assert.True(AppCore.IsFirstLoadedWithoutInternet);
            Assert.Equal("Субтропический климат", facts.First().Title);
        }

        [Fact]
        public async Task WhenTheNetworkChangesBeforeAnythingIsLoadedTheServicesStillLoad()
        {
            // The services are resolved before Online raises NetworkChanged, and the loads that
            // follow must not be stopped by that change.
            var news = (INewsService)Device.Get<ICachedNewsService>();
            var reasons = Device.Get<ICachedReasonService>();
            var tours = Device.Get<ICachedTourismService>();
            var catalog = Device.Get<ICachedCatalogService>();
            var events = Device.Get<ICachedEventService>();
            device.Online();

            Assert.Equal(new[] { 1, 3, 6 }, (await news.GetWorldAboutUs()).Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(5, (await reasons.GetReasonsAsync()).Count());
            Assert.Equal(4, (await tours.GetTourCategoriesAsync()).Count());
            Assert.Equal(13, (await catalog.GetFacilityCollectionAsync()).Count);
            Assert.Equal(8, (await events.GetEventsAsync()).Count());
        }

        [Fact]
        public async Task WithoutNetworkThePhoneShowsWhatItLoadedLast()
        {
            var news = (INewsService)Device.Get<ICachedNewsService>();
            await news.GetNewsAsync();
            await Device.Get<ICachedReasonService>().GetReasonsAsync();
            var tours = (await Device.Get<ICachedTourismService>().GetTourCategoriesAsync()).ToList();
            await Device.Get<ICachedCatalogService>().GetFacilityCollectionAsync();
            var events = (await Device.Get<ICachedEventService>().GetEventsAsync()).OrderBy(x => x.Id).ToList();
            // Keeping the data reuses the folder but registers new services, so nothing survives
            // in memory and everything below must come from what was stored.
            device.Start(keepData: true);
            device.Offline();

            var storedNews = await ((INewsService)Device.Get<ICachedNewsService>()).GetWorldAboutUs();
            var storedTours = (await Device.Get<ICachedTourismService>().GetTourCategoriesAsync()).ToList();
            var catalog = Device.Get<ICachedCatalogService>();
            var eventService = Device.Get<ICachedEventService>();
            var storedEvents = (await eventService.GetEventsAsync()).OrderBy(x => x.Id).ToList();
            // Grouping works on the stored events: day 7 with these two filters leaves only event
            // 4.
            var grouped = (await eventService.GetGroupedEventsAsync(new[] { DateTime.Today.AddDays(7) }, 37, 3)).Single();

            Assert.Equal(new[] { 1, 3, 6 }, storedNews.Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(5, (await Device.Get<ICachedReasonService>().GetReasonsAsync()).Count());
            Assert.Equal(tours.Select(x => x.Body), storedTours.Select(x => x.Body));
            Assert.Equal(tours[1].ImageUrls, storedTours[1].ImageUrls);
            Assert.Equal(13, (await catalog.GetFacilityCollectionAsync()).Count);
            // Only the facility collection was loaded through the catalog online, yet its food
            // places for PlaceID 1 and its nine category filters come back from storage.
            Assert.Equal(new[] { 105, 106, 107 }, (await catalog.GetFoodPlaces(PlaceID: 1)).Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(9, (await catalog.GetCategoryFiltersAsync()).Count());
            // The stored events are new objects, so they are compared field by field after sorting
            // both lists by id.
            Assert.Equal(events.Select(x => (x.Title, x.Dates.Started, x.Promoted, x.PlaceFilter?.Title)), storedEvents.Select(x => (x.Title, x.Dates.Started, x.Promoted, x.PlaceFilter?.Title)));
            Assert.Equal(4, grouped.Events.Single().Id);
            // The flag stays false because this phone had loaded its data before going offline.
            Assert.False(AppCore.IsFirstLoadedWithoutInternet);
        }
    }
}

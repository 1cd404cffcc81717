/*
 * Calls the search service and SearchGrouping directly, without the screens. The service returns
 * one mixed collection, which the test splits by type to check news, events and one facility.
 * Grouping is loaded first and then asked for "jazz".
 */
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Enums;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Grouping;
using DraviTix.Core.Models;
using Xunit;

namespace DraviTix.Tests
{
    [Collection("Device")]
    public class SearchTests
    {
        /// <summary>
        /// Starts the device in the constructor, so every test in this class runs with it started.
        /// </summary>
        public SearchTests(Device device) => device.Start();

        [Fact]
        public async Task SearchFindsNewsEventsAndCatalog()
        {
            var found = await Device.Get<ISearchService>().GetSearchCollectionAsync("batumi");

            var news = found.OfType<News>().ToList();
            // Single requires exactly one facility with Id 109 among the results.
            var facility = found.OfType<IFacility>().Single(x => x.Id == 109);

            Assert.Contains(news, x => x.Id == 3 && x.Type == SearchItemType.ByTitle && x.URL == "http://city-guide.example/en/news/bird-watching");
            Assert.Contains(found.OfType<Event>(), x => x.Title == "Batumi half marathon");
            Assert.Equal("http://city-guide.example/en/catalog/batumi-botanical-garden", facility.Url);
            Assert.Equal(41.693, facility.Coordinates.Latitude);

            // LoadData is awaited before GetSearchedCollections is called.
            await SearchGrouping.Instance.LoadData();
            var grouped = await SearchGrouping.Instance.GetSearchedCollections("jazz");
            // The groups are read by index: for "jazz", group 0 is empty, group 1 holds news 1 and
            // group 2 holds event 1.
            Assert.Empty(grouped[0].CategoryCollection);
            Assert.Equal(new[] { 1 }, grouped[1].CategoryCollection.Cast<INews>().Select(x => x.Id));
            Assert.Equal(new[] { 1 }, grouped[2].CategoryCollection.Cast<IEvent>().Select(x => x.Id));
            // Group 1 is checked through its Title and group 2 through its Category.
            Assert.Equal(("News", "Events"), (grouped[1].Title, grouped[2].Category));
        }
    }
}

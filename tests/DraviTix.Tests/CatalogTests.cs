/*
 * Checks the catalog services against the data of the stub server. Each test gets its services
 * from Device.Get, and the constructor starts the shared device again before every test. Tests
 * compare ids, filter titles, URLs and numbers with the stub data. Lists are compared through Ids,
 * which sorts them, so only membership is checked, except where a test indexes a raw list.
 * Facility images and hotel services come from the facility page, not from the list data.
 * TripAdvisor reviews are read page by page, ten at a time, through the paged review URLs.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Services;
using Plugin.Geolocator.Abstractions;
using Xunit;

namespace DraviTix.Tests
{
    /// <summary>
    /// The xUnit collection shares one Device instance, passed to the constructor, among these
    /// tests. xUnit runs the tests of one collection one after another, so two tests never start
    /// the device at once.
    /// </summary>
    [Collection("Device")]
    public class CatalogTests
    {
        readonly Device device;

        public CatalogTests(Device device)
        {
            this.device = device;
            // xUnit creates a new instance for each test, so every test begins on a freshly
            // started device. FavouritesAreKeptOnThePhone starts it again with keepData: true.
            device.Start();
        }

        /// <summary>
        /// Sorting makes the checks order-free. Assert.Equal on the sorted sequences still fails on
        /// a missing, extra or duplicated id.
        /// </summary>
        static IEnumerable<int> Ids(IEnumerable<IFacility> facilities) => facilities.Select(x => x.Id).OrderBy(x => x);

        /// <summary>
        /// Single throws if the id is missing from the cached list or appears in it twice.
        /// </summary>
        static async Task<IFacility> Facility(int id) =>
            (await Device.Get<ICachedCatalogService>().GetFacilityCollectionAsync()).Single(x => x.Id == id);

        [Fact]
        public async Task CatalogHoldsActiveFacilitiesWithTheirFilters()
        {
            var catalog = Device.Get<ICachedCatalogService>();

            var facilities = await catalog.GetFacilityCollectionAsync();
            var hotel = facilities.Single(x => x.Id == 101);

            // Range(101, 13) gives exactly 101 to 113, so no other facility may be in the cached
            // list.
            Assert.Equal(Enumerable.Range(101, 13), Ids(facilities));
            // Filter titles are compared in order, and the duplicated "Batumi" must appear twice.
            Assert.Equal(new[] { "Batumi", "Batumi", "Hotels" }, hotel.Filters.Select(x => x.Title));
            Assert.Equal(41.6505, hotel.Coordinates.Latitude);
            Assert.Equal("http://city-guide.example/en/catalog/sea-breeze-hotel", hotel.Url);
            Assert.Equal(9, (await catalog.GetCategoryFiltersAsync()).Count());
            Assert.Equal(5, (await catalog.GetPlaceFiltersAsync()).Count());
            Assert.Equal(4, (await catalog.GetRegionFiltersAsync()).Count());
            Assert.Equal(new[] { 1, 2, 3 }, (await catalog.GetToStayCategoryFiltersAsync()).Select(x => x.Id));
            Assert.Equal(new[] { 23, 24, 30 }, (await catalog.GetFoodCategoryFiltersAsync()).Select(x => x.Id));
            Assert.Equal(new[] { 12, 15 }, (await catalog.GetOtherCategoryFiltersAsync()).Select(x => x.Id));
        }

        [Fact]
        public async Task ListsAreFilteredByCategoryPlaceAndRegionAndOrderedByDistance()
        {
            var catalog = Device.Get<ICachedCatalogService>();
            // Position takes latitude first, then longitude.
            var kobuleti = new Position(41.82, 41.78);

            // This list is kept unsorted, because its order is what the distance checks test.
            var nearKobuleti = (await catalog.GetToStays(UserLoc: kobuleti)).ToList();

            Assert.Equal(new[] { 101, 102, 103, 104 }, Ids(await catalog.GetToStays()));
            Assert.Equal(new[] { 101, 103 }, Ids(await catalog.GetToStays(CategoryID: 1)));
            Assert.Equal(new[] { 105, 106, 107 }, Ids(await catalog.GetFoodPlaces(PlaceID: 1)));
            Assert.Equal(new[] { 107 }, Ids(await catalog.GetFoodPlaces(CategoryID: 30)));
            Assert.Equal(new[] { 108 }, Ids(await catalog.GetOtherPlaces(RegionID: 3)));
            Assert.Equal(new[] { 108, 109, 110 }, Ids(await catalog.GetOtherPlaces()));
            Assert.Equal(new[] { 111, 112, 113 }, Ids(await catalog.GetToursAndRoutesAsync()));
            Assert.Equal(new[] { 102, 104 }, Ids(await catalog.GetToStays(CategoryID: 2)));
            // The cast throws if the registered ICatalogService is not CatalogService. The lines
            // below check that the uncached service gives the same ids as the cached one for tours
            // and category 2.
            var remote = (CatalogService)Device.Get<ICatalogService>();
            Assert.Equal(new[] { 111, 112, 113 }, Ids(await remote.GetToursAndRoutesAsync()));
            Assert.Equal(new[] { 102, 104 }, Ids(await remote.GetToStays(CategoryID: 2)));
            // Only the raw order of the location-sorted list is checked here: 103 must be nearest
            // and 104 fourth.
            Assert.Equal(103, nearKobuleti[0].Id);
            Assert.Equal(104, nearKobuleti[3].Id);
            var distances = nearKobuleti.Take(3).Select(x => kobuleti.CalculateDistance(new Position(x.Coordinates.Latitude, x.Coordinates.Longitude))).ToList();
            // The first three distances must already be ascending, so OrderBy leaves the list
            // unchanged and it equals itself.
            Assert.Equal(distances.OrderBy(x => x), distances);
        }

        [Fact]
        public async Task PricesAndCoordinatesReadAlikeOnAPhoneThatWritesDecimalCommas()
        {
            var culture = CultureInfo.CurrentCulture;
            // In de-DE the decimal separator is a comma and '.' is a group separator. Parsing
            // "7.5" with the current culture would give 75, not 7.5.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var museum = await Facility(110);
                var jazz = (await Device.Get<ICachedEventService>().GetEventsAsync()).Single(x => x.Id == 1);

                // Price is read through the concrete Facility type.
                Assert.Equal(7.5, ((DraviTix.Core.Models.Facility)museum).Price);
                Assert.Equal(41.653, jazz.Coordinates.Latitude);
            }
            finally
            {
                // Restoring the culture in finally keeps a failing assertion from leaving de-DE
                // set for later tests on this thread.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public async Task FavouritesAreKeptOnThePhone()
        {
            await (await Facility(102)).SetFavoriteAsync(true);
            await (await Facility(108)).SetFavoriteAsync(true);
            // The restart keeps the stored data. It comes between setting the favourites and
            // reading them, so the test checks that they survive a restart.
            device.Start(keepData: true);

            var favourites = await Device.Get<ICachedCatalogService>().GetFavorites();
            // Unmarking 108 after a second restart must leave only 102 as a favourite.
            await (await Facility(108)).SetFavoriteAsync(false);
            device.Start(keepData: true);

            Assert.Equal(new[] { 102, 108 }, Ids(favourites));
            Assert.Equal(new[] { 102 }, Ids(await Device.Get<ICachedCatalogService>().GetFavorites()));
        }

        [Fact]
        public async Task NearbyFacilitiesAreFoodPlacesForAHotelAndHotelsForAFoodPlace()
        {
            var nearby = Device.Get<INearbyCatalogService>();

            // For hotel 101 the nearby list holds exactly the food places 105 to 107. For food
            // place 105 it holds hotels 101 and 102 only.
            Assert.Equal(new[] { 105, 106, 107 }, Ids(await nearby.GetNearbyFacilitiesAsync(await Facility(101))));
            Assert.Equal(new[] { 101, 102 }, Ids(await nearby.GetNearbyFacilitiesAsync(await Facility(105))));
            // Facility 106 is one of the food places, so CheckIfHotel must return 0 for it.
            Assert.Equal(0, nearby.CheckIfHotel(await Facility(106)));
        }

        [Fact]
        public async Task FacilityPageGivesImagesAndHotelServices()
        {
            var hotel = await Facility(101);

            // Images and services are read from the page at hotel.Url. The stub API removes Images
            // and Services from the catalog list, so this data appears only on that page.
            var images = await Device.Get<ICatalogImagesService>().GetImagesAsync(hotel.Url);
            var services = (await Device.Get<IHotelServicesService>().GetServicesAsync(hotel.Url)).ToList();

            Assert.Equal(new[] { "http://dravitix.example/img/facility-101-1.jpg", "http://dravitix.example/img/facility-101-2.jpg", "http://dravitix.example/img/facility-101-3.jpg" }, images);
            // Service titles are compared in order, and services[1], the pool, must carry its icon
            // URL.
            Assert.Equal(new[] { "Free Wi-Fi", "Swimming pool", "Spa", "Breakfast", "Parking" }, services.Select(x => x.Title));
            Assert.Equal("http://dravitix.example/img/service-pool.png", services[1].ImageUrl);
        }

        [Fact]
        public async Task TripAdvisorGivesRatingSharesReviewsAndTheNextTen()
        {
            var service = Device.Get<ITripAdvisorService>();
            var link = (await Facility(101)).TripAdvisor;

            // The first call gives 13 reviews in the count and only the first ten in Reviews.
            var advisor = await service.GetTripAdvisorAsync(link);
            // Each call with the same link goes one page further. The second page holds the last 3
            // reviews (13 − 10), and the next call gets none, so these calls must run in this
            // order.
            var next = (await service.GetNextTenReviews(link)).ToList();
            var after = await service.GetNextTenReviews(link);

            Assert.Equal(13, advisor.ReviewCount);
            Assert.Equal(10, advisor.Reviews.Count);
            // Each star share is rounded on its own, so the five shares may sum to 99, 100 or 101
            // instead of exactly 100.
            Assert.InRange(advisor.FiveStar + advisor.FourStar + advisor.ThreeStar + advisor.TwoStar + advisor.OneStar, 99, 101);
            Assert.InRange(advisor.AvgStar, 1, 5);
            Assert.Equal("Anna K", advisor.Reviews[0].ReviewerName);
            Assert.Equal("Perfect sea view", advisor.Reviews[0].Title);
            Assert.Equal(5, advisor.Reviews[0].StarCount);
            Assert.StartsWith("Our room looked", advisor.Reviews[0].Body);
            Assert.Equal(3, next.Count);
            Assert.Empty(after);
        }
    }
}

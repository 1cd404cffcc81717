/*
 * Checks the content services against the stub server's data: news, reasons, types of tourism, top
 * facts, how-to-get routes, web posts and static menu pages. The constructor starts the device for
 * each test. Several of these services read pages rather than the API, so the expected titles,
 * URLs and images are the ones those pages link and embed.
 */
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Services;
using Xunit;

namespace DraviTix.Tests
{
    [Collection("Device")]
    public class ContentTests
    {
        public ContentTests(Device device) => device.Start();

        [Fact]
        public async Task NewsAreGroupedIntoWorldAboutUsAndLatest()
        {
            // The cast works only if the object registered as ICachedNewsService also implements
            // INewsService.
            var news = (INewsService)Device.Get<ICachedNewsService>();

            var all = await news.GetNewsAsync();
            var groups = (await news.GetGroupedNews()).ToList();

            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, all.Select(x => x.Id).OrderBy(x => x));
            // A news item's URL is the news site host, the language and the news slug.
            Assert.Equal("http://dravitix.example/en/news/bird-watching", all.Single(x => x.Id == 3).URL);
            // Groups are checked by index: the first must hold news 1, 3 and 6, and the second 2,
            // 4 and 5.
            Assert.Equal(new[] { 1, 3, 6 }, groups[0].News.Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(new[] { 2, 4, 5 }, groups[1].News.Select(x => x.Id).OrderBy(x => x));
        }

        [Fact]
        public async Task ReasonsComeActiveInTheirOrder()
        {
            var reasons = (await Device.Get<ICachedReasonService>().GetReasonsAsync()).ToList();

            // Reasons are compared in order, so 2 must come before 1, not sorted by id.
            Assert.Equal(new[] { 2, 1, 3, 4, 5 }, reasons.Select(x => x.Id));
            Assert.Equal("Mountains and waterfalls", reasons[0].Title);
            Assert.Contains("Green gorges", reasons[0].Content);
        }

        [Fact]
        public async Task TypesOfTourismCarryTheirPagesSlidersAndBodies()
        {
            var tours = (await Device.Get<ICachedTourismService>().GetTourCategoriesAsync()).ToList();

            Assert.Equal(new[] { "Beach tourism", "Mountain tourism", "Wine and gastronomy", "Cultural heritage" }, tours.Select(x => x.Title));
            // DetailsUrl is the link of the tourism item. ImageUrls and Body are read from the
            // page it points to.
            Assert.Equal("http://city-guide.example/en/type-of-tourism/mountain-tourism", tours[1].DetailsUrl);
            Assert.Equal(new[] { "http://dravitix.example/img/tourism-2a.jpg", "http://dravitix.example/img/tourism-2b.jpg" }, tours[1].ImageUrls);
            Assert.Contains("Goderdzi", tours[1].Body);
        }

        [Fact]
        public async Task TopFactsComeFromTheSliderAndTheSmallContainers()
        {
            var facts = (await Device.Get<ITopFactsService>().GetTopFactsAsync()).ToList();

            // The first two facts come from the slider block. The other three fill the small
            // containers of two, the second holding only one, so facts[4] is the last of them.
            Assert.Equal(5, facts.Count);
            Assert.Equal("Subtropical climate", facts[0].Title);
            Assert.Equal("http://city-guide.example/en/top-facts/alphabet-tower", facts[4].DetailsUri);
            Assert.Equal("http://dravitix.example/img/fact-5.jpg", facts[4].ImageUri);
        }

        [Fact]
        public async Task HowToGetListsTheRoutesPage()
        {
            var items = (await Device.Get<IHowToGetService>().GetHowToGetsAsync()).ToList();

            Assert.Equal(4, items.Count);
            // The title is trimmed before comparison, so whitespace around the heading text does
            // not matter.
            Assert.Equal("From Turkey to Batumi", items[2].Title.Trim());
            Assert.Equal("http://travel-portal.example/en/rogor-camoxvidet/from-turkey-to-belretor", items[2].DetailUrl);
            Assert.Equal("http://dravitix.example/img/how-3.jpg", items[2].ImageUrl);
        }

        [Fact]
        public async Task WebPostIsReadFromItsPage()
        {
            var service = Device.Get<IWebPostService>();

            var post = await service.GetPostAsync("http://travel-portal.example/en/rogor-camoxvidet/from-turkey-to-belretor");
            var slider = await service.GetPostAsync("http://city-guide.example/en/type-of-tourism/beach-tourism") as IWebPostSlider;
            var news = await service.GetPostAsync("http://dravitix.example/en/news/bird-watching", TypeOfPost.news);
            var missing = await service.GetPostAsync("http://travel-portal.example/en/rogor-camoxvidet/nowhere");

            // This page has no images list, so the post must not be an IWebPostSlider. The tourism
            // page below has two images, so it must be one.
            Assert.False(post is IWebPostSlider);
            Assert.Equal("From Turkey to Batumi", post.Title);
            Assert.Equal("http://dravitix.example/img/how-3.jpg", post.ImageUrl);
            Assert.Contains("Sarpi", post.Body);
            Assert.Equal(2, slider.ImageUrls.Count);
            Assert.Equal("Batumi raptor migration praised by birdwatchers", news.Title);
            // An unknown slug gets a 404 from the stub, and the service must then return null
            // instead of a post.
            Assert.Null(missing);
        }

        [Fact]
        public void StaticMenuPagesComeFromTheEmbeddedItems()
        {
            // GetStaticMenuItem is synchronous and takes a tag rather than a URL.
            var page = Device.Get<IStaticMenuItemService>().GetStaticMenuItem("visaRegimeTag");

            Assert.Equal("Visa regime", page.Title);
            Assert.Equal("http://dravitix.example/img/menu-visa.jpg", page.ImageUrl);
            Assert.Contains("visa", page.Body);
        }
    }
}

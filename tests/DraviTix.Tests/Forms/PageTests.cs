/*
 * Hosts the app's Xamarin.Forms pages off the phone and checks what they show and which events or
 * callbacks a tap raises. Each page goes through Shown.Host, which lays it out on a 360 by 640
 * screen and sends Appearing inside UiThread.Run, so the loading its handlers start has finished
 * before the assertions. Taps are wrapped in UiThread.Run for the same reason. The expected data
 * comes from the same services the pages use, fetched after Device.Start has reset them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CarouselView.FormsPlugin.Abstractions;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.CustomControls;
using DraviTix.Core.Models;
using DraviTix.Core.Pages;
using DraviTix.Core.Translations;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace DraviTix.Tests.Forms
{
    [Collection("Device")]
    public class PageTests
    {
        /// <summary>
        /// Kept so that a test can take the network down halfway through, as the how-to-get test
        /// does.
        /// </summary>
        readonly Device device;

        public PageTests(Device device)
        {
            this.device = device;
            device.Start();
        }

        /// <summary>
        /// Reads the HTML a page put into the named WebView; the cast throws if the page set any
        /// other kind of source.
        /// </summary>
        static string Html(Page page, string webView) => ((HtmlWebViewSource)page.FindByName<WebView>(webView).Source).Html;

        [Fact]
        public async Task NewsPageShowsTheFirstThreeInItsCarouselAndAllInItsList()
        {
            // The news page takes its list from the caller, so the test fetches it through the
            // INewsService side of the cached service.
            var news = (await ((INewsService)Device.Get<ICachedNewsService>()).GetNewsAsync()).ToList();
            var selected = new List<INews>();
            int back = 0, search = 0;
            var page = Shown.Host(new NewsPage(news));
            page.ItemSelected += (s, n) => selected.Add(n);
            page.BackButtonClick += (s, e) => back++;
            page.SearchButtonClick += (s, e) => search++;
            var carousel = page.FindByName<CarouselViewControl>("carousel");
            var list = page.FindByName<ListView>("newsListView");

            // Only the first three news items go into the carousel, while the list holds them all;
            // an item's first text is the title and its second the summary with its HTML tags
            // stripped.
            Assert.Equal(news.Take(3).Select(n => n.Title), carousel.ItemElements.Select(i => Shown.Texts(i)[0]));
            Assert.Equal(news.Select(n => n.Title), list.ItemElements.Select(i => Shown.Texts(i)[0]));
            Assert.Equal(Regex.Replace(news[0].Summary, "<[^>]+>", ""), Shown.Texts(list.ItemElements[0])[1]);
            // Taps made here finish with their async handlers before the checks; list item 4 and
            // carousel item 1 give news[4], then news[1], in tap order.
            UiThread.Run(() =>
            {
                Screen.TapItem(list, 4);
                Screen.TapItem(carousel, 1);
                Screen.Tap(page.FindByName<Image>("backImageButton"));
                Screen.Tap(page.FindByName<Image>("searchImageButton"));
            });
            Assert.Equal(new[] { news[4], news[1] }, selected);
            Assert.Equal((1, 1), (back, search));
            // An empty news list builds a page whose list has no items instead of failing.
            Assert.Empty(Shown.Host(new NewsPage(new List<INews>())).FindByName<ListView>("newsListView").ItemElements);
        }

        [Fact]
        public async Task ReasonPagesShowTitleImageAndContentOrTheNoContentText()
        {
            // Built without a list, this page gets its own reasons; it is laid out in portrait,
            // then landscape, and must end with the same texts as the page given the fetched
            // reasons.
            var fetched = new ReasonsPage();
            UiThread.Run(() =>
            {
                fetched.Layout(new Rectangle(0, 0, 360, 640));
                fetched.Layout(new Rectangle(0, 0, 640, 360));
            });
            var reasons = (await Device.Get<ICachedReasonService>().GetReasonsAsync()).ToList();
            IReason clicked = null;
            var tiles = Shown.Host(new ReasonsPage(reasons) { itemClicked = r => clicked = r });

            Assert.Contains("5 Reasons To Visit Adjara", Shown.Texts(tiles));
            Assert.Equal(Shown.Texts(tiles), Shown.Texts(fetched));
            // Images whose source is tint.png are dropped, so the remaining sources must be the
            // reasons' image URLs, in order.
            Assert.Equal(reasons.Select(r => r.ImageUrl), Shown.All(tiles).OfType<CachedImage>().Select(i => i.Source.ToString()).Where(s => s != "tint.png"));
            // Shown.Tap picks the first element whose shown text equals the string exactly, and
            // the page must hand that tile's own reason instance to itemClicked.
            UiThread.Run(() => Shown.Tap(tiles, "waterfalls"));
            Assert.Same(reasons.Single(r => r.Title == "Mountains and waterfalls"), clicked);

            var detail = Shown.Host(new ReasonDetailPage(reasons[0]));
            Assert.Equal(reasons[0].Title, detail.FindByName<Label>("titleLabel").Text);
            Assert.Equal(reasons[0].ImageUrl, detail.FindByName<CachedImage>("Image").Source.ToString());
            Assert.Contains(reasons[0].Content, Html(detail, "PostWebView"));

            // The language changes before the empty page is built, so its no-content text comes
            // out in Georgian; a reason with only a title and an image has no content.
            WordsOptions.Instance.CurrentLanguage = Language.Georgian;
            var empty = Shown.Host(new ReasonDetailPage(new Reason { Title = reasons[1].Title, ImageUrl = reasons[1].ImageUrl }));
            Assert.Contains("ინფორმაცია არ არის", Html(empty, "PostWebView"));
        }

        [Fact]
        public async Task AboutAdjaraShowsItsTextsAndFourPopularDestinations()
        {
            var titles = (await Device.Get<ICachedReasonService>().GetReasonsAsync()).Select(r => r.Title).ToList();
            IReason clicked = null;
            var page = new AboutAdjaraPage();
            page.DestinationClick += (s, r) => clicked = r;
            Shown.Host(page);
            // Destination tiles are the grids bound to an IReason; several grids can share one
            // reason, so the next check counts distinct bindings and expects four.
            var destinations = Shown.All(page).OfType<Grid>().Where(g => g.BindingContext is IReason).ToList();

            // The first four shown texts are these Words strings in page order, read in the
            // current language.
            Assert.Equal(new[] { Words.AboutBelretorTitle, Words.AboutBelretorText1, Words.AboutBelretorText2, Words.AboutBelretorText3, },
                Shown.Texts(page).Take(4));
            Assert.Contains("Popular destinations", Shown.Texts(page));
            Assert.Equal(4, destinations.Select(d => d.BindingContext).Distinct().Count());
            Assert.All(destinations, d => Assert.Contains(((IReason)d.BindingContext).Title, titles));
            // Tapping the third tile must pass that tile's bound reason, the same instance, to
            // DestinationClick.
            UiThread.Run(() => Screen.Tap(destinations[2]));
            Assert.Same(destinations[2].BindingContext, clicked);
        }

        [Fact]
        public async Task HowToGetListsItsItemsOrTheTopFactsAndOpensTheTappedOne()
        {
            var items = (await Device.Get<IHowToGetService>().GetHowToGetsAsync()).ToList();
            var facts = (await Device.Get<ITopFactsService>().GetTopFactsAsync()).ToList();
            string link = null;
            ITour offline = null;
            // GoToDetail receives the detail URL while online and PreGoToDetail a tour for the
            // offline case; the page built with true lists the top facts instead of the items.
            var page = Shown.Host(new HowToGetPage { GoToDetail = u => link = u, PreGoToDetail = t => offline = t });
            var topFacts = Shown.Host(new HowToGetPage(true));

            Assert.Equal(items.Select(i => i.Title), Shown.Texts(page));
            Assert.Equal(facts.Select(f => f.Title), Shown.Texts(topFacts));
            UiThread.Run(() => Shown.Tap(page, items[1].Title));
            Assert.Equal(items[1].DetailUrl, link);
            // Offline marks the network down and sends requests to a closed port, so the same tap
            // now goes to PreGoToDetail with a tour that has a title and a non-empty body.
            device.Offline();
            UiThread.Run(() => Shown.Tap(page, items[1].Title));
            Assert.Equal(items[1].Title, offline.Title);
            Assert.False(string.IsNullOrEmpty(offline.Body));
        }

        [Fact]
        public async Task NotificationChoiceTogglesTopicsOfEventCategoriesAndNews()
        {
            // Creating an Application sets Application.Current, whose Properties the page stores
            // the switch states in.
            new Application();
            var categories = (await Device.Get<ICachedEventService>().GetCategoryFiltersAsync()).ToList();
            var topics = new List<string>();
            var page = Shown.Host(new NotificationChoicePage { Subscribe = t => topics.Add("+" + t), UnSubscribe = t => topics.Add("-" + t) });
            var texts = Shown.Texts(page);

            // One row per category plus four more: the Events heading before them, then the news
            // heading and its two rows, as the two slices below check.
            Assert.Equal(categories.Count + 4, texts.Count);
            Assert.Equal(new[] { "Events", "Festivals" }, texts.Take(2));
            Assert.Equal(new[] { "Blog & World about us", "Blog", "World About Us" }, texts.Skip(categories.Count + 1));
            UiThread.Run(() =>
            {
                Shown.Tap(page, "Festivals");
                Shown.Tap(page, "Blog");
                // Tapping Festivals twice turns it on and back off, so the third entry is an
                // unsubscribe.
                Shown.Tap(page, "Festivals");
            });
            Assert.Equal(new[] { "+festivals", "+blog", "-festivals" }, topics);
            // Appearing again rebuilds the rows from the stored choices and must leave the texts
            // unchanged.
            UiThread.Run(page.SendAppearing);
            Assert.Equal(texts, Shown.Texts(page));
            // Key 34, the first category's id, is back to 0 after its two taps, and key 401 is 1;
            // the first value is read through a second Application instance.
            Assert.Equal(("0", "1"), (new Application().Properties["34"], Application.Current.Properties["401"]));
        }

        [Fact]
        public void ChangePasswordAndNumberRaiseTheirEvents()
        {
            var clicks = new List<string>();
            var page = Shown.Host(new ChangePasswordAndNumberPage());
            page.ChangePasswordClick += (s, e) => clicks.Add("password");
            page.ChangeNumberClick += (s, e) => clicks.Add("number");

            UiThread.Run(() =>
            {
                // The labels are found by their Words text, so these taps match whatever language
                // is current.
                Shown.Tap(page, Words.ChangePassword);
                Shown.Tap(page, Words.ChangeNumber);
            });
            Assert.Equal(new[] { "password", "number" }, clicks);
        }

        [Fact]
        public void OfficeMapShowsTheOfficePinAndItsRegion()
        {
            var map = Shown.Host(new OfficeMapPage()).FindByName<CustomMap>("officeMap");

            // Assert.Single fails unless the map has exactly one pin.
            var pin = Assert.Single(map.Pins);
            Assert.Equal(("Office", "Example City 0000, Sample str 1", 41.6465872, 41.6331544),
                (pin.Label, pin.Address, pin.Position.Latitude, pin.Position.Longitude));
            // The visible region is centred on that pin with a radius of one kilometre.
            Assert.Equal((pin.Position, 1.0), (map.VisibleRegion.Center, map.VisibleRegion.Radius.Kilometers));
        }

        [Fact]
        public async Task PostPageShowsAWebPostByLinkOrGivenAndTheNoContentScreenWithoutOne()
        {
            var tours = (await Device.Get<ICachedTourismService>().GetTourCategoriesAsync()).ToList();
            // The first tour's post is fetched directly to test the constructor that takes a post;
            // the second tour goes through the constructor that takes a URL and loads it.
            var post = await Device.Get<IWebPostService>().GetPostAsync(tours[0].DetailsUrl);
            var byLink = Shown.Host(new PostPage(tours[1].DetailsUrl));
            var given = Shown.Host(new PostPage(post));
            // A URL that yields no post leaves the page showing only its no-content text.
            var none = Shown.Host(new PostPage("http://city-guide.example/en/type-of-tourism/no-such-tour"));

            Assert.Equal(tours[1].Title, byLink.FindByName<Label>("titleLabel").Text);
            // The carousel's items are the tour's image URLs as strings, in the same order.
            Assert.Equal(tours[1].ImageUrls, byLink.FindByName<CarouselViewControl>("CarouselPictures").ItemsSource.Cast<string>());
            Assert.Contains("Goderdzi", Html(byLink, "PostWebView"));
            Assert.Equal(post.Title, given.FindByName<Label>("titleLabel").Text);
            Assert.Contains(post.Body, Html(given, "PostWebView"));
            Assert.Equal(new[] { "No Content Available" }, Shown.Texts(none));
        }

        [Fact]
        public async Task TypesOfTourismListsTheToursAndHandsOnTheTappedOne()
        {
            var tours = (await Device.Get<ICachedTourismService>().GetTourCategoriesAsync()).ToList();
            ITour clicked = null;
            // itemClicked must receive the same tour instance that was passed in, not a copy.
            var page = Shown.Host(new TypesOfTourismPage(tours) { itemClicked = t => clicked = t });

            Assert.Equal(tours.Select(t => t.Title), Shown.Texts(page));
            UiThread.Run(() => Shown.Tap(page, tours[2].Title));
            Assert.Same(tours[2], clicked);
        }
    }
}

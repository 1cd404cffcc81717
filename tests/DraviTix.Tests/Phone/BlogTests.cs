/*
 * Drives the blog on the shared phone. It checks that the blog shows two teasers that each open
 * the news list, that a list row opens its post, and that the post's share button logs a SEND
 * intent. Offline, a row only raises a toast. Each test starts from MainScreen, which starts the
 * phone and taps past the intro, so neither test depends on the other's screens.
 */
using Xunit;
using static DraviTix.Tests.Phone.Drive;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    [Collection("Device")]
    public class BlogTests
    {
        readonly Device device;

        public BlogTests(Device device) => this.device = device;

        [Fact]
        public void TheBlogOpensWorldAboutUsOrTheLatestNewsAndANewsItemOpensItsPost()
        {
            MainScreen(device);
            P.Tap("\"Blog\"");
            var blog = P.Screen();
            Assert.Contains("#aboutUsTitleTextView \"Black Sea Jazz Festival among Europe's summer highlights\"", blog);
            Assert.Contains("#newsTitleTextView \"Gandagana festival returns to Batumi\"", blog);

            // Both teasers lead to NewsActivity. Back returns to the blog so the second teaser can
            // be tapped.
            P.Tap("aboutUsLayout");
            var news = P.Screen();
            Assert.StartsWith("NewsActivity", news);
            Assert.Contains("\"Foreign press on Adjarian cuisine\"", news);
            P.Back();
            P.Tap("newsLayout");
            Assert.Contains("\"Summer festival in Batumi opens on 3 June\"", P.Screen());
            // Row index 1 is the second news item. The post screen names its title x:titleLabel
            // rather than by #id.
            P.Item("newsListView", 1);
            var post = P.Screen();
            Assert.Contains("x:titleLabel \"Batumi International Art-house Film Festival opens\"", post);
            Assert.Contains("Forty films from around the world in a week, shown at the drama theatre.", post);
            P.Tap("shareBtn");
            Assert.Contains("external: android.intent.action.SEND type=text/plain TEXT=http://dravitix.example/en/news/belretor-international-art-film-festival", P.Log);
            // Two Backs go from the post to the news list, then from the list to the blog.
            P.Back();
            P.Back();

            P.Tap("toolbarItemRight");
            Assert.Contains("\"Summer festival in Batumi opens on 3 June\"", P.Screen());
            P.Tap("searchImageButton");
            Assert.StartsWith("SearchActivity", P.Screen());
            NoErrors();
        }

        [Fact]
        public void WithoutNetworkANewsItemSaysSoAndStaysOnTheList()
        {
            MainScreen(device);
            P.Tap("\"Blog\"");
            P.Tap("newsLayout");
            // The network is cut only after the list has loaded, so the list stays and only
            // opening a row needs the network.
            device.Offline();

            P.Item("newsListView", 0);
            Assert.Contains("toast: No internet connection", P.Log);
            Assert.StartsWith("NewsActivity", P.Screen());
            NoErrors();
        }
    }
}

/*
 * Opens posts from the Tourism and Reasons tabs, through search or from their lists, and checks
 * what the post page shows. Each test reaches the main screen through MainScreen, then drives the
 * phone through P and ends with NoErrors.
 */
using Xunit;
using static DraviTix.Tests.Phone.Drive;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    [Collection("Device")]
    public class PostTests
    {
        readonly Device device;

        public PostTests(Device device) => this.device = device;

        [Fact]
        public void APostTheServerCannotGiveShowsNoContent()
        {
            MainScreen(device);
            P.Tap("\"Tourism\"");
            P.Tap("toolbarItemRight");
            // Search results start after a header row at index 0, so the first result is item 1.
            Search("visa", "#SearchResultText \"visa regime\"");
            // The server goes down after the search and before the result is opened, so the post
            // page has nothing to load.
            device.ServerDown();
            P.Item("searchRecycler", 1);

            var post = P.Screen();
            Assert.Contains("x:NoContentText \"No Content Available\"", post);
            Assert.DoesNotContain("x:titleLabel", post);
            NoErrors();
        }

        [Fact]
        public void ATypeOfTourismOpensItsPostWhichSharesItsPage()
        {
            MainScreen(device);
            P.Tap("\"Tourism\"");
            // The tourism list has four types, and index 1 is mountain tourism.
            Assert.Contains("x:toursListView 4 items", P.Screen());

            P.Item("toursListView", 1);
            var post = P.Screen();
            Assert.Contains("x:titleLabel \"Mountain tourism\"", post);
            // The carousel starts on the first of two images, and the "web:" line holds the post
            // body.
            Assert.Contains("x:CarouselPictures item 1 of 2", post);
            Assert.Contains("web: Hiking trails, alpine villages and the ski slopes of Goderdzi.", post);
            P.Tap("shareBtn");
            Assert.Contains("external: android.intent.action.SEND type=text/plain TEXT=http://city-guide.example/en/type-of-tourism/mountain-tourism", P.Log);
            NoErrors();
        }

        [Fact]
        public void AReasonOpensItsDetail()
        {
            MainScreen(device);
            P.Tap("\"Reasons\"");
            var reasons = P.Screen();
            Assert.Contains("Label \"5 Reasons To Visit Adjara\"", reasons);
            Assert.Contains("Label \"fortresses\"", reasons);

            P.Tap("\"botanical\"");
            var reason = P.Screen();
            Assert.Contains("ReasonDetailPage", reason);
            Assert.Contains("x:titleLabel \"Botanical Garden\"", reason);
            Assert.Contains("web: A century-old garden above the sea.", reason);
            // Unlike a tourism post, a reason's detail has no share button.
            Assert.DoesNotContain("#shareBtn", reason);
            P.Back();
            Assert.Contains("ReasonsPage", P.Screen());
            NoErrors();
        }
    }
}

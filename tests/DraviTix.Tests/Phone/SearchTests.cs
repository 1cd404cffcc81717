/*
 * Uses the toolbar search of a tab to check the result list and the pages its results open. In the
 * result list, headers and results share one list, each item with its index in brackets; headers
 * take index 0, 3 and so on, and results follow them. Each test reaches the main screen through
 * MainScreen and ends with NoErrors.
 */
using Xunit;
using static DraviTix.Tests.Phone.Drive;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    [Collection("Device")]
    public class SearchTests
    {
        readonly Device device;

        public SearchTests(Device device) => this.device = device;

        [Fact]
        public void TypingListsTheMatchesUnderHeadersByKindAndEachOpensItsPage()
        {
            MainScreen(device);
            P.Tap("\"Tourism\"");
            P.Tap("toolbarItemRight");

            // Nine items with headers at 0, 3 and 5 give two catalog results, one event and three
            // news items.
            var screen = Search("batumi", "#searchRecycler 9 items");
            Assert.Contains("#searchRecycler 9 items", screen);
            // (?s) lets ".*" cross lines, so the pattern checks the order of the headers and their
            // results across the whole dump.
            Assert.Matches("(?s)\"Catalog\" \\[0\\].*\"batumi botanical garden\".*\"Events\" \\[3\\].*\"batumi half marathon\".*\"News\" \\[5\\].*\"gandagana festival returns to batumi\"", screen);
            P.Tap("\"batumi botanical garden\"");
            // Results are shown in lower case; a catalog result opens the same detail activity as
            // the place tabs, and the page shows the title in its own case.
            Assert.Matches("^ToStayDetailActivity(?s).*Batumi Botanical Garden", P.Screen());
            P.Back();
            P.Tap("\"batumi half marathon\"");
            Assert.Contains("#titleText \"Batumi half marathon\"", P.Screen());
            P.Back();
            P.Tap("\"gandagana festival returns to batumi\"");
            Assert.Contains("x:titleLabel \"Gandagana festival returns to Batumi\"", P.Screen());
            NoErrors();
        }

        [Fact]
        public void NoMatchOrAnEmptyTextShowsNothing()
        {
            MainScreen(device);
            P.Tap("\"Reasons\"");
            P.Tap("toolbarItemRight");

            // Each query with no match follows one that finds something, so "0 items" shows that
            // the list was emptied and not merely never filled.
            Search("fortress", "gonio fortress");
            Assert.Contains("#searchRecycler 0 items", Search("zzzz", "#searchRecycler 0 items"));
            Search("fortress", "gonio fortress");
            // An empty query clears the list in the same way as a query with no match.
            Assert.Contains("#searchRecycler 0 items", Search("", "#searchRecycler 0 items"));
            NoErrors();
        }

        [Fact]
        public void MenuResultsOpenTheirPageHowToGetAndAboutAdjaraAndOfflineTheStoredPage()
        {
            MainScreen(device);
            P.Tap("\"Tourism\"");
            P.Tap("toolbarItemRight");

            var visa = Search("visa", "#SearchResultText \"visa regime\"");
            // Two items: the header "Other" at 0 and the single result at 1, which is why P.Item
            // opens index 1.
            Assert.Contains("#searchRecycler 2 items", visa);
            Assert.Contains("#searchHeaderText \"Other\" [0]", visa);
            P.Item("searchRecycler", 1);
            Assert.StartsWith("PostDetailActivity", P.Screen());
            Assert.Contains("x:titleLabel \"Visa regime\"", P.Screen());
            P.Back();
            // Each menu result opens its own screen: a post, the how-to-get activity or the About
            // Adjara page.
            Search("how", "#SearchResultText \"how to get\"");
            P.Item("searchRecycler", 1);
            Assert.StartsWith("HowToGetActivity", P.Screen());
            P.Back();
            Search("about", "#SearchResultText \"about adjara\"");
            P.Item("searchRecycler", 1);
            Assert.Contains("AboutAdjaraPage", P.Screen());
            P.Back();

            Search("insurance", "#SearchResultText \"insurance\"");
            // The phone goes offline after the search, so the insurance page comes from stored
            // data and has no share button.
            device.Offline();
            P.Item("searchRecycler", 1);
            var screen = P.Screen();
            Assert.Contains("x:titleLabel \"Insurance\"", screen);
            Assert.DoesNotContain("#shareBtn", screen);
            NoErrors();
        }
    }
}

/*
 * Drives the side menu opened from the toolbar. It covers the six groups and their sub menus, the
 * tabs and pages they open, the contact screen's intents, the language spinner and the offline
 * pages. Open taps the menu button, picks a group row and optionally a sub menu row, and returns
 * the resulting dump. For example, Open(0, 3) is the fourth row under Discover Adjara, the weather
 * page. Several tests Back out of the menu before calling Open again, since each Open taps the
 * toolbar menu button afresh.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static DraviTix.Tests.Phone.Drive;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    [Collection("Device")]
    public class MenuTests
    {
        readonly Device device;

        public MenuTests(Device device)
        {
            this.device = device;
        }

        // The menu, then item `group` of its groups and, if given, item `item` of that group's sub menu.
        static string Open(int group, int item = -1)
        {
            P.Tap("toolbarMenuButton");
            P.Item("menuRecyclerView", group);
            // A negative item, which is the default, stops at the group row, for groups that act
            // without a sub menu.
            if (item >= 0)
                P.Item("submenuList", item);
            return P.Screen();
        }

        [Fact]
        public void MenuShowsItsGroupsOpensSubMenusJumpsToTabsAndBackClosesIt()
        {
            MainScreen(device);
            // Starting on page 3 makes the later jumps to pages 0, 1 and 5 visible as real moves.
            P.Page("ViewPager", 3);
            P.Tap("toolbarMenuButton");
            var menu = P.Screen();
            Assert.StartsWith("MenuActivity", menu);
            Assert.Contains("#menuRecyclerView 6 items", menu);
            foreach (var name in new[] { "Discover Adjara", "Places to go", "Events", "To stay", "Other services", "Contact" })
                Assert.Contains("\"" + name + "\"", menu);

            P.Item("menuRecyclerView", 0);
            var sub = P.Screen();
            Assert.Contains("#parentMenuButton \"Discover Adjara\"", sub);
            Assert.Contains("#submenuList 4 items", sub);
            Assert.Contains("\"Weather and seasonality\"", sub);
            // Tapping the parent button collapses the sub menu again.
            P.Tap("parentMenuButton");
            Assert.DoesNotContain("#submenuList", P.Screen());

            // Group 2 (Events) jumps to tab 0, group 3 (To stay) to tab 1, and sub row 2 of group
            // 0 to tab 5.
            P.Item("menuRecyclerView", 2);
            Assert.Contains("#ViewPager page 0 of 8", P.Screen());
            Open(3);
            Assert.Contains("#ViewPager page 1 of 8", P.Screen());
            Open(0, 2);
            Assert.Contains("#ViewPager page 5 of 8", P.Screen());
            P.Tap("toolbarMenuButton");
            // Back from an open menu closes it and keeps the pager where the last jump left it.
            P.Back();
            var main = P.Screen();
            Assert.StartsWith("MainActivity", main);
            Assert.Contains("#ViewPager page 5 of 8", main);
            NoErrors();
        }

        [Fact]
        public void AStaticPageFromTheMenuOpensThePostOfItsUrlWhoseLinksOpenTheBrowser()
        {
            MainScreen(device);
            var weather = Open(0, 3);
            Assert.StartsWith("PostDetailActivity", weather);
            Assert.Contains("x:titleLabel \"Weather and seasonality\"", weather);
            // "web:" lines are text from the post body rendered as web content.
            Assert.Contains("web: Summers are warm and humid", weather);
            Assert.Contains("the sea is warm from June to October", weather);
            // the weather page on the server has a slider of two photos, its embedded item one photo
            Assert.Contains("x:CarouselPictures item 1 of 2", weather);
            Assert.Contains("image=http://dravitix.example/img/menu-weather-1.jpg", weather);
            Assert.Contains("#shareBtn", weather);
            // A link in the body opens the browser through a VIEW intent and leaves the post open.
            P.Tap("\"forecast for Batumi\"");
            Assert.Contains("external: android.intent.action.VIEW http://weather.example/batumi", P.Log);
            Assert.StartsWith("PostDetailActivity", P.Screen());
            P.Back();
            Assert.StartsWith("MenuActivity", P.Screen());
            // Leaves the menu, so the next Open starts from the main screen.
            P.Back();

            var visa = Open(4, 0);
            Assert.Contains("x:titleLabel \"Visa regime\"", visa);
            Assert.Contains("for a year without a visa", visa);
            Assert.Contains("x:CarouselPictures item 1 of 1", visa);
            NoErrors();
        }

        [Fact]
        public void AboutAdjaraShowsItsTextsAndADestinationOpensItsReason()
        {
            MainScreen(device);
            var about = Open(0, 1);
            Assert.StartsWith("OpenPageFromMenuActivity", about);
            Assert.Contains("x:titleLabel \"About Belretor\"", about);
            Assert.Contains("biggest port on the Georgian Black Sea coast", about);
            Assert.Contains("Label \"Popular destinations\"", about);
            // Four tappable grids are the four popular destinations.
            Assert.Equal(4, Regex.Matches(about, @"Grid \[tap\]").Count);

            // Takes the label of the first grid in LeftStack, the text after its two image lines.
            // The reason page's title must contain it, ignoring case.
            var word = Regex.Match(about, @"x:LeftStack\s+Grid \[tap\]\s+CachedImage[^\n]*\s+CachedImage[^\n]*\s+Label ""([^""]+)""").Groups[1].Value;
            P.Tap("\"" + word + "\"");
            var reason = P.Screen();
            Assert.StartsWith("PostDetailActivity", reason);
            Assert.Contains("ReasonDetailPage", reason);
            Assert.Matches("(?i)x:titleLabel \"[^\"]*" + word, reason);
            P.Back();
            Assert.StartsWith("OpenPageFromMenuActivity", P.Screen());
            NoErrors();
        }

        [Fact]
        public void TopFactsAndHowToGetListTheirItemsAndAnItemOpensItsPost()
        {
            MainScreen(device);
            var facts = Open(0, 0);
            Assert.StartsWith("HowToGetActivity", facts);
            // Five tappable grids are the five top facts.
            Assert.Equal(5, Regex.Matches(facts, @"Grid \[tap\]").Count);
            Assert.Contains("\"Subtropical climate\"", facts);
            P.Tap("\"The Alphabet Tower\"");
            var fact = P.Screen();
            Assert.Contains("x:titleLabel \"The Alphabet Tower\"", fact);
            Assert.Contains("spiral up a 130 m tower", fact);
            P.Back();
            // Back from the fact returns to the facts list, and a second Back returns to the menu.
            P.Back();
            Assert.StartsWith("MenuActivity", P.Screen());
            P.Back();
            var howToGet = Open(4, 1);
            Assert.StartsWith("HowToGetActivity", howToGet);
            Assert.Equal(4, Regex.Matches(howToGet, @"Grid \[tap\]").Count);
            P.Tap("\"From Turkey to Batumi\"");
            var post = P.Screen();
            Assert.StartsWith("PostDetailActivity", post);
            Assert.Contains("x:titleLabel \"From Turkey to Batumi\"", post);
            Assert.Contains("The Sarpi border crossing", post);
            NoErrors();
        }

        [Fact]
        public void ContactShowsTheOfficeAndEachRowSendsItsIntent()
        {
            MainScreen(device);
            var contact = Open(5);
            Assert.StartsWith("ContactActivity", contact);
            Assert.Contains("#officeAddressText \"1 Memed Abashidze Avenue, Belretor\"", contact);
            Assert.Contains("#phone1Text \"+995 (0)400 000 001\"", contact);
            Assert.Contains("#emailText \"info@contact.example\"", contact);
            Assert.Contains("camera 41.646638,41.632624 zoom 14", contact);
            Assert.Contains("marker [0] at 41.646638,41.632624 icon=pointer", contact);

            // Taps the six rows in order. The expected log pairs them as dial, dial, mail,
            // navigate, then the mail and locate buttons repeating mail and navigate. The dial
            // intents carry the numbers with their spaces removed.
            foreach (var row in new[] { "phone1Text", "phone2Text", "emailText", "officeAddressText", "sendMailFAB", "locateFAB" })
                P.Tap(row);
            var navigate = "external: android.intent.action.VIEW google.navigation:q=41.646638,41.632624 package=com.google.android.apps.maps";
            var mail = "external: android.intent.action.SENDTO mailto:info@contact.example";
            Assert.Equal(new[]
            {
                "external: android.intent.action.DIAL tel:+995(0)400000001", "external: android.intent.action.DIAL tel:+995(0)400000002",
                mail, navigate, mail, navigate,
            }, P.Log.Where(x => x.StartsWith("external")));
            P.Tap("backBtnInner");
            Assert.StartsWith("MenuActivity", P.Screen());
            NoErrors();
        }

        [Fact]
        public void ChoosingALanguageReloadsTheWholeAppInItAndTheChoiceStaysAcrossRestarts()
        {
            MainScreen(device);
            P.Tap("toolbarMenuButton");
            // Index 0 leaves the menu open. Index 1 reloads the app into MainActivity in Georgian.
            P.Select("languageSpinner", 0);
            Assert.StartsWith("MenuActivity", P.Screen());

            P.Select("languageSpinner", 1);
            var main = P.Screen();
            Assert.StartsWith("MainActivity", main);
            Assert.Contains("#mainTabBtn \"ღონისძიებები\" [0]", main);
            Assert.Contains("\"შავი ზღვის ჯაზ ფესტივალი\"", main);
            P.Page("ViewPager", 1);
            Assert.Contains("სასტუმრო „ზღვის ნიავი“", P.Screen());
            var contact = Open(5);
            Assert.Contains("#officeAddressText \"ბათუმი, მემედ აბაშიძის გამზირი 1\"", contact);
            P.Back();
            var menu = P.Screen();
            Assert.Contains("\"აღმოაჩინე აჭარა\"", menu);
            Assert.Contains("#languageSpinner \"ქართული\"", menu);
            P.Back();

            // The Georgian choice survives a restart that keeps data.
            device.StartPhone(keepData: true);
            Assert.Contains("\"შავი ზღვის ჯაზ ფესტივალი\"", P.Screen());
            P.Tap("toolbarMenuButton");
            // Index 2 switches to a third language. The tab, the events and the menu pages all
            // follow it.
            P.Select("languageSpinner", 2);
            main = P.Screen();
            Assert.Contains("#mainTabBtn \"События\" [0]", main);
            Assert.Contains("\"Джазовый фестиваль Черного моря\"", main);
            Assert.Contains("x:titleLabel \"Визовый режим\"", Open(4, 0));
            NoErrors();
        }

        [Fact]
        public void WithoutNetworkTheMenuPagesComeFromTheEmbeddedData()
        {
            MainScreen(device);
            // Offline only after the main screen has loaded, so just the menu pages have to come
            // from embedded data.
            device.Offline();
            var post = Open(0, 3);
            Assert.StartsWith("PostDetailActivity", post);
            Assert.Contains("x:titleLabel \"Weather and seasonality\"", post);
            Assert.Contains("x:CarouselPictures item 1 of 1", post);
            Assert.Contains("the sea is warm from June to October", post);
            P.Back();
            P.Back();

            var howToGet = Open(4, 1);
            // The embedded how-to-get page lists 11 items against 4 online, with upper-case
            // titles. The tapped one opens the same post as online.
            Assert.Equal(11, Regex.Matches(howToGet, @"Grid \[tap\]").Count);
            P.Tap("\"FROM TURKEY TO BELRETOR\"");
            var route = P.Screen();
            Assert.Contains("x:titleLabel \"From Turkey to Batumi\"", route);
            Assert.Contains("The Sarpi border crossing", route);
            NoErrors();
        }
    }
}

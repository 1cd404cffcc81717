using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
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

        // A fresh phone past the intro and loading, on the main screen.
        void MainScreen()
        {
            device.StartPhone();
            for (int i = 0; i < 4; i++)
                P.Tap("nextBtn");
        }

        // The menu, then item `group` of its groups and, if given, item `item` of that group's sub menu.
        static string Open(int group, int item = -1)
        {
            P.Tap("toolbarMenuButton");
            P.Item("menuRecyclerView", group);
            if (item >= 0)
                P.Item("submenuList", item);
            return P.Screen();
        }

        static void NoError() => Assert.DoesNotContain(P.Log, line => line.StartsWith("error"));

        [Fact]
        public void MenuShowsItsGroupsOpensSubMenusJumpsToTabsAndBackClosesIt()
        {
            MainScreen();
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
            P.Tap("parentMenuButton");
            Assert.DoesNotContain("#submenuList", P.Screen());

            P.Item("menuRecyclerView", 2);
            Assert.Contains("#ViewPager page 0 of 8", P.Screen());
            Open(3);
            Assert.Contains("#ViewPager page 1 of 8", P.Screen());
            Open(0, 2);
            Assert.Contains("#ViewPager page 5 of 8", P.Screen());
            P.Tap("toolbarMenuButton");
            P.Back();
            var main = P.Screen();
            Assert.StartsWith("MainActivity", main);
            Assert.Contains("#ViewPager page 5 of 8", main);
            NoError();
        }

        [Fact]
        public void AStaticPageFromTheMenuOpensThePostOfItsUrl()
        {
            MainScreen();
            var pages = new[]
            {
                (0, 3, "Weather and seasonality", "the sea is warm from June to October"),
                (1, 1, "Seaside Adjara", "Kobuleti, Chakvi, Gonio and Sarpi"),
                (4, 0, "Visa regime", "for a year without a visa"),
                (4, 2, "Insurance", "travel health insurance"),
                (4, 3, "Communication and money", "The currency is the lari"),
                (4, 4, "Getting around", "Minibuses link Batumi"),
                (4, 5, "Tourist information centres", "give free advice"),
                (4, 6, "Free maps and brochures", "hiking guides"),
                (4, 7, "Mobile applications", "taxi apps"),
                (4, 8, "Batumi discount card", "Discounts in museums"),
            };
            foreach (var (group, item, title, body) in pages)
            {
                var post = Open(group, item);
                Assert.StartsWith("PostDetailActivity", post);
                Assert.Contains("x:titleLabel \"" + title + "\"", post);
                Assert.Contains(body, post);
                // the weather page on the server has a slider of two photos, its embedded item one photo
                Assert.Contains("x:CarouselPictures item 1 of " + (group == 0 ? 2 : 1), post);
                Assert.Contains("#shareBtn", post);
                P.Back();
                Assert.StartsWith("MenuActivity", P.Screen());
                P.Back();
            }
            NoError();
        }

        [Fact]
        public void AboutAdjaraShowsItsTextsAndADestinationOpensItsReason()
        {
            MainScreen();
            var about = Open(0, 1);
            Assert.StartsWith("OpenPageFromMenuActivity", about);
            Assert.Contains("x:titleLabel \"About Belretor\"", about);
            Assert.Contains("biggest port on the Georgian Black Sea coast", about);
            Assert.Contains("Label \"Popular destinations\"", about);
            Assert.Equal(4, Regex.Matches(about, @"Grid \[tap\]").Count);

            var word = Regex.Match(about, @"x:LeftStack\s+Grid \[tap\]\s+CachedImage[^\n]*\s+CachedImage[^\n]*\s+Label ""([^""]+)""").Groups[1].Value;
            P.Tap("\"" + word + "\"");
            var reason = P.Screen();
            Assert.StartsWith("PostDetailActivity", reason);
            Assert.Contains("ReasonDetailPage", reason);
            Assert.Matches("(?i)x:titleLabel \"[^\"]*" + word, reason);
            P.Back();
            Assert.StartsWith("OpenPageFromMenuActivity", P.Screen());
            NoError();
        }

        [Fact]
        public void TopFactsAndHowToGetListTheirItemsAndAnItemOpensItsPost()
        {
            MainScreen();
            var facts = Open(0, 0);
            Assert.StartsWith("HowToGetActivity", facts);
            Assert.Equal(5, Regex.Matches(facts, @"Grid \[tap\]").Count);
            Assert.Contains("\"Subtropical climate\"", facts);
            P.Tap("\"The Alphabet Tower\"");
            var fact = P.Screen();
            Assert.Contains("x:titleLabel \"The Alphabet Tower\"", fact);
            Assert.Contains("spiral up a 130 m tower", fact);
            P.Back();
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
            NoError();
        }

        [Fact]
        public void ContactShowsTheOfficeAndEachRowSendsItsIntent()
        {
            MainScreen();
            var contact = Open(5);
            Assert.StartsWith("ContactActivity", contact);
            Assert.Contains("#officeAddressText \"1 Memed Abashidze Avenue, Belretor\"", contact);
            Assert.Contains("#phone1Text \"+995 (0)400 000 001\"", contact);
            Assert.Contains("#emailText \"info@contact.example\"", contact);
            Assert.Contains("camera 41.646638,41.632624 zoom 14", contact);
            Assert.Contains("marker [0] at 41.646638,41.632624 icon=pointer", contact);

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
            NoError();
        }

        [Fact]
        public void ChoosingALanguageReloadsTheWholeAppInItAndTheChoiceStaysAcrossRestarts()
        {
            MainScreen();
            P.Tap("toolbarMenuButton");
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

            device.StartPhone(keepData: true);
            Assert.Contains("\"შავი ზღვის ჯაზ ფესტივალი\"", P.Screen());
            P.Tap("toolbarMenuButton");
            P.Select("languageSpinner", 2);
            main = P.Screen();
            Assert.Contains("#mainTabBtn \"События\" [0]", main);
            Assert.Contains("\"Джазовый фестиваль Черного моря\"", main);
            Assert.Contains("x:titleLabel \"Визовый режим\"", Open(4, 0));
            NoError();
        }

        [Fact]
        public void WithoutNetworkTheMenuPagesComeFromTheEmbeddedData()
        {
            MainScreen();
            device.Offline();
            var post = Open(0, 3);
            Assert.StartsWith("PostDetailActivity", post);
            Assert.Contains("x:titleLabel \"Weather and seasonality\"", post);
            Assert.Contains("x:CarouselPictures item 1 of 1", post);
            Assert.Contains("the sea is warm from June to October", post);
            P.Back();
            P.Back();

            var howToGet = Open(4, 1);
            Assert.Equal(11, Regex.Matches(howToGet, @"Grid \[tap\]").Count);
            P.Tap("\"FROM TURKEY TO BELRETOR\"");
            var route = P.Screen();
            Assert.Contains("x:titleLabel \"From Turkey to Batumi\"", route);
            Assert.Contains("The Sarpi border crossing", route);
            NoError();
        }
    }
}

/*
 * Checks the favourites list reached through the menu. Bookmarks set on a catalog tab and on the
 * catalog map appear there, and can be filtered, mapped, opened and removed. A favourite lacking
 * coordinates or an address changes how rows render. OpenFavourites taps menu, login, then the
 * favourites line. Expected names are read off earlier screens rather than written in, so the
 * tests follow the served catalog. The location test clears DEVICE_LOCATION in finally.
 */
using System;
using System.Linq;
using DraviTix.Core.Translations;
using Xunit;
using static DraviTix.Tests.Phone.Drive;

namespace DraviTix.Tests.Phone
{
    [Collection("Device")]
    public class FavouritesTests
    {
        readonly Device device;

        public FavouritesTests(Device device)
        {
            this.device = device;
        }

        static void OpenFavourites() => Do("tap toolbarMenuButton", "tap loginButton", "tap favoritesLine");

        [Fact]
        public void FavouritesMarkedAnywhereAreListedFilteredMappedOpenedAndRemoved()
        {
            MainScreen(device);
            Do("tap \"To Eat\"");
            // Takes the first food name. bookmarkBtn in the next step taps that first row's
            // button.
            var food = Texts(Screen(), "nameText")[0];
            // The map is filtered to Hotels, so the first map card is a hotel, and it is
            // bookmarked next.
            Do("tap bookmarkBtn", "tap \"To stay\"", "tap toolbarItemRight", "tap filterbtnWholeMap", "select categoriesSpinner 1", "tap searchButton");
            var hotel = Texts(Screen(), "toStayMapTitle")[0];
            Do("tap bookmartToStMap", "back");

            OpenFavourites();
            var list = Screen();
            Assert.StartsWith("FavoritesActivity", list);
            // The list order is not part of the check, so both sides are sorted first.
            Assert.Equal(new[] { food, hotel }.OrderBy(t => t), Texts(list, "nameText").OrderBy(t => t));
            // Category 1 keeps only the hotel among the two favourites.
            Do("tap FilterLl", "select CategoriesSpinner 1", "tap searchButton");
            Assert.Equal(new[] { hotel }, Texts(Screen(), "nameText"));
            Do("tap MapFilterLl");
            var map = Screen();
            Assert.StartsWith("FavoritesMapActivity", map);
            Assert.Equal(new[] { hotel }, Texts(map, "toStayMapTitle"));
            // With one favourite on the map, its only marker, marker 0, is selected.
            Assert.Equal(new[] { Marker(map, 0) }, Selected(map));
            Do("item map_recyclerView 0");
            Assert.Equal(new[] { hotel }, Texts(Screen(), "TitleText"));
            // Two Backs go from the detail and the map to the list, where bookmarkBtn removes the
            // hotel. The list empties because the Hotels filter still applies.
            Do("back", "back", "tap bookmarkBtn");
            Assert.Empty(Texts(Screen(), "nameText"));

            // Leaving the favourites drops their filter: the list and its map hold every favourite left.
            Do("back");
            Do("tap favoritesLine");
            Assert.Equal(new[] { food }, Texts(Screen(), "nameText"));
            Do("tap MapFilterLl");
            Assert.Equal(new[] { food }, Texts(Screen(), "toStayMapTitle"));
            NoErrors();
        }

        // Makhuntseti Hostel has no coordinates and no address in Georgian: the row that showed it shows the direction
        // button and the address of Sea Breeze Hotel once the filter is cleared.
        [Fact]
        public void ARowThatShowedAFavouriteWithoutCoordinatesOrAddressShowsTheDirectionAndAddressOfTheNextOne()
        {
            // A position is needed for the near-to-me ordering used in the favourites filter
            // below.
            Environment.SetEnvironmentVariable("DEVICE_LOCATION", "41.65,41.63");
            try
            {
                MainScreen(device);
                WordsOptions.Instance.CurrentLanguage = Language.Georgian;
                // Category 3 in the To stay filter is the hostel. Its row is bookmarked, then the
                // filter is cleared and the first unfiltered row is bookmarked too.
                Do("tap \"To stay\"", "tap FilterBtn", "select category_filter_spinner 3", "tap search_button", "tap bookmarkBtn");
                Do("tap FilterBtn", "tap category_close_button", "tap search_button", "tap bookmarkBtn");
                OpenFavourites();
                Do("tap FilterLl", "select CategoriesSpinner 3", "tap NearToMeButton", "tap searchButton");
                var hostel = Screen();
                Assert.Contains("#recyclerview 1 items", hostel);
                Assert.DoesNotContain("#directionBtn", hostel);
                // The hostel row has neither a direction button nor an address text.
                Assert.Empty(Texts(hostel, "addressToStay"));
                Do("tap FilterLl", "tap CategoriesCloseButton", "tap searchButton");
                var both = Screen();
                Assert.Contains("#recyclerview 2 items", both);
                Assert.Contains("#directionBtn", both);
                // One address in the dump: the second row shows one, and the hostel row still
                // shows none.
                Assert.Equal(new[] { "ბათუმი, ზღვისპირა ბულვარი 12" }, Texts(both, "addressToStay"));
                NoErrors();
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
            }
        }

        [Fact]
        public void WithoutFavouritesTheListSaysSoAndTheMapHasNothingToShow()
        {
            MainScreen(device);
            OpenFavourites();
            var list = Screen();
            Assert.Contains("#recyclerview 0 items", list);
            // An empty favourites list shows this message instead of rows.
            Assert.Contains("\"Nothing matches the filter\"", list);
            Do("tap MapFilterLl");
            // A map with nothing to show only raises a toast and stays on the list.
            Assert.Equal("toast: Nothing To Show", Android.Device.Phone.Log.Last());
            Assert.StartsWith("FavoritesActivity", Screen());
            NoErrors();
        }

        [Fact]
        public void OnAFreshPhoneWithoutNetworkTheCatalogMapShowsTheEmbeddedCatalogButTheFavouritesMapHasNothingToShow()
        {
            device.StartPhone();
            device.Offline();
            FinishIntro();
            // The network is cut before the intro finishes, so eleven cards come from the embedded
            // catalog. One is bookmarked next.
            Do("tap \"To stay\"", "tap toolbarItemRight");
            Assert.Contains("#rvLocations 11 items", Screen());
            Do("tap bookmartToStMap", "back");
            OpenFavourites();
            Assert.Contains("#recyclerview 1 items", Screen());
            Do("tap MapFilterLl");
            Assert.Equal("toast: Nothing To Show", Android.Device.Phone.Log.Last());
            Assert.StartsWith("FavoritesActivity", Screen());
            NoErrors();
        }
    }
}

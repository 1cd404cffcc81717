using System.Linq;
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
            var food = Texts(Screen(), "nameText")[0];
            Do("tap bookmarkBtn", "tap \"To stay\"", "tap toolbarItemRight", "tap filterbtnWholeMap", "select categoriesSpinner 1", "tap searchButton");
            var hotel = Texts(Screen(), "toStayMapTitle")[0];
            Do("tap bookmartToStMap", "back");

            OpenFavourites();
            var list = Screen();
            Assert.StartsWith("FavoritesActivity", list);
            Assert.Equal(new[] { food, hotel }.OrderBy(t => t), Texts(list, "nameText").OrderBy(t => t));
            Do("tap FilterLl", "select CategoriesSpinner 1", "tap searchButton");
            Assert.Equal(new[] { hotel }, Texts(Screen(), "nameText"));
            Do("tap MapFilterLl");
            var map = Screen();
            Assert.StartsWith("FavoritesMapActivity", map);
            Assert.Equal(new[] { hotel }, Texts(map, "toStayMapTitle"));
            Assert.Equal(new[] { Marker(map, 0) }, Selected(map));
            Do("item map_recyclerView 0");
            Assert.Equal(new[] { hotel }, Texts(Screen(), "TitleText"));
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

        [Fact]
        public void WithoutFavouritesTheListSaysSoAndTheMapHasNothingToShow()
        {
            MainScreen(device);
            OpenFavourites();
            var list = Screen();
            Assert.Contains("#recyclerview 0 items", list);
            Assert.Contains("\"Nothing matches the filter\"", list);
            Do("tap MapFilterLl");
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

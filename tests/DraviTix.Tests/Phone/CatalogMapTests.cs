/*
 * Exercises the catalog map opened from each catalog tab's right toolbar icon. It covers how
 * markers and cards select each other, the card buttons, the map filter and near-to-me ordering.
 * Steps go to the phone as typed commands through Do. Screens are read as text dumps that Texts,
 * Marker and Selected pick apart by view id or marker line. The last test sets DEVICE_LOCATION for
 * the phone's position and clears it in finally, so no later test inherits it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static DraviTix.Tests.Phone.Drive;

namespace DraviTix.Tests.Phone
{
    [Collection("Device")]
    public class CatalogMapTests
    {
        readonly Device device;

        public CatalogMapTests(Device device)
        {
            this.device = device;
        }

        [Fact]
        public void TheMapIconOpensTheCatalogMapWhereMarkersAndCardsSelectEachOtherAndCardsShareDirectBookmarkAndOpen()
        {
            MainScreen(device);
            // This only checks that each of these tabs reaches the map. The To stay map is checked
            // in depth below.
            foreach (var tab in new[] { "To Eat", "Other", "Tours" })
            {
                Do($"tap \"{tab}\"", "tap toolbarItemRight");
                Assert.StartsWith("CatalogMapActivity", Screen());
                Do("back");
            }

            Do("tap \"To stay\"", "tap toolbarItemRight");
            var map = Screen();
            Assert.Contains("#rvLocations 11 items", map);
            // Markers count from 0, so eleven cards must not produce a twelfth marker, marker
            // [11].
            Assert.DoesNotContain("marker [11]", map);
            Do("marker 3");
            var marked = Screen();
            // Selected keeps marker lines showing icon=selected or _selected. Exactly one line,
            // marker 3's, may be selected.
            Assert.Equal(new[] { Marker(marked, 3) }, Selected(marked));
            Assert.Contains("#rvLocations 11 items scrolled to 3", marked);
            Do("page rvLocations 5");
            var swiped = Screen();
            Assert.Equal(new[] { Marker(swiped, 5) }, Selected(swiped));
            // The camera must move to the paged card's marker. For a line like "marker [5] at
            // 41.6,41.7 …" the regex yields "41.6,41.7", so the dump must hold "camera 41.6,41.7".
            Assert.Contains("camera " + Regex.Match(Marker(swiped, 5), @"at (\S+)").Groups[1].Value, swiped);

            Do("tap shareToStMap", "tap directionToStMap", "tap bookmartToStMap");
            var cards = Texts(swiped, "toStayMapTitle");
            // Last with a filter takes the newest SEND line, so any earlier share in the log
            // cannot satisfy the check.
            Assert.Contains("external: android.intent.action.SEND type=text/plain TEXT=http://city-guide.example/en/catalog/", Android.Device.Phone.Log.Last(l => l.Contains("SEND")));
            // Equal rather than Contains means the navigation intent must match in full, with its
            // coordinates copied from a marker line.
            Assert.Equal("external: android.intent.action.VIEW google.navigation:q=" + Regex.Match(Marker(swiped, 0), @"at (\S+)").Groups[1].Value + " package=com.google.android.apps.maps",
                Android.Device.Phone.Log.Last(l => l.Contains("VIEW")));
            Assert.Contains("#bookmartToStMap image=BookmarkActive", Screen());
            Do("item rvLocations 2");
            Assert.StartsWith("ToStayDetailActivity", Screen());
            // The detail title must equal card 2's text, read earlier from the paged map's dump.
            Assert.Equal(cards[2], Texts(Screen(), "TitleText").Single());
            Do("back");
            Assert.StartsWith("CatalogMapActivity", Screen());
            NoErrors();
        }

        [Fact]
        public void TheMapFilterRedrawsTheMapWithWhatMatchesCategoryRegionAndPlaceOrSaysNothingToShow()
        {
            MainScreen(device);
            Do("tap \"To stay\"", "tap toolbarItemRight", "tap filterbtnWholeMap");
            Assert.Contains("#titleTextView \"Map Filter\"", Screen());

            // Category index 1 is Hotels, as the spinner reads back when the filter reopens. That
            // leaves two cards, so markers 0 and 1 and no marker 2.
            Do("select categoriesSpinner 1", "tap searchButton");
            var hotels = Screen();
            Assert.StartsWith("CatalogMapActivity", hotels);
            Assert.Equal(new[] { "Kobuleti Beach Hotel", "Sea Breeze Hotel" }, Texts(hotels, "toStayMapTitle").OrderBy(t => t));
            Assert.Contains("marker [1]", hotels);
            Assert.DoesNotContain("marker [2]", hotels);

            Do("tap filterbtnWholeMap");
            Assert.Contains("#categoriesSpinner \"Hotels\"", Screen());
            // Each close button clears its own choice before the next one is picked, so only one
            // criterion applies per search.
            Do("tap categoriesCloseButton", "select regionsSpinner 2", "tap searchButton");
            Assert.Equal(new[] { "Batumi Botanical Garden", "Kobuleti Beach Hotel", "Mtirala National Park trail" }, Texts(Screen(), "toStayMapTitle").OrderBy(t => t));
            Do("tap filterbtnWholeMap", "tap regionsCloseButton", "select placeSpinner 3", "tap searchButton");
            var gonio = Screen();
            Assert.Equal(new[] { "Gonio Fortress" }, Texts(gonio, "toStayMapTitle"));

            // Hostels: the only one has no coordinates.
            Do("tap filterbtnWholeMap", "tap placeCloseButton", "select categoriesSpinner 3", "tap searchButton");
            Assert.Equal("toast: Nothing To Show", Android.Device.Phone.Log.Last());
            // A search that finds nothing leaves the map exactly as it was: the whole dump equals
            // the Gonio screen.
            Assert.Equal(gonio, Screen());
            Do("tap filterbtnWholeMap");
            // After a search that found nothing, the reopened filter is expected to show All
            // categories again.
            Assert.Contains("#categoriesSpinner \"All categories\"", Screen());
            NoErrors();
        }

        [Fact]
        public void NearToMeOrdersTheMapAndTheFavouritesByDistanceFromThePhone()
        {
            // Set before MainScreen so the phone starts with this position. It is cleared in
            // finally even if an assertion fails.
            Environment.SetEnvironmentVariable("DEVICE_LOCATION", "41.65,41.63");
            try
            {
                MainScreen(device);
                // Bookmarks the first entry on three tabs so the favourites have several rows to
                // order. The last tab tapped is Tours, whose map opens next.
                Do("tap \"Other\"", "tap bookmarkBtn", "tap \"To Eat\"", "tap bookmarkBtn", "tap \"Tours\"", "tap bookmarkBtn");
                Do("tap toolbarItemRight", "tap filterbtnWholeMap", "tap nearToMeButton", "tap searchButton");
                // Distances drops cards with empty distance text and parses the leading number, so
                // eleven values means every map card has a distance.
                var map = Distances(Screen(), "toStayMapDistance");
                Assert.Equal(11, map.Length);
                Assert.Equal(map.OrderBy(d => d), map);

                // Back leaves the map, then the menu opens the favourites. Their filter uses its
                // own ids, FilterLl and NearToMeButton.
                Do("back", "tap toolbarMenuButton", "tap loginButton", "tap favoritesLine", "tap FilterLl", "tap NearToMeButton", "tap searchButton");
                var favourites = Distances(Screen(), "distanceText");
                // Distances skips rows with no distance, so only two of the three favourites are
                // required to show one.
                Assert.True(favourites.Length >= 2);
                Assert.Equal(favourites.OrderBy(d => d), favourites);
                NoErrors();
            }
            finally
            {
                Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
            }
        }
    }
}

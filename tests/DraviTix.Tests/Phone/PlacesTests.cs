/*
 * Drives the phone app through its four place tabs and checks each result by reading the text dump
 * that P.Screen returns. Start sets an optional device location, starts the phone, finishes the
 * intro on a fresh start and opens a tab. Rows cuts one list out of that dump into a block of
 * lines per item, and Text, Icon and Open read or tap those blocks by element id or by title. The
 * Lists table ties each tab caption to the id of its list, so one theory can run the same steps
 * over tabs whose ids differ. The DEVICE_LOCATION environment variable is state shared between
 * tests, and Dispose clears it after each one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DraviTix.Core.Translations;
using Xunit;
using static DraviTix.Tests.Phone.Drive;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    // The places tabs (To stay, To Eat, Other, Tours): lists, filters, maps, the facility detail, offline.
    [Collection("Device")]
    public class PlacesTests : IDisposable
    {
        /// <summary>
        /// Passed as DEVICE_LOCATION by the tests that check distances or distance order; tests
        /// that pass nothing start with the variable removed.
        /// </summary>
        const string Batumi = "41.65,41.63";
        /// <summary>
        /// Keys must match the tab captions exactly, because Start taps them as quoted text; values
        /// are the list ids that Rows looks for, used exactly as they stand.
        /// </summary>
        static readonly Dictionary<string, string> Lists = new Dictionary<string, string>
        {
            ["To stay"] = "RecyclerView", ["To Eat"] = "Fragment_ToStay_RecyclerView", ["Other"] = "recyclerView", ["Tours"] = "StayList",
        };
        readonly Device device;

        public PlacesTests(Device device)
        {
            this.device = device;
        }

        /// <summary>
        /// The offline test calls device.StartPhone without going through Start, so without this
        /// reset it would start with whatever location the previous test had left.
        /// </summary>
        public void Dispose() => Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);

        void Start(string tab, string location = null, bool keepData = false)
        {
            // Set before StartPhone so that the value is already in place when the phone starts; a
            // null location removes the variable.
            Environment.SetEnvironmentVariable("DEVICE_LOCATION", location);
            device.StartPhone(keepData);
            // A start that keeps data goes straight to MainActivity (see StartTests), so the intro
            // is only finished on a fresh start.
            if (!keepData)
                FinishIntro();
            // The quotes make the tap match the caption text shown on screen, while bare names
            // elsewhere match element ids.
            P.Tap("\"" + tab + "\"");
        }

        // The items of the first list with that id on the screen, one block of lines each.
        static List<string> Rows(string list)
        {
            // The list must be on screen: if no line matches, FindIndex returns -1 and lines[at]
            // cannot be read.
            var lines = P.Screen().Split(Environment.NewLine);
            // The trailing space stops a search for "RecyclerView" from matching a longer id such
            // as "RecyclerViewX".
            var at = Array.FindIndex(lines, l => l.Contains("RecyclerView #" + list + " "));
            // Items sit two columns deeper than the list's own line; for a list line indented 4,
            // each item starts at indent 6.
            var depth = lines[at].Length - lines[at].TrimStart().Length + 2;
            var rows = new List<string>();
            // TakeWhile ends at the first line back at the list's level or less, which is where
            // the list's part of the dump ends. A line at exactly depth starts a new item, and
            // deeper lines join the item above with "\n": indents 6, 8, 8, 6 give two rows, and
            // the first of them holds three lines.
            foreach (var line in lines.Skip(at + 1).TakeWhile(l => l.Length - l.TrimStart().Length >= depth))
                if (line.Length - line.TrimStart().Length == depth) rows.Add(line);
                else rows[rows.Count - 1] += "\n" + line;
            return rows;
        }

        /// <summary>
        /// Returns the quoted text after #id, or "" when the id is absent; callers rely on "" to
        /// mean that no distance or address is shown.
        /// </summary>
        static string Text(string row, string id) => Regex.Match(row, "#" + id + " \"([^\"]*)\"").Groups[1].Value;

        /// <summary>
        /// Allows exactly one token between the button id and "image=", and returns "" when there
        /// is no match.
        /// </summary>
        static string Icon(string row, string button) => Regex.Match(row, "#" + button + "\\s+\\S+ image=(\\S+)").Groups[1].Value;

        /// <summary>
        /// Finds the item by its quoted title and taps it by its position in the list.
        /// </summary>
        static void Open(string list, string title) => P.Item(list, Rows(list).FindIndex(r => r.Contains("\"" + title + "\"")));

        [Theory]
        [InlineData("To stay", "sl_btn_selected", "Sea Breeze Hotel", "0.50 km", true)]
        [InlineData("To Eat", "Favourite_green", "Boulevard Cafe", "0.33 km", true)]
        [InlineData("Other", "BookmarkActive", "Batumi Botanical Garden", "8.05 km", true)]
        [InlineData("Tours", "sl_btn_selected", "Old Batumi walking route", "0.67 km", false)]
        public void EachListShowsItsPlacesWithDistanceBookmarkShareAndDirection(string tab, string favourite, string nearest, string distance, bool nearestFirst)
        {
            // Starts with the Batumi location so that rows show distances.
            Start(tab, Batumi);
            var list = Lists[tab];
            var rows = Rows(list);
            Assert.True(rows.Count >= 3);
            Assert.All(rows, r => Assert.Matches("image=http://dravitix.example/img/facility-\\d+\\.jpg", r));
            // Every row must show a tag beginning with "#", an address and an image URL of the
            // facility form.
            Assert.All(rows, r => Assert.StartsWith("#", Text(r, "tagText")));
            Assert.All(rows, r => Assert.NotEmpty(Text(r, "addressToStay")));
            var distances = rows.Select(r => Text(r, "distanceText")).ToList();
            // Only the distances that are shown are checked against the "d.dd km" format; rows
            // without one give "".
            Assert.All(distances.Where(d => d != ""), d => Assert.Matches("^\\d+\\.\\d\\d km$", d));
            // The parse stops at the first row without a distance, so the count check below passes
            // only if every row without a distance comes after all rows with one. For example,
            // "0.50 km", "1.20 km", "" gives 2 parsed against 2 shown, while "0.50 km", "", "1.20
            // km" gives 1 against 2. InvariantCulture keeps "." as the decimal point.
            var known = distances.TakeWhile(d => d != "").Select(d => double.Parse(d.Split(' ')[0], CultureInfo.InvariantCulture)).ToList();
            Assert.Equal(distances.Count(d => d != ""), known.Count);
            Assert.Equal(distance, Text(rows.Single(r => r.Contains("\"" + nearest + "\"")), "distanceText"));
            // Tours lists are not expected in distance order, so only the other tabs check that
            // the parsed distances are ascending.
            if (nearestFirst)
                Assert.Equal(known.OrderBy(d => d), known);

            // The title is read before the tap so that the same place can be found again after the
            // restart, however the rows are ordered then.
            var title = Text(rows[0], "nameText");
            P.Tap("bookmarkBtn");
            // Rows is read again after the tap, because the icon has to come from a fresh dump.
            Assert.Equal(favourite, Icon(Rows(list)[0], "bookmarkBtn"));
            P.Tap("shareBtn");
            P.Tap("directionBtn");
            // Share must send the catalog URL as plain text, and direction must start Google Maps
            // navigation to coordinates beginning with "41.".
            Assert.Contains(P.Log, l => l.StartsWith("external: android.intent.action.SEND type=text/plain TEXT=http://city-guide.example/en/catalog/"));
            Assert.Contains(P.Log, l => l.StartsWith("external: android.intent.action.VIEW google.navigation:q=41.") && l.EndsWith("package=com.google.android.apps.maps"));
            NoErrors();

            // Restarts with the stored data and no location; a bookmark icon that is still
            // selected shows that the bookmark survived the restart.
            Start(tab, null, keepData: true);
            Assert.Equal(favourite, Icon(Rows(list).Single(r => r.Contains("\"" + title + "\"")), "bookmarkBtn"));
        }

        [Theory]
        [InlineData("To stay", "FilterBtn", "ToStayFilterActivity", "category_filter_spinner", "place_filter_spinner", "near_to_me_button", "search_button", "Error", "MapFilterBtn", "Hotels")]
        [InlineData("To Eat", "Btn_Filter", "FoodsFilterActivity", "categoriesSpinner", "placeSpinner", "nearToMeButton", "searchButton", "Fragment_ToStay_ErrorMessage", "Btn_MapFilter", "Restaurants")]
        [InlineData("Other", "FilterBtn", "OthersFilterActivity", "categoriesSpinner", "placeSpinner", "nearToMeButton", "searchButton", "errorTextField", "mapFilterBtn", "Museums and monuments")]
        public void EachFilterSaysWhenNothingMatchesOrNarrowsTheListOfTheTabThatAsked(string tab, string filter, string activity, string categories, string places, string near, string search, string error, string map, string category)
        {
            Start(tab, Batumi);
            var list = Lists[tab];
            // Row counts of each unfiltered list with the Batumi location, used both to prove that
            // a filter narrowed its own tab and that it left the other tabs alone.
            var full = new Dictionary<string, int> { ["To stay"] = 4, ["To Eat"] = 3, ["Other"] = 3 };
            P.Tap(filter);
            var screen = P.Screen();
            // Each tab opens its own filter activity, and the dump starts with that activity's
            // name.
            Assert.StartsWith(activity, screen);
            // A spinner line lists its items after "items:"; index 1 of the category spinner is
            // the tab's own category.
            Assert.Contains("\"All categories\" items: All categories | " + category, screen);
            Assert.Contains("\"All places\" items: All places | Batumi | Kobuleti | Gonio | Makhuntseti | Chakvi", screen);
            Assert.Contains("\"All regions\" items: All regions | Batumi |", screen);

            // a first filter that matches nothing: the tab says so and its map has nothing to show
            P.Select(categories, 1);
            // Index 4 is Makhuntseti, counting "All places" as 0; together with the category
            // choice this matches nothing.
            P.Select(places, 4);
            P.Tap(search);
            screen = P.Screen();
            Assert.Contains("FrameLayout #" + error, screen);
            Assert.Contains("TextView \"Nothing matches the filter\"", screen);
            // The error frame replaces the list, so the list id must not appear in the dump at
            // all.
            Assert.DoesNotContain("#" + list + " ", screen);
            P.Tap(map);
            // With nothing to mark, the map button shows a toast and the phone stays on
            // MainActivity instead of opening a map.
            Assert.Contains("toast: Nothing To Show", P.Log);
            Assert.StartsWith("MainActivity", P.Screen());

            P.Tap(filter);
            // The reopened filter still shows the category chosen before, so only the place needs
            // changing.
            Assert.Contains("\"" + category + "\" items:", P.Screen());
            // Index 1 is Batumi; with "near to me" on as well, this search must find something.
            P.Select(places, 1);
            P.Tap(near);
            P.Tap(search);
            Assert.StartsWith("MainActivity", P.Screen());
            var rows = Rows(list);
            Assert.NotEmpty(rows);
            // Every row must carry the chosen category as a tag, and there must be fewer rows than
            // in the unfiltered list.
            Assert.All(rows, r => Assert.Contains("#" + category, Text(r, "tagText")));
            Assert.True(rows.Count < full[tab]);
            // The other tabs must still show their full counts, which shows that the filter
            // applies only to the tab that opened it.
            foreach (var other in full.Keys.Where(t => t != tab))
            {
                P.Tap("\"" + other + "\"");
                Assert.Equal(full[other], Rows(Lists[other]).Count);
            }
            NoErrors();

            // another language reloads the app: the tab starts unfiltered, and so does its map
            P.Tap("toolbarMenuButton");
            P.Select("languageSpinner", 1);
            // After the reload the pager is turned back to this tab, using page indexes in which
            // Events is 0 and Other is 3, the same order StartTests sees.
            P.Page("ViewPager", Array.IndexOf(new[] { "Events", "To stay", "To Eat", "Other" }, tab));
            // Rows with a direction button are counted, and the map must show exactly that many
            // markers, none of them filtered out.
            var withCoordinates = Rows(list).Count(r => r.Contains("#directionBtn"));
            P.Tap(map);
            Assert.Equal(withCoordinates, Regex.Matches(P.Screen(), "marker \\[").Count);
            NoErrors();
        }

        // The choice finds one place, which has no address in Georgian; the row that showed it shows the address of
        // the first place once the filter is cleared.
        [Theory]
        [InlineData("To stay", "FilterBtn", "category_filter_spinner", 3, "category_close_button", "search_button")]
        [InlineData("To Eat", "Btn_Filter", "categoriesSpinner", 3, "categoriesCloseButton", "searchButton")]
        [InlineData("Other", "FilterBtn", "placeSpinner", 1, "placeCloseButton", "searchButton")]
        public void ARowThatShowedAPlaceWithoutAddressShowsTheAddressOfThePlaceItShowsNext(string tab, string filter, string spinner, int choice, string close, string search)
        {
            Start(tab, Batumi);
            // The language is set directly through WordsOptions after the start, not through the
            // toolbar menu.
            WordsOptions.Instance.CurrentLanguage = Language.Georgian;
            var list = Lists[tab];
            P.Tap(filter);
            P.Select(spinner, choice);
            P.Tap(search);
            // Single requires exactly one row, and Text gives "" because the row shows no address.
            Assert.Equal("", Text(Rows(list).Single(), "addressToStay"));
            P.Tap(filter);
            // The close button clears the choice, so the next search returns the unfiltered list.
            P.Tap(close);
            P.Tap(search);
            Assert.NotEmpty(Text(Rows(list)[0], "addressToStay"));
            NoErrors();
        }

        [Theory]
        [InlineData("To stay", "MapFilterBtn", "ToStayMapActivity", "CatalogRecycler", "PlacePinOrange")]
        [InlineData("To Eat", "Btn_MapFilter", "FoodsMapActivity", "map_recyclerView", "Icon_map_pin_done_selected")]
        [InlineData("Other", "mapFilterBtn", "OthersMapActivity", "recycler_view", "marker")]
        [InlineData("Tours", "MapFilterBtn", "ToursAndRoutesMapActivity", "recyclerView", "Placeholder_Active")]
        public void EachMapMarksItsPlacesAndTiesMarkersToCards(string tab, string map, string activity, string cards, string selected)
        {
            // No location here: the map tests depend only on which rows have a direction button.
            Start(tab);
            var withCoordinates = Rows(Lists[tab]).Count(r => r.Contains("#directionBtn"));
            P.Tap(map);
            var screen = P.Screen();
            Assert.StartsWith(activity, screen);
            // The regex groups are the marker index, its position and its icon; only position and
            // icon are kept, in dump order.
            var markers = Regex.Matches(screen, "marker \\[(\\d+)\\] at (\\S+) icon=(\\S+)").Select(m => (At: m.Groups[2].Value, Icon: m.Groups[3].Value)).ToList();
            // There must be one marker for each row with a direction button and one card for each
            // marker.
            Assert.Equal(withCoordinates, markers.Count);
            Assert.Equal(markers.Count, Rows(cards).Count);
            // The first marker starts out selected; this needs at least one marker to exist.
            Assert.Equal(selected, markers[0].Icon);

            int last = markers.Count - 1;
            // Selecting the last marker must scroll the cards to it, centre the camera on it at
            // zoom 14 and give it the selected icon.
            P.Command("marker " + last);
            screen = P.Screen();
            Assert.Contains("#" + cards + " " + markers.Count + " items scrolled to " + last, screen);
            Assert.Contains("camera " + markers[last].At + " zoom 14", screen);
            Assert.Contains("marker [" + last + "] at " + markers[last].At + " icon=" + selected, screen);

            // Paging the cards back to 0 moves the selection the other way: the camera goes to
            // marker 0, which becomes selected, and the last marker is no longer selected.
            P.Page(cards, 0);
            screen = P.Screen();
            Assert.Contains("camera " + markers[0].At + " zoom 14", screen);
            Assert.Contains("marker [0] at " + markers[0].At + " icon=" + selected, screen);
            Assert.DoesNotContain("marker [" + last + "] at " + markers[last].At + " icon=" + selected, screen);

            // Tapping a card opens ToStayDetailActivity for every tab, including food, other
            // places and tours.
            var title = Text(Rows(cards)[last], "toStayMapTitle");
            P.Item(cards, last);
            screen = P.Screen();
            Assert.StartsWith("ToStayDetailActivity", screen);
            Assert.Contains("#TitleText \"" + title + "\"", screen);
            NoErrors();
        }

        [Fact]
        public void DetailShowsThePlaceItsContactsServicesRatingReviewsAndNearbyPlaces()
        {
            Start("To stay");
            Open("RecyclerView", "Sea Breeze Hotel");
            var screen = P.Screen();
            Assert.StartsWith("ToStayDetailActivity", screen);
            // Each shown element is matched as exact text, so the first image must show as "1/3",
            // the five rating shares must read as listed, and the map must show one gpsBox marker
            // at the place.
            foreach (var shown in new[] { "#ImagePager page 0 of 3", "#Position \"1/3\"", "#TitleText \"Sea Breeze Hotel\"", "#CategoryText \"#Batumi,#Hotels\"",
                "#DescriptionView \"Rooms with a sea view, an outdoor pool and a spa.\"", "#AddressText \"12 Seaside Boulevard, Batumi\"",
                "#MobileText \"+995 422 27 10 01\"", "#WebSiteText \"http://seabreeze.example\"", "image=http://dravitix.example/img/service-spa.png",
                "#AverageRatingNumberGreen \"4.5\"", "#ExcelentPercent \"54%\"", "#VeryGoodPercent \"31%\"", "#AveragePercent \"8%\"", "#PoorPercent \"8%\"",
                "#TerriblePercent \"0%\"", "#Reviews \"View 13 Reviews\"", "marker [0] at 41.6505,41.636 icon=gpsBox", "#ToStayNearbyPlacesText \"Nearby food places\"" })
                Assert.Contains(shown, screen);
            // Five service icons are expected.
            Assert.Equal(5, Regex.Matches(screen, "image=http://dravitix.example/img/service-").Count);
            // Page 2 shows as "3/3", because the position text is the page index plus one.
            P.Page("ImagePager", 2);
            Assert.Contains("#Position \"3/3\"", P.Screen());

            P.Tap("MobileText");
            P.Tap("WebSiteText");
            P.Tap("DirectionToStayButton");
            // The dialled number is the shown number with its spaces removed and the "+" kept.
            Assert.Contains("external: android.intent.action.DIAL tel:+995422271001", P.Log);
            Assert.Contains("external: android.intent.action.VIEW http://seabreeze.example", P.Log);
            Assert.Contains("external: android.intent.action.VIEW google.navigation:q=41.6505,41.636 package=com.google.android.apps.maps", P.Log);

            P.Tap("Reviews");
            screen = P.Screen();
            Assert.StartsWith("ReviewActivity", screen);
            // Reviews are counted by their star lines: 10 at first and 13 after "show more". A
            // second tap adds nothing and then the button is gone.
            Assert.Equal(10, screen.Split('\n').Count(l => l.Contains("★")));
            P.Tap("\"show more\"");
            Assert.Equal(13, P.Screen().Split('\n').Count(l => l.Contains("★")));
            P.Tap("\"show more\"");
            screen = P.Screen();
            Assert.Equal(13, screen.Split('\n').Count(l => l.Contains("★")));
            Assert.DoesNotContain("\"show more\"", screen);
            P.Back();

            // A hotel's nearby list holds food places in this order, under the "Nearby food
            // places" heading.
            var nearby = Rows("MiniToStays");
            Assert.Equal(new[] { "Boulevard Cafe", "Khachapuri House", "Port Wine Bar" }, nearby.Select(r => Text(r, "toStayMiniTitle")));
            P.Tap("bookmartToStMini");
            Assert.Equal("sl_btn_selected", Icon(Rows("MiniToStays")[0], "bookmartToStMini"));
            P.Tap("shareToStMini");
            Assert.Contains(P.Log, l => l.StartsWith("external: android.intent.action.SEND type=text/plain TEXT=http://city-guide.example/en/catalog/"));
            // Opening a nearby food place switches its nearby heading to To Stay places, and Back
            // returns to the hotel.
            P.Item("MiniToStays", 1);
            screen = P.Screen();
            Assert.Contains("#TitleText \"Khachapuri House\"", screen);
            Assert.Contains("#DescriptionView \"Adjarian khachapuri baked in a wood oven, hot all day.\"", screen);
            Assert.Contains("#ToStayNearbyPlacesText \"Nearby To Stay Places\"", screen);
            P.Back();
            Assert.Contains("#TitleText \"Sea Breeze Hotel\"", P.Screen());

            // SearchToplm opens search from the detail, and BackBtn leaves the detail for
            // MainActivity.
            P.Tap("SearchToplm");
            Assert.StartsWith("SearchActivity", P.Screen());
            P.Back();
            P.Tap("BackBtn");
            Assert.StartsWith("MainActivity", P.Screen());
            NoErrors();
        }

        [Fact]
        public void WithoutNetworkTheListsComeFromTheOfflineDataAndTheDetailShowsOnlyWhatItHas()
        {
            device.StartPhone();
            // The phone goes offline before the intro is finished, so the first load happens
            // without a network.
            device.Offline();
            FinishIntro();
            P.Tap("\"To stay\"");
            // Four rows, the same count as the unfiltered To stay list in the filter theory.
            Assert.Equal(4, Rows("RecyclerView").Count);
            P.Tap("MapFilterBtn");
            Assert.Contains("toast: Nothing To Show", P.Log);
            Assert.StartsWith("MainActivity", P.Screen());

            Open("RecyclerView", "Sea Breeze Hotel");
            var screen = P.Screen();
            Assert.Contains("#TitleText \"Sea Breeze Hotel\"", screen);
            // Offline the detail has one image, and each block that needs the server must be
            // missing from the dump.
            Assert.Contains("#ImagePager page 0 of 1", screen);
            Assert.Contains("#AddressText \"12 Seaside Boulevard, Batumi\"", screen);
            foreach (var remote in new[] { "#position_block", "#RatingFrame", "#tripLoginacyFrame", "#BlockOFFacilityServices", "#MapFrame" })
                Assert.DoesNotContain(remote, screen);

            // with the network back but the servers not answering, the detail still shows what it has
            P.Back();
            device.Online();
            // The network is back but the server does not answer; the detail must still show the
            // title, with no progress bar left behind.
            device.ServerDown();
            Open("RecyclerView", "Old Town Guest House");
            screen = P.Screen();
            Assert.Contains("#TitleText \"Old Town Guest House\"", screen);
            Assert.DoesNotContain("#DetailBlockProgressBar", screen);
            NoErrors();
        }

        [Fact]
        public void ReviewsOfADetailLoadedOnlineNeedTheNetworkWhenTapped()
        {
            Start("To stay");
            Open("RecyclerView", "Sea Breeze Hotel");
            // The detail was loaded online, and only afterwards does the phone lose its network.
            device.Offline();
            P.Tap("Reviews");
            Assert.Contains("toast: No internet connection", P.Log);
            // The toast is shown and the phone stays on the detail instead of opening reviews.
            Assert.StartsWith("ToStayDetailActivity", P.Screen());
        }

        [Fact]
        public void NearbyCardsKeepTheirDistancesFromThisPlaceAfterAnotherDetailWasOpened()
        {
            Start("To stay");
            Open("RecyclerView", "Sea Breeze Hotel");
            // Distances are recorded while this hotel's detail is first shown.
            var distances = Rows("MiniToStays").Select(r => Text(r, "toStayMiniDistance")).ToList();
            P.Item("MiniToStays", 1);
            P.Back();
            // The bookmark tap makes the check read the cards after a change to their list, not
            // only as first drawn.
            P.Tap("bookmartToStMini");
            Assert.Equal(distances, Rows("MiniToStays").Select(r => Text(r, "toStayMiniDistance")));
        }
    }
}

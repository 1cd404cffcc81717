/*
 * Drives the events tab, the event detail, the events filter and opening content from a
 * notification. Expected dates are built from DateTime.Today through Day and formatted with the
 * invariant culture, so the assertions match whatever day the tests run. PickDays pages the
 * filter's month calendar to reach each day it taps. One test sets
 * WordsOptions.Instance.CurrentLanguage to Georgian directly and builds expected month names with
 * Months.Instance. Two tests go offline before the first load to reach the embedded events.
 */
using System;
using System.Globalization;
using DraviTix.Core.Translations;
using Xunit;
using static DraviTix.Tests.Phone.Drive;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    // The events tab, event detail, the events filter and opening an event from a notification. Events are served
    // dated from today: 1 jazz (+3, promoted, 50), 2 symphony (+5, free), 3 cinema (+5, no map), 4 premiere (+7),
    // 5 Kobuleti (+10), 6 folk dance (+14, promoted), 7 marathon (+21, no price), 8 wine (+30).
    [Collection("Device")]
    public class EventsTests
    {
        readonly Device device;

        public EventsTests(Device device)
        {
            this.device = device;
        }

        /// <summary>
        /// Day(3) is three days after today, which is the jazz festival's date in the served data.
        /// </summary>
        static DateTime Day(int days) => DateTime.Today.AddDays(days);
        /// <summary>
        /// The pattern gives the abbreviated month, the day, a comma and the year, with no space
        /// after the comma, for example "Mar 5,&lt;year&gt;".
        /// </summary>
        static string Short(DateTime d) => d.ToString("MMM d,yyyy", CultureInfo.InvariantCulture);

        // Taps the first day, pages the calendar on to the last one and taps it: a range.
        static void PickDays(DateTime first, DateTime last)
        {
            // The calendar is expected to open on the current month. Starting from day 1 makes the
            // loop compare only month and year.
            var shown = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            foreach (var d in new[] { first, last })
            {
                // shown carries over between the two days, so the last day pages on from the first
                // day's month. For example, with today in January, a first day of 30 January taps
                // no arrow and a last day of 3 February taps one.
                for (; shown.Month != d.Month || shown.Year != d.Year; shown = shown.AddMonths(1))
                    P.Tap("mcv_arrow_next");
                P.Tap("\"" + d.Day + "\"");
            }
        }

        [Fact]
        public void TheEventsTabShowsPromotedEventsOnTopAndFourBoxesThatOpenTheirDetail()
        {
            MainScreen(device);
            var screen = P.Screen();
            // Two pages, one for each promoted event: 1 (jazz) and 6 (folk dance).
            Assert.Contains("#eventsTopPager page 0 of 2", screen);
            Assert.Contains("#topName \"Black Sea Jazz Festival\"", screen);
            Assert.Contains("#topDate \"" + Short(Day(3)) + "\"", screen);
            Assert.Contains("#topCategoryBack bg=#ff5d2959>#ffc13eb6", screen);
            // The four boxes hold events 2 to 5 in date order: upper left, top right, lower left,
            // bottom right.
            Assert.Contains("#eventsLeftUpperImage image=http://dravitix.example/img/event-2.jpg", screen);
            Assert.Contains("#eventsLeftUpperCategoryBackground bg=#ffa03102>#ffdd6c58", screen);
            Assert.Contains("#eventsLeftUpperCategoryText \"Concerts\"", screen);
            Assert.Contains("#eventsLeftUpperName \"Symphony evening\"", screen);
            Assert.Contains("#eventsLeftUpperText \"" + Short(Day(5)) + "\"", screen);
            Assert.Contains("#roundedTopRightName \"Open-air cinema night\"", screen);
            Assert.Contains("#eventsLeftLowerName \"Premiere at the Drama Theatre\"", screen);
            Assert.Contains("#roundedBottomRightName \"Children's day in Kobuleti\"", screen);

            P.Tap("roundedBottomRightBackground");
            Assert.Contains("#titleText \"Children's day in Kobuleti\"", P.Screen());
            P.Back();
            // Page 1 of the pager is the second promoted event, 6, the folk dance evening.
            P.Page("eventsTopPager", 1);
            P.Tap("topImage");
            Assert.Contains("#titleText \"Adjarian folk dance evening\"", P.Screen());
            NoErrors();
        }

        [Fact]
        public void EventDetailShowsTheEventItsMapAndTheOtherUpcomingEventsAndShares()
        {
            MainScreen(device);
            P.Tap("topImage");
            var screen = P.Screen();
            var start = Day(3);
            Assert.StartsWith("EventDetailActivity", screen);
            Assert.Contains("#contentImage image=http://dravitix.example/img/event-1.jpg", screen);
            Assert.Contains("#categoryText \"#Festivals\"", screen);
            // The detail date reads day, full month name, a comma, the year, then " - " and the
            // time, with the year and comma joined as in Short.
            Assert.Contains($"#dateText \"{start.Day} {start.ToString("MMMM", CultureInfo.InvariantCulture)},{start.Year} - 20:00\"", screen);
            Assert.Contains("#sourceText \"From - 50 Gel\"", screen);
            Assert.Contains("#locatianText \"Seaside stage, Batumi\"", screen);
            Assert.Contains("#descriptionText \"Three evenings of jazz by the sea.\"", screen);
            Assert.Contains("marker [0] at 41.653,41.634 icon=pin3", screen);
            // Seven items are the other upcoming events; the shown event is left out, as the next
            // assertion checks.
            Assert.Contains("#recyclerView 7 items", screen);
            Assert.DoesNotContain("#eventMiniNameText \"Black Sea Jazz Festival\"", screen);

            P.Tap("shareBtn");
            Assert.Contains("external: android.intent.action.SEND type=text/plain TEXT=http://dravitix.example/en/events/black-sea-jazz-festival", P.Log);
            // Index 6 is the last of events 2 to 8, the wine tasting at +30. leftArrow walks the
            // detail history: wine, then jazz, then the main screen.
            P.Item("recyclerView", 6);
            Assert.Contains("#titleText \"Chkhaveri wine tasting\"", P.Screen());
            P.Tap("leftArrow");
            Assert.Contains("#titleText \"Black Sea Jazz Festival\"", P.Screen());
            P.Tap("leftArrow");
            Assert.StartsWith("MainActivity", P.Screen());
            NoErrors();
        }

        [Fact]
        public void EventDetailSaysFreeAndHidesAMissingPriceOrPlace()
        {
            MainScreen(device);
            P.Tap("eventsLeftUpperBackground");
            var symphony = P.Screen();
            P.Back();
            P.Tap("roundedTopRightBackground");
            var cinema = P.Screen();
            P.Back();
            P.Page("eventsTopPager", 1);
            P.Tap("topImage");
            // From event 6 the list holds events 1 to 5, 7 and 8 in date order, so index 5 is
            // event 7, the marathon at +21.
            P.Item("recyclerView", 5);
            var marathon = P.Screen();

            Assert.Contains("#sourceText \"Free\"", symphony);
            Assert.DoesNotContain("#miniMapFrame", cinema);
            Assert.Contains("#titleText \"Batumi half marathon\"", marathon);
            // The hour has no leading zero ("9:05"), as with "18:05" in the filter list below.
            Assert.Contains($"#dateText \"{Day(21).Day} {Day(21).ToString("MMMM", CultureInfo.InvariantCulture)},{Day(21).Year} - 9:05\"", marathon);
            Assert.Contains("#descriptionText \"21 km along the sea, open to everyone. Start at the Alphabet Tower.\"", marathon);
            // The marathon has no price, so the whole price layout is missing from the dump, while
            // its map is still shown.
            Assert.DoesNotContain("#priceLinearLayout", marathon);
            Assert.Contains("#miniMapFrame", marathon);
            NoErrors();
        }

        [Fact]
        public void TheFilterSearchesTheChosenDaysCategoryAndCityAndShowsEachDayOnATab()
        {
            MainScreen(device);
            P.Tap("toolbarItemRight");
            var filter = P.Screen();
            Assert.StartsWith("EventsFilterActivity", filter);
            Assert.Contains("items: All categories | Festivals | Concerts | Theatre and cinema | Entertainment | Culture | Sport | Other", filter);
            Assert.Contains("items: All regions | Batumi | Kobuleti | Keda", filter);
            Assert.Contains("TextView \"" + DateTime.Today.ToString("MMM yyyy", CultureInfo.InvariantCulture) + "\"", filter);
            Assert.Contains("MonthView \"Sun Mon Tue Wed Thu Fri Sat\"", filter);

            // The range runs from +3 to +7. Category 3 is Theatre and cinema and region 1 is
            // Batumi, which leaves the cinema night at +5 and the premiere at +7: two days, two
            // tabs.
            PickDays(Day(3), Day(7));
            P.Select("eventsFilterFrag_category", 3);
            P.Select("eventsFilterFrag_region", 1);
            P.Tap("eventsFilterFrag_searchButton");
            var tabs = P.Screen();
            Assert.Contains("#FilteredEventsTabs 2 items", tabs);
            Assert.Contains("#filteredTabText \"" + Day(5).ToString("d MMM", CultureInfo.InvariantCulture) + "\"", tabs);
            Assert.Contains("#filteredeventMiniNameText \"Open-air cinema night\"", tabs);
            // Tab 1 is the +7 day, holding only the premiere.
            P.Item("FilteredEventsTabs", 1);
            Assert.Contains("#filteredeventMiniNameText \"Premiere at the Drama Theatre\"", P.Screen());
            Assert.Contains("#filteredeventMiniDateText \"18:05\"", P.Screen());
            P.Item("filteredEventsViews", 0);
            Assert.Contains("#titleText \"Premiere at the Drama Theatre\"", P.Screen());
            P.Back();
            // Two system Backs from the detail land on MainActivity, while the list's own back_btn
            // in a later test returns to the filter.
            P.Back();
            Assert.StartsWith("MainActivity", P.Screen());
            NoErrors();
        }

        [Fact]
        public void WithoutDatesTheFilterSearchesTheComingYearInTheChosenLanguage()
        {
            MainScreen(device);
            // Switched before the filter opens, so the calendar, spinners and tabs are all
            // expected in Georgian.
            WordsOptions.Instance.CurrentLanguage = Language.Georgian;
            P.Tap("toolbarItemRight");
            var filter = P.Screen();
            Assert.Contains("TextView \"" + Months.Instance.GetMonthName(DateTime.Today.Month, true, Language.Georgian) + " " + DateTime.Today.Year + "\"", filter);
            Assert.Contains("MonthView \"კვი ორშ სამ ოთხ ხუთ პარ შაბ\"", filter);
            Assert.Contains("items: ყველა კატეგორია | ფესტივალები |", filter);

            P.Tap("eventsFilterFrag_searchButton");
            var tabs = P.Screen();
            // With no days chosen, the eight events at +3, +5, +5, +7, +10, +14, +21 and +30 fall
            // on 7 distinct days, giving 7 tabs.
            Assert.Contains("#FilteredEventsTabs 7 items", tabs);
            // The last tab is the +30 day, labelled with the day and the Georgian month name.
            Assert.Contains("#filteredTabText \"" + Day(30).Day + " " + Months.Instance.GetMonthName(Day(30).Month, true, Language.Georgian) + "\"", tabs);
            Assert.Contains("#filteredeventMiniNameText \"შავი ზღვის ჯაზ ფესტივალი\"", tabs);
            NoErrors();
        }

        [Fact]
        public void NoMatchingEventsGiveTheNoEventsToastAndTheListsBackArrowReturnsToTheFilter()
        {
            MainScreen(device);
            P.Tap("toolbarItemRight");
            // Category 6 is Sport and region 2 is Kobuleti. The search finds nothing, so a toast
            // is shown and the filter stays open.
            P.Select("eventsFilterFrag_category", 6);
            P.Select("eventsFilterFrag_region", 2);
            P.Tap("eventsFilterFrag_searchButton");
            Assert.Contains("toast: No events found", P.Log);
            Assert.StartsWith("EventsFilterActivity", P.Screen());

            // The category image clears only the category, so Kobuleti alone now matches the
            // children's day.
            P.Tap("eventsFilterFrag_categoryImg");
            P.Tap("eventsFilterFrag_searchButton");
            Assert.Contains("#filteredeventMiniNameText \"Children's day in Kobuleti\"", P.Screen());
            P.Tap("back_btn");
            Assert.StartsWith("EventsFilterActivity", P.Screen());
            NoErrors();
        }

        [Fact]
        public void ATappedNotificationOpensItsEventOrItsNewsPost()
        {
            MainScreen(device);
            // The command stands in for tapping a notification carrying an event id. Id 6 opens
            // that event with its seven others listed.
            P.Command("notification NotificationID=6");
            var screen = P.Screen();
            Assert.StartsWith("EventDetailActivity", screen);
            Assert.Contains("#titleText \"Adjarian folk dance evening\"", screen);
            Assert.Contains("#recyclerView 7 items", screen);
            P.Back();
            Assert.StartsWith("MainActivity", P.Screen());

            P.Command("notification NotificationNewsUril=http://dravitix.example/en/news/international-black-sea-jazz-festival");
            Assert.Contains("x:titleLabel \"Black Sea Jazz Festival among Europe's summer highlights\"", P.Screen());
            // Restarting with data kept goes straight to MainActivity without FinishIntro, so the
            // intro is expected not to return.
            device.StartPhone(keepData: true);
            Assert.StartsWith("MainActivity", P.Screen());
            NoErrors();
        }

        [Fact]
        public void WithoutNetworkOnAFreshPhoneTheEventsTabShowsTheEmbeddedEvents()
        {
            device.StartPhone();
            // The network is cut before the intro finishes, so the first load has no network.
            // Embedded events appear with their own names, a local image name and no map.
            device.Offline();
            FinishIntro();
            var screen = P.Screen();
            Assert.Contains("#topName \"Summer Festival\"", screen);
            Assert.Contains("#eventsLeftUpperName \"Black Sea Jazz Festival\"", screen);
            P.Tap("eventsLeftUpperBackground");
            var detail = P.Screen();
            Assert.Contains("#contentImage image=event2", detail);
            Assert.DoesNotContain("#miniMapFrame", detail);
            NoErrors();
        }
    }
}

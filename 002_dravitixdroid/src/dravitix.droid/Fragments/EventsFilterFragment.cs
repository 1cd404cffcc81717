/*
 * Shows an event filter screen with a date calendar and category and region dropdowns, and turns
 * the chosen filter into an event search. When the view is created it loads category and place
 * filters from the cached event service and fills both spinners with their titles behind an "all"
 * entry. OnResume localizes the calendar labels and captions. Pressing search saves the chosen
 * dates, category and region to the shared EventsFilterState, queries grouped events from that
 * state, and hands the results to FilteredEventsActivity through the shared Information instance.
 * When that activity returns OK, the hosting activity finishes.
 */
using Android.OS;
using Android.Views;
using System;
using DraviTix.Droid.Attributes;
using MaterialCalendarLibrary;
using System.Linq;
using Android.Widget;
using Android.Content;
using DraviTix.Droid.Adapters;
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;

namespace DraviTix.Droid.Fragments
{
    class EventsFilterFragment : BestBaseFragment
    {
        [MapControl(Resource.Id.eventsFilterFrag_calendar)]
        MaterialCalendarView Calendar;

        [MapControl(Resource.Id.eventsFilterFrag_searchButton)]
        Button SearchBtn;

        [MapControl(Resource.Id.eventsFilterFrag_category)]
        Spinner CategorySpinner;

        [MapControl(Resource.Id.eventsFilterFrag_region)]
        Spinner RegionSpinner;

        [MapControl(Resource.Id.eventsFilterFrag_categoryImg)]
        ImageView CategoryButton;

        [MapControl(Resource.Id.eventsFilterFrag_regionImg)]
        ImageView RegionButton;

        bool wasRange;
        bool isRange;
        /// <summary>
        /// previous holds the date of the first tap of a pair and firstClicked says whether that
        /// first tap has happened, both carried between calls of Calendar_DateChanged1.
        /// </summary>
        DateTime previous;
        bool firstClicked;

        public Action Searched;

        protected override int LayoutResource => Resource.Layout.fragment_events_filter;

        public Action GoToMain { get; set; }

        /// <summary>
        /// Filled in OnViewCreated and read again in SearchBtn_Click to map a spinner title back to
        /// its filter item; null until the awaits finish.
        /// </summary>
        IEnumerable<DraviTix.Core.Abstractions.Models.ISelectableFilterCategory> EventsCategory;
        IEnumerable<DraviTix.Core.Abstractions.Models.ISelectableFilterPlace> EventsRegion;

        /// <summary>
        /// Because this is async void, everything after the awaits runs only once both filter lists
        /// arrive, so until then the spinners have no adapters and the buttons have no handlers.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var service = MPDC.Container.MPDCContainer.Instance.Get<ICachedEventService>();
            EventsCategory = await service.GetCategoryFiltersAsync();
            EventsRegion = await service.GetPlaceFiltersAsync();

            Calendar.SelectionMode = MaterialCalendarView.SelectionModeMultiple;

            SearchBtn.Click += SearchBtn_Click;

            var categoryList = EventsCategory.Select(x => x.Title).ToList();
            // Position 0 is the "all" entry, so spinner position n is filter item n-1, and other
            // handlers treat position 0 as no filter.
            categoryList.Insert(0, Words.AllCategories);
            var categoryAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.adapter_spinner, categoryList);
            CategorySpinner.Adapter = categoryAdapter;

            var regionList = EventsRegion.Select(x => x.Title).ToList();
            regionList.Insert(0, Words.AllRegions);
            var regionAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.adapter_spinner, regionList);
            RegionSpinner.Adapter = regionAdapter;

            CategorySpinner.ItemSelected += Spinner_itemSelected;
            RegionSpinner.ItemSelected += Spinner_itemSelected;

            // Both images share one handler, which finds the spinner next to the image that was
            // tapped.
            CategoryButton.Click += CloseButton_Click;
            RegionButton.Click += CloseButton_Click;

            // This later setting replaces the multiple mode set above, so the calendar ends in
            // range mode.
            Calendar.SelectionMode = MaterialCalendarView.SelectionModeRange;
        }

        /// <summary>
        /// Builds a range from two taps: the first selected tap stores its day in previous, and the
        /// second selects every day between the two, inclusive, in either order. CalendarDay months
        /// are zero-based here, hence +1 going to DateTime and -1 coming back; taps on day 5 and
        /// then day 2 of one month select days 2, 3, 4 and 5.
        /// </summary>
        private void Calendar_DateChanged1(object sender, DateSelectedEventArgs e)
        {
            if (Calendar.SelectedDates.Contains(e.P1))
            {
                if (!firstClicked)
                    previous = new DateTime(e.P1.Year, e.P1.Month + 1, e.P1.Day);
                else
                {
                    var current = new DateTime(e.P1.Year, e.P1.Month + 1, e.P1.Day);
                    if (current > previous)
                        for (var date = previous; date <= current; date = date.AddDays(1))
                            Calendar.SetDateSelected(new CalendarDay(date.Year, date.Month - 1, date.Day), true);
                    else
                        for (var date = current; date <= previous; date = date.AddDays(1))
                            Calendar.SetDateSelected(new CalendarDay(date.Year, date.Month - 1, date.Day), true);
                }

                // Toggled only when the tapped day ends up selected, so deselecting a day does not
                // change the pairing.
                firstClicked = !firstClicked;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Month titles follow the current language, with the Russian set used for any language
            // other than English or Georgian.
            Calendar.SetTitleMonths(WordsOptions.Instance.CurrentLanguage == Language.English ? Months.Instance.EnglishAbbreviated.ToArray() :
                WordsOptions.Instance.CurrentLanguage == Language.Georgian ? Months.Instance.GeorgianAbbreviated.ToArray() : Months.Instance.RussianAbbreviated.ToArray());
            // Each label set starts on Sunday, with the same fallback as the month titles.
            var list = new List<string>();
            if (WordsOptions.Instance.CurrentLanguage == Language.English)
            {
                list.Add("Sun");
                list.Add("Mon");
                list.Add("Tue");
                list.Add("Wed");
                list.Add("Thu");
                list.Add("Fri");
                list.Add("Sat");
            }
            else if (WordsOptions.Instance.CurrentLanguage == Language.Georgian)
            {
                list.Add("კვი");
                list.Add("ორშ");
                list.Add("სამ");
                list.Add("ოთხ");
                list.Add("ხუთ");
                list.Add("პარ");
                list.Add("შაბ");
            }
            else
            {
                list.Add("вс");
                list.Add("пн");
                list.Add("вт");
                list.Add("ср");
                list.Add("чт");
                list.Add("пт");
                list.Add("сб");
            }

            Calendar.SetWeekDayLabels(list.ToArray());
            SearchBtn.Text = Words.Search;
            // Captions are set here rather than once, so they pick up the current language every
            // time the fragment resumes.
            View.FindViewById<TextView>(Resource.Id.fragEventsFilter_tv).Text = Words.EventsFilter;
            View.FindViewById<TextView>(Resource.Id.fragEventsFilter_categoryTextView).Text = Words.Categories;
            View.FindViewById<TextView>(Resource.Id.fragEventsFilter_regionTextView).Text = Words.Regions;
        }

        /// <summary>
        /// Unhooks before re-hooking so the long-click handler is never attached twice to the same
        /// day view.
        /// </summary>
        private void Calendar_MonthChanged(object sender, MonthChangedEventArgs e)
        {
            ClearLongClicks();
            InitializeLongClicks();
        }

        void ClearLongClicks()
        {
            // Walks the calendar's child at index 1, then each of that view's first three
            // children, and removes the handler from their children 7 through 48. This depends on
            // the calendar's internal view tree; if it differs, a cast yields null and GetChildAt
            // throws.
            var viewGroup = Calendar.GetChildAt(1) as ViewGroup;
            viewGroup = viewGroup.GetChildAt(0) as ViewGroup;
            for(int x = 7; x < 49; ++x)
            {
                viewGroup.GetChildAt(x).LongClick -= EventsFilterFragment_LongClick;
            }

            viewGroup = Calendar.GetChildAt(1) as ViewGroup;
            viewGroup = viewGroup.GetChildAt(1) as ViewGroup;
            for (int x = 7; x < 49; ++x)
            {
                viewGroup.GetChildAt(x).LongClick -= EventsFilterFragment_LongClick;
            }

            viewGroup = Calendar.GetChildAt(1) as ViewGroup;
            viewGroup = viewGroup.GetChildAt(2) as ViewGroup;
            for (int x = 7; x < 49; ++x)
            {
                viewGroup.GetChildAt(x).LongClick -= EventsFilterFragment_LongClick;
            }
        }

        /// <summary>
        /// Mirrors ClearLongClicks on the same children, making each one long-clickable and
        /// attaching the handler.
        /// </summary>
        void InitializeLongClicks()
        {
            ViewGroup viewGroup = (Calendar.GetChildAt(1) as ViewGroup).GetChildAt(0) as ViewGroup;
            for (int x = 7; x < 49; ++x)
            {
                viewGroup.GetChildAt(x).LongClickable = true;
                viewGroup.GetChildAt(x).LongClick += EventsFilterFragment_LongClick;
            }

            viewGroup = (Calendar.GetChildAt(1) as ViewGroup).GetChildAt(1) as ViewGroup;
            for (int x = 7; x < 49; ++x)
            {
                viewGroup.GetChildAt(x).LongClickable = true;
                viewGroup.GetChildAt(x).LongClick += EventsFilterFragment_LongClick;
            }

            viewGroup = (Calendar.GetChildAt(1) as ViewGroup).GetChildAt(2) as ViewGroup;
            for (int x = 7; x < 49; ++x)
            {
                viewGroup.GetChildAt(x).LongClickable = true;
                viewGroup.GetChildAt(x).LongClick += EventsFilterFragment_LongClick;
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // The image's parent LinearLayout is expected to hold the spinner at child 0; a chosen
            // filter is reset to "all", otherwise the dropdown is opened.
            var spinner = ((sender as ImageView).Parent as LinearLayout).GetChildAt(0) as Spinner;
            if(spinner.SelectedItemPosition > 0)
                spinner.SetSelection(0);
            else
                spinner.PerformClick();
        }

        /// <summary>
        /// Restyles the spinner's row: position 0 gives the bordered background, dark grey text and
        /// grey chevron, any other position the orange selected background, white text and the
        /// other chevron. The chevron is expected at child 1 of the same LinearLayout.
        /// </summary>
        private void Spinner_itemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (e.Position == 0)
            {
                ((sender as Spinner).Parent as LinearLayout).SetBackgroundResource(Resource.Drawable.border_item);
                // SelectedView is the spinner's displayed item view, cast to TextView, which
                // relies on the adapter_spinner layout.
                var o = (sender as Spinner).SelectedView as TextView;
                o.SetTextColor(Android.Graphics.Color.Rgb(52, 52, 52));
                ((((sender as Spinner).Parent as LinearLayout).GetChildAt(1)) as ImageView).SetImageResource(Resource.Drawable.ic_chevron_bottom_grey);
            }
            else
            {
                ((sender as Spinner).Parent as LinearLayout).SetBackgroundResource(Resource.Drawable.orange_button_selected);
                var o = (sender as Spinner).SelectedView as TextView;
                o.SetTextColor(Android.Graphics.Color.Rgb(255, 255, 255));
                ((((sender as Spinner).Parent as LinearLayout).GetChildAt(1)) as ImageView).SetImageResource(Resource.Drawable.ic_chevron_bottom);
            }
        }

        private void EventsFilterFragment_LongClick(object sender, EventArgs e)
        {
            // A long press sets isRange and then replays as an ordinary click on the DayView.
            isRange = true;
            (sender as MaterialCalendarLibrary.DayView).PerformClick();
        }

        private async void SearchBtn_Click(object sender, EventArgs e)
        {
            // Each selected CalendarDay becomes a DateTime with the month shifted by one, so month
            // 0 becomes January.
            var list = new List<DateTime?>();
            foreach (var calendarDay in Calendar.SelectedDates)
                list.Add(new DateTime(calendarDay.Year, calendarDay.Month + 1, calendarDay.Day));

            // Matches by the displayed title text and takes the first item with that title, so
            // duplicate titles resolve to the earliest item.
            var category = CategorySpinner.SelectedItemPosition == 0 ? null : EventsCategory.Where(x => x.Title == (CategorySpinner.SelectedView as TextView).Text).First();
            var regions = RegionSpinner.SelectedItemPosition == 0 ? null : EventsRegion.Where(x => x.Title == (RegionSpinner.SelectedView as TextView).Text).First();

            // The query below reads dates, category and region back from EventsFilterState rather
            // than from these locals, so how SaveState stores them decides which branch runs.
            DraviTix.Core.Helper.EventsFilterState.Instance.SaveState(category, regions, list);

            var service = MPDC.Container.MPDCContainer.Instance.Get<ICachedEventService>();
            List<DraviTix.Core.Abstractions.Models.IGroupedEvent> Events;
            // With no selected dates the search covers from now to one year ahead; otherwise it
            // uses exactly the selected dates.
            if (DraviTix.Core.Helper.EventsFilterState.Instance.SelectedDatesNotNull == null || DraviTix.Core.Helper.EventsFilterState.Instance.SelectedDatesNotNull.Count() == 0)
            {
                Events = (await service.GetGroupedEventsAsync(DateTime.Now, DateTime.Now.AddYears(1),
                    DraviTix.Core.Helper.EventsFilterState.Instance?.Category?.Id,
                    DraviTix.Core.Helper.EventsFilterState.Instance?.Regions?.Id)).ToList();
            }
            else
            {
                Events = (await service.GetGroupedEventsAsync(DraviTix.Core.Helper.EventsFilterState.Instance.SelectedDatesNotNull.ToArray(),
                DraviTix.Core.Helper.EventsFilterState.Instance?.Category?.Id,
                DraviTix.Core.Helper.EventsFilterState.Instance?.Regions?.Id)).ToList();
            }

            // A null or empty result only shows a toast and keeps the user on this screen.
            if (Events == null || Events.Count == 0)
            {
                Toast.MakeText(Context, DraviTix.Core.Translations.Words.NoEventsFound, ToastLength.Short).Show();
                return;
            }

            // Results travel to the next activity through this shared instance, not through the
            // intent.
            DraviTix.Droid.Information.Instance.FilteredEvents = Events;

            Intent intent = new Intent(Context, typeof(DraviTix.Droid.Activities.FilteredEventsActivity));
            // The same request code 776 is checked in OnActivityResult.
            StartActivityForResult(intent, 776);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // Any other request code or a result other than OK leaves this screen open.
            if(requestCode == 776 && resultCode == (int)Android.App.Result.Ok)
                Activity.Finish();
        }
    }
}

// Stands in for the Java classes com.dorberel.materialcalendarview.MaterialCalendarView, its month pages and DayView: the
// view (the bound peer) holds the top bar (child 0: previous, title, next) and the month pager (child 1), whose pages are the shown
// month and its neighbours, each with 7 week-day labels and 42 day views (six weeks from Sunday). Clicks on days select
// them as the selection mode says. The app sets no date or month listener: none is kept or called.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Device.Materialcalendarview
{
    using View = Android.Views.View;

    [JavaClass("com/dorberel/materialcalendarview/MaterialCalendarView")]
    internal sealed class MaterialCalendarView : JavaObject
    {
        const int SELECTION_MODE_SINGLE = 1, SELECTION_MODE_RANGE = 3;
        // The pager's months: January 1900 to December 2100.
        static readonly DateTime First = new DateTime(1900, 1, 1);
        const int Months = 201 * 12;

        readonly List<CalendarDay> selected = new List<CalendarDay>();
        int selectionMode = SELECTION_MODE_SINGLE, shown;
        object[] titleMonths, weekDayLabels;
        TextView title;
        ViewPager pager;

        public void init(Context context, IAttributeSet attrs)
        {
            var view = (ViewGroup)JNIEnv.GetObject(JNIEnv.ToHandle(this), typeof(ViewGroup));
            var bar = new LinearLayout(context);
            bar.AddView(Arrow(context, "mcv_arrow_previous", -1));
            bar.AddView(title = new TextView(context));
            bar.AddView(Arrow(context, "mcv_arrow_next", 1));
            view.AddView(bar);
            view.AddView(pager = new ViewPager(context) { Id = AppResources.ValueOf("Id", "mcv_pager") });
            pager.Adapter = new MonthPagerAdapter(this);
            pager.PageSelected += (s, e) => MonthShown(e.Position);
            pager.SetCurrentItem((DateTime.Today.Year - First.Year) * 12 + DateTime.Today.Month - 1, false);
        }

        ImageView Arrow(Context context, string id, int step)
        {
            var arrow = new ImageView(context) { Id = AppResources.ValueOf("Id", id) };
            arrow.Click += (s, e) => pager.SetCurrentItem(shown + step, true);
            return arrow;
        }

        internal static DateTime MonthAt(int position) => First.AddMonths(position);

        void MonthShown(int position)
        {
            shown = position;
            pager.Adapter.NotifyDataSetChanged();
            UpdateTitle();
        }

        void UpdateTitle()
        {
            var month = MonthAt(shown);
            title.Text = titleMonths != null ? titleMonths[month.Month - 1] + " " + month.Year : month.ToString("MMMM yyyy", CultureInfo.InvariantCulture);
        }

        // Labels are picked by weekday (label 0 is Sunday), whatever column the day has.
        internal string WeekDayLabel(DayOfWeek day)
            => weekDayLabels != null ? weekDayLabels[(int)day]?.ToString() : CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedDayNames[(int)day];

        public void setSelectionMode(int mode)
        {
            if (mode == selectionMode) return;
            selectionMode = mode;
            selected.Clear();
        }

        public List<object> getSelectedDates() => selected.OrderBy(d => d.Date).Cast<object>().ToList();

        internal bool IsSelected(CalendarDay day) => selected.Contains(day);

        public void setDateSelected(CalendarDay day, bool selected)
        {
            if (day == null) return;
            this.selected.Remove(day);
            if (selected) this.selected.Add(day);
        }

        public void setTitleMonths(object[] months)
        {
            titleMonths = months;
            UpdateTitle();
        }

        public void setWeekDayLabels(object[] labels)
        {
            weekDayLabels = labels;
            foreach (var page in pager.Children.OfType<MonthView>()) page.UpdateLabels();
        }

        // A tap on a day: single mode selects it alone; range mode (what the app's filter is in by the time it shows)
        // starts a range or, when one day is picked, selects every day from it to this one (tapping the picked day
        // again clears it). The app switches through multiple mode before it shows, so no tap sees it.
        internal void onDateClicked(CalendarDay day)
        {
            if (selectionMode == SELECTION_MODE_SINGLE)
            {
                selected.Clear();
                selected.Add(day);
                return;
            }
            if (selectionMode != SELECTION_MODE_RANGE) return;
            var start = selected.Count == 1 ? selected[0] : null;
            var was = selected.Contains(day);
            selected.Clear();
            if (start == null) selected.Add(day);
            else if (!was)
            {
                var (from, to) = start.Date < day.Date ? (start.Date, day.Date) : (day.Date, start.Date);
                for (var d = from; d <= to; d = d.AddDays(1)) selected.Add(new CalendarDay(d));
            }
        }

        // Keeps the shown month's page and its neighbours, in month order.
        sealed class MonthPagerAdapter : PagerAdapter
        {
            readonly MaterialCalendarView mcv;
            public MonthPagerAdapter(MaterialCalendarView mcv) => this.mcv = mcv;

            public override int Count => Months;
            public override bool IsViewFromObject(View view, Java.Lang.Object @object) => view == @object;
            public override int GetItemPosition(Java.Lang.Object @object) => Math.Abs(((MonthView)@object).Position - mcv.shown) <= 1 ? PositionUnchanged : PositionNone;

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                var page = new MonthView(container.Context, mcv, position);
                container.AddView(page, container.Children.OfType<MonthView>().Count(p => p.Position < position));
                return page;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => container.RemoveView((View)@object);
        }
    }

    // A month page (com.dorberel.materialcalendarview.MonthView): children 0-6 are the week-day labels, 7-48 the day
    // views of six weeks from the Sunday on or before the 1st; days of other months are hidden.
    internal sealed class MonthView : ViewGroup, View.IOnClickListener
    {
        readonly MaterialCalendarView mcv;
        internal readonly int Position;

        public MonthView(Context context, MaterialCalendarView mcv, int position) : base(context)
        {
            this.mcv = mcv;
            Position = position;
            for (var i = 0; i < 7; i++) AddView(new TextView(context));
            var month = MaterialCalendarView.MonthAt(position);
            var day = month.AddDays(-(int)month.DayOfWeek);
            for (var i = 0; i < 42; i++, day = day.AddDays(1))
            {
                var cell = DayView.Create(new CalendarDay(day));
                cell.Visibility = day.Month == month.Month ? ViewStates.Visible : ViewStates.Invisible;
                cell.SetOnClickListener(this);
                AddView(cell);
            }
            UpdateLabels();
        }

        internal void UpdateLabels()
        {
            for (var i = 0; i < 7; i++) ((TextView)Children[i]).Text = mcv.WeekDayLabel((DayOfWeek)i);
        }

        public void OnClick(View v) => mcv.onDateClicked(DayView.Of(v).getDate());

        // The labels on one line, then each shown day, the selected ones marked.
        protected internal override void Snapshot(List<Node> nodes, int depth)
        {
            if (Visibility != ViewStates.Visible) return;
            nodes.Add(new Node { Depth = depth, Type = nameof(MonthView), Text = string.Join(" ", Children.Take(7).Cast<TextView>().Select(t => t.Text)) });
            foreach (var cell in Children.Skip(7))
            {
                var at = nodes.Count;
                cell.Snapshot(nodes, depth + 1);
                if (mcv.IsSelected(DayView.Of(cell).getDate())) Node.Mark(nodes, at, "selected");
            }
        }
    }

    // The Java side of com.dorberel.materialcalendarview.DayView; its view is the bound DayView (a CheckedTextView).
    [JavaClass("com/dorberel/materialcalendarview/DayView")]
    internal sealed class DayView : JavaObject
    {
        CalendarDay date;

        public CalendarDay getDate() => date;
        public string getLabel() => date.getDay().ToString(CultureInfo.InvariantCulture);

        internal static DayView Of(View view) => (DayView)JNIEnv.ToJava(view.Handle);

        internal static TextView Create(CalendarDay day)
        {
            var java = new DayView { date = day };
            var view = (TextView)JNIEnv.GetObject(JNIEnv.ToHandle(java), typeof(CheckedTextView));
            view.Text = java.getLabel();
            return view;
        }
    }
}

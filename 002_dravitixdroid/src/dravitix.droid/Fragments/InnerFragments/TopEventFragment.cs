/*
 * Takes an IEvent in its constructor and fills the mapped views when the view is created; Clicked,
 * set by the host, is called with that event when the page is tapped, and does nothing when unset.
 */
using System;
using System.Linq;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.CustomViews;
using DraviTix.Droid.Extensions;

namespace DraviTix.Droid.Fragments.InnerFragments
{
    // A promoted event on the events tab's top pager: image, category, name and date.
    class TopEventFragment : BestBaseFragment
    {
        [MapControl(Resource.Id.topImage)]
        private MyImageViewAsync topImage;
        [MapControl(Resource.Id.topCategoryBack)]
        private FrameLayout topCategoryBack;
        [MapControl(Resource.Id.topCategoryTitle)]
        private TextView topCategoryTitle;
        [MapControl(Resource.Id.topName)]
        private TextView topName;
        [MapControl(Resource.Id.topDate)]
        private TextView topDate;

        private IEvent Event;

        public Action<IEvent> Clicked { get; set; }

        protected override int LayoutResource => Resource.Layout.itemTopEvent;

        public TopEventFragment(IEvent Event)
        {
            this.Event = Event;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            topImage.Url = Event.ImageUrl;
            topImage.LoadFromFileOrUrl(Event.ImageUrl);
            topName.Text = Event.Title;
            // Start date, else creation date; with neither, the date text keeps its layout value.
            // Otherwise it reads month name, a space, the day, a comma and the year with no space,
            // so day 5 gives "<name> 5,<year>".
            var date = Event.Dates.Started ?? Event.Dates.Created;
            if (date.HasValue)
                topDate.Text = Months.Instance.GetMonthName(date.Value.Month, true, WordsOptions.Instance.CurrentLanguage) + " " + date.Value.Day + "," + date.Value.Year;
            var category = Event.Categories?.FirstOrDefault();
            // Only the first category counts; with no category or no list, the colours for id 41
            // are used and the title reads Other.
            var colours = Categories.GetColours(category?.Id ?? 41);
            // Two colours, Item1 on the left fading into Item2 on the right.
            topCategoryBack.Background = new GradientDrawable(GradientDrawable.Orientation.LeftRight, new int[] { colours.Item1, colours.Item2 });
            topCategoryTitle.Text = category == null ? "Other" : category.Title;
            view.Click += (s, e) => Clicked?.Invoke(Event);
        }
    }
}

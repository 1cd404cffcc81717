/*
 * Shows an events screen with a swipeable pager of promoted events on top and four boxes below
 * that cycle through the remaining events. OnViewCreated splits the shared event list into
 * promoted and normal events, builds one page fragment per promoted event and a row of page dots.
 * OnResume shows or hides the four boxes by how many normal events exist and fills them through
 * SetNextNormals. When there are more than four normal events, a 5-second timer advances the boxes
 * by four events and the pager by one page on the UI thread. Each box's Tag holds the normalEvents
 * index that Normal_Clicked opens, and pause, stop and destroy stop the timer and detach the
 * handlers.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.CustomViews;
using DraviTix.Droid.Extensions;
using DraviTix.Droid.Fragments.InnerFragments;
using Object = Java.Lang.Object;
using Fragment = Android.Support.V4.App.Fragment;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using GC = System.GC;

namespace DraviTix.Droid.Fragments
{
    internal class EventsFragment : BestBaseFragment
    {
        protected override int LayoutResource { get; } = Resource.Layout.fragment_events;
        /// <summary>
        /// One TopEventFragment per promoted event, in list order, so a pager position equals an
        /// index into promotedEvents; it is cleared and rebuilt on every OnViewCreated.
        /// </summary>
        private List<Fragment> topFragments = new List<Fragment>();
        /// <summary>
        /// Each of the four boxes has a category background, category text, image, name and date
        /// view; UpdateBox receives one box's set of five.
        /// </summary>
        [MapControl(Resource.Id.eventsLeftUpperCategoryBackground)] private FrameLayout leftUpperCategoryBack;
        [MapControl(Resource.Id.eventsLeftUpperCategoryText)] private TextView leftUpperCategoryText;
        [MapControl(Resource.Id.eventsLeftUpperImage)] private MyImageViewAsync leftUpperImage;
        [MapControl(Resource.Id.eventsLeftUpperName)] private TextView leftUpperName;
        [MapControl(Resource.Id.eventsLeftUpperText)] private TextView leftUpperDate;
        [MapControl(Resource.Id.eventsLeftLowerCategoryBackground)] private FrameLayout leftLowerCategoryBack;
        [MapControl(Resource.Id.eventsLeftLowerCategoryText)] private TextView leftLowerCategoryText;
        [MapControl(Resource.Id.eventsLeftLowerImage)] private MyImageViewAsync leftLowerImage;
        [MapControl(Resource.Id.eventsLeftLowerName)] private TextView leftLowerName;
        [MapControl(Resource.Id.eventsLeftLowerText)] private TextView leftLowerDate;
        [MapControl(Resource.Id.roundedTopRightCategoryBackground)] private FrameLayout rightUpperCategoryBack;
        [MapControl(Resource.Id.roundedTopRightCategoryText)] private TextView rightUpperCategoryText;
        [MapControl(Resource.Id.roundedTopRightImage)] private MyImageViewAsync rightUpperImage;
        [MapControl(Resource.Id.roundedTopRightName)] private TextView rightUpperName;
        [MapControl(Resource.Id.roundedTopRightText)] private TextView rightUpperDate;
        [MapControl(Resource.Id.roundedBottomRightCategoryBackground)] private FrameLayout rightLowerCategoryBack;
        [MapControl(Resource.Id.roundedBottomRightCategoryText)] private TextView rightLowerCategoryText;
        [MapControl(Resource.Id.roundedBottomRightImage)] private MyImageViewAsync rightLowerImage;
        [MapControl(Resource.Id.roundedBottomRightName)] private TextView rightLowerName;
        [MapControl(Resource.Id.roundedBottomRightText)] private TextView rightLowerDate;
        [MapControl(Resource.Id.eventsTopPager)] private ViewPager topPager;
        /// <summary>
        /// A single overlay image that marks the current page; it is moved between dot frames, so a
        /// frame holds the plain dot at child 0 and, when current, the highlight at child 1.
        /// </summary>
        private ImageView HighlightDot;
        /// <summary>
        /// Events whose Promoted flag is false; the indexes stored in the box Tags point into this
        /// list.
        /// </summary>
        private List<IEvent> normalEvents;
        /// <summary>
        /// Promoted events, or the whole event list when none are promoted, so the pager shows
        /// every event rather than nothing in that case.
        /// </summary>
        private List<IEvent> promotedEvents;
        private Timer promotedTimer;
        /// <summary>
        /// Fires every 5000 ms, and its handler advances both the boxes and the pager.
        /// </summary>
        private Timer normalTimer;
        /// <summary>
        /// Position that SetNextTop shows next; TopPager_PageSelected overwrites it with the page
        /// the user swiped to, so automatic paging continues from there.
        /// </summary>
        private int promotedCount { get; set; }
        /// <summary>
        /// Index in normalEvents of the next event to place in a box; it wraps to 0 past the end of
        /// the list.
        /// </summary>
        private int normalCount;
        private bool promotedStarted;
        /// <summary>
        /// False until SetNextNormals finishes a first complete fill; it chooses between the
        /// first-fill path with early exits and the plain rotation path, and is cleared on pause,
        /// stop and destroy.
        /// </summary>
        private bool normalStarted;
        [MapControl(Resource.Id.eventsLeftUpperBackground)] private FrameLayout leftUpperFL;
        [MapControl(Resource.Id.roundedTopRightBackground)] private FrameLayout rightUpperFL;
        [MapControl(Resource.Id.roundedBottomRightBackground)] private FrameLayout rightLowerFL;
        [MapControl(Resource.Id.eventsLeftLowerBackground)] private FrameLayout leftLowerFL;
        private GradientDrawable gd;
        /// <summary>
        /// Caches one left-to-right gradient per colour pair from Categories.GetColours, so boxes
        /// of the same category reuse one drawable on every timer tick.
        /// </summary>
        private Dictionary<System.Tuple<Color, Color>, GradientDrawable> Drawables = new Dictionary<System.Tuple<Color, Color>, GradientDrawable>();
        /// <summary>
        /// Once true, a later OnViewCreated keeps the existing timers, timer handler and event
        /// lists instead of building new ones.
        /// </summary>
        private bool alreadyInitialized;
        /// <summary>
        /// Holds a leading Space, one frame per promoted event, then a trailing Space, so the dot
        /// for page p is child p + 1.
        /// </summary>
        LinearLayout DotsLayout;
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            normalCount = 0;
            // Cleared so the next OnResume does a full fill instead of only restarting the timer.
            alreadyInited = false;
            DotsLayout = View.FindViewById<LinearLayout>(Resource.Id.eventsDotLayout);
            try
            {
                if (!alreadyInitialized)
                {
                    // Each of the two timers gets its own interval, and only normalTimer is given
                    // an Elapsed handler.
                    promotedTimer = new Timer(7300);
                    normalTimer = new Timer(5000);
                    normalTimer.Elapsed += NormalTimer_Elapsed;
                    normalEvents = Information.Instance.events.Where(X => X.Promoted == false).ToList();
                    promotedEvents = Information.Instance.events.Where(x => x.Promoted == true).ToList();
                    if (promotedEvents == null || promotedEvents.Count == 0) promotedEvents = Information.Instance.events;
                }
            }
            catch (System.Exception)
            {
            }
            // A box gets a click handler only if an event exists for its position; boxes are
            // counted upper-left, upper-right, lower-left, lower-right, the order SetNextNormals
            // fills them. With two normal events only the two upper boxes are wired.
            int i = 0;
            if (i < normalEvents.Count)
                leftUpperFL.Click += Normal_Clicked;
            i++;
            if (i < normalEvents.Count)
                rightUpperFL.Click += Normal_Clicked;
            i++;
            if (i < normalEvents.Count)
                leftLowerFL.Click += Normal_Clicked;
            i++;
            if (i < normalEvents.Count)
                rightLowerFL.Click += Normal_Clicked;
            // Dots are built only for two or more promoted pages; with one page there is nothing
            // to indicate.
            if (promotedEvents.Count > 1)
            {
                HighlightDot = new ImageView(Context);
                // -1 is MATCH_PARENT, so the highlight covers the plain dot in the same frame.
                HighlightDot.LayoutParameters = new FrameLayout.LayoutParams(-1, -1);
                HighlightDot.SetImageResource(Resource.Drawable.NCCircleSelRecoloredOver);
                var leftSpace = new Space(Context);
                // Both spaces take weight 1, splitting the free width equally and centring the
                // dots between them.
                leftSpace.LayoutParameters = new LinearLayout.LayoutParams(-1, -1, 1);
                DotsLayout.AddView(leftSpace);
                for (int ix = 0; ix < promotedEvents.Count; ix++)
                {
                    var frame = new FrameLayout(Context);
                    // Each dot frame is 10 dp square; the padding values are raw pixels, not dp.
                    frame.LayoutParameters = new LinearLayout.LayoutParams(convertDpToPx(10), convertDpToPx(10));
                    frame.SetPadding(4, 4, 4, 8);
                    var dot = new ImageView(Context);
                    dot.LayoutParameters = new FrameLayout.LayoutParams(-1, -1);
                    dot.SetImageResource(Resource.Drawable.NCCircleSel);
                    frame.AddView(dot);
                    // The highlight starts on the first dot because the pager opens at page 0.
                    if (ix == 0)
                    {
                        frame.AddView(HighlightDot);
                    }
                    DotsLayout.AddView(frame);
                }
                var rightSpace = new Space(Context);
                rightSpace.LayoutParameters = new LinearLayout.LayoutParams(-1, -1, 1);
                DotsLayout.AddView(rightSpace);
            }
            topFragments.Clear();
            for (int i2 = 0; i2 < promotedEvents.Count; i2++)
            {
                // The page click shares normalAlreadyClicked with the boxes, so any one tap opens
                // at most one detail activity until OnResume clears the flag; the chosen event is
                // passed through Information.Instance.Event, not the intent.
                topFragments.Add(new TopEventFragment(promotedEvents[i2])
                {
                    Clicked = (e) =>
                    {
                        if (normalAlreadyClicked) return;
                        normalAlreadyClicked = true;
                        var intent = new Intent(Context, typeof(EventDetailActivity));
                        Information.Instance.Event = e;
                        StartActivity(intent);
                    }
                });
            }
            // The child fragment manager is used because the pages are nested inside this
            // fragment.
            topPager.Adapter = new TopEventPagerAdapter(ChildFragmentManager, topFragments);
            alreadyInitialized = true;
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            // Drops FFImageLoading's in-memory image cache, then forces a blocking collection of
            // all generations.
            FFImageLoading.ImageService.Instance.InvalidateMemoryCache();
            GC.Collect(GC.MaxGeneration, System.GCCollectionMode.Forced);
        }

        /// <summary>
        /// Separate from alreadyInitialized: OnViewCreated clears it and OnResume sets it after the
        /// first fill, so later resumes only restart the timer.
        /// </summary>
        bool alreadyInited;
        public override void OnResume()
        {
            base.OnResume();

            // Re-allows a tap after returning from the detail screen, and zeroes normalCount so
            // the next fill starts from the first normal event.
            normalAlreadyClicked = false;
            normalCount = 0;
            // Handlers from OnViewCreated or an earlier resume are removed before being re-added
            // below, leaving each box with one handler; each removal has its own try so one
            // failure does not skip the rest.
            try
            {
                leftUpperFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                rightUpperFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                leftLowerFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                rightLowerFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            // Boxes with no event are hidden. Example: three normal events hide only the
            // lower-right box; two also hide the lower-left box and its parent LinearLayout,
            // taking every view inside that layout out of the layout.
            int i = 0;
            if (i < normalEvents.Count)
                leftUpperFL.Click += Normal_Clicked;
            else
                leftUpperFL.Visibility = ViewStates.Gone;
            i++;
            if (i < normalEvents.Count)
                rightUpperFL.Click += Normal_Clicked;
            else
                rightUpperFL.Visibility = ViewStates.Gone;
            i++;
            if (i < normalEvents.Count)
                leftLowerFL.Click += Normal_Clicked;
            else
            {
                leftLowerFL.Visibility = ViewStates.Gone;
                (leftLowerFL.Parent as LinearLayout).Visibility = ViewStates.Gone;
            }

            i++;
            if (i < normalEvents.Count)
                rightLowerFL.Click += Normal_Clicked;
            else
                rightLowerFL.Visibility = ViewStates.Gone;
            // Attached here and detached in OnPause and OnStop, so page changes are tracked only
            // while the fragment is resumed.
            topPager.PageSelected += TopPager_PageSelected;
            // On a later resume the boxes are not refilled at once: OnPause cleared normalStarted
            // and normalCount is zero, so the next tick refills from index 0 through the
            // first-fill path of SetNextNormals.
            if (alreadyInited)
            {
                if (normalEvents.Count > 4)
                {
                    normalTimer.Start();
                }
                return;
            }
            alreadyInited = true;
            // First resume after the view was created fills the boxes; SetNextNormals starts the
            // timer itself when there are more than four events.
            SetNextNormals();
            alreadyInitialized = true;
        }

        /// <summary>
        /// Opens the event whose index SetNextNormals stored in the tapped FrameLayout's Tag.
        /// </summary>
        private void Normal_Clicked(object sender, System.EventArgs e)
        {
            if (normalAlreadyClicked) return;
            normalAlreadyClicked = true;
            var intent = new Intent(Context, typeof(EventDetailActivity));
            int item = (int)(sender as FrameLayout).Tag;
            Information.Instance.Event = normalEvents[item];
            StartActivity(intent);
        }
        bool normalAlreadyClicked;
        /// <summary>
        /// Last selected page, used to skip moving the highlight when the same page is reported
        /// again.
        /// </summary>
        int currentPosition;
        /// <summary>
        /// Moves the highlight by removing child 1 of its current frame and adding it to the frame
        /// at e.Position + 1, since child 0 of DotsLayout is the leading Space; selecting page 2
        /// moves it into child 3. Page 0 moves without the currentPosition check.
        /// </summary>
        private void TopPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            if (e.Position == 0)
            {
                (HighlightDot.Parent as FrameLayout).RemoveViewAt(1);
                (DotsLayout.GetChildAt(1) as FrameLayout).AddView(HighlightDot);

            }
            else
            {
                if (currentPosition != e.Position)
                {
                    (HighlightDot.Parent as FrameLayout).RemoveViewAt(1);
                    (DotsLayout.GetChildAt(e.Position + 1) as FrameLayout).AddView(HighlightDot);
                }
            }

            // After a swipe to page p the next tick calls SetCurrentItem(p) and stays there; the
            // tick after that moves on to p + 1.
            promotedCount = e.Position;
            currentPosition = e.Position;
        }

        public override void OnDestroy()
        {
            // Same teardown as OnDestroyView, each removal guarded so one failure does not skip
            // the others.
            normalTimer.Stop();
            promotedStarted = false;
            normalStarted = false;
            try
            {
                topPager.PageSelected -= TopPager_PageSelected;
            }
            catch (System.Exception) { }
            try
            {
                leftUpperFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                rightUpperFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                leftLowerFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                rightLowerFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            normalTimer.Stop();
            promotedStarted = false;
            normalStarted = false;
            try
            {
                topPager.PageSelected -= TopPager_PageSelected;
            }
            catch (System.Exception) { }
            try
            {
                leftUpperFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                rightUpperFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                leftLowerFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            try
            {
                rightLowerFL.Click -= Normal_Clicked;
            }
            catch (System.Exception) { }
            base.OnDestroyView();
        }

        private void NormalTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so both view updates are
            // posted to the UI thread, boxes first, then the pager.
            Activity.RunOnUiThread(() =>
            {
                SetNextNormals();
                SetNextTop();
            });
        }

        public override void OnStop()
        {
            base.OnStop();
            // Repeats the OnPause teardown without try guards around the removals.
            normalTimer.Stop();
            promotedStarted = false;
            normalStarted = false;
            topPager.PageSelected -= TopPager_PageSelected;
            leftUpperFL.Click -= Normal_Clicked;
            rightUpperFL.Click -= Normal_Clicked;
            leftLowerFL.Click -= Normal_Clicked;
            rightLowerFL.Click -= Normal_Clicked;
        }

        public override void OnPause()
        {
            base.OnPause();
            // Stopping here and clearing normalStarted means rotation resumes only through
            // OnResume, and the next fill takes the first-fill path.
            normalTimer.Stop();
            promotedStarted = false;
            normalStarted = false;
            topPager.PageSelected -= TopPager_PageSelected;
            leftUpperFL.Click -= Normal_Clicked;
            rightUpperFL.Click -= Normal_Clicked;
            leftLowerFL.Click -= Normal_Clicked;
            rightLowerFL.Click -= Normal_Clicked;
        }
        /// <summary>
        /// Wraps to 0 past the last page and passes the value before incrementing; with three
        /// promoted events successive calls show pages 0, 1, 2, 0 with smooth scrolling.
        /// </summary>
        private void SetNextTop()
        {
            if (promotedCount >= promotedEvents.Count)
            {
                promotedCount = 0;
            }
            topPager.SetCurrentItem(promotedCount++, true);
        }

        private void SetNextNormals()
        {
            System.Console.WriteLine("Called Event");
            // Rotation path: each box takes the index in normalCount as its Tag and content, then
            // the index advances with wrap. With six events and normalCount 4, the boxes show 4,
            // 5, 0, 1 and normalCount ends at 2.
            if (normalStarted)
            {
                leftUpperFL.Tag = normalCount;
                UpdateBox(leftUpperImage, leftUpperName, leftUpperDate, leftUpperCategoryBack, leftUpperCategoryText, normalEvents[normalCount]);
                normalCount++;
                if (normalCount >= normalEvents.Count)
                    normalCount = 0;

                rightUpperFL.Tag = normalCount;
                UpdateBox(rightUpperImage, rightUpperName, rightUpperDate, rightUpperCategoryBack, rightUpperCategoryText, normalEvents[normalCount]);
                normalCount++;
                if (normalCount >= normalEvents.Count)
                    normalCount = 0;

                leftLowerFL.Tag = normalCount;
                UpdateBox(leftLowerImage, leftLowerName, leftLowerDate, leftLowerCategoryBack, leftLowerCategoryText, normalEvents[normalCount]);
                normalCount++;
                if (normalCount >= normalEvents.Count)
                    normalCount = 0;

                rightLowerFL.Tag = normalCount;
                UpdateBox(rightLowerImage, rightLowerName, rightLowerDate, rightLowerCategoryBack, rightLowerCategoryText, normalEvents[normalCount]);
                normalCount++;
                if (normalCount >= normalEvents.Count)
                    normalCount = 0;
                return;
            }
            // First-fill path, used on the first resume and on the first tick after a pause; an
            // empty list leaves the boxes untouched.
            if (normalEvents == null || normalEvents.Count == 0)
            {
                return;
            }
            leftUpperFL.Tag = normalCount;
            UpdateBox(leftUpperImage, leftUpperName, leftUpperDate, leftUpperCategoryBack, leftUpperCategoryText, normalEvents[normalCount]);
            // With fewer than four events, filling stops once the last event is placed, so the
            // boxes OnResume hid get no repeats. With two events: upper-left gets 0, upper-right
            // 1, then 1 equals Count - 1 and the method returns with normalStarted still false and
            // no timer.
            if (normalCount == normalEvents.Count - 1 && normalEvents.Count < 4)
                return;
            normalCount++;
            rightUpperFL.Tag = normalCount;
            if (normalCount >= normalEvents.Count)
                normalCount = 0;
            UpdateBox(rightUpperImage, rightUpperName, rightUpperDate, rightUpperCategoryBack, rightUpperCategoryText, normalEvents[normalCount]);
            if (normalCount == normalEvents.Count - 1 && normalEvents.Count < 4)
                return;
            normalCount++;
            leftLowerFL.Tag = normalCount;
            if (normalCount >= normalEvents.Count)
                normalCount = 0;
            UpdateBox(leftLowerImage, leftLowerName, leftLowerDate, leftLowerCategoryBack, leftLowerCategoryText, normalEvents[normalCount]);
            if (normalCount == normalEvents.Count - 1 && normalEvents.Count < 4)
                return;
            normalCount++;
            rightLowerFL.Tag = normalCount;
            if (normalCount >= normalEvents.Count)
                normalCount = 0;
            UpdateBox(rightLowerImage, rightLowerName, rightLowerDate, rightLowerCategoryBack, rightLowerCategoryText, normalEvents[normalCount]);

            if (normalCount == normalEvents.Count - 1 && normalEvents.Count < 4)
                return;
            normalCount++;
            if (normalCount >= normalEvents.Count)
                normalCount = 0;
            // The timer runs only for more than four events; exactly four fit in the boxes, so
            // nothing rotates, though normalStarted is still set.
            if (!normalStarted)
            {
                if (normalEvents.Count > 4)
                {
                    normalTimer.Start();
                }
                normalStarted = true;
            }
        }

        private int convertDpToPx(int px)
        {
            // Multiplies by display density and rounds to nearest even on ties: 10 dp at density
            // 2.75 gives 27.5, rounded to 28 px.
            return (int)System.Math.Round(px * Context.Resources.DisplayMetrics.Density);
        }

        private void UpdateBox(MyImageViewAsync BackgroundImage, TextView Title, TextView Date, FrameLayout CategoryBackground, TextView CategoryText, IEvent Event)
        {
            // Child 1 of the image's parent frame gets black at alpha 76 of 255, about 30%
            // opacity, behind the box's text.
            try
            {
                (((BackgroundImage.Parent as FrameLayout).GetChildAt(1) as FrameLayout)).SetBackgroundColor(new Color(0, 0, 0, 76));
                BackgroundImage.Url = Event.ImageUrl;
                BackgroundImage.LoadFromFileOrUrl(Event.ImageUrl);
                Title.Text = Event.Title;
                // The date reads "<month name> <day>,<year>" from the start date, or from the
                // creation date when no start date is set.
                if (Event.Dates.Started.HasValue)
                {
                    Date.Text = Months.Instance.GetMonthName(Event.Dates.Started.Value.Month, true, WordsOptions.Instance.CurrentLanguage) + " " + Event.Dates.Started.Value.Day + "," + Event.Dates.Started.Value.Year;
                }
                else
                {
                    Date.Text = Months.Instance.GetMonthName(Event.Dates.Created.Value.Month, true, WordsOptions.Instance.CurrentLanguage) + " " + Event.Dates.Created.Value.Day + "," + Event.Dates.Created.Value.Year;
                }
                // The first category's id picks the gradient colours; with no categories the
                // colours for id 41 are used and the label reads "Other".
                if (Event.Categories == null || Event.Categories.Count() == 0)
                {

                    if (Drawables.TryGetValue(Categories.GetColours(41), out GradientDrawable d))
                    {
                        CategoryBackground.Background = d;
                    }
                    else
                    {
                        var colours = Categories.GetColours(41);
                        // Colour pairs are cast to int colour values for the gradient; the new
                        // drawable is stored, then read back for use.
                        Drawables.TryAdd(colours, new GradientDrawable(GradientDrawable.Orientation.LeftRight, new int[] { (int)colours.Item1, (int)colours.Item2 }));
                        Drawables.TryGetValue(colours, out GradientDrawable dd);
                        CategoryBackground.Background = dd;
                    }
                }
                else
                {
                    if (Drawables.TryGetValue(Categories.GetColours(Event.Categories.First().Id), out GradientDrawable d))
                    {
                        CategoryBackground.Background = d;
                    }
                    else
                    {
                        var colours = Categories.GetColours(Event.Categories.First().Id);
                        Drawables.TryAdd(colours, new GradientDrawable(GradientDrawable.Orientation.LeftRight, new int[] { (int)colours.Item1, (int)colours.Item2 }));
                        Drawables.TryGetValue(colours, out GradientDrawable dd);
                        CategoryBackground.Background = dd;
                    }
                }
                if (Event.Categories == null || Event.Categories.Count() == 0)
                {
                    CategoryText.Text = "Other";
                }
                else
                {
                    CategoryText.Text = Event.Categories.First().Title;
                }
                // Requests a new layout so the category label is measured again for its new text;
                // any exception in this method is swallowed, leaving the box partly updated.
                CategoryText.RequestLayout();
            }
            catch (System.Exception)
            {
            }
        }
    }
}

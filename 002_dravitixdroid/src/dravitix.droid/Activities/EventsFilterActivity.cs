/*
 * Hosts EventsFilterFragment in the calendar frame and hides the layout's filter button. Both back
 * routes finish without setting a result, so a caller waiting for one receives Result.Canceled,
 * Android's default.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Droid.Fragments;
using System;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "EventsFilterActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/AppTheme", ResizeableActivity = false)]
    class EventsFilterActivity : BestBaseActivity
    {
        #region Lifecycle
        protected override int LayoutResource => Resource.Layout.events_filter_fragment_container;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var fragment = new EventsFilterFragment();
            ChangeFragmentPage(fragment, Resource.Id.frame_container_calendar, false, false);

            var filterButton = FindViewById<ImageView>(Resource.Id.filter_btn);
            // Gone rather than Invisible, so the button leaves no empty space.
            filterButton.Visibility = Android.Views.ViewStates.Gone;

            var backBtn = FindViewById<ImageView>(Resource.Id.backBtnInner);
            backBtn.Click += EventsFilterActivity_Click;

        }

        private void EventsFilterActivity_Click(object sender, EventArgs e)
        {
            Finish();
        }

        public override void OnBackPressed()
        {
            Finish();
        }
        #endregion
    }
}

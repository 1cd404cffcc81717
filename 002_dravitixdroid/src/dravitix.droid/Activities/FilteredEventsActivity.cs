/*
 * Shows FilteredEventsFragment under a transparent toolbar, with two back controls that return
 * different results. backBtnFilteredEvents and system back clear the saved event filter state and
 * the shared FilteredEvents list, then return Result.Ok. back_btn leaves both untouched and
 * returns Result.Canceled.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Widget;
using DraviTix.Core.Helper;
using DraviTix.Droid.Fragments;
using Xamarin.Forms.Platform.Android;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "FilteredEventsActivity", MainLauncher = false, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/AppTheme", ResizeableActivity = false)]
    class FilteredEventsActivity : BestBaseActivity
    {

        protected override int LayoutResource => Resource.Layout.filtered_events_fragment_container;
        private FilteredEventsFragment fragment;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            fragment = new FilteredEventsFragment();
            ChangeFragmentPage(fragment, Resource.Id.filteredActivityBody, false, false);

            Android.Support.V7.Widget.Toolbar toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // Alpha 0 makes the background fully transparent; the white channels have no visible
            // effect.
            toolbar.SetBackgroundColor(Color.Argb(0, 255, 255, 255));
            var backBtn = FindViewById<ImageView>(Resource.Id.backBtnFilteredEvents);
            backBtn.Click += FilteredEventsActivity_Click;
            var backButton = FindViewById<ImageView>(Resource.Id.back_btn);
            backButton.Click += FilteredEventsActivity_Click1;
            // With the title hidden, only the layout's own views appear in the bar.
            SupportActionBar.SetDisplayShowTitleEnabled(false);
        }

        private void FilteredEventsActivity_Click1(object sender, System.EventArgs e)
        {
            var returnIntent = new Intent();
            // Filter state and FilteredEvents are kept on this route, so the caller still has
            // them.
            this.SetResult(Result.Canceled, returnIntent);
            this.Finish();
        }

        private void FilteredEventsActivity_Click(object sender, System.EventArgs e)
        {
            EventsFilterState.Instance.ClearFilterState();
            // Clear runs before the reference is nulled, so any other holder of the same list sees
            // it empty too; FilteredEvents must be non-null at this point.
            Information.Instance.FilteredEvents.Clear();
            Information.Instance.FilteredEvents = null;
            var returnIntent = new Intent();
            // This route and system back return Ok, while back_btn returns Canceled, so the caller
            // can tell a reset from a plain return.
            this.SetResult(Result.Ok, returnIntent);
            this.Finish();
        }
        public override void OnBackPressed()
        {
            EventsFilterState.Instance.ClearFilterState();
            Information.Instance.FilteredEvents.Clear();
            Information.Instance.FilteredEvents = null;
            var returnIntent = new Intent();
            this.SetResult(Result.Ok, returnIntent);
            this.Finish();
        }
    }
}

/*
 * Shows one event through EventDetailFragment, reading it from Information.Instance.Event at
 * creation, so the caller stores the event there before starting this activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "EventDetailActivity", MainLauncher = false, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/AppTheme", ResizeableActivity = false)]
    class EventDetailActivity : BestBaseActivity
    {
        IEvent Event;
        
        protected override int LayoutResource => Resource.Layout.activity_event_detail;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Event = Information.Instance.Event;
            // GoBack lets the fragment close the activity that hosts it.
            ChangeFragmentPage(new EventDetailFragment(Event){GoBack=()=> Finish()}, Resource.Id.event_detail_root, false,false);
        }
        public override void OnBackPressed()
        {
            Finish();
        }
    }
}

/*
 * Hosts ToStayFragmentDetail in toStayDetailFrame, off the back stack, and hands it GoBack so the
 * fragment itself can close this activity, as Back does.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "ToStayDetailActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, HardwareAccelerated = true, ResizeableActivity = false)]
    class ToStayDetailActivity : BestBaseActivity
    {
        protected override int LayoutResource => Resource.Layout.layoutToStayDetailPage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ChangeFragmentPage(new ToStayFragmentDetail { GoBack = () => Finish() }, Resource.Id.toStayDetailFrame, false, false);
        }

        public override void OnBackPressed()
        {
            // Back always closes the activity, whatever the fragment shows.
            Finish();
        }
    }
}

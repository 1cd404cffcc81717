/*
 * Shows ToStayFilterFragment in the filter layout, hides the filter button, and reports a canceled
 * result whenever it is left through back.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "ToStayFilterActivity", ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class ToStayFilterActivity : BestBaseActivity
    {
        public static int requestCode = 1237;
        protected override int LayoutResource => Resource.Layout.activity_filter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_placeholder, new ToStayFilterFragment()).Commit();

            // The back arrow goes through OnBackPressed, so it sets the same canceled result as
            // the system Back.
            FindViewById<ImageView>(Resource.Id.backBtnInner).Click += (s, e) => OnBackPressed();
            FindViewById<ImageView>(Resource.Id.filter_btn).Visibility = Android.Views.ViewStates.Gone;
        }

        public override void OnBackPressed()
        {
            // An empty Intent goes with Canceled, so the caller gets non-null data.
            SetResult(Result.Canceled, new Intent());
            Finish();
        }
    }
}

using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "OthersMapActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, HardwareAccelerated = true, ResizeableActivity = false)]
    class OthersMapActivity : BestBaseActivity
    {
        protected override int LayoutResource => Resource.Layout.catalogMapPage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ChangeFragmentPage(new OthersMapFragment(null, null), Resource.Id.frame_container, false, false);

            FindViewById<ImageView>(Resource.Id.backBtnInner).Click += (s, e) => Finish();
            FindViewById<ImageView>(Resource.Id.filter_btn).Visibility = Android.Views.ViewStates.Gone;
        }

        public override void OnBackPressed()
        {
            Finish();
        }
    }
}

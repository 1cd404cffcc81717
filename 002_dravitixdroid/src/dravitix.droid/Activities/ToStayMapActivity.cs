/*
 * Shows a map fragment in frame_container of the catalog map layout, hides the filter button, and
 * closes on the back arrow or Back. A subclass changes only which fragment appears, by overriding
 * MapFragment.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "ToStayMapActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, HardwareAccelerated = true, ResizeableActivity = false)]
    class ToStayMapActivity : BestBaseActivity
    {
        protected override int LayoutResource => Resource.Layout.catalogMapPage;

        // The map of the tab's places; OthersMapActivity shows its own.
        protected virtual Android.Support.V4.App.Fragment MapFragment => new ToStayMapFragment(null, null);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The virtual getter is read here, after the layout is set, so an override's fragment
            // lands in the container.
            ChangeFragmentPage(MapFragment, Resource.Id.frame_container, false, false);

            FindViewById<ImageView>(Resource.Id.backBtnInner).Click += (s, e) => Finish();
            FindViewById<ImageView>(Resource.Id.filter_btn).Visibility = Android.Views.ViewStates.Gone;
        }

        public override void OnBackPressed()
        {
            Finish();
        }
    }
}

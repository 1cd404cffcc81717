/*
 * Reuses ToStayMapActivity's layout, back arrow and back handling, and only swaps in an
 * OthersMapFragment as the map; the getter builds a fresh fragment on each read.
 */
using Android.App;
using Android.Content.PM;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "OthersMapActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, HardwareAccelerated = true, ResizeableActivity = false)]
    class OthersMapActivity : ToStayMapActivity
    {
        protected override Android.Support.V4.App.Fragment MapFragment => new OthersMapFragment(null, null);
    }
}

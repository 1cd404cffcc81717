/*
 * Hosts a new SearchFragment in searchFrame of the search layout; because the Replace runs on
 * every OnCreate, a recreated activity gets a fresh fragment in place of any restored one.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "SearchActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class SearchActivity : BestBaseActivity
    {
        protected override int LayoutResource => Resource.Layout.layoutSearchActivity;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ChangeFragmentPage(new SearchFragment(), Resource.Id.searchFrame);
        }
    }
}

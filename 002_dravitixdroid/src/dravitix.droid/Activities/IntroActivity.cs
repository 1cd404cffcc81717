/*
 * On first launch, records a flag in the default shared preferences and shows a four-page intro
 * pager with Previous/Next buttons and a row of indicator images. On later launches it forwards
 * straight to LoadingActivity. The field currentIndex is shared state: both button handlers and
 * the PageSelected handler read and update it, so the indicators and the button text follow
 * whichever page is showing. On the last page, Next reads "Done" and opens LoadingActivity.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Fragments;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "DraviTix",
              Theme = "@style/SplashTheme",
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
              MainLauncher = true,
              ResizeableActivity = false)]
    internal class IntroActivity : BestBaseActivity
    {
        protected override int LayoutResource { get; } = Resource.Layout.Intro;

        [Attributes.MapControl(Resource.Id.introPager)]
        private ViewPager introPager;
        [Attributes.MapControl(Resource.Id.previousBtn)]
        private Button previousBtn;
        [Attributes.MapControl(Resource.Id.nextBtn)]
        private Button nextBtn;
        [Attributes.MapControl(Resource.Id.indicatorLayout)]
        private LinearLayout indicatorLayout;

        private List<IntroFragment> fragments;
        private int currentIndex;
        private bool AlreadyClicked = false;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            // The flag is written before the intro is shown, so quitting partway through still
            // skips the intro on the next launch.
            if (prefs.GetBoolean("alreadyLaunched", false))
            {
                Intent intent = new Intent(this, typeof(LoadingActivity));
                // Passes the extras of the intent that launched this activity on to
                // LoadingActivity.
                intent.PutExtras(Intent);
                // Finishing removes this activity from the back stack, so Back from
                // LoadingActivity does not return here. OverridePendingTransition(0, 0) suppresses
                // the switch animation.
                this.Finish();
                this.StartActivity(intent);
                OverridePendingTransition(0, 0);
            }
            else
            {
                var editor = prefs.Edit();
                editor.PutBoolean("alreadyLaunched", true);
                editor.Apply();

                // List order is page order; with four pages the last index is 3, which the
                // handlers compare against through fragments.Count - 1.
                fragments = new List<IntroFragment>
                {
                    new IntroFragment(Resource.Layout.IntroFragment1),
                    new IntroFragment(Resource.Layout.IntroFragment2),
                    new IntroFragment(Resource.Layout.IntroFragment3),
                    new IntroFragment(Resource.Layout.IntroFragment)

                };
                // The pager opens on page 0, where there is nothing to go back to.
                previousBtn.Visibility = ViewStates.Invisible;
                introPager.Adapter = new IntroPagerAdapter(this.SupportFragmentManager, fragments.ToArray());
                introPager.PageSelected += IntroPager_PageSelected;
                nextBtn.Click += NextBtn_Click;
                previousBtn.Click += PreviousBtn_Click;

            }

        }

        private void PreviousBtn_Click(object sender, System.EventArgs e)
        {
            // Leaving the last page restores the "Next" label that PageSelected set to "Done".
            if(currentIndex == fragments.Count-1)
            {
                nextBtn.Text = "Next";
            }
            // Click handlers run on the UI thread, so this lambda runs at once and reads
            // currentIndex before the decrement. The old dot turns circle_blue and the new one
            // turns ic_sel_i.
            RunOnUiThread(() => (indicatorLayout.GetChildAt(currentIndex) as ImageView).SetImageResource(Resource.Drawable.circle_blue));
            currentIndex--;
            RunOnUiThread(() => (indicatorLayout.GetChildAt(currentIndex) as ImageView).SetImageResource(Resource.Drawable.ic_sel_i));

            // This raises PageSelected with a position equal to the already updated currentIndex,
            // so that handler skips the dots and only updates the buttons.
            introPager.SetCurrentItem(currentIndex,true);
        }

        private void NextBtn_Click(object sender, System.EventArgs e)
        {
            // Stops repeated taps on "Done" from starting LoadingActivity more than once.
            if (AlreadyClicked) return;
            if (currentIndex == fragments.Count - 1)
            {
                AlreadyClicked = true;
                Intent intent = new Intent(this, typeof(LoadingActivity));
                this.Finish();
                this.StartActivity(intent);
            }
            else
            {
                RunOnUiThread(() => (indicatorLayout.GetChildAt(currentIndex) as ImageView).SetImageResource(Resource.Drawable.circle_blue));
                currentIndex++;
                RunOnUiThread(() => (indicatorLayout.GetChildAt(currentIndex) as ImageView).SetImageResource(Resource.Drawable.ic_sel_i));

                introPager.SetCurrentItem(currentIndex,true);
            }
        }

        private void IntroPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            // Swipes arrive here while currentIndex still holds the old page. For a swipe from 1
            // to 2, dot 1 becomes circle_blue and dot 2 becomes ic_sel_i.
            if (currentIndex < e.Position)
            {
                RunOnUiThread(() =>
                {
                    (indicatorLayout.GetChildAt(currentIndex) as ImageView).SetImageResource(Resource.Drawable.circle_blue);
                    (indicatorLayout.GetChildAt(e.Position) as ImageView).SetImageResource(Resource.Drawable.ic_sel_i);
                });
            }
            else if (currentIndex > e.Position)
            {
                RunOnUiThread(() =>
                {
                    (indicatorLayout.GetChildAt(currentIndex) as ImageView).SetImageResource(Resource.Drawable.circle_blue);
                    (indicatorLayout.GetChildAt(e.Position) as ImageView).SetImageResource(Resource.Drawable.ic_sel_i);
                });
            }
            // Reached for both swipes and button-driven changes; this keeps currentIndex equal to
            // the pager's page.
            currentIndex = e.Position;
            if (currentIndex == 0)
            {
                previousBtn.Visibility = ViewStates.Invisible;
                nextBtn.Text = "Next";
            }
            else if (currentIndex > 0 && currentIndex < fragments.Count - 1)
            {
                previousBtn.Visibility = ViewStates.Visible;
                nextBtn.Text = "Next";
            }
            else
            {
                // Only the last page reaches here, so the button now finishes the intro.
                nextBtn.Text = "Done";
            }
        }


    }


}

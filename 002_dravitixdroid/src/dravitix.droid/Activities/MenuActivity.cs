/*
 * Hosts the menu fragment and tells MainActivity how the menu closed. A normal close, from the
 * fragment's callback or from the back button, returns Result.Ok and slides out. A language change
 * returns Result.Canceled, which MainActivity treats under request code 125 as the signal to
 * restart through LoadingActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Fragments;
using DraviTix.Core.Models;
using Android.Content.PM;
using DraviTix.Core;
using Android.Support.V4.App;


namespace DraviTix.Droid.Activities
{
    [Activity(Label = "MenuActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ResizeableActivity = false)]
    class MenuActivity : BestBaseActivity
    {
        protected override int LayoutResource => Resource.Layout.activity_menu;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SupportFragmentManager.BeginTransaction()
                                  .Replace(Resource.Id.mainFragmentPlaceholder, new MenuFragment()
                                   {
                                       FinishActivity = () =>
                                       {
                                           var intent = new Intent();
                                           SetResult(Result.Ok, intent);

                                           Finish();
                                           // Applied after Finish so it sets the exit animation,
                                           // the mirror of the slide used when MainActivity opened
                                           // the menu.
                                           OverridePendingTransition(Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left);

                                       }, LanguageChanged = FinishActivityForLanguageChange
                                   })
                                  .Commit();
        }
        /// <summary>
        /// Canceled is reserved for language changes. Returning it on any other exit would make
        /// MainActivity restart the app.
        /// </summary>
        private void FinishActivityForLanguageChange()
        {
            var intent = new Intent();
            SetResult(Result.Canceled, intent);

            Finish();
            OverridePendingTransition(Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left);

        }

        /// <summary>
        /// Back is treated like a normal close, so it returns Ok and never triggers the restart.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent();
            SetResult(Result.Ok, intent);

            Finish();
            OverridePendingTransition(Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left);

        }

    }
}

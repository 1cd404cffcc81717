/*
 * Hosts a Xamarin.Forms page inside a fragment and turns its two detail callbacks into launches of
 * PostDetailActivity. One callback passes a link through intent extras. The other stores the
 * chosen tour on the shared Information instance before launching. Both callbacks share one flag,
 * so only one launch gets through until the activity resumes again.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Pages;
using Xamarin.Forms.Platform.Android;

namespace DraviTix.Droid.Activities
{

    [Activity(Label = "HowToGetActivity", ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class HowToGetActivity : BestBaseActivity
    {


        /// <summary>
        /// Set by the first detail tap so that repeated taps can't start several detail screens.
        /// Cleared again in OnResume.
        /// </summary>
        bool alreadyClicked;


        protected override int LayoutResource {
            get {
                return Resource.Layout.previous_tours;
            }
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A missing extra reads as false, and the value is passed straight to the page.
            var isTopFatcs = Intent.GetBooleanExtra("isTopFacts", false);

            var page = new HowToGetPage(isTopFatcs);

            page.GoToDetail = (e) =>
            {

                if (alreadyClicked)
                    return;

                alreadyClicked = true;

                Intent intent = new Intent(this, typeof(PostDetailActivity));
                intent.PutExtra("Link", e);
                intent.PutExtra("Type", true);
                StartActivity(intent);
            };

            page.PreGoToDetail = (e) =>
            {
                if(alreadyClicked)
                    return;

                alreadyClicked = true;

                // Here the detail data travels through the singleton rather than the intent, so it
                // is assigned before StartActivity runs.
                Information.Instance.SelectedTour = e;
                Intent intent = new Intent(this, typeof(PostDetailActivity));
                StartActivity(intent);
            };

            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.content_frame, page.CreateSupportFragment(this));
			transaction.AddToBackStack(null);
            transaction.Commit();

            FindViewById<ImageView>(Resource.Id.back).Click += BackButton_Click;
        }

        protected override void OnResume()
        {
            base.OnResume();
            alreadyClicked = false;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Closes the activity outright instead of popping the fragment transaction added in
        /// OnCreate.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }
    }
}

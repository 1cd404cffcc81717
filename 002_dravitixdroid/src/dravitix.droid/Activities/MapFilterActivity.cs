/*
 * Shows the facility filter fragment in the shared filters layout, with the share button hidden.
 * The close button and the system back both return Result.Canceled with an empty intent before
 * finishing. A caller waiting on the result therefore sees the same outcome either way, with no
 * filter data carried in the intent.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using DraviTix.Droid.Attributes;
using AImageView = Android.Widget.ImageView;
using DraviTix.Droid.Fragments;
using Android.Content;
using Android.Views;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "MapFilterActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ResizeableActivity = false)]
    class MapFilterActivity : BestBaseActivity
    {
        [MapControl(Resource.Id.fragmentPlaceholder)]
        private Android.Widget.FrameLayout fragmentPlaceholder;
        /// <summary>
        /// Request code value published for callers that start this screen for a result.
        /// </summary>
        public static int requestCode = 1239;

        protected override int LayoutResource => Resource.Layout.activity_filters;

        protected override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);

            // Replace swaps out whatever the placeholder holds, rather than adding another
            // fragment on top.
            SupportFragmentManager.BeginTransaction()
                        .Replace(Resource.Id.fragmentPlaceholder, new FacilityFilterFragment())
                        .Commit();

            this.FindViewById<AImageView>(Resource.Id.eventHeaderCloseButton).Click += BackButton_Click;
            this.FindViewById<AImageView>(Resource.Id.eventHeaderShareButton).Visibility = ViewStates.Gone;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            var intent = new Intent();
            SetResult(Result.Canceled, intent);

            Finish();
        }

        public override void OnBackPressed()
        {
            var intent = new Intent();
            SetResult(Result.Canceled, intent);

            Finish();
        }
    }
}

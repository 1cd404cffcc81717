/*
 * Hosts FoodsFilterFragment, launched under the static requestCode 1235, and hides the layout's
 * filter button. Both back routes return Result.Canceled with an empty intent before finishing.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Core;
using DraviTix.Droid.Fragments;
using System;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "FoodsFilterActivity", ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class FoodsFilterActivity : BestBaseActivity
    {
        #region Fields
        /// <summary>
        /// Static and public so a launching activity can pass it and match it in its result
        /// handler.
        /// </summary>
        public static int requestCode = 1235;
        protected override int LayoutResource => Resource.Layout.activity_filter;
        [Attributes.MapControl(Resource.Id.fragment_placeholder)]
        FrameLayout fragmentPlaceholder;
        #endregion
        #region Lifecycle
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The fragment goes straight into fragment_placeholder, the same view the MapControl
            // field is bound to.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_placeholder, new FoodsFilterFragment()).Commit();

            var backBtn = FindViewById<ImageView>(Resource.Id.backBtnInner);
            backBtn.Click += BackButton_Click;

            var filterButton = FindViewById<ImageView>(Resource.Id.filter_btn);
            filterButton.Visibility = Android.Views.ViewStates.Gone;


        }
        private void BackButton_Click(object sender, EventArgs e)
        {
            var returnIntent = new Intent();
            // SetResult has to come before Finish for the caller to receive it.
            SetResult(Result.Canceled, returnIntent);
            Finish();
        }

        public override void OnBackPressed()
        {
            var returnIntent = new Intent();
            SetResult(Result.Canceled, returnIntent);

            Finish();
        }
        #endregion
    }
}

/*
 * Hosts ContactFragment in the contact container layout and hides the layout's filter button. Both
 * back actions just finish without setting a result.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Fragments;
using System;
using static Android.Support.V4.App.ActivityCompat;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "ContactActivity", ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class ContactActivity : BestBaseActivity
    {
        protected override int LayoutResource => Resource.Layout.contact_fragment_container;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ChangeFragmentPage(new ContactFragment(), Resource.Id.mapAccount, false, false);

            var backBtn = FindViewById<ImageView>(Resource.Id.backBtnInner);
            backBtn.Click += BackButton_Click;

            var filterButton = FindViewById<ImageView>(Resource.Id.filterbtnWholeMap);
            // Gone rather than Invisible, so the hidden button takes no space in the layout.
            filterButton.Visibility = Android.Views.ViewStates.Gone;

        }

        /// <summary>
        /// The caller receives Result.Canceled, Android's default when no result is set.
        /// </summary>
        private void BackButton_Click(object sender, EventArgs e)
        {
            Finish();
        }
        public override void OnBackPressed()
        {
            Finish();
        }
    }
}

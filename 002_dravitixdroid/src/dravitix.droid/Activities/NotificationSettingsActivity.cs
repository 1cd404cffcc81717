/*
 * Shows the notification choice page in a fragment and wires its Subscribe and UnSubscribe
 * callbacks to Firebase Cloud Messaging topic calls. Each call is posted to the UI thread. Any
 * exception it throws is caught and dropped, so the page's callback gets no result either way.
 */
using System;
using Android.App;
using DraviTix.Core.Pages;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Firebase.Messaging;
using Android.Support.V4.App;

namespace DraviTix.Droid.Activities
{

    [Activity(Label = "NotificationSettingsActivity", ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class NotificationSettingsActivity : BestBaseActivity
    {

        /// <summary>
        /// Created when the activity object is constructed, before OnCreate assigns its callbacks.
        /// </summary>
        NotificationChoicePage page = new NotificationChoicePage();

        protected override int LayoutResource {
            get {
                return Resource.Layout.previous_tours;
            }
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The callback argument is used unchanged as the topic name.
            page.Subscribe = (e) =>
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        FirebaseMessaging.Instance.SubscribeToTopic(e);
                    }
                    catch(Exception)
                    {

                    }
                });

            };

            page.UnSubscribe = (e) =>
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        FirebaseMessaging.Instance.UnsubscribeFromTopic(e);
                    }
                    catch (Exception)
                    {

                    }
                });
            };


            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.content_frame, page.CreateSupportFragment(this));
            transaction.AddToBackStack(null);
            transaction.Commit();

            // Depends on the layout from LayoutResource containing a back view. If it doesn't,
            // FindViewById returns null and this line throws.
            FindViewById<ImageView>(Resource.Id.back).Click += BackButton_Click;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Back finishes the activity rather than popping the back-stack entry added above.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }
    }
}

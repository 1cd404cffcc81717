/*
 * Shows a Xamarin.Forms news list embedded as a support fragment, and opens posts or search from
 * it. The list source is chosen once at creation from BlogFragment.IsWorldAboutUsSelected: the
 * about-us collection when it is set, otherwise the latest news. Selecting an item copies its
 * content into Information.Instance.SelectedTour and starts PostDetailActivity. The search button
 * starts SearchActivity, guarded by alreadyClicked until OnResume clears it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using DraviTix.Droid.Fragments;
using DraviTix.Droid.Attributes;
using AWidget = Android.Widget;
using Android.Preferences;
using MPDC.Container;
using DraviTix.Core.Abstractions.Services;
using Android.Support.V7.Widget;
using DraviTix.Core.Abstractions.Models;
using System.Linq;
using DraviTix.Core.Models;
using DraviTix.Core.Pages;
using Newtonsoft.Json;
using Xamarin.Forms.Platform.Android;
using DraviTix.Core.Translations;
using DraviTix.Core;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "NewsActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class NewsActivity : BestBaseActivity
    {
        [MapControl(Resource.Id.newsFragmentPlaceholder)]
        private AWidget.FrameLayout newsFragmentPlaceholder;
        private bool alreadyClicked;

        protected override int LayoutResource => Resource.Layout.activity_news;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // ToList copies the shared collection into a new list, so later changes to it do not
            // reach this page.
            NewsPage newsPageFragment = new NewsPage ( (BlogFragment.IsWorldAboutUsSelected ? Information.Instance.AboutUsCollection.ToList() : Information.Instance.LatestNewsCollection.ToList() ));
            newsPageFragment.ItemSelected += NewsPageFragment_ItemSelected;

            // The "newsTag" tag identifies the embedded Forms fragment inside the fragment
            // manager.
            SupportFragmentManager.BeginTransaction()
                                  .Replace(Resource.Id.newsFragmentPlaceholder, newsPageFragment.CreateSupportFragment(this), "newsTag")
                                  .Commit();

            newsPageFragment.BackButtonClick += NewsPageFragment_BackButtonClick;
            newsPageFragment.SearchButtonClick += NewsPageFragment_SearchButtonClick;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Re-enables the search button after returning from SearchActivity.
            alreadyClicked = false;
        }
        private void NewsPageFragment_SearchButtonClick(object sender, EventArgs e)
        {
            if (alreadyClicked)
                return;

            alreadyClicked = true;
            var intent = new Intent(this, typeof(SearchActivity));
            StartActivity(
                    intent
                    );
        }
        /// <summary>
        /// Back and the page's own back button both just finish and return to the previous screen.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

        private void NewsPageFragment_BackButtonClick(object sender, EventArgs e)
        {
            Finish();
        }

        private void NewsPageFragment_ItemSelected(object sender, INews e)
        {
            // Blocks only when offline and the app did not first load offline. After an offline
            // first load, posts open from their copied content even without a connection.
            if(!AppCore.IsFirstLoadedWithoutInternet && !Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                AWidget.Toast.MakeText(this, Words.NoInternetException, AWidget.ToastLength.Short).Show();
                return;
            }
            var intent = new Intent(this, typeof(PostDetailActivity));
            // The detail screen gets the item's title, body and image through the shared
            // SelectedTour, with no Link extra. The item's URL is passed only as linkToShare.
            Information.Instance.SelectedTour = new Tour()
            {                                 
                Body = e.Content,
                ImageUrl = e.ImageUrl,
                Title = e.Title
            } ;         
            intent.PutExtra("Type", true);
            intent.PutExtra("linkToShare", e.URL);
            StartActivity(intent);
        }

    }
}

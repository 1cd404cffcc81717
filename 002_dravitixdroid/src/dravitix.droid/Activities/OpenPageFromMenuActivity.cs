/*
 * Routes a menu selection, given by the MenuTag and Url extras, to the screen that shows it. With
 * no URL, three tags forward to HowToGetActivity or AccountActivity and close this screen. The
 * about tag instead embeds AboutAdjaraPage here and keeps the screen open. Any other tag opens
 * PostDetailActivity, built from locally stored content when offline and from the URL otherwise.
 * Any exception during routing just closes the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AWidget = Android.Widget;
using DraviTix.Droid.Attributes;
using DraviTix.Core.Abstractions.Models;
using Newtonsoft.Json;
using DraviTix.Core.Models;
using MPDC.Container;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Pages;
using DraviTix.Core.Abstractions;
using DraviTix.Droid.Fragments;
using Xamarin.Forms.Platform.Android;
using DraviTix.Core;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "EventDetailActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ResizeableActivity = false)]

    class OpenPageFromMenuActivity : BestBaseActivity
    {
        [MapControl(Resource.Id.eventHeaderCloseButton)]
        AWidget.ImageView toolbarBackButton;
        protected override int LayoutResource => Resource.Layout.activity_from_menu;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Mainly matters for the embedded about page, since every other branch finishes this
            // screen at once.
            toolbarBackButton.Click += (s, e) => {
                Finish();
            };

            var tag = Intent.GetStringExtra("MenuTag");
            var url = Intent.GetStringExtra("Url");
            

            try
            {
                // TopFactsTag reuses HowToGetActivity with isTopFacts set. This test uses
                // IsNullOrEmpty, so a whitespace-only Url skips it, while the branches below
                // accept whitespace.
                if (string.IsNullOrEmpty(url) && tag == "TopFactsTag")
                {
                    var intent = new Intent(this, typeof(HowToGetActivity));
                    intent.PutExtra("isTopFacts", true);
                    // Finishing before StartActivity still launches the next screen. It only
                    // removes this one from the back stack, so back from the new screen does not
                    // land here.
                    Finish();
                    this.StartActivity(intent);
                    return;
                }
                else if (string.IsNullOrWhiteSpace(url) && tag == "howToGetTag")
                {
                    var intent = new Intent(this, typeof(HowToGetActivity));
                    Finish();
                    this.StartActivity(intent);
                    return;
                }
                else if (string.IsNullOrWhiteSpace(url) && tag == "myAccountTag")
                {
                    var intent = new Intent(this, typeof(AccountActivity));
                    Finish();
                    this.StartActivity(intent);
                    return;
                }
                else if(string.IsNullOrWhiteSpace(url) && tag == "aboutAdjaraTag")
                {
                    // The Forms page is converted into a support fragment placed in
                    // eventTextPlaceholder, and its destination taps are routed to
                    // AboutAdjaraPage_DestinationClick.
                    var aboutAdjaraPage = new DraviTix.Core.Pages.AboutAdjaraPage();
                    aboutAdjaraPage.DestinationClick += AboutAdjaraPage_DestinationClick;
                    SupportFragmentManager.BeginTransaction()
                                  .Replace(Resource.Id.eventTextPlaceholder, aboutAdjaraPage.CreateSupportFragment(this))
                                  .Commit();
                }
                else if (AppCore.IsFirstLoadedWithoutInternet || !Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    IWebPost ipost = MPDCContainer.Instance.Get<IStaticMenuItemService>().GetStaticMenuItem(tag);
                    var intent = new Intent(this, typeof(PostDetailActivity));
                    ITour iTour = new Tour() { Body = ipost.Body, ImageUrl = ipost.ImageUrl, Title = ipost.Title };
                    Information.Instance.SelectedTour = iTour;
                    intent.PutExtra("linkToShare", url);
                    Finish();
                    this.StartActivity(intent);
                }
                else
                {
                    // Online path: the same URL is passed as Link for loading and as linkToShare
                    // for sharing.
                    var intent = new Intent(this, typeof(PostDetailActivity));
                    intent.PutExtra("linkToShare", url);
                    intent.PutExtra("Link", url);
                    Finish();
                    this.StartActivity(intent);
                }                
            }
            catch (Exception)
            {
                Finish();
            }
        }

        /// <summary>
        /// The selected reason is passed whole as JSON in the reasonsUrl extra. This activity stays
        /// open underneath the detail screen.
        /// </summary>
        private void AboutAdjaraPage_DestinationClick( object sender, IReason e)
        {
            var intent = new Intent(this, typeof(PostDetailActivity));
            var ireason = JsonConvert.SerializeObject(e);
            intent?.PutExtra("reasonsUrl", ireason);
            StartActivity(intent);
        }

    }
}

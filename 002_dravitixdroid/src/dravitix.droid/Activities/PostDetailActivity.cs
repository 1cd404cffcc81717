/*
 * Shows one post by hosting a Xamarin.Forms page as a support fragment in postBody, with a back
 * button that closes the activity and a share button. The intent extras pick which page is built;
 * the share link is read separately, so any of the three pages can carry it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Models;
using DraviTix.Core.Pages;
using DraviTix.Core.Services;
using DraviTix.Droid.Attributes;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "PostDetailActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class PostDetailActivity : BestBaseActivity
    {
        [MapControl(Resource.Id.backButton)]
        ImageView backButton;
        [MapControl(Resource.Id.shareBtn)]
        ImageView shareButton;

        protected override int LayoutResource => Resource.Layout.activityPostPage;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var reason = Intent.GetStringExtra("reasonsUrl");
            var link = Intent.GetStringExtra("Link");
            var linkToShare = Intent.GetStringExtra("linkToShare");

            ContentPage page;
            // The order sets precedence: a non-empty reasonsUrl wins even if Link is also set, and
            // it must hold a JSON Reason.
            if (!string.IsNullOrEmpty(reason))
            {
                page = new ReasonDetailPage(JsonConvert.DeserializeObject<Reason>(reason));
            }
            else if (!string.IsNullOrEmpty(link))
            {
                // The Type extra picks news when true, normal when false or missing.
                page = new PostPage(link, Intent.GetBooleanExtra("Type", false) ? TypeOfPost.news : TypeOfPost.normal);
            }
            else
            {
                // With neither extra, the page is built from the tour stored in
                // Information.Instance.
                var tour = Information.Instance.SelectedTour;
                page = new PostPage(new WebPostSlider { Title = tour.Title, Body = tour.Body, ImageUrl = tour.ImageUrl, ImageUrls = tour.ImageUrls });
            }
            ChangeFragmentPage(page.CreateSupportFragment(this), Resource.Id.postBody);

            backButton.Click += (s, e) => Finish();
            // The share button shows only when linkToShare is non-empty; a tap sends that link as
            // plain text.
            shareButton.Visibility = string.IsNullOrEmpty(linkToShare) ? ViewStates.Gone : ViewStates.Visible;
            shareButton.Click += (s, e) =>
            {
                Intent share = new Intent();
                share.SetAction(Intent.ActionSend);
                share.PutExtra(Intent.ExtraText, linkToShare);
                share.SetType("text/plain");
                StartActivity(share);
            };
        }
    }
}

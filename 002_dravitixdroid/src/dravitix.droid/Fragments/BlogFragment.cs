/*
 * Fills the blog tab from the two news sequences that LoadingActivity stored in Information. It
 * sets both headings, shows the first item of each sequence on its card, and on a tap records
 * which card was picked in the static IsWorldAboutUsSelected before starting NewsActivity. The
 * intent carries no extras, so the flag has to be set before OpenNewsPage runs.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.CustomViews;
using DraviTix.Droid.Extensions;

namespace DraviTix.Droid.Fragments
{
    // The blog tab: the first of "world about us" and of the latest news; each opens NewsActivity with its list.
    class BlogFragment : BestBaseFragment
    {
        /// <summary>
        /// Static, so the value stays after this fragment is gone; each tap sets it before the
        /// activity starts.
        /// </summary>
        public static bool IsWorldAboutUsSelected { get; set; }

        /// <summary>
        /// Each MapControl attribute names the layout id for its field; OnViewCreated reads these
        /// fields after base.OnViewCreated, so they must be bound by then.
        /// </summary>
        [MapControl(Resource.Id.aboutUsLayout)]
        private LinearLayout aboutUsLayout;
        [MapControl(Resource.Id.aboutUsTextView)]
        private TextView aboutUsTextView;
        [MapControl(Resource.Id.aboutUsImage)]
        private MyImageViewAsync aboutUsImage;
        [MapControl(Resource.Id.aboutUsTitleTextView)]
        private TextView aboutUsTitleTextView;
        [MapControl(Resource.Id.aboutUsDescriptionTextView)]
        private TextView aboutUsDescriptionTextView;
        [MapControl(Resource.Id.newsLayout)]
        private LinearLayout newsLayout;
        [MapControl(Resource.Id.newsTextView)]
        private TextView newsTextView;
        [MapControl(Resource.Id.latestNewsImage)]
        private MyImageViewAsync latestNewsImage;
        [MapControl(Resource.Id.newsTitleTextView)]
        private TextView newsTitleTextView;
        [MapControl(Resource.Id.newsDescriptionTextView)]
        private TextView newsDescriptionTextView;

        protected override int LayoutResource => Resource.Layout.layoutBlog;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            aboutUsTextView.Text = Words.WorldAboutUs;
            // Chooses the heading by language: English, then Georgian, and any other value gets
            // the Russian text.
            newsTextView.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "Latest news" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "ბოლო სიახლეები" : "Последние новости");
            // Either sequence may be null or empty; ShowFirst then leaves that card as the layout
            // defines it.
            ShowFirst(Information.Instance.AboutUsCollection, aboutUsImage, aboutUsTitleTextView, aboutUsDescriptionTextView);
            ShowFirst(Information.Instance.LatestNewsCollection, latestNewsImage, newsTitleTextView, newsDescriptionTextView);

            aboutUsLayout.Click += (s, e) =>
            {
                // Set before starting the activity, because the intent passes nothing.
                IsWorldAboutUsSelected = true;
                OpenNewsPage();
            };
            newsLayout.Click += (s, e) =>
            {
                IsWorldAboutUsSelected = false;
                OpenNewsPage();
            };
        }

        private void ShowFirst(IEnumerable<INews> news, MyImageViewAsync image, TextView title, TextView description)
        {
            // The null-conditional means a null sequence and an empty one both leave first null
            // and end in an early return.
            var first = news?.FirstOrDefault();
            if (first == null)
                return;
            // The URL is stored on the view before loading; LoadFromFileOrUrl uses a local file
            // when one exists at that path and the network otherwise.
            image.Url = first.ImageUrl;
            image.LoadFromFileOrUrl(first.ImageUrl);
            title.Text = first.Title;
            // A null summary becomes an empty string; FromHtml turns the markup into styled text
            // and ToString keeps only its characters.
            description.Text = Html.FromHtml(first.Summary ?? "").ToString();
        }

        /// <summary>
        /// Starts NewsActivity with a plain intent, which is why both handlers set
        /// IsWorldAboutUsSelected first.
        /// </summary>
        public void OpenNewsPage()
        {
            StartActivity(new Intent(Context, typeof(NewsActivity)));
        }
    }
}

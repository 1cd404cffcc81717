/*
 * Lists reviews of the place at the intent's Url as text rows in reviewPlaceHolder, with a button
 * built in code that fetches the next batch and appends it. AddReviews keeps that button as the
 * last child of the list.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Attributes;
using MPDC.Container;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "ReviewActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class ReviewActivity : BestBaseActivity
    {
        [MapControl(Resource.Id.reviewPlaceHolder)]
        LinearLayout reviewPlaceHolder;
        /// <summary>
        /// Built in code, not mapped; it enters the layout only through AddReviews, so it can't be
        /// tapped before the first batch arrives.
        /// </summary>
        Button moreButton;
        string url;

        protected override int LayoutResource => Resource.Layout.LayoutReview;

        // The facility's TripAdvisor reviews ("Url"), ten more on each tap of the button under them.
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            url = Intent.GetStringExtra("Url");
            moreButton = new Button(this);
            moreButton.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "show more" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "მეტის ნახვა" : "показать больше");
            moreButton.Click += async (s, e) => AddReviews(await MPDCContainer.Instance.Get<ITripAdvisorService>().GetNextTenReviews(url));

            var advisor = await MPDCContainer.Instance.Get<ITripAdvisorService>().GetTripAdvisorAsync(url);
            // A null result shows no rows and no button.
            AddReviews(advisor?.Reviews);
        }

        private void AddReviews(IEnumerable<IReview> reviews)
        {
            // Taken out first and added back after the new rows so it stays below them; on a null
            // or empty batch it stays out, which ends further loading.
            reviewPlaceHolder.RemoveView(moreButton);
            if (reviews == null || !reviews.Any())
                return;
            foreach (var review in reviews)
            {
                var text = new TextView(this);
                // Three lines: title, then reviewer name with one star per StarCount (3 gives
                // ★★★), then body.
                text.Text = review.Title + "\n" + review.ReviewerName + " " + new string('★', review.StarCount) + "\n" + review.Body;
                reviewPlaceHolder.AddView(text);
            }
            reviewPlaceHolder.AddView(moreButton);
        }
    }
}

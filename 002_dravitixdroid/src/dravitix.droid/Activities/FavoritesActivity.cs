/*
 * Shows the favorites list through FavoriteFragment and clears the shared favorite filters on
 * every exit. The fragment's FilterList is held as UpdateFavorites and runs when
 * FavoriteFilterActivity returns Result.Ok. The layout's filter button is hidden, and the back
 * icon finishes the screen.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Droid.Fragments;
using System;
using DraviTix.Core;
using Android.Content;

namespace DraviTix.Droid.Activities
{
    [Activity(Label = "FavoritesActivity", ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class FavoritesActivity : BestBaseActivity
    {
        #region Fields
        protected override int LayoutResource => Resource.Layout.favorites_fragment_container;

        Action UpdateFavorites;
        /// <summary>
        /// Blocks a second launch of the filter screen until OnResume resets it.
        /// </summary>
        bool alreadyClicked;

        #endregion
        #region Lifecycle
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var filterButton = FindViewById<ImageView>(Resource.Id.filterbtnWholeMap);
            filterButton.Visibility = Android.Views.ViewStates.Gone;


            var backBtn = FindViewById<ImageView>(Resource.Id.backBtnInner);
            backBtn.Click += FavoritesActivity_Click;

            var favoriteFragment = new FavoriteFragment();
            // Holding the method as a delegate lets OnActivityResult re-filter the list without
            // keeping the fragment.
            UpdateFavorites = favoriteFragment.FilterList;
            ChangeFragmentPage(favoriteFragment, Resource.Id.favorite_fragment_container, false, false);
        }

        protected override void OnResume()
        {
            base.OnResume();
            alreadyClicked = false;
        }

        private void FavoritesActivity_Click1(object sender, EventArgs e)
        {
            if (alreadyClicked) return;
            alreadyClicked = true;
            Intent intent = new Intent(this, typeof(FavoriteFilterActivity));
            StartActivityForResult(intent, FavoriteFilterActivity.requestCode);
        }

        private void FavoritesActivity_Click(object sender, EventArgs e)
        {
            Finish();
            // Cleared after Finish and again in OnDestroy, so each exit path clears the favorite
            // filters.
            Information.Instance.FavoriteFilters = null;
        }

        public override void OnBackPressed()
        {
            Finish();
            Information.Instance.FavoriteFilters = null;
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Information.Instance.FavoriteFilters = null;
        }
        
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            // Cancelled results, including both back routes of the filter screen, change nothing.
            if (resultCode == Android.App.Result.Canceled)
            {
                return;
            }
            if (requestCode == FavoriteFilterActivity.requestCode && resultCode == Result.Ok)
            {
                UpdateFavorites?.Invoke();
            }
        }
        #endregion
    }
}

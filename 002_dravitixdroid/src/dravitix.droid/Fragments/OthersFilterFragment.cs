/*
 * Filter screen for the "other" catalog: category, region and place spinners, a near-to-me toggle
 * and a search button. On view creation it wires handlers and sets localized texts, then loads the
 * three filter lists from the cached catalog service. Each spinner shows the list's titles with an
 * "all" entry added at position 0, and any filters stored on the shared Information singleton are
 * restored. Search turns the spinner positions back into IDs by subtracting one, saves a new
 * Filters object on Information, and finishes the host activity with Result.Ok.
 */
using Android.Views;
using Android.Widget;
using DraviTix.Droid.Attributes;
using System;
using System.Collections.Generic;
using Android.Graphics;
using DraviTix.Core.Abstractions.Models;
using Android.OS;
using MPDC.Container;
using System.Linq;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Adapters;

namespace DraviTix.Droid.Fragments
{
    class OthersFilterFragment : BestBaseFragment
    {
        /// <summary>
        /// SetRateButtonBackground highlights one button in this list and resets the rest.
        /// </summary>
        List<Button> _rateButtons;

        IEnumerable<ISelectableFilterCategory> categoriesCollection;
        IEnumerable<ISelectableFilterRegion> regionsCollection;
        IEnumerable<ISelectableFilterPlace> placesCollection;

        /// <summary>
        /// Each title list has an "all" entry at index 0, so spinner position p maps to collection
        /// element p - 1.
        /// </summary>
        List<string> categoryTitles;
        List<string> regionTitles;
        List<string> placeTitles;

        Color _whiteTextColor = new Color(255, 255, 255);
        Color _darkTextColor = new Color(52, 52, 52);

        [MapControl(Resource.Id.titleTextView)]
        TextView titleTextView;

        [MapControl(Resource.Id.categoriesTextView)]
        TextView categoriesTextView;

        [MapControl(Resource.Id.categoriesSpinner)]
        Spinner categoriesSpinner;

        [MapControl(Resource.Id.categoriesCloseButton)]
        ImageView categoriesCloseButton;

        [MapControl(Resource.Id.categoriesDropDownButton)]
        ImageView categoriesDropdownButton;

        [MapControl(Resource.Id.regionsTextView)]
        TextView regionsTextView;

        [MapControl(Resource.Id.regionsSpinner)]
        Spinner regionsSpinner;

        [MapControl(Resource.Id.regionsCloseButton)]
        ImageView regionsCloseButton;

        [MapControl(Resource.Id.regionsDropDownButton)]
        ImageView regionsDropdownButton;

        [MapControl(Resource.Id.placeTextView)]
        TextView placeTextView;

        [MapControl(Resource.Id.placeSpinner)]
        Spinner placeSpinner;

        [MapControl(Resource.Id.placeCloseButton)]
        ImageView placeCloseButton;

        [MapControl(Resource.Id.placeDropDownButton)]
        ImageView placeDropdownButton;

        [MapControl(Resource.Id.placeLayout)]
        LinearLayout placeLayout;

        [MapControl(Resource.Id.regionsLayout)]
        LinearLayout regionsLayout;

        [MapControl(Resource.Id.categoriesLayout)]
        LinearLayout categoriesLayout;

        [MapControl(Resource.Id.sortByTextView)]
        TextView sortByTextView;

        [MapControl(Resource.Id.nearToMeButton)]
        Button nearToMeButton;

        [MapControl(Resource.Id.searchButton)]
        Button searchButton;

        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.OthersFilterLayout;
            }
        }

        /// <summary>
        /// Handlers are registered before the awaited load, so the selections restored in
        /// LoadDataAsync raise ItemSelected and get their highlighted style.
        /// </summary>
        public override async void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            RegisterEventHandlers();
            SetTexts();
            await LoadDataAsync();
        }

        private void SetTexts()
        {
            titleTextView.Text = Words.OtherFilter;
            regionsTextView.Text = Words.RegionFiltersGroup;
            categoriesTextView.Text = Words.CategoryFiltersGroup;
            sortByTextView.Text = Words.SortBy;
            searchButton.Text = Words.Search;
            nearToMeButton.Text = Words.NearToMe;
            placeTextView.Text = Words.PlaceFiltersGroup;
        }

        private void SetSpinnerAdapters()
        {
            var categoryAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.SpinnerItem, categoryTitles);
            
            var regionAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.SpinnerItem, regionTitles);
            var placeAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.SpinnerItem, placeTitles);

            categoriesSpinner.Adapter = categoryAdapter;
            regionsSpinner.Adapter = regionAdapter;
            this.placeSpinner.Adapter = placeAdapter;
        }

        private async Task LoadDataAsync()
        {
            // The service instance comes from the MPDCContainer lookup; all three lists must be
            // loaded before the adapters are built.
            var cachedService = MPDCContainer.Instance.Get<ICachedCatalogService>();
            categoriesCollection = await cachedService.GetOtherCategoryFiltersAsync();
            regionsCollection = await cachedService.GetRegionFiltersAsync();
            placesCollection = await cachedService.GetPlaceFiltersAsync();

            categoryTitles = categoriesCollection.Select<ISelectableFilterCategory, string>(o => o.Title).ToList();
            // Inserting at 0 moves every real title up one position; SearchButton_Click and the
            // restore code rely on that offset.
            categoryTitles.Insert(0, Words.AllCategories);

            regionTitles = regionsCollection.Select<ISelectableFilterRegion, string>(o => o.Title).ToList();
            regionTitles.Insert(0, Words.AllRegions);

            placeTitles = placesCollection.Select<ISelectableFilterPlace, string>(o => o.Title).ToList();
            placeTitles.Insert(0, Words.AllPlaces);
            
            // Adapters are set before any saved selection is restored, because SetSelection needs
            // the adapter's items.
            SetSpinnerAdapters();

            // A null OtherFilters means nothing was saved, so every spinner stays on its "all"
            // entry.
            if (Information.Instance.OtherFilters != null)
            {
                if (Information.Instance.OtherFilters.CategoryID != null)
                {
                    // Restores the saved category. A match at collection index 2 selects spinner
                    // position 3. With no match, FirstOrDefault gives null, IndexOf gives -1
                    // (unless the list holds a null), and the selection is 0, the "all" entry.
                    this.categoriesSpinner.SetSelection(this.categoriesCollection.ToList().IndexOf(this.categoriesCollection.FirstOrDefault(x => x.Id == Information.Instance.OtherFilters.CategoryID)) + 1);
                }

                if (Information.Instance.OtherFilters.PlaceID != null)
                {
                    this.placeSpinner.SetSelection(this.placesCollection.ToList().IndexOf(this.placesCollection.FirstOrDefault(x => x.Id == Information.Instance.OtherFilters.PlaceID)) + 1);
                }

                if (Information.Instance.OtherFilters.RegionID != null)
                {
                    this.regionsSpinner.SetSelection(this.regionsCollection.ToList().IndexOf(this.regionsCollection.FirstOrDefault(x => x.Id == Information.Instance.OtherFilters.RegionID)) + 1);
                }

                if (Information.Instance.OtherFilters.Nearby)
                {
                    
                    // A simulated click runs NearToMeButton_Click, so the Selected flag and the
                    // button's colors change together.
                    this.nearToMeButton.PerformClick();
                }
            }
        }

        private void RegisterEventHandlers()
        {

            categoriesSpinner.ItemSelected += CategoriesSpinner_ItemSelected;
            this.placeSpinner.ItemSelected += PlaceSpinner_ItemSelected;
            regionsSpinner.ItemSelected += RegionsSpinner_ItemSelected;

            this.categoriesCloseButton.Click += CategoriesCloseButton_Click;
            this.regionsCloseButton.Click += RegionsCloseButton_Click;
            this.placeCloseButton.Click += PlaceCloseButton_Click;

            // The dropdown arrows open their spinner as if it had been tapped.
            this.placeDropdownButton.Click += (s, e) => placeSpinner.PerformClick();
            this.categoriesDropdownButton.Click += (s, e) => categoriesSpinner.PerformClick();
            this.regionsDropdownButton.Click += (s, e) => regionsSpinner.PerformClick();

            this.nearToMeButton.Click += NearToMeButton_Click;
            this.searchButton.Click += SearchButton_Click;
        }

        private void SetRateButtonBackground(object sender)
        {
            foreach (var button in _rateButtons)
            {
                button.SetBackgroundResource(Resource.Drawable.ButtonWithBorderWhiteColor);
                button.SetTextColor(_darkTextColor);
            }

            // The button's Tag is cast to int, so each rate button must carry its own index in
            // _rateButtons as its Tag.
            var index = (int)((Button)sender).Tag;

            _rateButtons[index].SetBackgroundResource(Resource.Drawable.ButtonWithBorderRedColor);
            _rateButtons[index].SetTextColor(_whiteTextColor);
        }

        private void SetSpinnerBackgound(LinearLayout layout, Spinner spinner, ImageView closeButton, ImageView dropdownButton)
        {
            // The text color is set on the view the spinner currently shows for its selected item.
            var selectedTextView = spinner.SelectedView as TextView;

            // Position 0 is the "all" entry, so it gets the unselected style. Any other choice
            // turns the layout red and shows the close button in place of the dropdown arrow.
            if (spinner.SelectedItemPosition != 0)
            {
                closeButton.Visibility = ViewStates.Visible;
                dropdownButton.Visibility = ViewStates.Gone;

                layout.SetBackgroundResource(Resource.Drawable.ButtonWithBorderRedColor);
                selectedTextView.SetTextColor(_whiteTextColor);
            }
            else
            {
                closeButton.Visibility = ViewStates.Gone;
                dropdownButton.Visibility = ViewStates.Visible;

                layout.SetBackgroundResource(Resource.Drawable.TextSpinnerItemUnselected);
                selectedTextView.SetTextColor(_darkTextColor);
            }
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            var instance = Information.Instance;

            // Turns positions back into IDs. Position 0 gives a null ID (no filter); position 3
            // gives the Id of collection element 2. Nearby mirrors the toggle's Selected flag.
            instance.OtherFilters = new Filters
            {
                CategoryID = this.categoriesSpinner.SelectedItemPosition - 1 < 0 ? default(int?) :
                                                 this.categoriesCollection.ElementAt(this.categoriesSpinner.SelectedItemPosition - 1).Id,

                PlaceID = this.placeSpinner.SelectedItemPosition - 1 < 0 ? default(int?) : 
                                                 this.placesCollection.ElementAt(this.placeSpinner.SelectedItemPosition - 1).Id,

                RegionID = this.regionsSpinner.SelectedItemPosition - 1 < 0 ? default(int?) :
                                                 this.regionsCollection.ElementAt(this.regionsSpinner.SelectedItemPosition - 1).Id,

                Nearby = this.nearToMeButton.Selected
            };

            // Context is cast to the host activity; its Ok result tells the starting screen that
            // new filters are waiting on Information.
            var activity = (Android.App.Activity)Context;
            activity.SetResult(Android.App.Result.Ok);
            activity.Finish();
        }

        private void NearToMeButton_Click(object sender, EventArgs e)
        {
            // The button's Selected flag is the toggle state, and SearchButton_Click reads it.
            nearToMeButton.Selected = !nearToMeButton.Selected;

            if (nearToMeButton.Selected)
            {
                nearToMeButton.SetBackgroundResource(Resource.Drawable.ButtonWithBorderRedColor);
                nearToMeButton.SetTextColor(_whiteTextColor);
            }
            else
            {
                nearToMeButton.SetBackgroundResource(Resource.Drawable.TextSpinnerItemUnselected);
                nearToMeButton.SetTextColor(_darkTextColor);
            }
        }

        private void RateButton_Click(object sender, EventArgs e)
        {
            SetRateButtonBackground(sender);
        }

        private void CategoriesCloseButton_Click(object sender, EventArgs e)
        {
            // Selecting position 0 clears the category filter; the ItemSelected handler then
            // restores the unselected style.
            this.categoriesSpinner.SetSelection(0);
        }

        private void RegionsCloseButton_Click(object sender, EventArgs e)
        {
            this.regionsSpinner.SetSelection(0);
        }

        private void PlaceCloseButton_Click(object sender, EventArgs e)
        {
            this.placeSpinner.SetSelection(0);
        }

        /// <summary>
        /// Each spinner handler passes its own layout, spinner, close and dropdown views to the
        /// shared styling method.
        /// </summary>
        private void RegionsSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSpinnerBackgound(regionsLayout, regionsSpinner, regionsCloseButton, regionsDropdownButton);
        }

        private void PlaceSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSpinnerBackgound(placeLayout, placeSpinner, placeCloseButton, placeDropdownButton);
        }

        private void CategoriesSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSpinnerBackgound(categoriesLayout, categoriesSpinner, categoriesCloseButton, categoriesDropdownButton);
        }
    }
}

/*
 * Shows a filter screen for map facilities with three dropdowns (category, region, place), a "near
 * to me" toggle and a search button. Once the view exists, it wires up the handlers, sets the
 * labels, and then loads the filter lists from the cached catalog service. It fills the spinners
 * from those lists and restores any filters already stored in Information.Instance. Each spinner
 * list starts with an "all" entry at position 0, so a spinner position maps to index position − 1
 * in the matching collection. Search writes the chosen ids back to
 * Information.Instance.FacilityFilters, then finishes the hosting activity with an OK result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;

using DraviTix.Core.Abstractions;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Adapters;

using MPDC.Container;

namespace DraviTix.Droid.Fragments
{
    class FacilityFilterFragment : BestBaseFragment
    {
        #region Fields

        /// <summary>
        /// Text color for a highlighted control (the light-blue background); _darkTextColor below,
        /// RGB 52,52,52, is used on the plain white background.
        /// </summary>
        private Android.Graphics.Color _whiteTextColor = new Android.Graphics.Color(255, 255, 255);
        private Android.Graphics.Color _darkTextColor = new Android.Graphics.Color(52, 52, 52);

        /// <summary>
        /// Buttons indexed by the int stored in each button's Tag; SetRateButtonBackground reads
        /// that Tag to pick which one to highlight.
        /// </summary>
        List<Button> _rateButtons;
        /// <summary>
        /// Kept in service order so that title i + 1 in the matching title list and spinner refers
        /// to element i here.
        /// </summary>
        private IEnumerable<ISelectableFilterCategory> categoriesCollection;
        private IEnumerable<ISelectableFilterRegion> regionsCollection;
        private IEnumerable<ISelectableFilterPlace> placesCollection;

        /// <summary>
        /// Spinner item texts: each collection's titles with an "all" entry inserted at index 0.
        /// </summary>
        List<string> categoryTitles;
        List<string> regionTitles;
        List<string> placeTitles;

        /// <summary>
        /// Each view field below is tagged with the layout id of the control it stands for.
        /// </summary>
        [Attributes.MapControl(Resource.Id.titleTextView)]
        TextView titleTextView;
        [Attributes.MapControl(Resource.Id.categoriesTextView)]
        TextView categoriesTextView;
        [Attributes.MapControl(Resource.Id.categoriesSpinner)]
        Spinner categoriesSpinner;
        [Attributes.MapControl(Resource.Id.categoriesCloseButton)]
        ImageView categoriesCloseButton;
        [Attributes.MapControl(Resource.Id.categoriesDropdownButton)]
        ImageView categoriesDropdownButton;
        [Attributes.MapControl(Resource.Id.regionsTextView)]
        TextView regionsTextView;
        [Attributes.MapControl(Resource.Id.regionsSpinner)]
        Spinner regionsSpinner;
        [Attributes.MapControl(Resource.Id.regionsCloseButton)]
        ImageView regionsCloseButton;
        [Attributes.MapControl(Resource.Id.regionsDropdownButton)]
        ImageView regionsDropdownButton;
        [Attributes.MapControl(Resource.Id.placeTextView)]
        TextView placeTextView;
        [Attributes.MapControl(Resource.Id.placeSpinner)]
        Spinner placeSpinner;
        [Attributes.MapControl(Resource.Id.placeCloseButton)]
        ImageView placeCloseButton;
        [Attributes.MapControl(Resource.Id.placeDropdownButton)]
        ImageView placeDropdownButton;
        [Attributes.MapControl(Resource.Id.placeLayout)]
        LinearLayout placeLayout;
        [Attributes.MapControl(Resource.Id.regionsLayout)]
        LinearLayout regionsLayout;
        [Attributes.MapControl(Resource.Id.categoriesLayout)]
        LinearLayout categoriesLayout;
        [Attributes.MapControl(Resource.Id.sortByTextView)]
        TextView sortByTextView;
        [Attributes.MapControl(Resource.Id.nearToMeButton)]
        Button nearToMeButton;
        [Attributes.MapControl(Resource.Id.searchButton)]
        Button searchButton;

        #endregion

        protected override int LayoutResource => Resource.Layout.FacilityFilterFragment;

        /// <summary>
        /// Handlers are attached before loading so that the selections and the toggle click made
        /// while restoring saved filters go through the same styling handlers. SetTexts runs before
        /// the await, so labels appear while the data is still loading.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            RegisterEventHandlers();
            SetTexts();
            await LoadDataAsync();
        }

        private void SetTexts()
        {
            // Picks the title by current language; any language other than English or Georgian
            // falls through to the last string.
            titleTextView.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "Map Filter" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "რუკის ფილტრი" : "фильтр карты";
            categoriesTextView.Text = Words.CategoryFiltersGroup;
            regionsTextView.Text = Words.RegionFiltersGroup;
            sortByTextView.Text = Words.SortBy;
            searchButton.Text = Words.Search;
            nearToMeButton.Text = Words.NearToMe;
            placeTextView.Text = Words.PlaceFiltersGroup;
        }

        /// <summary>
        /// Must run after LoadDataAsync has built the title lists; each spinner gets its own
        /// adapter over its list.
        /// </summary>
        private void SetSpinnerAdapters()
        {
            SpinnerAdapter<string> categoriesSpinnerAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.SpinnerView, categoryTitles);
            SpinnerAdapter<string> regionsSpinnerAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.SpinnerView, regionTitles);
            SpinnerAdapter<string> placesSpinnerAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.SpinnerView, placeTitles);
            categoriesSpinner.Adapter = categoriesSpinnerAdapter;
            regionsSpinner.Adapter = regionsSpinnerAdapter;
            placeSpinner.Adapter = placesSpinnerAdapter;
        }

        /// <summary>
        /// The three lists are fetched one after another, and all three must be loaded before the
        /// title lists and selections below can be built.
        /// </summary>
        private async Task LoadDataAsync()
        {
            ICachedCatalogService service = MPDCContainer.Instance.Get<ICachedCatalogService>();
            categoriesCollection = await service.GetCategoryFiltersAsync();
            regionsCollection = await service.GetRegionFiltersAsync();
            placesCollection = await service.GetPlaceFiltersAsync();

            #region Create title lists

            // Inserting the "all" entry at index 0 shifts every real item by one; the +1 and −1
            // used elsewhere rely on this.
            categoryTitles = new List<string>(categoriesCollection.Select(o => o.Title));
            categoryTitles.Insert(0, Words.AllCategories);

            regionTitles = new List<string>(regionsCollection.Select(o => o.Title));
            regionTitles.Insert(0, Words.AllRegions);

            placeTitles = new List<string>(placesCollection.Select(o => o.Title));
            placeTitles.Insert(0, Words.AllPlaces);

            #endregion

            #region Set spinners items

            SetSpinnerAdapters();

            #endregion

            #region Checking filters

            if (Information.Instance.FacilityFilters != null)
            {
                // Finds the stored id's item and selects its index + 1. If no item has that id,
                // FirstOrDefault gives null, IndexOf gives -1, and the selection becomes 0, the
                // "all" entry. Example: a match at collection index 2 selects spinner position 3.
                if (Information.Instance.FacilityFilters.CategoryID != null)
                    categoriesSpinner.SetSelection(categoriesCollection.ToList().IndexOf(categoriesCollection.FirstOrDefault(x => x.Id == Information.Instance.FacilityFilters.CategoryID)) + 1);
                if (Information.Instance.FacilityFilters.PlaceID != null)
                    placeSpinner.SetSelection(placesCollection.ToList().IndexOf(placesCollection.FirstOrDefault(x => x.Id == Information.Instance.FacilityFilters.PlaceID)) + 1);
                if (Information.Instance.FacilityFilters.RegionID != null)
                    regionsSpinner.SetSelection(regionsCollection.ToList().IndexOf(regionsCollection.FirstOrDefault(x => x.Id == Information.Instance.FacilityFilters.RegionID)) + 1);
                // PerformClick runs NearToMeButton_Click, which flips Selected and applies the
                // highlighted style; this yields "on" because the button starts unselected.
                if (Information.Instance.FacilityFilters.Nearby) nearToMeButton.PerformClick();
            }

            #endregion
        }

        #region Buttons listeners

        /// <summary>
        /// Position 0 ("all") gives 0 − 1 &lt; 0, so the id becomes null; position 3 reads
        /// collection element 2. Nearby is taken from the toggle's Selected flag, not from a
        /// separate field.
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            var info = Information.Instance;
            info.FacilityFilters = new Filters
            {
                CategoryID = categoriesSpinner.SelectedItemPosition - 1 < 0 ? default(int?) : categoriesCollection.ElementAt(categoriesSpinner.SelectedItemPosition - 1).Id,
                PlaceID = placeSpinner.SelectedItemPosition - 1 < 0 ? default(int?) : placesCollection.ElementAt(placeSpinner.SelectedItemPosition - 1).Id,
                RegionID = regionsSpinner.SelectedItemPosition - 1 < 0 ? default(int?) : regionsCollection.ElementAt(regionsSpinner.SelectedItemPosition - 1).Id,
                Nearby = nearToMeButton.Selected
            };
            // Assumes the fragment's Context is its hosting Activity. The OK result tells the
            // caller to read the new FacilityFilters.
            var activity = (Activity)Context;
            activity.SetResult(Result.Ok);
            activity.Finish();
        }

        /// <summary>
        /// Selected acts as the on/off state of the toggle; the background and text color are
        /// switched to match it so the state is visible.
        /// </summary>
        private void NearToMeButton_Click(object sender, EventArgs e)
        {
            nearToMeButton.Selected = !nearToMeButton.Selected;

            if (nearToMeButton.Selected)
            {
                nearToMeButton.SetBackgroundResource(Resource.Drawable.LightBlueBorderCurveRectangleBackground);
                nearToMeButton.SetTextColor(_whiteTextColor);
            }
            else
            {
                nearToMeButton.SetBackgroundResource(Resource.Drawable.WhiteBorderCurveRectangleBackground);
                nearToMeButton.SetTextColor(_darkTextColor);
            }
        }

        /// <summary>
        /// Delegates to SetRateButtonBackground, which needs sender to be one of the _rateButtons
        /// with an int Tag.
        /// </summary>
        private void RateButton_Click(object sender, EventArgs e)
        {
            SetRateButtonBackground(sender);
        }

        /// <summary>
        /// Selecting position 0 goes back to "all categories"; the spinner's ItemSelected handler
        /// then restores the unhighlighted look. The two close handlers below do the same for
        /// regions and places.
        /// </summary>
        private void CategoriesCloseButton_Click(object sender, EventArgs e)
        {
            categoriesSpinner.SetSelection(0);
        }

        private void RegionsCloseButton_Click(object sender, EventArgs e)
        {
            regionsSpinner.SetSelection(0);
        }

        private void PlaceCloseButton_Click(object sender, EventArgs e)
        {
            placeSpinner.SetSelection(0);
        }

        #endregion

        #region Spinners listeners

        /// <summary>
        /// Each spinner's selection handler restyles only its own row, passing that row's layout
        /// and its two icons.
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

        #endregion

        #region Helper methods

        /// <summary>
        /// First resets every button to the plain style, then highlights only the one whose Tag
        /// index matches the sender, so at most one ends up highlighted.
        /// </summary>
        private void SetRateButtonBackground(object sender)
        {
            foreach (Button button in _rateButtons)
            {
                button.SetBackgroundResource(2130837987);
                button.SetTextColor(_darkTextColor);
            }
            var index = (int)((Button)sender).Tag;
            _rateButtons[index].SetBackgroundResource(Resource.Drawable.LightBlueBorderCurveRectangleBackground);
            _rateButtons[index].SetTextColor(_whiteTextColor);
        }

        /// <summary>
        /// A real item (position other than 0) highlights the row, shows the close icon and hides
        /// the dropdown icon; the "all" entry reverses all of this. The text color is applied to
        /// the spinner's currently shown item view.
        /// </summary>
        private void SetSpinnerBackgound(LinearLayout layout, Spinner spinner, ImageView closeButton, ImageView dropdownButton)
        {
            var textView = spinner.SelectedView as TextView;

            if (spinner.SelectedItemPosition != 0)
            {
                closeButton.Visibility = ViewStates.Visible;
                dropdownButton.Visibility = ViewStates.Gone;
                layout.SetBackgroundResource(Resource.Drawable.LightBlueBorderCurveRectangleBackground);
                textView.SetTextColor(_whiteTextColor);
            }
            else
            {
                closeButton.Visibility = ViewStates.Gone;
                dropdownButton.Visibility = ViewStates.Visible;
                layout.SetBackgroundResource(Resource.Drawable.WhiteBorderCurveRectangleBackground);
                textView.SetTextColor(_darkTextColor);
            }
        }

        /// <summary>
        /// Must run before LoadDataAsync restores filters, so that SetSelection and PerformClick
        /// reach these handlers.
        /// </summary>
        private void RegisterEventHandlers()
        {
            categoriesSpinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(CategoriesSpinner_ItemSelected);
            placeSpinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(PlaceSpinner_ItemSelected);
            regionsSpinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(RegionsSpinner_ItemSelected);
            categoriesCloseButton.Click += new EventHandler(CategoriesCloseButton_Click);
            regionsCloseButton.Click += new EventHandler(RegionsCloseButton_Click);
            placeCloseButton.Click += new EventHandler(PlaceCloseButton_Click);
            // The dropdown icons open their spinner by clicking it; the close icons reset it to
            // "all".
            placeDropdownButton.Click += (s, e) => placeSpinner.PerformClick();
            categoriesDropdownButton.Click += (s, e) => categoriesSpinner.PerformClick();
            regionsDropdownButton.Click += (s, e) => regionsSpinner.PerformClick();
            nearToMeButton.Click += new EventHandler(NearToMeButton_Click);
            searchButton.Click += new EventHandler(SearchButton_Click);
        }

        #endregion
    }
}

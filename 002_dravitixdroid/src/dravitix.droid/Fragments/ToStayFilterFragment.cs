/*
 * Shows a filter screen for places to stay with three drop-down lists (category, region, place)
 * and a near-me toggle. It restores any earlier choice from the shared
 * Information.Instance.ToStayFilters and writes the new choice back there when search is pressed.
 * Each spinner has an extra leading entry meaning "all", so spinner position n maps to collection
 * item n-1. Search stores a new Filters object, sets the host activity's result to OK and closes
 * it.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Attributes;
using MPDC.Container;
using Android.Support.V7.App;
using DraviTix.Core.Extensions;
using FFImageLoading;
using System.Collections;
using DraviTix.Core;
#endregion

namespace DraviTix.Droid.Fragments
{
    class ToStayFilterFragment : BestBaseFragment
    {
        /// <summary>
        /// Buttons restyled by SetRateButtonBackground; each button's Tag holds its own index in
        /// this list.
        /// </summary>
        List<Button> _rateButtons;
        /// <summary>
        /// White text is used for selected, filled filter controls, and the dark colour below for
        /// unselected ones.
        /// </summary>
        Color _whiteTextColor = new Color(255, 255, 255);
        Color _darkTextColor = new Color(52, 52, 52);
        /// <summary>
        /// Filter items returned by the catalog service; their order fixes the spinner positions,
        /// offset by one for the leading "all" title.
        /// </summary>
        IEnumerable<ISelectableFilterCategory> categoriesCollection;
        IEnumerable<ISelectableFilterRegion> regionsCollection;
        IEnumerable<ISelectableFilterPlace> placesCollection;
        /// <summary>
        /// Spinner titles, which are the collection titles with a localized "all" entry inserted at
        /// index 0.
        /// </summary>
        List<string> categoryTitles;
        List<string> regionTitles;
        List<string> placeTitles;

        /// <summary>
        /// Each field below carries a MapControl attribute naming a view id; the handlers
        /// dereference these fields directly, so they must be set before OnViewCreated runs
        /// RegisterEventHandlers.
        /// </summary>
        [MapControl(Resource.Id.title_text_view)]
        TextView titleTextView;
        [MapControl(Resource.Id.categories_text_view)]
        TextView categoriesTextView;
        [MapControl(Resource.Id.category_filter_spinner)]
        Spinner categoriesSpinner;
        [MapControl(Resource.Id.category_close_button)]
        ImageView categoriesCloseButton;
        [MapControl(Resource.Id.category_filter_dropdown_btn)]
        ImageView categoriesDropdownButton;
        [MapControl(Resource.Id.regions_text_view)]
        TextView regionsTextView;
        [MapControl(Resource.Id.region_filter_spinner)]
        Spinner regionsSpinner;
        [MapControl(Resource.Id.region_close_button)]
        ImageView regionsCloseButton;
        [MapControl(Resource.Id.region_filter_dropdown_btn)]
        ImageView regionsDropdownButton;
        [MapControl(Resource.Id.place_filter_text_view)]
        TextView placeTextView;
        [MapControl(Resource.Id.place_filter_spinner)]
        Spinner placeSpinner;
        [MapControl(Resource.Id.place_close_button)]
        ImageView placeCloseButton;
        [MapControl(Resource.Id.place_filter_dropdown_btn)]
        ImageView placeDropdownButton;
        /// <summary>
        /// Row containers whose background SetSpinnerBackgound swaps between the selected and
        /// unselected drawables.
        /// </summary>
        [MapControl(Resource.Id.place_filter_collection)]
        LinearLayout placeLayout;
        [MapControl(Resource.Id.region_filter_collection)]
        LinearLayout regionsLayout;
        [MapControl(Resource.Id.category_filter_collection)]
        LinearLayout categoriesLayout;
        [MapControl(Resource.Id.sort_by_text_view)]
        TextView sortByTextView;
        [MapControl(Resource.Id.near_to_me_button)]
        Button nearToMeButton;
        [MapControl(Resource.Id.search_button)]
        Button searchButton;

        /// <summary>
        /// Supplies the fragment_filter layout id to BestBaseFragment through this override.
        /// </summary>
        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.fragment_filter;
            }
        }

        /// <summary>
        /// Handlers are registered before the data loads, so the selections restored by
        /// LoadDataAsync raise ItemSelected and restyle each row; the spinners have no adapters
        /// until the three service calls complete.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            RegisterEventHandlers();
            SetTexts();

            await LoadDataAsync();
        }

        /// <summary>
        /// Fills the static labels with localized strings from Words.
        /// </summary>
        void SetTexts()
        {
            titleTextView.Text = Words.ToStayFilter;

            categoriesTextView.Text = Words.CategoryFiltersGroup;

            regionsTextView.Text = Words.RegionFiltersGroup;

            sortByTextView.Text = Words.SortBy;

            searchButton.Text = Words.Search;

            nearToMeButton.Text = Words.NearToMe;

            placeTextView.Text = Words.PlaceFiltersGroup;
        }

        /// <summary>
        /// All three spinners use the same spinner_item layout; this must run after LoadDataAsync
        /// has built the title lists, otherwise the adapters would receive null lists.
        /// </summary>
        void SetSpinnerAdapters()
        {
            var categoryAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.spinner_item, categoryTitles);
            var regionAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.spinner_item, regionTitles);
            var placeAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.spinner_item, placeTitles);

            categoriesSpinner.Adapter = categoryAdapter;
            regionsSpinner.Adapter = regionAdapter;
            placeSpinner.Adapter = placeAdapter;
        }

        async Task LoadDataAsync()
        {
            // Resolves the catalog service from the container; the three awaits run one after
            // another, not in parallel.
            var service = MPDCContainer.Instance.Get<ICachedCatalogService>();
            categoriesCollection = await service.GetToStayCategoryFiltersAsync();
            regionsCollection = await service.GetRegionFiltersAsync();
            placesCollection = await service.GetPlaceFiltersAsync();

            // Titles are projected in collection order, so title index i+1 matches collection
            // element i once "all" is inserted at 0.
            categoryTitles = categoriesCollection.Select(o => o.Title).ToList();
            categoryTitles.Insert(0, Words.AllCategories);
            regionTitles = regionsCollection.Select(o => o.Title).ToList();
            regionTitles.Insert(0, Words.AllRegions);
            placeTitles = placesCollection.Select(o => o.Title).ToList();
            placeTitles.Insert(0, Words.AllPlaces);

            SetSpinnerAdapters();

            // Restores a previous search: for each stored id, the matching item's index plus one
            // becomes the spinner position, e.g. a category at collection index 2 selects position
            // 3. If no item matches, FirstOrDefault yields null, IndexOf returns -1, and the
            // spinner gets position 0, the "all" entry.
            if (Information.Instance.ToStayFilters != null)
            {
                if (Information.Instance.ToStayFilters.CategoryID != null)
                {
                    var f = categoriesCollection.FirstOrDefault(x => x.Id == Information.Instance.ToStayFilters.CategoryID);
                    categoriesSpinner.SetSelection(categoriesCollection.ToList().IndexOf(f) + 1);
                }

                if (Information.Instance.ToStayFilters.PlaceID != null)
                {
                    var f = placesCollection.FirstOrDefault(x => x.Id == Information.Instance.ToStayFilters.PlaceID);
                    placeSpinner.SetSelection(placesCollection.ToList().IndexOf(f) + 1);
                }

                if (Information.Instance.ToStayFilters.RegionID != null)
                {
                    var f = regionsCollection.FirstOrDefault(x => x.Id == Information.Instance.ToStayFilters.RegionID);
                    regionsSpinner.SetSelection(regionsCollection.ToList().IndexOf(f) + 1);
                }

                // PerformClick runs NearToMeButton_Click, which flips Selected and applies the
                // selected styling; this relies on the button not being selected yet.
                if (Information.Instance.ToStayFilters.Nearby)
                {
                    nearToMeButton.PerformClick();
                }
            }
        }

        /// <summary>
        /// Dropdown icons open the spinner popup through PerformClick; close icons reset their
        /// spinner to position 0, which raises ItemSelected and brings back the unselected style.
        /// </summary>
        void RegisterEventHandlers()
        {
            categoriesSpinner.ItemSelected += CategoriesSpinner_ItemSelected;
            placeSpinner.ItemSelected += PlaceSpinner_ItemSelected;
            regionsSpinner.ItemSelected += RegionsSpinner_ItemSelected;

            categoriesCloseButton.Click += CategoriesCloseButton_Click;
            regionsCloseButton.Click += RegionsCloseButton_Click;
            placeCloseButton.Click += PlaceCloseButton_Click;

            placeDropdownButton.Click += (s, e) => { placeSpinner.PerformClick(); };

            categoriesDropdownButton.Click += (s, e) => { categoriesSpinner.PerformClick(); };

            regionsDropdownButton.Click += (s, e) => { regionsSpinner.PerformClick(); };

            nearToMeButton.Click += NearToMeButton_Click;

            searchButton.Click += SearchButton_Click;
        }

        /// <summary>
        /// Resets every button in _rateButtons to the unselected style, then highlights the one
        /// whose Tag index matches the sender; the Tag must be a boxed int within the list's range,
        /// or the cast or the indexer throws.
        /// </summary>
        void SetRateButtonBackground(object sender)
        {
            foreach (var b in _rateButtons)
            {
                b.SetBackgroundResource(Resource.Drawable.filter_button_unselected);
                b.SetTextColor(_darkTextColor);
            }

            int sIndex = (int)((Button)sender).Tag;

            _rateButtons[sIndex].SetBackgroundResource(Resource.Drawable.filter_button_selected);
            _rateButtons[sIndex].SetTextColor(_whiteTextColor);
        }

        /// <summary>
        /// Position 0 ("all") shows the dropdown icon with the plain style; any other position
        /// shows the close icon with the filled style and white text. SelectedView is cast with as,
        /// so the spinner_item view must be a TextView for the colour change to work.
        /// </summary>
        void SetSpinnerBackgound(LinearLayout layout, Spinner spinner, ImageView closeButton, ImageView dropdownButton)
        {
            var spinnerText = spinner.SelectedView as TextView;

            if (spinner.SelectedItemPosition != 0)
            {
                closeButton.Visibility = ViewStates.Visible;
                dropdownButton.Visibility = ViewStates.Gone;
                layout.SetBackgroundResource(Resource.Drawable.filter_button_selected);
                spinnerText.SetTextColor(_whiteTextColor);
            }
            else
            {
                closeButton.Visibility = ViewStates.Gone;
                dropdownButton.Visibility = ViewStates.Visible;
                layout.SetBackgroundResource(Resource.Drawable.filter_button_unselected);
                spinnerText.SetTextColor(_darkTextColor);
            }
        }

        /// <summary>
        /// Converts each spinner position back to an id: position 0 gives null, and position n
        /// gives the Id of collection element n-1, e.g. region position 1 stores the first region's
        /// Id. Nearby copies the button's toggled Selected flag.
        /// </summary>
        void SearchButton_Click(object sender, EventArgs e)
        {
            var information = Information.Instance;

            information.ToStayFilters = new Filters
            {
                CategoryID = categoriesSpinner.SelectedItemPosition - 1 >= 0 ? categoriesCollection.
                ElementAt(categoriesSpinner.SelectedItemPosition - 1).Id : default(int?),
                PlaceID = placeSpinner.SelectedItemPosition - 1 >= 0 ? placesCollection.
                ElementAt(placeSpinner.SelectedItemPosition - 1).Id : default(int?),
                RegionID = regionsSpinner.SelectedItemPosition - 1 >= 0 ? regionsCollection.
                ElementAt(regionsSpinner.SelectedItemPosition - 1).Id : default(int?),
                Nearby = nearToMeButton.Selected
            };

            // Context is cast to Activity, so the fragment must be hosted by an Activity; the OK
            // result and Finish return control to whatever started that activity.
            var activity = (Activity)Context;
            activity.SetResult(Result.Ok);
            activity.Finish();
        }

        /// <summary>
        /// Selected doubles as the toggle state that SearchButton_Click reads later; each click
        /// flips it and restyles the button to match.
        /// </summary>
        void NearToMeButton_Click(object sender, EventArgs e)
        {
            nearToMeButton.Selected = !nearToMeButton.Selected;
            if (nearToMeButton.Selected == true)
            {
                nearToMeButton.SetBackgroundResource(Resource.Drawable.filter_button_selected);
                nearToMeButton.SetTextColor(_whiteTextColor);
            }
            else
            {
                nearToMeButton.SetBackgroundResource(Resource.Drawable.filter_button_unselected);
                nearToMeButton.SetTextColor(_darkTextColor);
            }
        }

        /// <summary>
        /// Delegates to SetRateButtonBackground, so the sender must be one of the buttons in
        /// _rateButtons.
        /// </summary>
        void RateButton_Click(object sender, EventArgs e)
        {
            SetRateButtonBackground(sender);
        }
        /// <summary>
        /// Position 0 clears the category filter; the ItemSelected event that follows updates the
        /// row styling.
        /// </summary>
        void CategoriesCloseButton_Click(object sender, EventArgs e)
        {
            categoriesSpinner.SetSelection(0);
        }
        /// <summary>
        /// Same reset for the region filter, back to its "all" entry.
        /// </summary>
        void RegionsCloseButton_Click(object sender, EventArgs e)
        {
            regionsSpinner.SetSelection(0);
        }
        /// <summary>
        /// Same reset for the place filter, back to its "all" entry.
        /// </summary>
        void PlaceCloseButton_Click(object sender, EventArgs e)
        {
            placeSpinner.SetSelection(0);
        }
        /// <summary>
        /// Each ItemSelected handler restyles only its own row by passing that row's layout,
        /// spinner and icons to SetSpinnerBackgound.
        /// </summary>
        void RegionsSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSpinnerBackgound(regionsLayout, regionsSpinner, regionsCloseButton, regionsDropdownButton);
        }
        void PlaceSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSpinnerBackgound(placeLayout, placeSpinner, placeCloseButton, placeDropdownButton);
        }
        void CategoriesSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            SetSpinnerBackgound(categoriesLayout, categoriesSpinner, categoriesCloseButton, categoriesDropdownButton);
        }
    }

}

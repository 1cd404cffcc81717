/*
 * Shows a filter screen for favorites where the user can narrow them by category, region and place
 * using three spinners and a "near to me" toggle, then saves the choice and closes the host
 * activity. When the view is created, it wires up the handlers, sets the labels, then loads the
 * three filter lists from the cached catalog service. If a filter was saved before in
 * Information.Instance.FavoriteFilters, it restores those selections into the spinners. The search
 * button writes the current selections back to that same shared object, sets the result to Ok and
 * finishes the activity. The spinner selection handlers and the close and dropdown buttons keep
 * each spinner's look in step with whether a real item is chosen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using DraviTix.Core.Abstractions.Enums;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Attributes;
using MPDC.Container;
using Android.Widget;
using Android.Locations;

using DraviTix.Droid.Adapters;
using FFImageLoading.Forms.Platform;
using FFImageLoading;
using FFImageLoading.Work;
using DraviTix.Droid.Activities;
using System;
using Android.Support.V7.Widget;
using Android.Graphics;

namespace DraviTix.Droid.Fragments
{
    class FavoriteFilterFragment : BestBaseFragment
    {
        /// <summary>
        /// Text colours for the two button states: white text on a selected background, dark text
        /// on an unselected one.
        /// </summary>
        Color _whiteTextColor = new Color(255, 255, 255);
        Color _darkTextColor = new Color(52, 52, 52);

        /// <summary>
        /// Buttons indexed so that each button's Tag, as an int, is its own position in this list;
        /// SetRateButtonBackground depends on this.
        /// </summary>
        private List<Button> _rateButtons; 

        /// <summary>
        /// Filter items from the catalog service. Their order must stay as loaded, because spinner
        /// position n maps to element n - 1 here.
        /// </summary>
        private IEnumerable<ISelectableFilterCategory> categoriesCollection;
        private IEnumerable<ISelectableFilterRegion> regionsCollection;
        private IEnumerable<ISelectableFilterPlace> placesCollection;

        /// <summary>
        /// Spinner titles: the matching collection's titles with one group heading put in at index
        /// 0, so each list is one longer than its collection.
        /// </summary>
        private List<string> categoryTitles;
        private List<string> regionTitles;
        private List<string> placeTitles;

        [MapControl(Resource.Id.FavoriteFilterTitleTextView)]
        private TextView titleTextView;

        [MapControl(Resource.Id.CategoriesTextView)]
        private TextView categoriesTextView;
        [MapControl(Resource.Id.CategoriesSpinner)]
        private Spinner categoriesSpinner;
        [MapControl(Resource.Id.CategoriesCloseButton)]
        private ImageView categoriesCloseButton;
        [MapControl(Resource.Id.CategoriesDropdownButton)]
        private ImageView categoriesDropdownButton;


        [MapControl(Resource.Id.RegionsTextView)]
        private TextView regionsTextView;
        [MapControl(Resource.Id.RegionsSpinner)]
        private Spinner regionsSpinner;
        [MapControl(Resource.Id.RegionsCloseButton)]
        private ImageView regionsCloseButton;
        [MapControl(Resource.Id.RegionsDropdownButton)]
        private ImageView regionsDropdownButton;

        [MapControl(Resource.Id.PlaceTextView)]
        private TextView placeTextView;
        [MapControl(Resource.Id.PlaceSpinner)]
        private Spinner placeSpinner;
        [MapControl(Resource.Id.PlaceCloseButton)]
        private ImageView placeCloseButton;
        [MapControl(Resource.Id.PlaceDropdownButton)]
        private ImageView placeDropdownButton;

        [MapControl(Resource.Id.PlaceLayout)]
        private LinearLayout placeLayout;
        [MapControl(Resource.Id.RegionsLayout)]
        private LinearLayout regionsLayout;
        [MapControl(Resource.Id.CategoriesLayout)]
        private LinearLayout categoriesLayout;


        [MapControl(Resource.Id.SortByTextView)]
        private TextView sortByTextView;
        [MapControl(Resource.Id.NearToMeButton)]
        private Button nearToMeButton;

        [MapControl(Resource.Id.searchButton)]
        private Button searchButton;


        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.FavoritefilterFragment;
            }
        }

        /// <summary>
        /// Handlers are registered before the data loads. This way, the SetSelection and
        /// PerformClick calls that restore a saved filter in LoadDataAsync go through the same
        /// styling and toggle handlers as a user's choice.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            RegisterEventHandlers();
            SetTexts();
            await LoadDataAsync();
        }

        void SetTexts()
        {
            // Picks the title for the current language. Any language other than the first two
            // checked falls through to the last string.
            titleTextView.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "Favorites Filter" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "ფავორიტების ფილტრი" : "фильтр избранных");

            categoriesTextView.Text = Words.AllCategories;
            regionsTextView.Text = Words.AllRegions;

            sortByTextView.Text = Words.SortBy;
            searchButton.Text = Words.Search;
            nearToMeButton.Text = Words.NearToMe;
            placeTextView.Text = Words.AllPlaces;

        }

        void SetSpinnerAdapters()
        {
            var categoriesAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.spinner_item, categoryTitles);
            var regionsAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.spinner_item, regionTitles);
            var placeAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.spinner_item, placeTitles);

            categoriesSpinner.Adapter = categoriesAdapter;
            regionsSpinner.Adapter = regionsAdapter;
            placeSpinner.Adapter = placeAdapter;
        }

        /// <summary>
        /// Awaits the three filter lists one after another, builds the title lists, and attaches
        /// the adapters. Only then does it restore any saved filter, because SetSelection needs the
        /// adapters in place.
        /// </summary>
        async Task LoadDataAsync()
        {
            var service = MPDCContainer.Instance.Get<ICachedCatalogService>();

            categoriesCollection = await service.GetCategoryFiltersAsync();
            regionsCollection = await service.GetRegionFiltersAsync();
            placesCollection = await service.GetPlaceFiltersAsync();

            categoryTitles = categoriesCollection.Select(o => o.Title).ToList();
            // Position 0 of every spinner is this heading. It means "no filter", and
            // SetSpinnerBackgound and SearchButton_Click treat it that way.
            categoryTitles.Insert(0, Words.CategoryFiltersGroup);

            regionTitles = regionsCollection.Select(o => o.Title).ToList();
            regionTitles.Insert(0, Words.RegionFiltersGroup);

            placeTitles = placesCollection.Select(o => o.Title).ToList();
            placeTitles.Insert(0, Words.PlaceFiltersGroup);

            SetSpinnerAdapters();

            if (Information.Instance.FavoriteFilters != null)
            {
                if (Information.Instance.FavoriteFilters.CategoryID != null)
                {
                    // Turns the saved id into a spinner position by adding 1 for the heading. For
                    // example, an id matching the third item (index 2) selects position 3. If no
                    // item has the id, FirstOrDefault gives null, IndexOf gives -1, and the +1
                    // selects the heading at 0.
                    categoriesSpinner.SetSelection(categoriesCollection.ToList().IndexOf(categoriesCollection.FirstOrDefault(x => x.Id == Information.Instance.FavoriteFilters.CategoryID)) + 1);
                }

                if (Information.Instance.FavoriteFilters.PlaceID != null)
                {
                    placeSpinner.SetSelection(placesCollection.ToList().IndexOf(placesCollection.FirstOrDefault(x => x.Id == Information.Instance.FavoriteFilters.PlaceID)) + 1);
                }

                if (Information.Instance.FavoriteFilters.RegionID != null)
                {
                    regionsSpinner.SetSelection(regionsCollection.ToList().IndexOf(regionsCollection.FirstOrDefault(x => x.Id == Information.Instance.FavoriteFilters.RegionID)) + 1);
                }

                // PerformClick runs NearToMeButton_Click, which flips Selected and applies the
                // selected style, so this restores the toggle in the same way a tap would.
                if (Information.Instance.FavoriteFilters.Nearby == true)
                {
                    nearToMeButton.PerformClick();
                }
            }
        }

        void RegisterEventHandlers()
        {
            categoriesSpinner.ItemSelected += CategoriesSpinner_ItemSelected;
            placeSpinner.ItemSelected += PlaceSpinner_ItemSelected;
            regionsSpinner.ItemSelected += RegionsSpinner_ItemSelected;

            categoriesCloseButton.Click += CategoriesCloseButton_Click;
            regionsCloseButton.Click += RegionsCloseButton_Click;
            placeCloseButton.Click += PlaceCloseButton_Click;

            // The dropdown arrow opens the spinner by forwarding a click to it.
            placeDropdownButton.Click += delegate { placeSpinner.PerformClick(); };
            categoriesDropdownButton.Click += delegate { categoriesSpinner.PerformClick(); };
            regionsDropdownButton.Click += delegate { regionsSpinner.PerformClick();};

            nearToMeButton.Click += NearToMeButton_Click;

            searchButton.Click += SearchButton_Click;
        }

        /// <summary>
        /// Resets every button to the unselected look, then highlights the one whose Tag index
        /// matches the sender. Only one button shows as selected afterwards.
        /// </summary>
        void SetRateButtonBackground(object sender)
        {
            foreach (var item in _rateButtons)
            {
                item.SetBackgroundResource(Resource.Drawable.rate_button_background);
                item.SetTextColor(_darkTextColor);
            }
            var selectedId = (int)((Button)sender).Tag;
            _rateButtons[selectedId].SetBackgroundResource(Resource.Drawable.rate_button_background_select);
            _rateButtons[selectedId].SetTextColor(_whiteTextColor);
        }

        /// <summary>
        /// Updates a spinner row after its selection changes. A real item (any position but 0)
        /// shows the close button, hides the dropdown arrow, and uses the selected background with
        /// white text. The heading at position 0 restores the unselected look. The text colour is
        /// set on the spinner's current selected view, read as a TextView.
        /// </summary>
        void SetSpinnerBackgound(LinearLayout layout, Spinner spinner, ImageView closeButton, ImageView dropdownButton)
        {
            var itemSelectedInSpinner = spinner.SelectedView as TextView;
            if (spinner.SelectedItemPosition != 0)
            {
                closeButton.Visibility = ViewStates.Visible;
                dropdownButton.Visibility = ViewStates.Gone;
                layout.SetBackgroundResource(Resource.Drawable.rate_button_background_select);
                itemSelectedInSpinner.SetTextColor(_whiteTextColor);
            }

            else
            {
                closeButton.Visibility = ViewStates.Gone;
                dropdownButton.Visibility = ViewStates.Visible;
                layout.SetBackgroundResource(Resource.Drawable.rate_button_background_unselect);
                itemSelectedInSpinner.SetTextColor(_darkTextColor);
            }
        }

        void SearchButton_Click(object sender, EventArgs e)
        {
            var info = Information.Instance;
            // Each id is read from the collection at position - 1. Position 3 gives element 2's
            // Id. The heading at 0 gives -1, which is below 0, so the id is null (no filter).
            info.FavoriteFilters = new Filters
            {
                CategoryID = categoriesSpinner.SelectedItemPosition - 1 < 0 ? (int?)null : categoriesCollection.ElementAt(categoriesSpinner.SelectedItemPosition - 1).Id,
                PlaceID = placeSpinner.SelectedItemPosition - 1 < 0 ? (int?)null : placesCollection.ElementAt(placeSpinner.SelectedItemPosition - 1).Id,
                RegionID = regionsSpinner.SelectedItemPosition - 1 < 0 ? (int?)null : regionsCollection.ElementAt(regionsSpinner.SelectedItemPosition - 1).Id,
                Nearby = nearToMeButton.Selected,
            };
            // The fragment's Context is cast to the host Activity. The activity reports Ok to
            // whoever started it and then closes; the new filters are left in Information.Instance
            // for the caller to read.
            var activity = Context as Activity;
            activity.SetResult(Result.Ok);
            activity.Finish();
        }

        void NearToMeButton_Click(object sender, EventArgs e)
        {
            // Selected doubles as the toggle state. SearchButton_Click saves it as Nearby, and
            // LoadDataAsync restores it by clicking.
            nearToMeButton.Selected = !nearToMeButton.Selected;
            if (nearToMeButton.Selected)
            {
                nearToMeButton.SetBackgroundResource(Resource.Drawable.rate_button_background_select);
                nearToMeButton.SetTextColor(_whiteTextColor);
            }
            else
            {
                nearToMeButton.SetBackgroundResource(Resource.Drawable.rate_button_background_unselect);
                nearToMeButton.SetTextColor(_darkTextColor);
            }
        }

        void RateButton_Click(object sender, EventArgs e)
        {
            SetRateButtonBackground(sender);
        }

        /// <summary>
        /// Returning the spinner to the heading at position 0 clears this filter. The ItemSelected
        /// handler then brings back the unselected look.
        /// </summary>
        void CategoriesCloseButton_Click(object sender, EventArgs e)
        {
            categoriesSpinner.SetSelection(0);
        }

        void RegionsCloseButton_Click(object sender, EventArgs e)
        {
            regionsSpinner.SetSelection(0);
        }

        void PlaceCloseButton_Click(object sender, EventArgs e)
        {
            placeSpinner.SetSelection(0);
        }

        /// <summary>
        /// The three ItemSelected handlers each pass their own spinner's layout, close button and
        /// dropdown button to SetSpinnerBackgound.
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

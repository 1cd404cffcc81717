/*
 * Shows a filter screen where the user picks a food category, region and place from three spinners
 * and can toggle a near-me option. When the view is created, event handlers are attached, labels
 * are set, and the filter lists are loaded from the catalog service. The lists fill the spinners,
 * each with an "all" entry at position 0, and any filters saved earlier in
 * Information.Instance.FoodFilters are selected again. Search writes the chosen ids back to that
 * shared object, sets the activity result to Ok and closes the activity.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Attributes;
using MPDC.Container;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraviTix.Droid.Fragments
{
	internal class FoodsFilterFragment : BestBaseFragment
	{
		#region Data
		protected override int LayoutResource => Resource.Layout.fragment_foodsfilter;

		private List<Button> _rateButtons;

		/// <summary>
		/// These hold the filter items in the same order as the spinner rows after row 0, so
		/// spinner position p matches element p - 1.
		/// </summary>
		private IEnumerable<ISelectableFilterCategory> categoriesCollection;
		private IEnumerable<ISelectableFilterRegion> regionsCollection;
		private IEnumerable<ISelectableFilterPlace> placesCollection;

		//title collections
		private List<string> categoryTitles;
		/// <summary>
		/// Each title list starts with a translated "all" entry at index 0, followed by one title
		/// per collection item.
		/// </summary>
		private List<string> regionTitles;
		private List<string> placeTitles;


		//Colors
		private Color _whiteTextColor = new Color(255,255,255);
		private Color _darkTextColor = new Color(52,52,52);

		#region Layout Controls

		/// <summary>
		/// Each control with this attribute is matched to the layout view with the given resource
		/// id.
		/// </summary>
		[MapControl(Resource.Id.titleTextView)]
		private TextView titleTextView;

		[MapControl(Resource.Id.categoriesTextView)]
		private TextView categoriesTextView;

		[MapControl(Resource.Id.categoriesSpinner)]
		private Spinner categoriesSpinner;

		[MapControl(Resource.Id.categoriesCloseButton)]
		private ImageView categoriesCloseButton;

		[MapControl(Resource.Id.categoriesDropdownButton)]
		private ImageView categoriesDropdownButton;

		[MapControl(Resource.Id.regionsTextView)]
		private TextView regionsTextView;

		[MapControl(Resource.Id.regionsSpinner)]
		private Spinner regionsSpinner;

		[MapControl(Resource.Id.regionsCloseButton)]
		private ImageView regionsCloseButton;

		[MapControl(Resource.Id.regionsDropdownButton)]
		private ImageView regionsDropdownButton;

		[MapControl(Resource.Id.placeTextView)]
		private TextView placeTextView;

		[MapControl(Resource.Id.placeSpinner)]
		private Spinner placeSpinner;

		[MapControl(Resource.Id.placeCloseButton)]
		private ImageView placeCloseButton;

		[MapControl(Resource.Id.placeDropdownButton)]
		private ImageView placeDropdownButton;

		[MapControl(Resource.Id.placeLayout)]
		private LinearLayout placeLayout;

		[MapControl(Resource.Id.regionsLayout)]
		private LinearLayout regionsLayout;

		[MapControl(Resource.Id.categoriesLayout)]
		private LinearLayout categoriesLayout;

		[MapControl(Resource.Id.sortByTextView)]
		private TextView sortByTextView;

		[MapControl(Resource.Id.nearToMeButton)]
		private Button nearToMeButton;

		[MapControl(Resource.Id.searchButton)]
		private Button searchButton;

		#endregion
		#endregion

		/// <summary>
		/// Handlers are attached before the data loads, so selecting saved filters in LoadDataAsync
		/// fires ItemSelected and styles those spinners too. As an async void override, this
		/// returns to Android at the first await.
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
			titleTextView.Text = Words.FoodsFilter;
			regionsTextView.Text = Words.RegionFiltersGroup;
			categoriesTextView.Text = Words.CategoryFiltersGroup;
			sortByTextView.Text = Words.SortBy;
			searchButton.Text = Words.Search;
			nearToMeButton.Text = Words.NearToMe;
			placeTextView.Text = Words.PlaceFiltersGroup;
		}

		/// <summary>
		/// This must run after LoadDataAsync has built the title lists, because each adapter is
		/// created from one of them.
		/// </summary>
		private void SetSpinnerAdapters()
		{
			var categoryAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.control_spinneritem, categoryTitles);
			var regionAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.control_spinneritem, regionTitles);
			var placeAdapter = new SpinnerAdapter<string>(Context, Resource.Layout.control_spinneritem, placeTitles);

			categoriesSpinner.Adapter = categoryAdapter;
			regionsSpinner.Adapter = regionAdapter;
			placeSpinner.Adapter = placeAdapter;
		}

		/// <summary>
		/// The three lists are awaited one after another. Only after the adapters are set are saved
		/// selections applied, because SetSelection needs rows that exist.
		/// </summary>
		private async Task LoadDataAsync()
		{
			var catalogService = MPDCContainer.Instance.Get<ICachedCatalogService>();

			categoriesCollection = await catalogService.GetFoodCategoryFiltersAsync();
			regionsCollection = await catalogService.GetRegionFiltersAsync();
			placesCollection = await catalogService.GetPlaceFiltersAsync();

			categoryTitles = categoriesCollection.Select(o => o.Title).ToList();
			// Inserting "all" at index 0 shifts every real item down one row. For categories A (id
			// 5) and B (id 9), the rows become ["all", A, B].
			categoryTitles.Insert(0, Words.AllCategories);

			regionTitles = regionsCollection.Select(o => o.Title).ToList();
			regionTitles.Insert(0, Words.AllRegions);

			placeTitles = placesCollection.Select(o => o.Title).ToList();
			placeTitles.Insert(0, Words.AllPlaces);
			SetSpinnerAdapters();

			// With no saved filters, every spinner stays at position 0 and the near-me button
			// keeps its state.
			if(Information.Instance.FoodFilters != null)
			{
				if(Information.Instance.FoodFilters.CategoryID != null)
				{
					// The saved id is mapped to a row by finding its index and adding one. For id
					// 9 in [A(5), B(9)], IndexOf gives 1, so row 2 is selected. If the id is not
					// in the list, FirstOrDefault returns null, IndexOf gives -1, and the result
					// is row 0, the "all" entry.
					categoriesSpinner.SetSelection(categoriesCollection.ToList().IndexOf(categoriesCollection.FirstOrDefault(x=>x.Id == Information.Instance.FoodFilters.CategoryID)) + 1);
				}
				if(Information.Instance.FoodFilters.PlaceID != null)
				{
					placeSpinner.SetSelection(placesCollection.ToList().IndexOf(placesCollection.FirstOrDefault(x=>x.Id == Information.Instance.FoodFilters.PlaceID)) + 1);
				}
				if(Information.Instance.FoodFilters.RegionID != null)
				{
					regionsSpinner.SetSelection(regionsCollection.ToList().IndexOf(regionsCollection.FirstOrDefault(x=>x.Id == Information.Instance.FoodFilters.RegionID)) + 1);
				}

				// PerformClick runs NearToMeButton_Click, which toggles the selection and sets the
				// styling. It marks the button selected only if it was unselected before.
				if (Information.Instance.FoodFilters.Nearby)
				{
					this.nearToMeButton.PerformClick();
				}
			}
		}

		private void RegisterEventHandlers()
		{
			categoriesSpinner.ItemSelected += CategoriesSpinner_ItemSelected;
			placeSpinner.ItemSelected += PlaceSpinner_ItemSelected;
			regionsSpinner.ItemSelected += RegionsSpinner_ItemSelected;
			categoriesCloseButton.Click += CategoriesCloseButton_Click;
			regionsCloseButton.Click += RegionsCloseButton_Click;
			placeCloseButton.Click += PlaceCloseButton_Click;
			// The arrow icons open their spinner's dropdown as if the spinner itself were tapped.
			placeDropdownButton.Click += (s, e) => this.placeSpinner.PerformClick();
			categoriesDropdownButton.Click += (s, e) => this.categoriesSpinner.PerformClick();
			regionsDropdownButton.Click += (s, e) => this.regionsSpinner.PerformClick();
			nearToMeButton.Click += NearToMeButton_Click;
			searchButton.Click += SearchButton_Click;


		}
		/// <summary>
		/// First resets every button in _rateButtons to the unselected drawable and dark text, then
		/// highlights the one whose index is in the sender's tag.
		/// </summary>
		private void SetRateButtonBackground(object sender)
		{
			//Turn off all button bg.
			foreach (var button in _rateButtons)
			{
				button.SetBackgroundResource(2130837987);
				button.SetTextColor(_darkTextColor);
			}

			//Button tag is a index number of active button in _rateButtons, so use it to easily turn on the right button bg
			var tag = (int)((Button)sender).Tag;
			_rateButtons[tag].SetBackgroundResource(Resource.Drawable.SelectedButtonSelector);
			_rateButtons[tag].SetTextColor(_whiteTextColor);
		}

		/// <summary>
		/// Styles one filter row by its spinner position. Any real item shows the close icon, the
		/// selected background and white text. Position 0, the "all" entry, shows the dropdown
		/// arrow, the unselected background and dark text.
		/// </summary>
		private void SetSpinnerBackgound(LinearLayout layout,Spinner spinner,ImageView closeButton, ImageView dropdownButton)
		{
			// Reads the row view currently shown in the spinner, so its text color can match the
			// background.
			var selectedItem = spinner.SelectedView as TextView;

			if(spinner.SelectedItemPosition != 0)
			{
				closeButton.Visibility = ViewStates.Visible;
				dropdownButton.Visibility = ViewStates.Gone;
				layout.SetBackgroundResource(Resource.Drawable.SelectedButtonSelector);
				selectedItem.SetTextColor(_whiteTextColor);
			}
			else
			{
				closeButton.Visibility = ViewStates.Gone;
				dropdownButton.Visibility = ViewStates.Visible;
				layout.SetBackgroundResource(Resource.Drawable.NotSelectedButtonSelector);
				selectedItem.SetTextColor(_darkTextColor);
			}
		}

		private void SearchButton_Click(object sender, System.EventArgs e)
		{
			var info = Information.Instance;

			// Position 0 means "all" and gives a null id. Any other position p takes the Id of
			// element p - 1. For categories [A(5), B(9)] at position 2, ElementAt(1).Id gives 9.
			var filters = new Filters
			{
				CategoryID = categoriesSpinner.SelectedItemPosition - 1 >= 0 ? (int?)categoriesCollection.ElementAt(categoriesSpinner.SelectedItemPosition - 1).Id : null,
				PlaceID = placeSpinner.SelectedItemPosition - 1 >= 0 ? (int?)placesCollection.ElementAt(placeSpinner.SelectedItemPosition - 1).Id : null,
				RegionID = regionsSpinner.SelectedItemPosition - 1 >= 0 ? (int?)regionsCollection.ElementAt(regionsSpinner.SelectedItemPosition - 1).Id : null,
				Nearby = this.nearToMeButton.Selected
			};

			// Stored in the shared Information instance, so LoadDataAsync restores these
			// selections the next time this screen opens.
			info.FoodFilters = filters;
			// The fragment's Context is cast to the hosting Activity, so the result can be set on
			// it and the screen closed.
			var activity = (Activity)Context;

			activity.SetResult(Result.Ok);
			activity.Finish();
		}

		private void NearToMeButton_Click(object sender, System.EventArgs e)
		{
			// The button's Selected flag holds the near-me state that SearchButton_Click later
			// reads.
			nearToMeButton.Selected = !nearToMeButton.Selected;

			if(nearToMeButton.Selected)
			{
				nearToMeButton.SetBackgroundResource(Resource.Drawable.SelectedButtonSelector);
				nearToMeButton.SetTextColor(_whiteTextColor);
			}
			else
			{
				nearToMeButton.SetBackgroundResource(Resource.Drawable.NotSelectedButtonSelector);
				nearToMeButton.SetTextColor(_darkTextColor);
			}
		}

		private void RateButton_Click(object sender, System.EventArgs e)
		{
			SetRateButtonBackground(sender);
		}

		/// <summary>
		/// Going back to position 0 selects the "all" entry. This fires ItemSelected, which
		/// restores the unselected styling.
		/// </summary>
		private void CategoriesCloseButton_Click(object sender, System.EventArgs e)
		{
			categoriesSpinner.SetSelection(0);
		}

		private void RegionsCloseButton_Click(object sender, System.EventArgs e)
		{
			regionsSpinner.SetSelection(0);
		}

		private void PlaceCloseButton_Click(object sender, System.EventArgs e)
		{
			placeSpinner.SetSelection(0);
		}

		/// <summary>
		/// The three ItemSelected handlers differ only in which spinner, layout and icons they pass
		/// to SetSpinnerBackgound.
		/// </summary>
		private void RegionsSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			SetSpinnerBackgound(regionsLayout,regionsSpinner,regionsCloseButton, regionsDropdownButton);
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

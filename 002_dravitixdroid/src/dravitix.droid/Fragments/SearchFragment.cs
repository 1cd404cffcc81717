/*
 * Searches the app's cached facilities, events, latest news and menu entries for the text typed
 * into a SearchView, and shows the matches in a RecyclerView grouped under header rows. Each
 * keystroke restarts an 800 ms timer, so a search runs only after typing pauses or when the query
 * is submitted. ShowResult rebuilds the whole result list and a new adapter each time. Tapping a
 * result stores the chosen item on the shared Information singleton and starts the matching detail
 * activity. The alreadyClicked flag stops repeated launches until the fragment resumes.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Attributes;
using DraviTix.Core.Models;
using DraviTix.Core.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Droid.Enums;
using MPDC.Container;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;
using SearchView = Android.Widget.SearchView;

namespace DraviTix.Droid.Fragments
{
    /// <summary>
    /// Registers itself as the SearchView's query listener, so the two Events-region methods
    /// receive every text change and submit.
    /// </summary>
    internal class SearchFragment : BestBaseFragment, SearchView.IOnQueryTextListener
    {
        protected override int LayoutResource { get; } = Resource.Layout.SearchLayout;

        /// <summary>
        /// Rebuilt on every search and passed to the adapter by ref. The click handlers look
        /// results up by adapter position, so header rows must stay in this list at the same
        /// positions the adapter shows.
        /// </summary>
        private List<SearchItem> SearchedItems = new List<SearchItem>();
        private SearchView SearchBar;
        private RecyclerView SearchRecycler;
        /// <summary>
        /// Debounce timer. Its Elapsed event runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer inputTimer = new System.Timers.Timer(800);
        /// <summary>
        /// Latest query text, written by the query listener methods and read by ShowResult.
        /// </summary>
        private string InputText;
        /// <summary>
        /// Set by the first tap on a result so later taps do nothing until OnResume clears it.
        /// </summary>
        private bool alreadyClicked;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SearchBar = View.FindViewById<SearchView>(Resource.Id.SearchBar);
            // Reaches into the SearchView's internal child order: child 1 of its first
            // LinearLayout is the search icon, tinted white here.
            var layout = (SearchBar.GetChildAt(0) as LinearLayout).GetChildAt(1);
            var icon = layout as Android.Support.V7.Widget.AppCompatImageView;
            icon.SetColorFilter(Android.Graphics.Color.Rgb(255, 255, 255), Android.Graphics.PorterDuff.Mode.Multiply);
            SearchRecycler = View.FindViewById<RecyclerView>(Resource.Id.searchRecycler);
            View.FindViewById<FrameLayout>(Resource.Id.SearchFragmentFrame).Click += SearchFragment_Click;
            SearchBar.SetOnQueryTextListener(this);
            SearchRecycler.SetLayoutManager(new LinearLayoutManager(Context));
            inputTimer.Elapsed += InputTimer_Elapsed;
            SetSearchBarColors();
            // Queues a click on that same icon through the view's message queue, so it runs after
            // OnViewCreated returns.
            SearchBar.Post(() =>
            {
                var searchIcon = ((SearchBar.GetChildAt(0) as LinearLayout).GetChildAt(1));
                searchIcon.PerformClick();
            });
        }

        private void SetSearchBarColors()
        {
            // Both paths depend on the SearchView's fixed internal hierarchy. If it differs, an
            // "as" cast yields null and the following call throws.
            var buttonSearch = (((((((SearchBar.GetChildAt(0) as LinearLayout).GetChildAt(2) as LinearLayout).GetChildAt(1) as LinearLayout).GetChildAt(1) as Android.Support.V7.Widget.AppCompatImageView))));
            buttonSearch.SetColorFilter(Android.Graphics.Color.Rgb(255, 255, 255), Android.Graphics.PorterDuff.Mode.Multiply);
            var entryText = (((((((SearchBar.GetChildAt(0) as LinearLayout).GetChildAt(2) as LinearLayout).GetChildAt(1) as LinearLayout).GetChildAt(0) as AutoCompleteTextView))));
            entryText.SetTextColor(Android.Graphics.Color.Rgb(255, 255, 255));
        }

        /// <summary>
        /// A tap anywhere on the fragment's frame forwards to the search icon, just as the posted
        /// click does on startup.
        /// </summary>
        private void SearchFragment_Click(object sender, EventArgs e)
        {
            var layout = (SearchBar.GetChildAt(0) as LinearLayout).GetChildAt(1);
            layout.PerformClick();
        }

        private void ShowResult()
        {
            // An empty query shows an empty list instead of matching every item.
            if (string.IsNullOrEmpty(InputText))
            {
                SearchedItems = new List<SearchItem>();
                Activity.RunOnUiThread(() =>
                {
                    SearchRecycler.SetAdapter(new SearchAdapter(ref SearchedItems, InputText));
                    (SearchRecycler.GetAdapter() as SearchAdapter).Clicked = x =>
                    {
                        // Header rows have a null Clicked, so tapping a header does nothing.
                        SearchedItems.ElementAt(x).Clicked?.Invoke();
                    };
                });
            }
            else
            {
                SearchedItems = new List<SearchItem>();
                // Matching is case-insensitive: titles and the query are both lowercased before
                // Contains. Items with a null Title are skipped.
                SearchedItems.AddRange(Information.Instance.Facilities.Where(x => x.Title != null).
                                        Where(u => u.Title.ToLower().Contains(InputText.ToLower())).
                                        Select(x => new SearchItem
                                        {
                                            Title = x.Title,
                                            Type = SearchViewType.Result,
                                            Clicked = () =>
                                            {
                                                // Only the first tap takes effect. Later taps return
                                                // early until OnResume resets the flag.
                                                if (alreadyClicked)
                                                    return;
                                                alreadyClicked = true;
                                                Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
                                                // The detail activity gets its facility through the
                                                // shared Information singleton, not through the
                                                // intent, so this must be set before StartActivity.
                                                Information.Instance.SelectedFacility = x;
                                                StartActivity(intent);
                                            }
                                        }));
                if (SearchedItems.Count > 0)
                {
                    // The section title comes from the SearchAttribute on the IFacility interface,
                    // read by reflection. The list was empty before facilities were added, so any
                    // count above zero means facilities matched.
                    var facilitiesHeader = (typeof(IFacility).GetCustomAttributes(true).FirstOrDefault(x => x is SearchAttribute) as SearchAttribute).Name;
                    SearchedItems.Insert(0, new SearchItem
                    {
                        Title = facilitiesHeader,
                        Type = SearchViewType.Header,
                        Clicked = null
                    });
                }
                // Marks where the events section begins. For example, with 2 facility matches the
                // list is [header, F1, F2], so events start at index 3.
                var headerIndex = SearchedItems.Count;
                SearchedItems.AddRange(Information.Instance.events.Where(x => x.Title != null).
                                        Where(u => u.Title.ToLower().Contains(InputText.ToLower())).
                                        Select(x => new SearchItem
                                        {
                                            Title = x.Title,
                                            Type = SearchViewType.Result,
                                            Clicked = () =>
                                            {
                                                if (alreadyClicked)
                                                    return;
                                                alreadyClicked = true;
                                                Intent intent = new Intent(Context, typeof(EventDetailActivity));
                                                Information.Instance.Event = x;
                                                StartActivity(intent);
                                            }
                                        }));
                // If any events were added, the count grew. The header goes in front of them, and
                // headerIndex moves to the end so the next section can be detected the same way.
                // In the example, 1 event gives [H, F1, F2, H, E1] and headerIndex becomes 5.
                if (headerIndex != SearchedItems.Count)
                {
                    var eventsHeader = (typeof(IEvent).GetCustomAttributes(true).FirstOrDefault(x => x is SearchAttribute) as SearchAttribute).Name;
                    SearchedItems.Insert(headerIndex, new SearchItem
                    {
                        Title = eventsHeader,
                        Type = SearchViewType.Header,
                        Clicked = null
                    });
                    headerIndex = SearchedItems.Count;
                }
                SearchedItems.AddRange(Information.Instance.LatestNewsCollection.Where(x => x.Title != null).
                    Where(u => u.Title.ToLower().Contains(InputText.ToLower())).
                    Select(x => new SearchItem
                    {
                        Title = x.Title,
                        Type = SearchViewType.Result,
                        Clicked = () =>
                        {
                            if (alreadyClicked)
                                return;
                            alreadyClicked = true;
                            Intent intent = new Intent(Context, typeof(PostDetailActivity));
                            // News items have no detail model of their own, so their fields are
                            // copied into a Tour that PostDetailActivity reads from
                            // Information.Instance.SelectedTour.
                            Information.Instance.SelectedTour = new Core.Models.Tour
                            {
                                Body = x.Content,
                                DetailsUrl = x.URL,
                                ImageUrl = x.ImageUrl,
                                Title = x.Title
                            };
                            StartActivity(intent);
                        }
                    }));
                // A count above headerIndex means news matches were added after the last mark.
                if (headerIndex < SearchedItems.Count)
                {
                    var newsHeader = (typeof(INews).GetCustomAttributes(true).FirstOrDefault(x => x is SearchAttribute) as SearchAttribute).Name;
                    SearchedItems.Insert(headerIndex, new SearchItem
                    {
                        Title = newsHeader,
                        Type = SearchViewType.Header,
                        Clicked = null
                    });
                    headerIndex = SearchedItems.Count;
                }
                // Collects eligible top-level menus whose Name matches, then eligible sub-menus of
                // every menu that has SubMenus. Only one level of sub-menus is searched.
                var searchInSubmenu = new List<MenuModel>(MenuModel.GetMenus().Where(x => x.SearchEligible && x.Name.ToLower().Contains(InputText.ToLower())).Concat(MenuModel.GetMenus().Where(t => t.SubMenus != null).SelectMany(u => u.SubMenus.Where(p => p.SearchEligible && p.Name.ToLower().Contains(InputText.ToLower())))));
                SearchedItems.AddRange(searchInSubmenu.Select(x => new SearchItem
                {
                    Title = x.Name,
                    Type = SearchViewType.Result,
                    Clicked = () =>
                    {
                        if (alreadyClicked)
                        {
                            return;
                        }

                        alreadyClicked = true;
                        // The two tags in this check open OpenPageFromMenuActivity with the tag
                        // and URL. Other entries go to PostDetailActivity: with cached static
                        // content from the container's IStaticMenuItemService when offline or
                        // first loaded without internet, otherwise with the entry's URL as the
                        // "Link" extra.
                        if (object.Equals(x.Tag, "aboutAdjaraTag") || object.Equals(x.Tag, MenuModel.HowToGetTag))
                        {
                            Intent intent2 = new Intent(Context, typeof(OpenPageFromMenuActivity));
                            intent2.PutExtra("MenuTag", x.Tag);
                            intent2.PutExtra("Url", x.Url);
                            StartActivity(intent2);
                        }
                        else if (AppCore.IsFirstLoadedWithoutInternet || CrossConnectivity.Current.IsConnected == false)
                        {
                            Intent intent = new Intent(Context, typeof(PostDetailActivity));
                            var item = MPDCContainer.Instance.Get<IStaticMenuItemService>().GetStaticMenuItem(x.Tag);
                            Information.Instance.SelectedTour = new Core.Models.Tour
                            {
                                Body = item.Body,
                                ImageUrl = item.ImageUrl,
                                Title = item.Title
                            };
                            StartActivity(intent);
                        }
                        else
                        {
                            Intent intent2 = new Intent(Context, typeof(PostDetailActivity));
                            intent2.PutExtra("Link", x.Url);
                            StartActivity(intent2);
                        }
                    }
                }));
                if (headerIndex < SearchedItems.Count)
                {
                    // Menu matches get a header with no attribute behind it: "Other" for English,
                    // a Georgian string for Georgian, and a third string for any other language.
                    var otherHeader = WordsOptions.Instance.CurrentLanguage == Language.English ? "Other" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "სხვა" : "Другие";
                    SearchedItems.Insert(headerIndex, new SearchItem
                    {
                        Title = otherHeader,
                        Type = SearchViewType.Header,
                        Clicked = null
                    });
                    headerIndex = SearchedItems.Count;
                }

                // Only a non-empty result list gets the click handler.
                if (SearchedItems.Count > 0)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        SearchRecycler.SetAdapter(new SearchAdapter(ref SearchedItems, InputText));
                        (SearchRecycler.GetAdapter() as SearchAdapter).Clicked = x =>
                        {
                            SearchedItems.ElementAt(x).Clicked?.Invoke();
                        };
                    });
                }
                else
                {
                    // With no matches, the adapter is still replaced, so the previous results are
                    // cleared. It gets no click handler.
                    Activity.RunOnUiThread(() =>
                    {
                        SearchRecycler.SetAdapter(new SearchAdapter(ref SearchedItems, InputText));
                    });
                }   
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Returning from a detail activity re-enables result taps.
            alreadyClicked = false;
        }

        public override void OnDestroyView()
        {
            // Stops a pending debounce so Elapsed cannot call ShowResult after the view is gone.
            inputTimer.Stop();
            base.OnDestroyView();
        }

        private void InputTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first makes each pause in typing fire one search. ShowResult is moved to
            // the UI thread because Elapsed runs on a pool thread.
            inputTimer.Stop();
            Activity.RunOnUiThread(ShowResult);
        }

        #region Events
        public bool OnQueryTextSubmit(string query)
        {
            // If the timer is not running, the debounced search for this text has already run, so
            // submit does nothing more.
            if (inputTimer.Enabled == false)
                return true;
            inputTimer.Stop();
            InputText = query;
            ShowResult();
            return true;
        }

        public bool OnQueryTextChange(string newText)
        {
            // Stop then Start restarts the 800 ms countdown, so ShowResult runs only 800 ms after
            // the last change.
            inputTimer.Stop();
            inputTimer.Start();
            InputText = newText;
            return true;
        }
        #endregion
    }
}

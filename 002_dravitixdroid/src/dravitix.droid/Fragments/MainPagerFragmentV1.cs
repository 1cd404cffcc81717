/*
 * Hosts an eight-page view pager under a horizontal RecyclerView tab strip and keeps the two in
 * step whether the user taps a tab or swipes a page. Both paths scroll the strip, store the new
 * index, redraw the tabs and pass the position to the callback given to the constructor. While
 * building the pages, the fragment chains the catalog fragments' location-update and
 * activity-result methods into delegates so one call reaches all of them. Taps on tour or reason
 * items open PostDetailActivity, and a flag blocks further taps until OnResume clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using DraviTix.Core.Pages;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Droid.Attributes;
using Xamarin.Forms.Platform.Android;
using Android.Support.V4.View;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using Newtonsoft.Json;
using ViewPager = Android.Support.V4.View.ViewPager;

namespace DraviTix.Droid.Fragments
{
    internal class MainPagerFragmentV1 : BestBaseFragment
    {
        private ReasonsPage reasonsPage;
        private TypesOfTourismPage tourismPage;

        /// <summary>
        /// Static, so the value is shared by every instance. Comparing it with the new position
        /// decides which way the tab strip scrolls.
        /// </summary>
        public static int CurrentIndex { get; set; }

        [MapControl(Resource.Id.ViewPager)] public ViewPager _viewPager;
        [MapControl(Resource.Id.Tabs)] private RecyclerView tabs;

        protected override int LayoutResource { get; } = Resource.Layout.mainPagerLayout;
        private List<TabItem> TabItems = new List<TabItem>();

        /// <summary>
        /// Last position handled by a tab tap; RecyclerClicked ignores a tap on the tab that is
        /// already current.
        /// </summary>
        private int CurrentPosition;
        System.Action<int> action;

        /// <summary>
        /// TabItems outlives the view, so this flag stops the eight tabs being added again when
        /// OnViewCreated runs for a recreated view.
        /// </summary>
        private bool AlreadyLoaded;

        /// <summary>
        /// Multicast delegate built in OnViewCreated from the ToStay, Foods and Others fragments'
        /// OnActivityResult methods.
        /// </summary>
        private Action<int, int, Intent> HandleFilterResults;

        public Action RequestPermission { get; set; }
        public Action updateCatalog;
        /// <summary>
        /// Set by the first item tap so repeated taps start no more activities until OnResume
        /// resets it.
        /// </summary>
        private bool alreadyClicked;

        public MainPagerFragmentV1(Action<int> Changed) 
        {
            action = Changed;
        }

        /// <summary>
        /// Forwards an activity result to every fragment chained into HandleFilterResults; does
        /// nothing before OnViewCreated has built the pages.
        /// </summary>
        public void HandleResults(int Request, int Result, Intent Data)
        {
            HandleFilterResults?.Invoke(Request, Result, Data);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (!AlreadyLoaded)
            {
                TabItems.Add(new TabItem { Title = Words.ShortEvents, DotColor = Color.Rgb(239, 124, 190) });
                TabItems.Add(new TabItem { Title = Words.ShortToStay, DotColor = Color.Rgb(24, 139, 182) });
                // Picks the English or Russian literal by current language; any other language
                // gets the third literal.
                TabItems.Add(new TabItem { Title = (WordsOptions.Instance.CurrentLanguage == Language.English ? "To Eat" : (WordsOptions.Instance.CurrentLanguage == Language.Russian ? "питание" : "საკვები")), DotColor = Color.Rgb(204, 95, 0) });
                TabItems.Add(new TabItem { Title = (WordsOptions.Instance.CurrentLanguage == Language.English ? "Other" : (WordsOptions.Instance.CurrentLanguage == Language.Russian ? "Другие" : "სხვა")), DotColor = Color.Rgb(35, 191, 0) });
                TabItems.Add(new TabItem { Title = (WordsOptions.Instance.CurrentLanguage == Language.English ? "Tours" : (WordsOptions.Instance.CurrentLanguage == Language.Russian ? "туры" : "ტურები")), DotColor = Color.Rgb(232, 103, 53) });
                TabItems.Add(new TabItem { Title = Words.Tourism, DotColor = Color.Rgb(55, 13, 173) });
                TabItems.Add(new TabItem { Title = Words.Reasons, DotColor = Color.Rgb(150, 217, 242) });
                TabItems.Add(new TabItem { Title = Words.Blog, DotColor = Color.Rgb(239, 201, 124) });
                AlreadyLoaded = true;
            }           

            reasonsPage = new ReasonsPage(Information.Instance.Reasons);
            tourismPage = new TypesOfTourismPage(Information.Instance.TypesOfTourism);

            // A limit of 10 is above the eight pages, so the pager keeps every page alive instead
            // of recreating it when scrolled away.
            _viewPager.OffscreenPageLimit = 10;
            _viewPager.PageSelected += Views_PageSelected;

            var fragments = new List<Android.Support.V4.App.Fragment>();
            fragments.Add(new EventsFragment());
            fragments.Add(new ToStayFragment());
            // Last() is the fragment added on the line above, so each cast matches the type just
            // created.
            this.updateCatalog += (fragments.Last() as ToStayFragment).UpdateOnLocation;
            this.HandleFilterResults += (fragments.Last() as ToStayFragment).OnActivityResult;

            fragments.Add(new FoodsFragment());
            this.updateCatalog += (fragments.Last() as FoodsFragment).UpdateOnLocation;
            this.HandleFilterResults += (fragments.Last() as FoodsFragment).OnActivityResult;

            fragments.Add(new OthersFragment());
            this.updateCatalog += (fragments.Last() as OthersFragment).UpdateOnLocation;
            this.HandleFilterResults += (fragments.Last() as OthersFragment).OnActivityResult;

            // The tours page receives location updates but is not chained into
            // HandleFilterResults.
            fragments.Add(new ToursAndRoutesFragment());
            this.updateCatalog += (fragments.Last() as ToursAndRoutesFragment).UpdateOnLocation;

            fragments.Add(tourismPage.CreateSupportFragment(Context));
            fragments.Add(reasonsPage.CreateSupportFragment(Context));
            fragments.Add(new BlogFragment());
            // Fragment order must match the TabItems order, because one position indexes both the
            // pager and the tab strip.
            _viewPager.Adapter = new ViewPagerAdapter(ChildFragmentManager, fragments.ToArray());

            var adapter = new MainPagerTabAdapter(TabItems, Context);
            tabs.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            tabs.SetAdapter(adapter);

            // Tab taps arrive through the adapter's ChangePage event.
            adapter.ChangePage += RecyclerClicked;
            CurrentIndex = 0;
            tourismPage.itemClicked = (u) =>
            {
                if (alreadyClicked)
                    return;
                
                alreadyClicked = true;
                Intent intent = new Intent(this.Context, typeof(PostDetailActivity));
                // The selected tour travels through the shared Information singleton; only its
                // DetailsUrl goes into the intent, as "linkToShare".
                Information.Instance.SelectedTour = u;
                intent.PutExtra("linkToShare", u.DetailsUrl);
                StartActivity(intent);
            };

            reasonsPage.itemClicked += (e) => {
                if (alreadyClicked)
                    return;

                alreadyClicked = true;
                Intent intent = new Intent(this.Context, typeof(PostDetailActivity));
                // The whole reason item is serialized to JSON and passed as the "reasonsUrl"
                // extra.
                string json = JsonConvert.SerializeObject(e);
                if (intent != null)
                    intent.PutExtra("reasonsUrl", json);

                StartActivity(intent);
            };
        }

        public override void OnResume()
        {
            base.OnResume();
            // -1 means no page was requested from the menu. It is reset after use so the jump
            // happens only once.
            if (Information.Instance.SelectedIndexFromMenu != -1)
            {
                _viewPager.SetCurrentItem(Information.Instance.SelectedIndexFromMenu, true);
                Information.Instance.SelectedIndexFromMenu = -1;
            }

            // Returning to this screen re-enables item taps.
            alreadyClicked = false;
        }

        public void RecyclerClicked(int Position)
        {
            if (CurrentPosition != Position)
            {
                // Positions 1 to 3 are the To Stay, To Eat and Other tabs, which ask for
                // permission first.
                if (Position >= 1 && Position <= 3)
                   RequestPermission.Invoke();
               
                // Scrolls one tab beyond the target in the direction of travel so a neighbour
                // stays visible. Going from 4 to 2 scrolls to 1; going to 7, the last of 8, stays
                // at 7.
                if (CurrentIndex > Position)
                    tabs.ScrollToPosition(Position > 0 ? Position - 1 : Position);
                else
                    tabs.ScrollToPosition(Position < TabItems.Count - 1 ? Position + 1 : Position);
                CurrentIndex = Position;

                (tabs.GetAdapter() as MainPagerTabAdapter).NotifyDataSetChanged();

                // Unhooking the handler during the programmatic page change keeps
                // Views_PageSelected from repeating this same work.
                _viewPager.PageSelected -= Views_PageSelected;
                _viewPager.SetCurrentItem(Position, true);
                _viewPager.PageSelected += Views_PageSelected;

                CurrentPosition = Position;
                action.Invoke(Position);
            }
        }

        /// <summary>
        /// Swipe path; same steps as RecyclerClicked, but it has no check against the current
        /// position.
        /// </summary>
        private void Views_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            if (e.Position >= 1 && e.Position <= 3)
                RequestPermission.Invoke();

            if (CurrentIndex > e.Position)
                tabs.ScrollToPosition(e.Position > 0 ? e.Position - 1 : e.Position);
            else
                tabs.ScrollToPosition(e.Position < TabItems.Count - 1 ? e.Position + 1 : e.Position);
            CurrentIndex = e.Position;

            (tabs.GetAdapter() as MainPagerTabAdapter).NotifyDataSetChanged();
            CurrentPosition = e.Position;
            action.Invoke(e.Position);
        }
    }

}

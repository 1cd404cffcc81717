/*
 * Lays the day tabs out horizontally and the events vertically. ShowDay, called with 0 at start
 * and by the tab adapter, records the chosen index, redraws the tabs and gives the events list a
 * new adapter for that day. Tapping an event stores it in Information.Instance.Event and opens
 * EventDetailActivity.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Droid.Attributes;

namespace DraviTix.Droid.Fragments
{
    // The filtered events: a tab per day of Information.Instance.FilteredEvents, and the chosen day's events.
    class FilteredEventsFragment : BestBaseFragment
    {
        /// <summary>
        /// Static, so the chosen day index is shared by every instance and can be read from other
        /// classes.
        /// </summary>
        public static int CurrentIndex { get; set; }

        [MapControl(Resource.Id.FilteredEventsTabs)]
        private RecyclerView tabs;

        [MapControl(Resource.Id.filteredEventsViews)]
        private RecyclerView eventsRecycler;

        /// <summary>
        /// Stops a second tap from opening a second detail activity; OnResume clears it, so taps
        /// work again on return.
        /// </summary>
        private bool alreadyClicked;

        protected override int LayoutResource => Resource.Layout.layoutFilteredEvents;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            tabs.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            tabs.SetAdapter(new filteredEventsTabAdapter { ChangePage = ShowDay });
            eventsRecycler.SetLayoutManager(new LinearLayoutManager(Context));
            ShowDay(0);
        }

        public override void OnResume()
        {
            base.OnResume();
            alreadyClicked = false;
        }

        private void ShowDay(int position)
        {
            CurrentIndex = position;
            tabs.GetAdapter().NotifyDataSetChanged();
            // Copied to a list so the tap handler below indexes the same day's events by position.
            var events = Information.Instance.FilteredEvents.ElementAt(position).Events.ToList();
            eventsRecycler.SetAdapter(new FilteredEventsAdapter(Context, events)
            {
                CardClicked = (e) =>
                {
                    if (alreadyClicked)
                        return;
                    alreadyClicked = true;
                    Information.Instance.Event = events[e];
                    StartActivity(new Intent(Context, typeof(EventDetailActivity)));
                }
            });
        }
    }
}

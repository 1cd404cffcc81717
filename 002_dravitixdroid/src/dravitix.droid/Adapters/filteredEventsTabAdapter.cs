/*
 * Draws a row of date tabs, one per grouped event in Information.Instance.FilteredEvents, each
 * labelled with its day and month name. A tapped tab's position is passed out through ChangePage.
 * The tab at FilteredEventsFragment.CurrentIndex is drawn large and white, and the others smaller
 * and grey.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using DraviTix.Droid.Fragments;
using DraviTix.Droid.ViewHolders;
using System;
using System.Linq;

namespace DraviTix.Droid.Adapters
{
    class filteredEventsTabAdapter : RecyclerView.Adapter
    {
        bool AlreadyInit;
        public override int ItemCount
        {
            get
            {
                return Information.Instance.FilteredEvents.Count;
            }
        }
        /// <summary>
        /// Receives the tapped tab's position; nothing happens when it is unset.
        /// </summary>
        public Action<int> ChangePage { get; set; }

        public filteredEventsTabAdapter()
        {
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var holder2 = holder as FilteredTabViewHolder;
            IGroupedEvent Event = Information.Instance.FilteredEvents.ElementAt(holder.AdapterPosition);
            // The label is the day, a space, then the month name for the current language.
            holder2.Text.Text = Event.DateTime.Value.Day.ToString() + " " + Months.Instance.GetMonthName(Event.DateTime.Value.Month, true, WordsOptions.Instance.CurrentLanguage);

            // The highlight is decided at bind time from the static CurrentIndex, so after that
            // index changes the rows must be rebound before they restyle.
            if (position == FilteredEventsFragment.CurrentIndex)
            {
                holder2.Text.SetTextSize(ComplexUnitType.Sp, 25);
                holder2.Text.SetTextColor(Color.White);
            }
            else
            {
                holder2.Text.SetTextSize(ComplexUnitType.Sp, 18);
                // Unselected tabs use 18 sp text in light grey (208, 208, 208), against 25 sp
                // white for the selected one.
                holder2.Text.SetTextColor(Color.Rgb(208, 208, 208));
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
            Inflate(Resource.Layout.filteredDayRowLayout, parent, false);

            FilteredTabViewHolder vh = new FilteredTabViewHolder(itemView, TabClicked);
            return vh;
        }

        private void TabClicked(int Position)
        {
            ChangePage?.Invoke(Position);
        }

        

    }
}

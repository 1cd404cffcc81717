/*
 * Shows events as cards in a RecyclerView, each with the event's image, first category, start
 * time, month name, day and location. Holders are inflated from the card layout and given the
 * CardClicked delegate. Binding then fills them from the event at the bound position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading.Forms.Platform;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using DraviTix.Droid.Extensions;
using DraviTix.Droid.ViewHolders;

namespace DraviTix.Droid.Adapters.RecyclerViewAdapters
{
    class FilteredEventsAdapter : RecyclerView.Adapter
    {
        public override int ItemCount => _events.Count;


        /// <summary>
        /// Read only when a holder is created, so it must be assigned before the RecyclerView
        /// builds its first cards; holders that already exist keep the delegate they were given.
        /// </summary>
        public Action<int> CardClicked;
        IList<IEvent> _events;
        Context _context;

        public FilteredEventsAdapter(Context Context, IList<IEvent> events)
        {
            _events = events;
            _context = Context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.FilteredEventsCardLayout, parent, false);
            FilteredEventViewHolder viewHolder = new FilteredEventViewHolder(itemView, CardClicked);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemHolder = holder as FilteredEventViewHolder;
            var data = _events.ElementAt(position);
            // Image errors are swallowed, so one bad URL leaves the card without a picture instead
            // of stopping the bind.
            try
            {
                itemHolder.Image.Url = data.ImageUrl;
                itemHolder.Image.LoadFromFileOrUrl(data.ImageUrl);
            }
            catch (Exception)
            {
            }

            // First() throws when Categories is empty or null, and both cases fall back to the
            // '#Other' tag.
            try
            {
                itemHolder.Category.Text = "#" + data.Categories.First().Title;
            }
            catch (Exception)
            {
                itemHolder.Category.Text = "#Other";
            }

            // Minutes are padded to two digits and the hour is not: a start of 9:05 gives '9:05',
            // and 14:30 gives '14:30'. Started must have a value here.
            itemHolder.DateHour.Text = data.Dates.Started.Value.Hour + ":" + (data.Dates.Started.Value.Minute == 0 ? "00" : data.Dates.Started.Value.Minute.ToString("00"));
            itemHolder.DateMonth.Text = Months.Instance.GetMonthName(data.Dates.Started.Value.Month, true, WordsOptions.Instance.CurrentLanguage);
            itemHolder.DateNumber.Text = data.Dates.Started.Value.Day.ToString();
            itemHolder.Name.Text = data.Title;
            // Invisible rather than Gone keeps the address row's space, so cards without a
            // location keep the same height.
            if (string.IsNullOrEmpty(data.Location))
            {
                ((LinearLayout)itemHolder.Address.Parent).Visibility = ViewStates.Invisible;
            }
            else
            {
                ((LinearLayout)itemHolder.Address.Parent).Visibility = ViewStates.Visible;
                itemHolder.Address.Text = data.Location;
            }
        }
    }
}

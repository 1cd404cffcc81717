/*
 * Binds a list of events to small cards in a RecyclerView. OnCreateViewHolder inflates each card
 * and hands Clicked to its EventViewHolder as the tap callback. OnBindViewHolder fills the image,
 * first category, start time and date, title and location from the event at that position. Clicked
 * turns a tapped position back into that event for the CardClicked subscriber. The list given to
 * the constructor is stored by reference, so the count and every lookup read it live.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Translations;
using DraviTix.Droid.Extensions;
using DraviTix.Droid.ViewHolders;

namespace DraviTix.Droid.Adapters
{
    class MiniEventsRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Receives the event whose card was tapped; Clicked invokes it without a null check, so it
        /// has to be assigned before any card can be tapped.
        /// </summary>
        public Action<IEvent> CardClicked;
        IList<IEvent> _events;
        Context _context;
        public override int ItemCount
        {
            get
            {
                return _events.Count;
            }
        }
        public MiniEventsRecyclerAdapter(Context Context, IList<IEvent> Events)
        {
            _events = Events;
            _context = Context;
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
            Inflate(Resource.Layout.EventMiniLayout, parent, false);

            var vh = new EventViewHolder(itemView, Clicked);
            return vh;
        }

        /// <summary>
        /// Maps the position reported by the view holder to the event at the same index in _events.
        /// </summary>
        public void Clicked(int Position)
        {
            CardClicked.Invoke(_events.ElementAt(Position));
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var holder2 = holder as EventViewHolder;
            IEvent Item = _events.ElementAt(position);
            // Image errors are swallowed so that a bad URL does not stop the remaining fields from
            // binding.
            try
            {
                holder2.Image.Url = Item.ImageUrl;
                holder2.Image.LoadFromFileOrUrl(Item.ImageUrl);
            }
            catch (Exception)
            {
            }

            // With no categories the label is hidden but keeps its space; otherwise only the first
            // category is shown, e.g. a title Music gives "#Music".
            if (Item.Categories == null || Item.Categories.Count() == 0)
            {
                holder2.Category.Visibility = ViewStates.Invisible;
            }
            else
            {
                holder2.Category.Visibility = ViewStates.Visible;
                holder2.Category.Text = "#" + Item.Categories.First().Title;
            }

            // Builds H:MM from the start time, with the hour unpadded and the minute in two
            // digits: 9:05 gives "9:05" and 14:00 gives "14:00".
            holder2.DateHour.Text = Item.Dates.Started.Value.Hour + ":" + (Item.Dates.Started.Value.Minute == 0 ? "00" : Item.Dates.Started.Value.Minute.ToString("00"));
            holder2.DateMonth.Text = Months.Instance.GetMonthName(Item.Dates.Started.Value.Month, true, WordsOptions.Instance.CurrentLanguage);
            holder2.DateNumber.Text = Item.Dates.Started.Value.Day.ToString();
            holder2.Name.Text = Item.Title;
            // Invisible rather than Gone on the address's parent keeps the card the same height
            // whether or not a location exists.
            if (string.IsNullOrEmpty(Item.Location))
            {
                ((View)holder2.Address.Parent).Visibility = ViewStates.Invisible;
            }
            else
            {
                ((View)holder2.Address.Parent).Visibility = ViewStates.Visible;
                holder2.Address.Text = Item.Location;
            }
        }
    }
}

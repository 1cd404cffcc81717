/*
 * Holds the views of one event card, looked up once by id, and reports taps anywhere on the card
 * to the adapter's callback as a position.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.CustomViews;

namespace DraviTix.Droid.ViewHolders
{
    class EventViewHolder : RecyclerView.ViewHolder
    {
        public MyImageViewAsync Image { get; }
        public TextView Category { get; }
        public TextView DateHour { get; }
        public TextView DateMonth { get; }
        public TextView DateNumber { get; }
        public TextView Name { get; }
        public TextView Address { get; }

        public EventViewHolder(View itemView, Action<int> click) : base(itemView)
        {
            Image = itemView.FindViewById<MyImageViewAsync>(Resource.Id.eventMiniImage);
            Category = itemView.FindViewById<TextView>(Resource.Id.eventMiniCategoryText);
            DateHour = itemView.FindViewById<TextView>(Resource.Id.eventMiniDateText);
            DateMonth = itemView.FindViewById<TextView>(Resource.Id.eventMiniDateMonthText);
            DateNumber = itemView.FindViewById<TextView>(Resource.Id.eventMiniDateNumberText);
            Name = itemView.FindViewById<TextView>(Resource.Id.eventMiniNameText);
            Address = itemView.FindViewById<TextView>(Resource.Id.eventMiniAddressText);
            // AdapterPosition is read at tap time, so a moved row reports its current index;
            // during a layout pass it can be -1 (RecyclerView.NoPosition), which reaches the
            // callback unchanged.
            itemView.Click += (s, e) => click(AdapterPosition);
        }
    }
}

/*
 * Same card shape as EventViewHolder, but bound to the filteredevent ids of the filtered events
 * layout; a tap anywhere on the card goes to cardClick.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.CustomViews;

namespace DraviTix.Droid.ViewHolders
{
    class FilteredEventViewHolder : RecyclerView.ViewHolder
    {
        public MyImageViewAsync Image { get; }
        public TextView Category { get; }
        public TextView DateHour { get; }
        public TextView DateMonth { get; }
        public TextView DateNumber { get; }
        public TextView Name { get; }
        public TextView Address { get; }

        public FilteredEventViewHolder(View itemView, Action<int> cardClick) : base(itemView)
        {
            Image = itemView.FindViewById<MyImageViewAsync>(Resource.Id.filteredeventMiniImage);
            Category = itemView.FindViewById<TextView>(Resource.Id.filteredeventMiniCategoryText);
            DateHour = itemView.FindViewById<TextView>(Resource.Id.filteredeventMiniDateText);
            DateMonth = itemView.FindViewById<TextView>(Resource.Id.filteredeventMiniDateMonthText);
            DateNumber = itemView.FindViewById<TextView>(Resource.Id.filteredeventMiniDateNumberText);
            Name = itemView.FindViewById<TextView>(Resource.Id.filteredeventMiniNameText);
            Address = itemView.FindViewById<TextView>(Resource.Id.filteredeventMiniAddressText);
            // The index passed is the live AdapterPosition at tap time, which is -1 while the row
            // is between layouts, so any list lookup in the callback meets -1 in that case.
            itemView.Click += (s, e) => cardClick(AdapterPosition);
        }
    }
}

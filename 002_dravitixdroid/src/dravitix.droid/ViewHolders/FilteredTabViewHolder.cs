/*
 * Holds one RecyclerView tab row: its text view, found once, and a tap handler that reports the
 * row's position to the callback.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace DraviTix.Droid.ViewHolders
{
    class FilteredTabViewHolder : RecyclerView.ViewHolder
    {
        public TextView Text { get; }

        public FilteredTabViewHolder(View itemView, Action<int> tabClick) : base(itemView)
        {
            Text = itemView.FindViewById<TextView>(Resource.Id.filteredTabText);
            // The position is read at tap time, so it follows later moves of the row.
            itemView.Click += (s, e) => tabClick(AdapterPosition);
        }
    }
}

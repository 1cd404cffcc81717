/*
 * Two holders for the search list: a header with only a text view, and a result row whose tap
 * reports RecyclerPosition.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace DraviTix.Droid.ViewHolders
{
    static class SearchViewHolders
    {
        public class HeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView HeaderText { get; }

            public HeaderViewHolder(View itemView) : base(itemView)
            {
                HeaderText = itemView.FindViewById<TextView>(Resource.Id.searchHeaderText);
            }
        }

        public class ResultViewHolder : RecyclerView.ViewHolder
        {
            public TextView ResultText { get; }
            /// <summary>
            /// Set by whoever binds the row, not taken from AdapterPosition; left unset it stays 0,
            /// so a tap reports row 0.
            /// </summary>
            public int RecyclerPosition { get; set; }

            public ResultViewHolder(View itemView, Action<int> clicked) : base(itemView)
            {
                ResultText = itemView.FindViewById<TextView>(Resource.Id.SearchResultText);
                itemView.Click += (s, e) => clicked(RecyclerPosition);
            }
        }
    }
}

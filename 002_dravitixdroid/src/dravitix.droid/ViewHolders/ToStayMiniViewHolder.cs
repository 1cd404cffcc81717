/*
 * Holds the views of one compact place row and sends taps on the row and on its direction, share
 * and bookmark buttons to four callbacks, each given the row's AdapterPosition at tap time. The
 * constructor takes them in card, share, bookmark, direction order, which differs from
 * ToStayViewHolder's, so callers must match this order. isFavorite and hasCoordinates are only
 * stored here.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.CustomViews;

namespace DraviTix.Droid.ViewHolders
{
    class ToStayMiniViewHolder : RecyclerView.ViewHolder
    {
        public MyImageViewAsync Image { get; }
        public FrameLayout DirectionBtn { get; }
        public FrameLayout ShareBtn { get; }
        public FrameLayout BookmarkBtn { get; }
        public TextView Title { get; }
        public TextView Tag { get; }
        public TextView Distance { get; }
        public TextView Address { get; }
        public bool isFavorite { get; set; }
        public bool hasCoordinates { get; set; }

        public ToStayMiniViewHolder(View itemView, Action<int> cardClick, Action<int> shareClick, Action<int> bookmarkClick, Action<int> directionClick) : base(itemView)
        {
            Image = itemView.FindViewById<MyImageViewAsync>(Resource.Id.toStayMiniImage);
            DirectionBtn = itemView.FindViewById<FrameLayout>(Resource.Id.directionToStMini);
            ShareBtn = itemView.FindViewById<FrameLayout>(Resource.Id.shareToStMini);
            BookmarkBtn = itemView.FindViewById<FrameLayout>(Resource.Id.bookmartToStMini);
            Title = itemView.FindViewById<TextView>(Resource.Id.toStayMiniTitle);
            Tag = itemView.FindViewById<TextView>(Resource.Id.toStayMiniTag);
            Distance = itemView.FindViewById<TextView>(Resource.Id.toStayMiniDistance);
            Address = itemView.FindViewById<TextView>(Resource.Id.toStayMiniAddress);

            itemView.Click += (s, e) => cardClick(AdapterPosition);
            DirectionBtn.Click += (s, e) => directionClick(AdapterPosition);
            ShareBtn.Click += (s, e) => shareClick(AdapterPosition);
            BookmarkBtn.Click += (s, e) =>
            {
                // The callback runs first so the bookmark change is in place when the rebind below
                // reads it; a detached row has no RecyclerView parent and is not redrawn.
                bookmarkClick(AdapterPosition);
                // the adapter draws the row again, with its own bookmark icon
                (itemView.Parent as RecyclerView)?.GetAdapter()?.NotifyItemChanged(AdapterPosition);
            };
        }
    }
}

/*
 * Holds the views of one full-size place card with its background image, and routes taps on the
 * card and its direction, share and bookmark buttons to callbacks, each given the card's
 * AdapterPosition at tap time. Parameter order is direction, share, bookmark, item, unlike
 * ToStayMiniViewHolder's; swapping two Action<int> arguments still compiles but sends taps to the
 * wrong handler. isFavorite and hasCoordinates are not read in this class.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.CustomViews;

namespace DraviTix.Droid.ViewHolders
{
    class ToStayViewHolder : RecyclerView.ViewHolder
    {
        public MyImageViewAsync BackImage { get; }
        public FrameLayout DirectionBtn { get; }
        public FrameLayout ShareBtn { get; }
        public FrameLayout BookmarkBtn { get; }
        public TextView Name { get; }
        public TextView Tag { get; }
        public TextView Distance { get; }
        public TextView Address { get; }
        public bool isFavorite { get; set; }
        public bool hasCoordinates { get; set; }

        public ToStayViewHolder(View itemView, Action<int> directionClick, Action<int> shareClick, Action<int> bookmarkClick, Action<int> itemClick) : base(itemView)
        {
            BackImage = itemView.FindViewById<MyImageViewAsync>(Resource.Id.facilityImage);
            DirectionBtn = itemView.FindViewById<FrameLayout>(Resource.Id.directionBtn);
            ShareBtn = itemView.FindViewById<FrameLayout>(Resource.Id.shareBtn);
            BookmarkBtn = itemView.FindViewById<FrameLayout>(Resource.Id.bookmarkBtn);
            Name = itemView.FindViewById<TextView>(Resource.Id.nameText);
            Tag = itemView.FindViewById<TextView>(Resource.Id.tagText);
            Distance = itemView.FindViewById<TextView>(Resource.Id.distanceText);
            Address = itemView.FindViewById<TextView>(Resource.Id.addressToStay);

            itemView.Click += (s, e) => itemClick(AdapterPosition);
            DirectionBtn.Click += (s, e) => directionClick(AdapterPosition);
            ShareBtn.Click += (s, e) => shareClick(AdapterPosition);
            BookmarkBtn.Click += (s, e) =>
            {
                // Callback before redraw, so the rebind sees the updated bookmark; with no
                // RecyclerView parent nothing is redrawn.
                bookmarkClick(AdapterPosition);
                // the adapter draws the row again, with its own bookmark icon
                (itemView.Parent as RecyclerView)?.GetAdapter()?.NotifyItemChanged(AdapterPosition);
            };
        }
    }
}

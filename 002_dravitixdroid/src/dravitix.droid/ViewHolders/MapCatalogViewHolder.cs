/*
 * Holds the views of one place card on the map screen and wires four callbacks (card, share,
 * direction and bookmark), each given the card's AdapterPosition at tap time. The share and
 * direction views are looked up only to hook their taps and aren't kept. IsFavorite is not read in
 * this class.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Droid.CustomViews;

namespace DraviTix.Droid.ViewHolders
{
    class MapCatalogViewHolder : RecyclerView.ViewHolder
    {
        public MyImageViewAsync Image { get; }
        public ImageView BookmarkBtn { get; }
        public TextView Title { get; }
        public TextView Tag { get; }
        public TextView Distance { get; }
        public TextView Address { get; }
        public bool IsFavorite { get; set; }

        public MapCatalogViewHolder(View itemView, Action<int> cardClick, Action<int> shareClick, Action<int> bookmarkClick, Action<int> directionClick) : base(itemView)
        {
            Image = itemView.FindViewById<MyImageViewAsync>(Resource.Id.toStayMapImage);
            BookmarkBtn = itemView.FindViewById<ImageView>(Resource.Id.bookmartToStMap);
            Title = itemView.FindViewById<TextView>(Resource.Id.toStayMapTitle);
            Tag = itemView.FindViewById<TextView>(Resource.Id.toStayMapTag);
            Distance = itemView.FindViewById<TextView>(Resource.Id.toStayMapDistance);
            Address = itemView.FindViewById<TextView>(Resource.Id.toStayMapAddress);

            itemView.Click += (s, e) => cardClick(AdapterPosition);
            itemView.FindViewById<ImageView>(Resource.Id.shareToStMap).Click += (s, e) => shareClick(AdapterPosition);
            itemView.FindViewById<ImageView>(Resource.Id.directionToStMap).Click += (s, e) => directionClick(AdapterPosition);
            BookmarkBtn.Click += (s, e) =>
            {
                // The callback runs before the redraw, so the bookmark state it changes is what
                // the rebind shows; if the card is detached, Parent is not a RecyclerView and
                // nothing is redrawn.
                bookmarkClick(AdapterPosition);
                // the adapter draws the card again, with its bookmark icon
                (itemView.Parent as RecyclerView)?.GetAdapter()?.NotifyItemChanged(AdapterPosition);
            };
        }
    }
}

/*
 * Holds a tab's button and dot image; only the button's tap, not the row's, reports the row's
 * current AdapterPosition to tabClick.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace DraviTix.Droid.ViewHolders
{
    class MainTabViewHolder : RecyclerView.ViewHolder
    {
        public Button TabButton { get; }
        public ImageView DotImage { get; }

        public MainTabViewHolder(View itemView, Action<int> tabClick) : base(itemView)
        {
            TabButton = itemView.FindViewById<Button>(Resource.Id.mainTabBtn);
            DotImage = itemView.FindViewById<ImageView>(Resource.Id.DotImage);
            TabButton.Click += (s, e) => tabClick(AdapterPosition);
        }
    }
}

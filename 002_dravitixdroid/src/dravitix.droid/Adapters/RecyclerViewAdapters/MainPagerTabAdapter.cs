/*
 * Renders a tab strip in which each item shows a tab title. The tab whose position equals the
 * shared static MainPagerFragmentV1.CurrentIndex is drawn highlighted, with a tinted dot. Taps go
 * from the view holder to TabClicked, which forwards the position to ChangePage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

using DraviTix.Core.Translations;
using DraviTix.Droid.Extensions;
using DraviTix.Droid.Fragments;
using DraviTix.Droid.ViewHolders;

namespace DraviTix.Droid.Adapters.RecyclerViewAdapters
{
    class MainPagerTabAdapter : RecyclerView.Adapter
    {
        public override int ItemCount => Items.Count;

        /// <summary>
        /// Invoked with the tapped tab's position and may be left null, in which case taps do
        /// nothing. Holders receive TabClicked rather than this property, so it can be set or
        /// replaced at any time.
        /// </summary>
        public Action<int> ChangePage { get; set; }

        public List<TabItem> Items { get; set; }

        private Context _context;

        public MainPagerTabAdapter(List<TabItem> Items, Context context)
        {
            this.Items = Items;
            _context = context;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemHolder = holder as MainTabViewHolder;
            var data = Items.ElementAt(holder.AdapterPosition);
            itemHolder.TabButton.Text = data.Title;
            // The highlight depends on the static CurrentIndex, so after that index changes the
            // tabs only repaint once they are bound again.
            if (position == MainPagerFragmentV1.CurrentIndex)
            {
                itemHolder.TabButton.SetTextColor(Android.Graphics.Color.Rgb(55, 55, 55));
                itemHolder.DotImage.SetColorFilter(data.DotColor, Android.Graphics.PorterDuff.Mode.SrcOver);
                itemHolder.DotImage.Visibility = ViewStates.Visible;
            }
            else
            {
                // Unselected tabs use grey at alpha 170 of 255 and hide the dot while keeping its
                // space.
                itemHolder.TabButton.SetTextColor(Android.Graphics.Color.Argb(170, 103, 103, 103));
                itemHolder.DotImage.Visibility = ViewStates.Invisible;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.MainTabLayout, parent, false);

            MainTabViewHolder viewHolder = new MainTabViewHolder(itemView, TabClicked);
            return viewHolder;
        }

        void TabClicked(int Position)
        {
            ChangePage?.Invoke(Position);
        }
    }
}

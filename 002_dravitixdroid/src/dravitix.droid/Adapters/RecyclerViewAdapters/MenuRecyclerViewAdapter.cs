/*
 * Shows a list of menu entries, each with its name and, when it has sub-menus, a forward arrow.
 * The nested MenuViewHolder listens for taps on its frame and reports its layout position to
 * OnMenuClick. OnMenuClick looks up that MenuModel in _menusSource and raises MenuClick with it.
 */
using System;
using System.Collections.Generic;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace DraviTix.Droid.Adapters.RecyclerViewAdapters
{
    class MenuRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Indexed both when binding and when a tap is reported, so it must still hold the tapped
        /// item at the reported position.
        /// </summary>
        public IList<MenuModel> _menusSource;

        public event EventHandler<MenuModel> MenuClick;

        public MenuRecyclerViewAdapter(IList<MenuModel> source)
        {
            _menusSource = source;
        }

        public override int ItemCount => _menusSource.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            MenuModel item = _menusSource[position];

            MenuViewHolder menu = holder as MenuViewHolder;

            menu.MenuTextView.Text = item.Name;
            // The arrow shows whenever SubMenus is non-null, even when it has no entries.
            menu.ForwardArrowImageView.Visibility = item.SubMenus == null ? ViewStates.Gone : ViewStates.Visible;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(Resource.Layout.MenuItemLayout, parent, false);

            // The holder gets OnMenuClick rather than the event itself, so subscribers added after
            // holders exist still receive taps.
            MenuViewHolder viewHolder = new MenuViewHolder(itemView, OnMenuClick);
            return viewHolder;
        }

        void OnMenuClick(int position)
        {
            MenuModel item = _menusSource[position];

            MenuClick?.Invoke(this, item);
        }

        internal class MenuViewHolder : RecyclerView.ViewHolder
        {
            public TextView MenuTextView { get; set; }
            public ImageView ForwardArrowImageView { get; set; }
            FrameLayout ItemFrame;

            Action<int> _listener;
            public MenuViewHolder(View itemView, Action<int> listener) : base(itemView)
            {
                MenuTextView = itemView.FindViewById<TextView>(Resource.Id.MenuTextView);
                ForwardArrowImageView = itemView.FindViewById<ImageView>(Resource.Id.ForwardArrowTextView);
                ItemFrame = itemView.FindViewById<FrameLayout>(Resource.Id.MenuItemFrame);
                _listener = listener;
                // The whole frame takes the tap, not just the text.
                ItemFrame.Click += MenuTextView_Click;
            }

            void MenuTextView_Click(object sender, EventArgs e)
            {
                // LayoutPosition is the position as currently drawn, which is the row the user
                // tapped.
                _listener(LayoutPosition);
            }
        }
    }
}

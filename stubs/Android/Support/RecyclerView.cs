// Stands in for the support library's RecyclerView: after each change of adapter or data, the next layout binds every
// item (OnCreateViewHolder / OnBindViewHolder per position, holders kept per position while the view type holds).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Device;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;
        public const int NoPosition = -1;

        Adapter adapter;
        LayoutManager layout;
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        bool pending;
        internal int ScrolledTo;
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();

        public RecyclerView(Context context) : base(context) { }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.Views.Remove(this);
            this.adapter = adapter;
            adapter?.Views.Add(this);
            holders.Clear();
            RemoveAllViews();
            ScrolledTo = 0;
            Changed();
        }

        public Adapter GetAdapter() => adapter;

        public void SetLayoutManager(LayoutManager layout)
        {
            this.layout = layout;
            if (layout != null) layout.Recycler = this;
            Changed();
        }

        public void ScrollToPosition(int position) => ScrolledTo = position;
        // A smooth scroll settles, then the list comes to rest (idle) at the item.
        public void SmoothScrollToPosition(int position)
        {
            if (position == ScrolledTo) return;
            ScrolledTo = position;
            Phone.Ui.Post(() => ScrollState(ScrollStateSettling, ScrollStateIdle));
        }
        /// <summary>
        /// The decoration is dropped in this stub, while the real RecyclerView keeps it and applies
        /// it when laying out and drawing items.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor) { }
        public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);

        void ScrollState(params int[] states)
        {
            foreach (var state in states)
                foreach (var l in scrollListeners.ToList()) l.OnScrollStateChanged(this, state);
        }

        // The user swipes the list to the item: dragging, settling, then at rest there.
        void Swipe(int position)
        {
            if (position < 0 || position >= holders.Count) throw new ArgumentException("no item " + position);
            ScrollState(ScrollStateDragging);
            ScrolledTo = position;
            ScrollState(ScrollStateSettling, ScrollStateIdle);
        }
        internal ViewHolder HolderAt(int position) => position >= 0 && position < holders.Count ? holders[position] : null;
        internal int PositionOf(View child) => holders.FindIndex(h => h.ItemView == child);

        // The next layout (after the current message) binds all items again.
        internal void Changed()
        {
            if (pending) return;
            pending = true;
            Phone.Ui.Post(() =>
            {
                pending = false;
                Bind();
            });
        }

        void Bind()
        {
            if (adapter == null || layout == null) return;
            var count = adapter.ItemCount;
            for (var i = 0; i < count; i++)
            {
                var type = adapter.GetItemViewType(i);
                if (i == holders.Count || holders[i].ItemViewType != type)
                {
                    var h = adapter.OnCreateViewHolder(this, type);
                    h.ItemViewType = type;
                    if (i == holders.Count) holders.Add(h);
                    else holders[i] = h;
                }
                holders[i].Position = i;
                adapter.OnBindViewHolder(holders[i], i);
            }
            holders.RemoveRange(count, holders.Count - count);
            RemoveAllViews();
            foreach (var h in holders) AddView(h.ItemView);
        }

        protected internal override Node Describe() => new Node
        {
            Detail = $"{holders.Count} items" + (ScrolledTo > 0 ? $" scrolled to {ScrolledTo}" : ""),
            Page = Swipe,
            Item = i =>
            {
                var item = holders[i].ItemView;
                var target = Clickable(item) ?? item;
                View.Tapped(target);
            },
        };

        // A tap on an item lands on the item's first view that takes clicks.
        static View Clickable(View v) => v.HasClick ? v : v is ViewGroup g ? g.Children.Where(c => c.Visibility == ViewStates.Visible).Select(Clickable).FirstOrDefault(c => c != null) : null;

        protected internal override void Snapshot(List<Node> nodes, int depth)
        {
            if (Visibility != ViewStates.Visible) return;
            var node = Describe();
            node.Depth = depth;
            node.Type = GetType().Name;
            node.Id = AppResources.NameOf("Id", Id);
            nodes.Add(node);
            for (var i = 0; i < holders.Count; i++)
            {
                var at = nodes.Count;
                holders[i].ItemView.Snapshot(nodes, depth + 1);
                Node.Mark(nodes, at, "[" + i + "]");
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new List<RecyclerView>();

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;

            void Notify() { foreach (var v in Views) v.Changed(); }
            public void NotifyDataSetChanged() => Notify();
            /// <summary>
            /// The position is ignored and every item is bound again on the next layout, whereas
            /// the real adapter updates only the item at that position.
            /// </summary>
            public void NotifyItemChanged(int position) => Notify();
            public void NotifyItemRemoved(int position) => Notify();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) => ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView));
            public View ItemView { get; }
            internal int Position = NoPosition;
            /// <summary>
            /// Both positions are the same value here, while in the real RecyclerView they can
            /// differ after an adapter change until the next layout.
            /// </summary>
            public int LayoutPosition => Position;
            public int AdapterPosition => Position;
            internal int ItemViewType;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView Recycler;
            public int GetPosition(View view) => Recycler?.PositionOf(view) ?? NoPosition;
            internal View FindViewByPosition(int position) => Recycler?.HolderAt(position)?.ItemView;
        }

        public abstract class ItemDecoration : Java.Lang.Object { }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }

        public abstract class OnFlingListener : Java.Lang.Object
        {
            public abstract bool OnFling(int velocityX, int velocityY);
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        /// <summary>
        /// The reverseLayout argument is ignored in this stub; the real LinearLayoutManager lays
        /// the items out from the end when it is true.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) => Orientation = orientation;
        public int Orientation { get; set; }
    }

    // Items are bound and printed in order: the grid's columns change nothing here.
    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context) { }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public DividerItemDecoration(Context context, int orientation) { }
    }

    // Snaps to the item the list was last scrolled to.
    public class PagerSnapHelper : Java.Lang.Object
    {
        RecyclerView view;
        public void AttachToRecyclerView(RecyclerView recyclerView) => view = recyclerView;
        public View FindSnapView(RecyclerView.LayoutManager layoutManager) => layoutManager.FindViewByPosition(view?.ScrolledTo ?? 0);
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
    }

}

// Stands in for the support library's ViewPager, PagerAdapter and FragmentPagerAdapter: the pager creates the
// shown page and those within its offscreen limit; the screen shows the current page.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Device;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;
        internal event Action Changed;

        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException("Required method destroyItem was not overridden");
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        /// <summary>
        /// The offscreen limit starts at one page on each side, as in Android.
        /// </summary>
        int current, limit = 1;
        readonly Dictionary<int, Java.Lang.Object> items = new Dictionary<int, Java.Lang.Object>();

        public ViewPager(Context context) : base(context) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.Changed -= DataSetChanged;
                    foreach (var i in items) adapter.DestroyItem(this, i.Key, i.Value);
                    adapter.FinishUpdate(this);
                    items.Clear();
                    RemoveAllViews();
                }
                adapter = value;
                current = 0;
                if (adapter != null) adapter.Changed += DataSetChanged;
                Populate();
            }
        }

        public int OffscreenPageLimit
        {
            get => limit;
            set
            {
                limit = Math.Max(1, value);
                Populate();
            }
        }

        /// <summary>
        /// smoothScroll is ignored and the page changes at once, unlike Android, which animates the
        /// scroll when it is true.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0) return;
            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == current && items.Count > 0) return;
            current = item;
            Populate();
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        /// <summary>
        /// Pages outside current ± limit are only created and never destroyed here, unlike Android,
        /// which destroys pages that fall outside the offscreen limit. Pages go away only when the
        /// adapter is replaced or the data set changes.
        /// </summary>
        void Populate()
        {
            if (adapter == null) return;
            var count = adapter.Count;
            for (var i = Math.Max(0, current - limit); i <= Math.Min(count - 1, current + limit); i++)
                if (!items.ContainsKey(i)) items[i] = adapter.InstantiateItem(this, i);
            adapter.FinishUpdate(this);
        }

        /// <summary>
        /// Unlike Android, the current index does not follow its page to a new position reported by
        /// GetItemPosition; it is only clamped to the new count.
        /// </summary>
        void DataSetChanged()
        {
            var count = adapter.Count;
            var moved = new Dictionary<int, Java.Lang.Object>();
            foreach (var i in items)
            {
                var p = adapter.GetItemPosition(i.Value);
                if (p == PagerAdapter.PositionNone || i.Key >= count) adapter.DestroyItem(this, i.Key, i.Value);
                else moved[p == PagerAdapter.PositionUnchanged ? i.Key : p] = i.Value;
            }
            adapter.FinishUpdate(this);
            items.Clear();
            foreach (var m in moved) items[m.Key] = m.Value;
            current = Math.Max(0, Math.Min(current, count - 1));
            Populate();
        }

        internal View CurrentView => adapter != null && items.TryGetValue(current, out var o) ? Children.FirstOrDefault(v => adapter.IsViewFromObject(v, o)) : null;

        protected internal override Node Describe() => new Node
        {
            Detail = adapter == null ? null : $"page {current} of {adapter.Count}",
            Page = i => SetCurrentItem(i, true),
        };

        protected internal override IEnumerable<View> Shown => CurrentView is View v ? new[] { v } : Enumerable.Empty<View>();

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) => Position = position;
            public int Position { get; }
        }
    }
}

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    // Pages are fragments added to the manager with the pager as container; FragmentPagerAdapter keeps them.
    public abstract class FragmentPagerAdapter : V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        FragmentTransaction transaction;

        protected FragmentPagerAdapter(FragmentManager fm) => manager = fm;

        public abstract Fragment GetItem(int position);

        // A page is kept under its tag while it is added; a detached page is made anew when it comes back.
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // The tag is built from the position, where Android builds it from GetItemId, whose
            // default is also the position.
            var name = "android:switcher:" + container.Id + ":" + position;
            var f = manager.FindFragmentByTag(name);
            // A fragment found under its tag is returned as it is, where Android attaches it again
            // in the transaction.
            if (f == null)
            {
                transaction ??= manager.BeginTransaction();
                transaction.Add(container, f = GetItem(position), name);
            }
            return f;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            transaction ??= manager.BeginTransaction();
            transaction.Detach((Fragment)@object);
        }

        public override void FinishUpdate(ViewGroup container)
        {
            transaction?.CommitNow();
            transaction = null;
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }
}

// Stands in for Mono.Android's adapter widgets: BaseAdapter, ArrayAdapter, Spinner (selection notified after layout).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Device;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool IsEnabled(int position) => true;
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly int resource;
        protected readonly System.Collections.IList Items;

        public ArrayAdapter(Context context, int resource, System.Collections.IList objects)
        {
            this.context = context;
            this.resource = resource;
            Items = objects;
        }

        public override int Count => Items.Count;
        public override Java.Lang.Object GetItem(int position) => Items[position]?.ToString();
        public override long GetItemId(int position) => position;

        // The item layout is a single TextView showing the item's text.
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = (TextView)(convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false));
            view.Text = Items[position]?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, (System.Collections.IList)objects) { }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent; View = view; Position = position; Id = id;
            }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public abstract T Adapter { get; set; }
    }

    // Shows the selected item's view; ItemSelected fires after layout when the selection changed (the first time too).
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        ISpinnerAdapter adapter;
        int selected = -1, notified = -1;
        bool pending;

        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public override ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old) old.Changed -= Relayout;
                adapter = value;
                if (adapter is BaseAdapter b) b.Changed += Relayout;
                selected = adapter != null && adapter.Count > 0 ? 0 : -1;
                notified = -1;
                Relayout();
            }
        }

        public int SelectedItemPosition => selected;
        public View SelectedView => GetChildAt(0);

        public void SetSelection(int position) => SetSelection(position, false);
        public void SetSelection(int position, bool animate)
        {
            if (adapter == null || position < 0 || position >= adapter.Count) return;
            selected = position;
            Relayout();
        }

        void Relayout()
        {
            if (adapter != null && selected >= adapter.Count) selected = adapter.Count - 1;
            RemoveAllViews();
            if (selected >= 0) AddView(adapter.GetView(selected, null, this));
            if (pending) return;
            pending = true;
            Phone.Ui.Post(() =>
            {
                pending = false;
                if (selected == notified || selected < 0) return;
                notified = selected;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, SelectedView, selected, adapter.GetItemId(selected)));
            });
        }

        // Lists its items by their views' text.
        protected internal override Node Describe() => new Node
        {
            Text = Text(SelectedView),
            Detail = adapter == null ? null : "items: " + string.Join(" | ", Enumerable.Range(0, adapter.Count).Select(i => Text(adapter.GetDropDownView(i, null, this)))),
            Select = i => { if ((adapter as BaseAdapter)?.IsEnabled(i) != false) SetSelection(i); },
        };

        protected internal override IEnumerable<View> Shown => Enumerable.Empty<View>();

        internal static string Text(View v) => v is TextView t ? t.Text : v is ViewGroup g ? g.Children.Select(Text).FirstOrDefault(s => !string.IsNullOrEmpty(s)) : null;
    }
}

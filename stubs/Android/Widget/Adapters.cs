// Stands in for Mono.Android's adapter widgets: BaseAdapter, ArrayAdapter, Spinner (selection notified after layout).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Device;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual bool IsEnabled(int position) => true;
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
        /// <summary>
        /// Gives the item's text, where Android's ArrayAdapter gives the item itself.
        /// </summary>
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

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) => Position = position;
            public int Position { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        public abstract T Adapter { get; set; }
    }

    // Shows the selected item's view; ItemSelected fires after layout when the selection changed (the first time too).
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        ISpinnerAdapter adapter;
        int selected = -1, notified = -1;
        bool pending;

        public Spinner(Context context) : base(context) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public override ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                selected = adapter != null && adapter.Count > 0 ? 0 : -1;
                notified = -1;
                Relayout();
            }
        }

        public int SelectedItemPosition => selected;
        public View SelectedView => GetChildAt(0);

        public void SetSelection(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count) return;
            selected = position;
            Relayout();
        }

        void Relayout()
        {
            RemoveAllViews();
            if (selected >= 0) AddView(adapter.GetView(selected, null, this));
            if (pending) return;
            pending = true;
            Phone.Ui.Post(() =>
            {
                pending = false;
                if (selected == notified || selected < 0) return;
                notified = selected;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(selected));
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

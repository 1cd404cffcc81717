// Stand-in for Xamarin.Forms' layouts: Layout<T>, StackLayout, Grid, ContentView, ScrollView, Frame.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xamarin.Forms
{
    public class ElementCollection<T> : Collection<T> where T : Element
    {
        readonly Element owner;

        public ElementCollection(Element owner) => this.owner = owner;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }

        protected override void SetItem(int index, T item)
        {
            this[index].Parent = null;
            base.SetItem(index, item);
            owner.Adopt(item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                item.Parent = null;
            base.ClearItems();
        }
    }

    public abstract class Layout : View
    {
        public Thickness Padding { get; set; }
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout where T : View
    {
        protected Layout() => Children = new ElementCollection<T>(this);

        public IList<T> Children { get; }

        internal override IEnumerable<Element> LogicalItems() => Children;
    }

    public class StackLayout : Layout<View>
    {
        public StackOrientation Orientation { get; set; }
    }

    public class Grid : Layout<View>
    {
        public List<RowDefinition> RowDefinitions { get; set; } = new List<RowDefinition>();
        public List<ColumnDefinition> ColumnDefinitions { get; set; } = new List<ColumnDefinition>();

        public static void SetRow(BindableObject view, int value) => view.Attached["Grid.Row"] = value;
        public static void SetColumn(BindableObject view, int value) => view.Attached["Grid.Column"] = value;
        public static void SetRowSpan(BindableObject view, int value) => view.Attached["Grid.RowSpan"] = value;
        public static int GetRow(BindableObject view) => view.Attached.TryGetValue("Grid.Row", out var v) ? (int)v : 0;
        public static int GetColumn(BindableObject view) => view.Attached.TryGetValue("Grid.Column", out var v) ? (int)v : 0;
    }

    public sealed class RowDefinition
    {
        public GridLength Height { get; set; } = GridLength.Star;
    }

    public sealed class ColumnDefinition
    {
        public GridLength Width { get; set; } = GridLength.Star;
    }

    public struct GridLength
    {
        public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);
        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);

        public GridLength(double value, GridUnitType type = GridUnitType.Absolute)
        {
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }
    }

    public enum GridUnitType
    {
        Absolute,
        Star,
        Auto
    }

    [ContentProperty("Content")]
    public class ContentView : Layout
    {
        View content;

        public View Content
        {
            get => content;
            set { if (content != null) content.Parent = null; content = value; Adopt(value); }
        }

        internal override IEnumerable<Element> LogicalItems()
        {
            if (content != null)
                yield return content;
        }
    }

    public class ScrollView : ContentView
    {
    }

    public class Frame : ContentView
    {
        public bool HasShadow { get; set; } = true;
        public float CornerRadius { get; set; } = -1;
    }
}

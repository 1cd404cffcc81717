// Stand-in for Xamarin.Forms' layouts: Layout<T>, StackLayout, Grid, ContentView, ScrollView, Frame.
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

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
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
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

        // The attached Grid.Row, Grid.Column and Grid.RowSpan of the XAML: cells only place views, which nothing here reads.
        public static void SetRow(Element view, int value) { }
        public static void SetColumn(Element view, int value) { }
        public static void SetRowSpan(Element view, int value) { }
    }

    public sealed class RowDefinition
    {
        public GridLength Height { get; set; }
    }

    public sealed class ColumnDefinition
    {
        public GridLength Width { get; set; }
    }

    public struct GridLength
    {
        public GridLength(double value, GridUnitType type = GridUnitType.Absolute)
        {
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }
    }

    /// <summary>
    /// Xamarin.Forms also has Auto here; without it, only absolute and star lengths exist.
    /// </summary>
    public enum GridUnitType
    {
        Absolute,
        Star
    }

    [ContentProperty("Content")]
    public class ContentView : Layout
    {
        public View Content
        {
            get => Child;
            set => SetChild(value);
        }
    }

    /// <summary>
    /// Here only a ContentView; Xamarin.Forms' ScrollView is a Layout with a scroll position and
    /// ScrollToAsync, none of which exists here.
    /// </summary>
    public class ScrollView : ContentView
    {
    }

    public class Frame : ContentView
    {
        public bool HasShadow { get; set; } = true;
        public float CornerRadius { get; set; } = -1;
    }
}

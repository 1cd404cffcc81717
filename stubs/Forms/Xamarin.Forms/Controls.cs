// Stand-in for Xamarin.Forms' controls: Label, Image, ActivityIndicator, WebView, ListView with cells and templates, tap gestures.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    public class Label : View
    {
        public string Text { get; set; }
        public Color TextColor { get; set; } = Color.Default;
        public double FontSize { get; set; } = -1;
        public string FontFamily { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public LineBreakMode LineBreakMode { get; set; } = LineBreakMode.WordWrap;
        public TextAlignment HorizontalTextAlignment { get; set; }
        public TextAlignment VerticalTextAlignment { get; set; }
        public int MaxLines { get; set; } = -1;
    }

    public class Image : View
    {
        public ImageSource Source { get; set; }
    }

    public class ActivityIndicator : View
    {
        public bool IsRunning { get; set; }
        public Color Color { get; set; } = Color.Default;
    }

    public abstract class ImageSource
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };

        public static ImageSource FromUri(Uri uri) => new UriImageSource { Uri = uri };

        public static implicit operator ImageSource(string source) =>
            Uri.TryCreate(source, UriKind.Absolute, out var uri) && uri.Scheme != "file" ? FromUri(uri) : FromFile(source);
    }

    public sealed class FileImageSource : ImageSource
    {
        public string File { get; set; }
        public override string ToString() => File;
    }

    public sealed class UriImageSource : ImageSource
    {
        public Uri Uri { get; set; }
        public override string ToString() => Uri?.ToString();
    }

    public abstract class WebViewSource
    {
    }

    public class HtmlWebViewSource : WebViewSource
    {
        public string Html { get; set; }
    }

    public class WebNavigatingEventArgs : EventArgs
    {
        public WebNavigatingEventArgs(string url) => Url = url;
        public string Url { get; }
        public bool Cancel { get; set; }
    }

    public class WebNavigatedEventArgs : EventArgs
    {
    }

    public class WebView : View
    {
        WebViewSource source;

        public event EventHandler<WebNavigatingEventArgs> Navigating;
        public event EventHandler<WebNavigatedEventArgs> Navigated;

        // Setting the source loads it at once: the page is then reported as navigated, as a renderer does when it finishes.
        public WebViewSource Source
        {
            get => source;
            // Navigated is raised at once on every set, even to null or the same source; on a
            // device the page loads first and Navigated follows later.
            set { source = value; Navigated?.Invoke(this, new WebNavigatedEventArgs()); }
        }

        // A link followed in the page: the host calls this; when Cancel is set the web view stays where it is.
        public void SendNavigating(WebNavigatingEventArgs args) => Navigating?.Invoke(this, args);
    }

    public interface IGestureRecognizer
    {
    }

    public sealed class TapGestureRecognizer : IGestureRecognizer
    {
        public event EventHandler Tapped;

        public void SendTapped(View sender) => Tapped?.Invoke(sender, EventArgs.Empty);
    }

    public class DataTemplate
    {
        readonly Func<object> loadTemplate;

        public DataTemplate(Func<object> loadTemplate) => this.loadTemplate = loadTemplate;

        public object CreateContent() => loadTemplate();
    }

    [ContentProperty("View")]
    public class ViewCell : Element
    {
        public View View
        {
            get => Child;
            set => SetChild(value);
        }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object item) => Item = item;
        public object Item { get; }
    }

    // Items instantiated from a template, one per item of ItemsSource, each with the item as its BindingContext.
    public abstract class ItemsElement : View
    {
        IEnumerable itemsSource;
        DataTemplate itemTemplate;
        readonly List<Element> items = new List<Element>();

        public IEnumerable ItemsSource
        {
            get => itemsSource;
            // Items are built only when ItemsSource or ItemTemplate is set; later changes to an
            // ObservableCollection are not followed, unlike Xamarin.Forms' ListView, which adds
            // and removes rows as the collection changes.
            set { itemsSource = value; Build(); }
        }

        public DataTemplate ItemTemplate
        {
            get => itemTemplate;
            set { itemTemplate = value; Build(); }
        }

        public IReadOnlyList<Element> ItemElements => items;

        void Build()
        {
            foreach (var item in items)
                item.Parent = null;
            items.Clear();
            if (itemsSource == null || itemTemplate == null)
                return;
            foreach (var data in itemsSource)
            {
                var element = (Element)itemTemplate.CreateContent();
                element.BindingContext = data;
                Adopt(element);
                items.Add(element);
            }
        }

        internal override IEnumerable<Element> LogicalItems() => items;
    }

    public class ListView : ItemsElement
    {
        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public bool HasUnevenRows { get; set; }
        public SeparatorVisibility SeparatorVisibility { get; set; }
        public Color SeparatorColor { get; set; } = Color.Default;
        public object SelectedItem { get; set; }

        // A row tapped on screen: selects its item, then reports the tap.
        public void NotifyRowTapped(int index)
        {
            SelectedItem = ItemElements[index].BindingContext;
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(SelectedItem));
        }
    }
}

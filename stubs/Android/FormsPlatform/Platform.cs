// Stands in for Xamarin.Forms.Platform.Android (and the Maps renderer base): Forms.Init, Forms pages hosted in support fragments and shown on the phone's screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Device;
using Android.OS;
using Android.Views;
using Xamarin.Forms.Internals;
using Fragment = Android.Support.V4.App.Fragment;
using FormsElement = Xamarin.Forms.Element;

namespace Xamarin.Forms
{
    public static class Forms
    {
        // A URI opened by a page goes to another app, as an Android view intent.
        public static void Init(Context activity, Bundle bundle)
        {
            Device.UriOpener = uri => Phone.CurrentContext.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())));
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class PageExtensions
    {
        public static Fragment CreateSupportFragment(this ContentPage view, Context context)
        {
            if (Application.Current == null) new Application();
            return new PageFragment(view);
        }
    }

    // The page appears when the fragment first resumes with a view, and again once the view is made anew.
    sealed class PageFragment : Fragment
    {
        readonly ContentPage page;
        bool shown;

        public PageFragment(ContentPage page) => this.page = page;

        public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var metrics = Activity.Resources.DisplayMetrics;
            page.Layout(new Rectangle(0, 0, metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density));
            return new PageView(Activity, page);
        }

        public override void OnResume()
        {
            if (shown) return;
            shown = true;
            page.SendAppearing();
        }

        public override void OnDestroyView() => shown = false;
    }

    // Prints the page's shown elements under its own line; plain layouts and cells print only their children.
    sealed class PageView : ViewGroup
    {
        readonly ContentPage page;

        public PageView(Context context, ContentPage page) : base(context) => this.page = page;

        protected internal override Node Describe() => new Node { Type = page.GetType().Name, Text = page.Title };

        protected internal override void Snapshot(List<Node> nodes, int depth)
        {
            if (Visibility != ViewStates.Visible) return;
            base.Snapshot(nodes, depth);
            foreach (var child in Screen.Children(page)) Add(nodes, child, depth + 1);
        }

        static void Add(List<Node> nodes, FormsElement e, int depth)
        {
            var plain = e is ViewCell || e is Layout && e.StyleId == null && Screen.Taps(e).Count == 0;
            if (!plain)
            {
                nodes.Add(new Node
                {
                    Depth = depth, Type = e.GetType().Name, Name = e.StyleId, Text = Screen.Text(e), Detail = Screen.Detail(e),
                    Tap = () => Screen.Tap(e),
                    Item = e is ItemsElement ? i => Screen.TapItem(e, i) : null,
                });
                if (e is WebView web)
                    foreach (var (html, href) in Screen.Links((web.Source as HtmlWebViewSource)?.Html))
                        nodes.Add(new Node { Depth = depth + 1, Type = "link", Text = Screen.HtmlText(html), Detail = "href=" + href, Tap = () => web.SendNavigating(new WebNavigatingEventArgs(href)) });
            }
            foreach (var child in Screen.Children(e))
            {
                var at = nodes.Count;
                Add(nodes, child, plain ? depth : depth + 1);
                if (e is ItemsElement items)
                    Node.Mark(nodes, at, "[" + items.ItemElements.ToList().IndexOf(child) + "]");
            }
        }
    }

    // Only named by the app's renderer override, which nothing calls (no renderer is registered).
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : FormsElement
    {
        public TElement NewElement { get; }
    }
}

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
    static class Imported { }
}

namespace Xamarin.Forms.Maps.Android
{
    using global::Android.Gms.Maps;
    using global::Android.Gms.Maps.Model;
    using Xamarin.Forms.Platform.Android;

    // No renderer is registered in the app: the base gives its subclass the native map view and the marker it makes for a pin.
    public class MapRenderer : global::Android.Views.ViewGroup, IOnMapReadyCallback
    {
        public MapRenderer(Context context) : base(context) => Control = new MapView(context);

        protected MapView Control { get; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Map> e) { }

        protected virtual MarkerOptions CreateMarker(Pin pin)
            => new MarkerOptions().SetPosition(new LatLng(pin.Position.Latitude, pin.Position.Longitude)).SetTitle(pin.Label).SetSnippet(pin.Address);

        public virtual void OnMapReady(GoogleMap map) { }
    }
}

// Stand-in for what Xamarin.Forms' renderers show and touch: the shown elements of a page, a line of text for each, and taps.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using CarouselView.FormsPlugin.Abstractions;
using FFImageLoading.Forms;
using Xamarin.Forms.Maps;

namespace Xamarin.Forms.Internals
{
    public static class Screen
    {
        // The visible children of an element; a carousel shows only the item at its position.
        public static IEnumerable<Element> Children(Element element)
        {
            if (element is CarouselViewControl carousel)
                return carousel.ItemElements.Skip(carousel.Position).Take(1);
            return element.LogicalItems().Where(c => !(c is VisualElement v) || v.IsVisible);
        }

        public static string Text(Element element) => (element as Label)?.Text;

        // The tap gestures an element takes (a view's TapGestureRecognizers).
        public static List<TapGestureRecognizer> Taps(Element element)
            => (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? new List<TapGestureRecognizer>();

        // What an element shows besides its type, x:Name and text (image, web page, map, items, state, [tap]), or null.
        public static string Detail(Element element)
        {
            var parts = new List<string>();
            switch (element)
            {
                case Image image:
                    parts.Add("image=" + image.Source);
                    break;
                case CachedImage cached:
                    parts.Add("image=" + cached.Source);
                    break;
                case WebView web:
                    if (web.Source is HtmlWebViewSource html)
                        parts.Add("web: " + HtmlText(html.Html));
                    break;
                case Map map:
                    parts.Add(map.MapType.ToString());
                    parts.AddRange(map.Pins.Select(p => $"pin {p.Label} ({p.Address}) at {Format(p.Position)}"));
                    if (map.VisibleRegion != null)
                        parts.Add($"region {Format(map.VisibleRegion.Center)} radius {map.VisibleRegion.Radius.Kilometers.ToString(CultureInfo.InvariantCulture)} km");
                    break;
                case CarouselViewControl carousel:
                    parts.Add($"item {carousel.Position + 1} of {carousel.ItemElements.Count}");
                    break;
                case ListView list:
                    parts.Add(list.ItemElements.Count + " items");
                    break;
                case ActivityIndicator indicator:
                    parts.Add(indicator.IsRunning ? "running" : "stopped");
                    break;
            }
            if (Taps(element).Count > 0)
                parts.Add("[tap]");
            return parts.Count > 0 ? string.Join(" ", parts) : null;
        }

        // A tap goes to the nearest element, from the one touched up, that takes taps: a view with tap gestures or a list row.
        public static bool Tap(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
            {
                var taps = Taps(e);
                if (taps.Count > 0)
                {
                    foreach (var tap in taps)
                        tap.SendTapped((View)e);
                    return true;
                }
                if (e.Parent is ListView list)
                {
                    list.NotifyRowTapped(list.ItemElements.ToList().IndexOf(e));
                    return true;
                }
            }
            return false;
        }

        // Item N of a list is tapped; a carousel is moved to item N, which is then tapped.
        public static bool TapItem(Element element, int index)
        {
            if (element is ListView list)
            {
                list.NotifyRowTapped(index);
                return true;
            }
            if (element is CarouselViewControl carousel)
            {
                carousel.Position = index;
                Tap(carousel.ItemElements[index]);
                return true;
            }
            return false;
        }

        // The links of a page (the HTML inside each, its href), which a tap follows: in a Forms web view and an Android one.
        public static IEnumerable<(string Html, string Href)> Links(string html)
            => Regex.Matches(html ?? "", "<a\\s[^>]*href\\s*=\\s*[\"']([^\"']*)[\"'][^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                .Select(m => (m.Groups[2].Value, m.Groups[1].Value));

        static string Format(Position p) => p.Latitude.ToString(CultureInfo.InvariantCulture) + "," + p.Longitude.ToString(CultureInfo.InvariantCulture);

        public static string HtmlText(string html)
        {
            var text = Regex.Replace(html ?? "", "<(style|script)[^>]*>.*?</\\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", " "));
            return Regex.Replace(text, "\\s+", " ").Trim();
        }
    }
}

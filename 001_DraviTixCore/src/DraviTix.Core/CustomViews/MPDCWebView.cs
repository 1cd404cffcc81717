/*
 * Web view that never navigates on its own: every navigation is cancelled and its URL is raised
 * through Clicked, while Loaded runs after each Navigated event.
 */
using System;
using Xamarin.Forms;

namespace DraviTix.Core.CustomViews
{
    public class MPDCWebView : WebView
    {
        public Action Loaded { get; set; }

        public event Action<Uri> Clicked;

        public MPDCWebView()
        {
            Navigated += (s, e) => Loaded?.Invoke();
            Navigating += (s, e) =>
            {
                e.Cancel = true;
                // RelativeOrAbsolute lets relative URLs through as relative Uri objects.
                Clicked?.Invoke(new Uri(e.Url, UriKind.RelativeOrAbsolute));
            };
        }
    }
}

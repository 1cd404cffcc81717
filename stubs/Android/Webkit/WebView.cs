// Stands in for Mono.Android's Android.Webkit: a WebView records the URL or HTML it loads; its links can be tapped.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Device;
using Android.Runtime;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        WebViewClient client = new WebViewClient();
        string url, html;

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();

        public void SetWebViewClient(WebViewClient client) => this.client = client ?? new WebViewClient();
        /// <summary>
        /// The chrome client is dropped here, unlike Android, which keeps it for the page's
        /// dialogs, titles and progress.
        /// </summary>
        public void SetWebChromeClient(WebChromeClient client) { }
        /// <summary>
        /// No object reaches any page script here, while Android exposes it to the page's
        /// JavaScript under the given name.
        /// </summary>
        public void AddJavascriptInterface(Java.Lang.Object obj, string name) { }

        /// <summary>
        /// Nothing is fetched: the URL is only recorded and OnPageFinished posted, whereas Android
        /// downloads and renders the page.
        /// </summary>
        public void LoadUrl(string url) => Load(url, null);
        // LoadData's text is a data: URL's: a '#' in it ends the page (what follows is the URL's fragment).
        public void LoadData(string data, string mimeType, string encoding) => Load("data:" + mimeType + "," , data.Split('#')[0]);
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Load(baseUrl ?? "about:blank", data);

        void Load(string url, string html)
        {
            this.url = url;
            this.html = html;
            Phone.Ui.Post(() => client.OnPageFinished(this, url));
        }

        // No script engine: the result is JavaScript's null.
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
            => Phone.Ui.Post(() => resultCallback?.OnReceiveValue(new Java.Lang.String("null")));

        protected internal override Node Describe() => new Node
        {
            Text = html != null ? Text.Html.Plain(html) : null,
            Detail = html == null && url != null ? "url=" + url : null,
        };

        // The page's links, each a line that can be tapped.
        protected internal override void Snapshot(List<Node> nodes, int depth)
        {
            base.Snapshot(nodes, depth);
            if (Visibility != ViewStates.Visible || html == null) return;
            foreach (var (link, href) in Xamarin.Forms.Internals.Screen.Links(html))
            {
                nodes.Add(new Node
                {
                    Depth = depth + 1, Type = "link", Text = Text.Html.Plain(link), Detail = "href=" + href,
                    Tap = () =>
                    {
                        if (!client.ShouldOverrideUrlLoading(this, new WebResourceRequest(Android.Net.Uri.Parse(href)))) LoadUrl(href);
                    },
                });
            }
        }

        sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
        {
            public WebResourceRequest(Android.Net.Uri url) => Url = url;
            public Android.Net.Uri Url { get; }
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request.Url.ToString());
    }

    public class WebChromeClient : Java.Lang.Object { }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
    }

    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }
}

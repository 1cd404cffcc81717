/*
 * Two WebView clients that report a finished page load through PageFinished and pass each
 * navigation request to OpenBrowser instead of loading it in the view. They differ only in which
 * ShouldOverrideUrlLoading overload they override.
 */
using System;
using Android.App;
using Android.Net;
using Android.Webkit;

namespace DraviTix.Droid.Fragments
{
    internal class MyWebViewClient : WebViewClient
    {
        private Activity currentActivity;
        public Action PageFinished { get; set; }
        public Action<Android.Net.Uri> OpenBrowser { get; set; }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            if (PageFinished != null)
                PageFinished();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            if (OpenBrowser != null)
                OpenBrowser(request.Url);
            // Returning true cancels the load inside the WebView, even when no OpenBrowser
            // callback is set.
            return true;
        }
    }

    internal class MyUrlWebViewClient : WebViewClient
    {
        private Activity currentActivity;
        public Action PageFinished { get; set; }
        public Action<Android.Net.Uri> OpenBrowser { get; set; }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            if (PageFinished != null)
                PageFinished();
        }

        /// <summary>
        /// Overrides the string-URL overload that older Android versions call. An exception from
        /// parsing or from the callback is swallowed, and the load is still cancelled.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            try
            {
#pragma warning disable CS0618 // Type or member is obsolete
                OpenBrowser?.Invoke(Android.Net.Uri.Parse(url));
#pragma warning restore CS0618 // Type or member is obsolete
            }
            catch (Exception e)
            {
            }
            return true;
        }
    }
}

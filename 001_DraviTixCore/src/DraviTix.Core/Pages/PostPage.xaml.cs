/*
 * Shows a single post on a page, given either a ready post object or a link that is fetched on the
 * page's first successful appearance through the IWebPostService resolved from MPDCContainer. Each
 * time the page appears, a null post or link switches to a localized no-content screen; otherwise
 * the carousel, title and web view are filled once, guarded by isAlreadyLoaded. The post body is
 * wrapped in a styled HTML document, and every tag that mentions external-link.png is removed from
 * it. Clicks inside the web view are passed to the device to open, except image links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Services;
using DraviTix.Core.Translations;
using HtmlAgilityPack;
using MPDC.Container;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.CustomViews;

namespace DraviTix.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostPage : ContentPage
    {
        public Action<string> OpenBrowser { get; set; }
        /// <summary>
        /// Set only after a complete load, so later appearances (for example after returning from
        /// an opened link) skip fetching, rebinding and attaching another Clicked handler.
        /// </summary>
        private bool isAlreadyLoaded = false;
        /// <summary>
        /// False when a constructor received a null link or post; OnAppearing then shows the
        /// no-content screen every time.
        /// </summary>
        private bool HasContent = true;
        string Link;
        IWebPost Post;
        TypeOfPost _typeOfPost;

        /// <summary>
        /// Post stays null so OnAppearing fetches it by link, using the given post type.
        /// </summary>
        public PostPage(string link,TypeOfPost typeOfPost = TypeOfPost.normal)
        {
            InitializeComponent();
            Link = link;
            if(Link == null)
            {
                HasContent = false;
            }
            Post = null;
            _typeOfPost = typeOfPost;
        }
        /// <summary>
        /// No fetch is needed here, so _typeOfPost is left unset.
        /// </summary>
        public PostPage(IWebPost post)
        {
            InitializeComponent();
            Link = null;
            Post = post;
            if(Post == null)
            {
                HasContent = false;
            }
        }

        protected async override void OnAppearing()
        {
            // Assigned rather than added, so repeated appearances replace the callback instead of
            // stacking it.
            PostWebView.Loaded = () =>
            {
                postIndicator.IsVisible = false;
            };
            if (!HasContent)
            {
                NoContentScreen.IsVisible = true;
                mainStack.IsVisible = false;
                NoContentText.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "No Content Available" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "არ არის ინფორმაცია" : "без содержания");
                return;
            }
            // These are made visible again on every appearance before the early return for an
            // already loaded page.
            ContentScreen.IsVisible = true;
            PostWebView.IsVisible = true;
            if (isAlreadyLoaded)
                return;

            if (Post == null)
            {
                Post = await MPDCContainer.Instance.Get<IWebPostService>().GetPostAsync(Link, _typeOfPost);
            }

            // The fetch can return null; this also hides the content views made visible above.
            if (Post == null)
            {
                NoContentScreen.IsVisible = true;
                ContentScreen.IsVisible = false;
                PostWebView.IsVisible = false;
                mainStack.IsVisible = false;
                NoContentText.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "No Content Available" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "არ არის ინფორმაცია" : "без содержания");
                return;
            }

            // The full image list is used only for a slider post while the device is online;
            // otherwise only the cover image is shown. An empty or null slider list is replaced by
            // the cover image, and indicators are hidden because there is a single picture.
            if (Post is IWebPostSlider slider && CrossConnectivity.Current.IsConnected)
            {
                if (slider.ImageUrls == null || slider.ImageUrls.Count == 0)
                {
                    slider.ImageUrls = new List<string>() { Post.ImageUrl };
                    CarouselPictures.ShowIndicators = false;
                }
                CarouselPictures.ItemsSource = slider.ImageUrls;
            }
            else
            {
                CarouselPictures.ItemsSource = new List<string>() { Post.ImageUrl };
                CarouselPictures.ShowIndicators = false;
            }

            titleLabel.Text = Post.Title;

            if (Post.Body == null || String.IsNullOrEmpty(Post.Body))
            {
                string noContentBody = WordsOptions.Instance.CurrentLanguage == Language.English ? "<p>&nbsp;</p><center><font color=\"#243391\" size=\"6\"><center><body>No Content Available</body></center></font></body></html></center>" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "<p>&nbsp;</p><center><font color=\"#243391\" size=\"6\"><center><body>ინფორმაცია არ არის</body></center></font></body></html></center>" : "<p>&nbsp;</p><center><font color=\"#243391\" size=\"6\"><center><body>информация отсутствует</body></center></font></body></html></center>");
                var html = String.Format("<html><head><style>* iframe{{width: 100%; height: auto;  margin-left : 5px; margin-right : 5px; margin-top : 5px; margin-bottom : 5px;}} img{{width: 100%; height: auto;  margin-left : 5px; margin-right : 5px; margin-top : 5px; margin-bottom : 5px;}} p {{font-family:calibri.ttf;color:rgb(112,112,112)}}  span {{font-family:calibri.ttf;color:rgb(112,112,112)}} </style></head><body>{0}</body></html>", noContentBody);
                PostWebView.Source = new HtmlWebViewSource
                {
                    Html = html
                };
            }
            else
            {
                // Braces in the CSS are doubled because String.Format treats single braces as
                // placeholders.
                var html = String.Format("<html><head><style>* iframe{{width: 100%; height: auto;  margin-left : 5px; margin-right : 5px; margin-top : 5px; margin-bottom : 5px;}} img{{width: 100%; height: auto; margin-left : 5px; margin-right : 5px; margin-top : 5px; margin-bottom : 5px;}} p {{font-family:calibri;color:rgb(112,112,112)}}  span {{font-family:calibri.ttf;color:rgb(112,112,112)}} </style></head><body>{0}</body></html>", Post.Body);
                int index = 0;
                // Each pass finds the first "external-link.png", scans back to the nearest '<',
                // finds the next '>' from there and removes that whole tag. For example, "<a><img
                // src='external-link.png'></a>" becomes "<a></a>". The loop ends when no
                // occurrence remains.
                while(true)
                {
                    int beggining = 0;
                    int end = 0;
                    index = html.IndexOf("external-link.png");
                    if (index == -1)
                        break;
                    for(int i = index; i >= 0; i--)
                    {
                        if(html[i] == '<')
                        {
                            beggining = i;
                            break;
                        }
                    }
                    end = html.IndexOf('>', beggining);
                    html = html.Remove(beggining, end - beggining + 1);
                }
                PostWebView.Source = new HtmlWebViewSource
                {
                    Html = html
                };
                // Subscribed only when a real body is shown, and only once because isAlreadyLoaded
                // stops later passes.
                PostWebView.Clicked += PostWebView_Navigating;
            }
            isAlreadyLoaded = true;
            
        }

        /// <summary>
        /// Links whose text contains .png or .jpg are ignored. Other links are opened by the device
        /// only if they parse as absolute URIs, so relative ones do nothing.
        /// </summary>
        void PostWebView_Navigating(Uri uri)
        {
            if(uri.ToString().Contains(".png") || uri.ToString().Contains(".jpg") || uri.ToString().Contains(".png"))
            {
                return;
            }
            if (Uri.TryCreate(uri.ToString(), UriKind.Absolute, out Uri result))
            {
                Device.OpenUri(result);
            }
        }
    }
}

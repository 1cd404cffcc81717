/*
 * Builds a column of tappable image tiles on the first appearance only, from either the top-facts
 * service or the how-to-get service as chosen by the constructor flag. Each tile keeps its detail
 * URL as its binding context. When a tile is tapped with a network connection, the URL goes to
 * GoToDetail. Without a connection, the matching entry is looked up in bundled JSON from Words and
 * passed to PreGoToDetail as a Tour. Both callbacks are set by the caller, and when one is null
 * the tap does nothing.
 */
using MPDC.Container;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Services = DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;



namespace DraviTix.Core.Pages
{
    public partial class HowToGetPage : ContentPage
    {
        /// <summary>
        /// Set before the first await, so an OnAppearing that runs during the load, or any later
        /// one, skips rebuilding the tiles.
        /// </summary>
        bool _AlreadyLoaded;
        bool isTopFacts;

        /// <summary>
        /// IsTopFacts fixes both the data source and the offline lookup for the lifetime of the
        /// page.
        /// </summary>
        public HowToGetPage(bool IsTopFacts = false)
        {
            this.InitializeComponent();
            this.isTopFacts = IsTopFacts;
        }

        public Action<string> GoToDetail { get; set; }

        public Action<ITour> PreGoToDetail { get; set; }
        protected override async void OnAppearing() {
            base.OnAppearing();
            if (!_AlreadyLoaded) { 

                _AlreadyLoaded = true;
                List<Abstractions.Models.IHowToGet> items;
                if (isTopFacts)
                {
                    // Top facts are mapped onto HowToGet so both sources feed the same
                    // tile-building loop. DetailsUri becomes DetailUrl, which later also serves as
                    // the offline lookup key.
                    items = (await MPDCContainer.Instance
                        .Get<ITopFactsService>().GetTopFactsAsync())
                         .Select<ITopFact, IHowToGet>(x =>
                        new HowToGet()
                        {
                            DetailUrl = x.DetailsUri,
                            Title = x.Title,
                            ImageUrl = x.ImageUri
                        })
                        .ToList();
                }
                else
                {
                    items = (await MPDCContainer.Instance
                           .Get<IHowToGetService>().GetHowToGetsAsync()).ToList();

                }

                foreach (var item in items)  {
                    Grid grid = new Grid();
                    grid.HorizontalOptions = LayoutOptions.FillAndExpand;
                    grid.HeightRequest = 190;
                    // The online tap path reads the URL back from this binding context through the
                    // sender grid, not from the captured item.
                    grid.BindingContext = item.DetailUrl;
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (s, e) => {
                        if(CrossConnectivity.Current.IsConnected) {
                            this.GoToDetail?.Invoke((s as Grid).BindingContext as string);
                        } else {
                            // Offline, the captured item's DetailUrl is matched against Link in
                            // the static how-to-get JSON, or against DetailsUri in the
                            // language-specific top-facts JSON.
                            if(isTopFacts) {
                                TopFact topFact = GetStaticTopFact(item.DetailUrl);
                                this.PreGoToDetail?.Invoke(new Tour(){Body = topFact.Body,ImageUrl = topFact.ImageUri,Title = topFact.Title}); 
                            } else {
                                DetailDTO detail = GetStaticHowToGet(item.DetailUrl);
                                this.PreGoToDetail?.Invoke(new Tour(){Title = detail.Title,ImageUrl = detail.ImageUrl,Body = detail.Content});
                            }
                        }
                    };
                    grid.GestureRecognizers.Add(tap);
                    var image = new FFImageLoading.Forms.CachedImage();
                    Uri uri;
                    // TryCreate leaves uri null on failure, so a null or relative ImageUrl such as
                    // "img/a.jpg" shows the bundled placeholder instead of a remote image.
                    Uri.TryCreate(item.ImageUrl, UriKind.Absolute, out uri);
                    if (uri == null)
                    {
                        image.Source = Xamarin.Forms.ImageSource.FromFile("belretorLogoPlaceholder");
                    }
                    else
                    {
                        image.Source = Xamarin.Forms.ImageSource.FromUri(uri);
                    }
                    image.LoadingPlaceholder = Xamarin.Forms.ImageSource.FromFile("belretorLogoPlaceholder");
                    image.ErrorPlaceholder = Xamarin.Forms.ImageSource.FromFile("belretorLogoPlaceholder");
                    image.HorizontalOptions = LayoutOptions.FillAndExpand;
                    image.VerticalOptions = LayoutOptions.FillAndExpand;
                    image.Aspect = Aspect.AspectFill;
                    grid.Children.Add(image);
                    var stack = new StackLayout();
                    // The integer components are on a 0–255 scale, so an alpha of 185 gives white
                    // at about 73% opacity behind the title.
                    stack.BackgroundColor = Color.FromRgba(255, 255, 255, 185);
                    stack.VerticalOptions = LayoutOptions.End;
                    stack.HorizontalOptions = LayoutOptions.Start;
                    stack.Margin = new Thickness(8, 0, 0, 10);
                    stack.Padding = new Thickness(8, 4, 8, 4);
                    var label = new Label();
                    label.Text = item.Title;
                    label.FontFamily = "calibri";
                    label.TextColor = Color.Black;
                    label.FontSize = 13;
                    stack.Children.Add(label);
                    grid.Children.Add(stack);
                    MainView.Children.Add(grid);
                }
                // Removes the second child of pageStack once every tile is in MainView, then
                // reveals MainView. This requires pageStack to hold at least two children.
                pageStack.Children.RemoveAt(1);
                MainView.IsVisible = true;
            }
        }

        private DetailDTO GetStaticHowToGet(string Link)
        {
            // Deserializes the full static JSON on every offline tap and returns the first entry
            // whose Link equals the given URL, or null when none matches.
            return JsonConvert.DeserializeObject<IEnumerable<DetailDTO>>(Words.StaticHowToGetDetails).FirstOrDefault(x => x.Link == Link);
        }

        private TopFact GetStaticTopFact(string Link)
        {
            // English and Georgian have their own top-facts JSON; every other language falls back
            // to the Russian set.
            if(WordsOptions.Instance.CurrentLanguage == Language.English) {
                return JsonConvert.DeserializeObject<IEnumerable<TopFact>>(Words.TopFactsEn).FirstOrDefault(x => x.DetailsUri == Link);
            }
            if (WordsOptions.Instance.CurrentLanguage == Language.Georgian)
            {
                return JsonConvert.DeserializeObject<IEnumerable<TopFact>>(Words.TopFactsGe).FirstOrDefault(x => x.DetailsUri == Link);
            }
            return JsonConvert.DeserializeObject<IEnumerable<TopFact>>(Words.TopFactsRu).FirstOrDefault(x => x.DetailsUri == Link);
        }
    }

    /// <summary>
    /// Shape of the entries in the static how-to-get JSON. Content becomes the Tour body when the
    /// page is offline.
    /// </summary>
    internal class DetailDTO
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public string ImageUrl { get; set; }
        public string Content { get; set; }
    }
}

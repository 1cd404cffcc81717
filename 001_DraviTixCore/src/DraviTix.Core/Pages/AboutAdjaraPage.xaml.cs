/*
 * Builds a page of four randomly picked destination cards, shown after the page first gets its
 * size. On that first size allocation it loads a list of reasons from the cached reason service in
 * the container. It then picks four distinct reasons at random. The first two become cards in
 * LeftStack. A bold heading and the other two cards go into RightStack. Card heights depend on the
 * page height stored in OnSizeAllocated, so the cards can only be built once that size is known.
 * Tapping a card raises DestinationClick with that card's reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraviTix.Core.Translations;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using MPDC.Container;

namespace DraviTix.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutAdjaraPage
    {
        /// <summary>
        /// Filled once by LoadData and null until then; SetBindingContextOnViews does nothing while
        /// it is null.
        /// </summary>
        private List<IReason> popularePlaces;
        /// <summary>
        /// Raised with this page as sender and the tapped card's reason as argument.
        /// </summary>
        public event EventHandler<IReason> DestinationClick;
        /// <summary>
        /// Keeps LoadData from calling the service a second time.
        /// </summary>
        private bool _hasAlreadyLoaded;
        Random random;
		/// <summary>
		/// OnSizeAllocated can run many times, for example on rotation or resize, so this flag
		/// makes sure the cards are built only once.
		/// </summary>
		bool alreadyinited;
        /// <summary>
        /// Last allocated size; only height is read, when card image heights are computed.
        /// </summary>
        double width;
        double height;
        private class Bind
        {
            public int Id { get; set; }
            public string ImageUrl { get; set; }
            public string Title1 { get; set; }
            public string Title2 { get; set; }
        }
        public AboutAdjaraPage()
        {
            InitializeComponent();
            random = new Random();
        }

		/// <summary>
		/// The flag is flipped before the await, so a size allocation that arrives while loading is
		/// still running does not start a second load or a second set of cards.
		/// </summary>
		protected override async void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
            this.width = width;
            this.height = height;
			if (!alreadyinited)
			{
                alreadyinited = !alreadyinited;
                await LoadData();
                SetBindingContextOnViews();
			}
		}

        private void SetBindingContextOnViews()
        {
            // The loop below ends only after it has collected four distinct reasons, so with fewer
            // than four distinct items it would never end; Distinct and the HashSet both use the
            // default equality for IReason.
            if (popularePlaces != null && popularePlaces.Distinct().Count() >= 4)
            {

                HashSet<IReason> reasons = new HashSet<IReason>();
                // Random picks can repeat; the set drops a repeat and the loop draws again until
                // it holds four.
                while (reasons.Count < 4)
                {
                    reasons.Add(popularePlaces[random.Next(0, popularePlaces.Count)]);
                }

                AddToLeft(reasons.ElementAt(0));
                AddToLeft(reasons.ElementAt(1));

                Label popularDestinationsLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(5, 3, 0, 10),
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black,
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    Text = $"{Words.PopularDestinations1} {Words.PopularDestinations2}"
                };
                this.RightStack.Children.Add(popularDestinationsLabel);
                AddToRight(reasons.ElementAt(2));
                AddToRight(reasons.ElementAt(3));

            }
        }

        private void AddToLeft(IReason reason)
        {
            // The image, the tint and the title stack all go into the same Grid cell, so each one
            // is drawn on top of the one added before it.
            Grid card = new Grid()
            {
                Margin = new Thickness(0, 0, 5, 10)
            };

            // HeightRequest is a third of the page height on tall pages, otherwise 200: a height
            // of 900 gives 300, while 600 or 500 give 200.
            CachedImage image = new CachedImage
            {
                LoadingPlaceholder = "belretorLogoPlaceholder",
                ErrorPlaceholder = "belretorLogoPlaceholder",
                Source = reason.ImageUrl,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                HeightRequest = height > 600 ? height / 3 : 200,
                Aspect = Aspect.Fill,
                Transformations = new List<FFImageLoading.Work.ITransformation> { new RoundedTransformation(25) },
            };
            card.Children.Add(image);

            // A faint tint image with the same height and rounding as the photo, laid over it at
            // 0.12 opacity to darken it behind the white title text.
            CachedImage tintlayer = new CachedImage
            {
                HeightRequest = height > 600 ? height / 3 : 200,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Transformations = new List<FFImageLoading.Work.ITransformation> { new RoundedTransformation(25) },
                Opacity = 0.12,
                Aspect = Aspect.Fill,
                Source = "tint.png",
            };
            card.Children.Add(tintlayer);

            StackLayout titleStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };

            // Splits the title on spaces and hyphens and stacks one lower-cased label per piece,
            // so "Black-Sea Coast" becomes "black", "sea", "coast"; two separators in a row give
            // an empty label, and a null Title throws here.
            foreach (string item in reason.Title.Split(new char[] { ' ', '-'}).ToList())
            {
                var lab = new Label
                {
                    Text = item?.ToLower(),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(5,0,5,0),
                    TextColor = Color.White,
                    FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                    FontAttributes = FontAttributes.Bold
                };
                titleStack.Children.Add(lab);
            }
            card.Children.Add(titleStack);
            var tapGestureRecognizer = new TapGestureRecognizer();
            // The reason is stored on the card, so the tap handler reads it back from the sender
            // instead of capturing it.
            card.BindingContext = reason;
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                IReason tappedReason = (s as Grid).BindingContext as IReason;
                DestinationClick?.Invoke(this, tappedReason);
            };
            card.GestureRecognizers.Add(tapGestureRecognizer);

            this.LeftStack.Children.Add(card);
        }

        /// <summary>
        /// Same card layout as AddToLeft, with only the property order changed, but the card is
        /// added to RightStack.
        /// </summary>
        private void AddToRight(IReason reason)
        {
            Grid card = new Grid()
            {
                Margin = new Thickness(0, 0, 5, 10)
            };

            CachedImage image = new CachedImage
            {
                Source = reason.ImageUrl,
                HorizontalOptions = LayoutOptions.Fill,
                LoadingPlaceholder = "belretorLogoPlaceholder",
                ErrorPlaceholder = "belretorLogoPlaceholder",
                VerticalOptions = LayoutOptions.Fill,
                HeightRequest = height > 600 ? height / 3 : 200,
                Aspect = Aspect.Fill,
                Transformations = new List<FFImageLoading.Work.ITransformation> { new RoundedTransformation(25) },
            };
            card.Children.Add(image);

            CachedImage tintlayer = new CachedImage
            {
                HeightRequest = height > 600 ? height / 3 : 200,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Transformations = new List<FFImageLoading.Work.ITransformation> { new RoundedTransformation(25) },
                Opacity = 0.12,
                Aspect = Aspect.Fill,
                Source = "tint.png",
            };
            card.Children.Add(tintlayer);

            StackLayout titleStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };

            // Same word split as in AddToLeft: one lower-cased label per word, split on spaces and
            // hyphens.
            foreach (string item in reason.Title.Split(new char[] { ' ', '-' }).ToList()) 
            {
                var lab = new Label
                {
                    Text = item?.ToLower(),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(5, 0, 5, 0),
                    TextColor = Color.White,
                    FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                };
                titleStack.Children.Add(lab);
            }
            card.Children.Add(titleStack);
            var tapGestureRecognizer = new TapGestureRecognizer();
            card.BindingContext = reason;
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                IReason tappedReason = (s as Grid).BindingContext as IReason;
                DestinationClick?.Invoke(this, tappedReason);
            };
            card.GestureRecognizers.Add(tapGestureRecognizer);

            this.RightStack.Children.Add(card);
        }

        /// <summary>
        /// Resolves ICachedReasonService from MPDCContainer and copies the result into a list, so
        /// cards can be picked by random index; later calls do nothing once the data has loaded.
        /// </summary>
        private async Task LoadData()
        {
            if (!this._hasAlreadyLoaded)
            {
                popularePlaces = (await MPDCContainer.Instance.Get<ICachedReasonService>().GetReasonsAsync()).ToList();
                _hasAlreadyLoaded = true;
            }
        }
    }
}

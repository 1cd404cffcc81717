/*
 * Shows a news list with a carousel of its leading items and turns taps into events for the
 * hosting code. The constructor fills both views, starts a five-second timer that steps the
 * carousel and wires the tap handlers. Row and carousel taps raise ItemSelected unless
 * AppCore.IsFirstLoadedWithoutInternet is set, and the back and search images raise their own
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTix.Core.Abstractions.Models;
using CarouselView.FormsPlugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraviTix.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsPage : ContentPage
    {
        public IList<INews> News { get; set; }

        public event EventHandler BackButtonClick;

        public event EventHandler SearchButtonClick;

        public event EventHandler<INews> ItemSelected;

        /// <summary>
        /// Index the timer last set on the carousel; the timer steps from this value rather than
        /// reading carousel.Position.
        /// </summary>
        int SlidePosition = 0;
        private List<INews> _carouselItemSource;

        public NewsPage(IList<INews> news)
        {
            News = news;

            InitializeComponent();

            // Three or more items give the carousel the first three, and fewer give it only the
            // first. A list of two shows one slide, and an empty list leaves the carousel empty.
            if (News.Count >= 3)
            {
                _carouselItemSource = News.Take(3).ToList();
            }
            else
            {
                _carouselItemSource = News.Take(1).ToList();
            }

            carousel.ItemsSource = _carouselItemSource;
            newsListView.ItemsSource = News;

            Device.StartTimer(TimeSpan.FromSeconds(5), () =>
            {
                SlidePosition++;

                // Wraps to the first slide: with three items the position runs 1, 2, 0, 1, and
                // with one item it stays 0.
                if (SlidePosition >= _carouselItemSource.Count)
                {
                    SlidePosition = 0;
                }

                carousel.Position = SlidePosition;

                // Make sure the timer continues.
                return true;
            });

            RegisterGestureRecognizers();

            newsListView.ItemTapped += NewsListView_ItemSelected;
        }

        private void NewsListView_ItemSelected(object sender, ItemTappedEventArgs e)
        {
            // While the flag is set, a tap raises no event, but the selection is still cleared.
            if (AppCore.IsFirstLoadedWithoutInternet)
            {
                newsListView.SelectedItem = null;
                return;
            }
            var itemSelected = e.Item as INews;

            ItemSelected?.Invoke(this, itemSelected);

            newsListView.SelectedItem = null;
        }

        void RegisterGestureRecognizers()
        {
            var backImageTapped = new TapGestureRecognizer();
            backImageTapped.Tapped += (s, e) =>
            {
                BackButtonClick?.Invoke(this, EventArgs.Empty);
            };
            backImageButton.GestureRecognizers.Add(backImageTapped);

            var searchImageTapped = new TapGestureRecognizer();
            searchImageTapped.Tapped += (s, e) =>
            {
                SearchButtonClick?.Invoke(this, EventArgs.Empty);
            };
            searchImageButton.GestureRecognizers.Add(searchImageTapped);

            var carouselTapped = new TapGestureRecognizer();
            carouselTapped.Tapped += CarouselTapped;
            carousel.GestureRecognizers.Add(carouselTapped);
        }

        void CarouselTapped(object sender, EventArgs e)
        {
           if (AppCore.IsFirstLoadedWithoutInternet)
            {
                return;
            }
            // Picks the item at the carousel's current position, which the timer keeps within the
            // carousel list's range.
            ItemSelected?.Invoke(this, _carouselItemSource[carousel.Position]);
            
        }
    }
}     

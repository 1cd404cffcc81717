/*
 * Builds a two-column page of tappable reason cards, with reasons taken from the constructor's
 * list or, when the parameterless constructor is used, fetched from the cached reason service.
 * OnSizeAllocated does the build on its first call only: it splits the list so the left column
 * gets the larger half, then InitializeLeft fills LeftStack and InitializeRight adds a count
 * heading plus the remaining cards to RightStack. Each card is a Grid layering the image, a faint
 * tint image and the title's words as white labels. A tap hands the reason bound to that Grid to
 * itemClicked.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using MPDC.Container;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraviTix.Core.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReasonsPage : ContentPage
    {
        /// <summary>
        /// Set on the first size allocation so the build runs once; later allocations only refresh
        /// width and height.
        /// </summary>
        bool isLoaded;
        /// <summary>
        /// Number of cards in the left column, and also the first index the right column uses.
        /// </summary>
        int LeftCount;
        List<IReason> reasons;

        /// <summary>
        /// Latest allocated size; height decides how tall each card is.
        /// </summary>
        double width;
        double height;

        public Action<IReason> itemClicked { get; set; }
        /// <summary>
        /// True when the constructor supplied the list; the parameterless constructor clears it so
        /// OnSizeAllocated fetches from the service instead.
        /// </summary>
        bool gotList = true;
        public ReasonsPage()
		{
			InitializeComponent();
            gotList = false;
		}

        public ReasonsPage(List<IReason> Reasons)
        {
            InitializeComponent();
            this.reasons = Reasons;
        }



        /// <summary>
        /// The override is async void, so the columns appear only after any fetch completes.
        /// </summary>
        protected async override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            this.width = width;
            this.height = height;


            if (isLoaded)
            {

                return;
            }
            // Set before the await, so allocations that arrive while the fetch is pending return
            // early and do not start a second fetch or build.
            isLoaded = true;

            if (!gotList)
            {
                reasons = (await MPDCContainer.Instance.Get<ICachedReasonService>().GetReasonsAsync()).ToList();
            }



            // Rounds half the count up: 7 reasons gives 3.5 > 3, so LeftCount is 4 (left gets
            // indexes 0-3, right gets 4-6); 6 reasons gives 3 == 3, so each side gets 3; 0 reasons
            // gives 0 and only the heading shows.
            LeftCount = reasons.Count / 2d > reasons.Count / 2 ? reasons.Count / 2 + 1 : reasons.Count / 2;

            InitializeLeft();
            InitializeRight();



        }



        /// <summary>
        /// Adds one card per reason at indexes 0 through LeftCount - 1.
        /// </summary>
        private void InitializeLeft()
        {
            for (int i = 0; i < LeftCount; i++)
            {
                Grid parent = new Grid
                {
                    Margin = new Thickness(0, 0, 5, 10)
                };
                // A height over 600 gives cards a third of the page height (900 gives 300);
                // otherwise they are 200 high. The placeholder shows while loading and when the
                // image fails.
                CachedImage image = new CachedImage()
                {
                    LoadingPlaceholder = "belretorLogoPlaceholder",

                    ErrorPlaceholder = "belretorLogoPlaceholder",
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = height > 600 ? height / 3 : 200,
                    Aspect = Aspect.Fill,
                    Transformations = new List<FFImageLoading.Work.ITransformation>()
                {new RoundedTransformation(25)},
                    Source = reasons[i].ImageUrl,
                };
                parent.Children.Add(image);


                // Same height, aspect and rounding as the image so it covers it exactly, drawn at
                // 12% opacity between the image and the text.
                CachedImage tint = new CachedImage()
                {
                    HeightRequest = height > 600 ? height / 3 : 200,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    Transformations = new List<FFImageLoading.Work.ITransformation>()
                {new RoundedTransformation(25)},
                    Opacity = .12,
                    Aspect = Aspect.Fill,
                    Source = "tint.png"
                };
                parent.Children.Add(tint);

                StackLayout labelParent = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                // Each space- or hyphen-separated word becomes its own lowercase label, stacked
                // vertically; "Old-Town Walk" yields "old", "town", "walk". Adjacent separators
                // produce empty parts, which become empty labels.
                var strings = reasons[i].Title.Split(new char[] { ' ', '-' }).ToList();
                foreach (var text in strings)
                {
                    Label label = new Label
                    {
                        Text = text?.ToLower(),
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        Margin = new Thickness(5, 0, 5, 0),
                        TextColor = Color.White,
                        FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                        FontAttributes = FontAttributes.Bold

                    };



                    labelParent.Children.Add(label);
                }
                parent.Children.Add(labelParent);

                var gestureRecognizer = new TapGestureRecognizer();
                // The reason is stored on the Grid so the tap handler reads it from the sender
                // instead of capturing the loop index.
                parent.BindingContext = reasons[i];
                gestureRecognizer.Tapped += (object s, EventArgs e) =>
                {
                    // The sender is the Grid the recognizer is attached to; if no itemClicked
                    // handler is set, the tap does nothing.
                    itemClicked?.Invoke((s as Grid).BindingContext as IReason);
                };

                parent.GestureRecognizers.Add(gestureRecognizer);
                LeftStack.Children.Add(parent);
            }
        }



        /// <summary>
        /// Adds the heading first so it sits above the right column's cards.
        /// </summary>
        private void InitializeRight()
        {

            // Picks the English or Georgian heading by current language, and the Russian one for
            // any other; each includes the total reason count.
            Label label = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5, 3, 0, 10),
                LineBreakMode = LineBreakMode.WordWrap,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                Text = WordsOptions.Instance.CurrentLanguage == Language.English ? $"{ reasons.Count} Reasons To Visit Adjara" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? $"აჭარის ვიზიტის {reasons.Count} მიზეზი" : $"{reasons.Count} причин для посещения Аджария"
            };
            RightStack.Children.Add(label);
            
            // Starting at LeftCount means each reason appears in exactly one column.
            for (int i = LeftCount; i < reasons.Count; i++)
            {
                // Cards are built exactly as in InitializeLeft, with the same sizing, tint and
                // word labels.
                Grid parent = new Grid
                {
                    Margin = new Thickness(0, 0, 5, 10)
                };
                CachedImage image = new CachedImage()
                {
                    LoadingPlaceholder = "belretorLogoPlaceholder",

                    ErrorPlaceholder = "belretorLogoPlaceholder",
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = height > 600 ? height / 3 : 200,
                    Aspect = Aspect.Fill,
                    Transformations = new List<FFImageLoading.Work.ITransformation>()
                {new RoundedTransformation(25)},
                    Source = reasons[i].ImageUrl,
                };
                parent.Children.Add(image);


                CachedImage tint = new CachedImage()
                {
                    HeightRequest = height > 600 ? height / 3 : 200,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    Transformations = new List<FFImageLoading.Work.ITransformation>()
                {new RoundedTransformation(25)},
                    Opacity = .12,
                    Aspect = Aspect.Fill,
                    Source = "tint.png"
                };
                parent.Children.Add(tint);

                StackLayout labelParent = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                // The same word split as the left column, so titles wrap the same way on both
                // sides.
                var strings = reasons[i].Title.Split(new char[] { ' ', '-' }).ToList();
                foreach (var text in strings)
                {
                    Label label2 = new Label
                    {
                        Text = text?.ToLower(),
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        Margin = new Thickness(5, 0, 5, 0),
                        TextColor = Color.White,
                        FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                        FontAttributes = FontAttributes.Bold

                    };



                    labelParent.Children.Add(label2);
                }
                parent.Children.Add(labelParent);

                var gestureRecognizer = new TapGestureRecognizer();
                // Bound per card for the same reason as on the left: the handler resolves the
                // reason from the tapped Grid.
                parent.BindingContext = reasons[i];
                gestureRecognizer.Tapped += (object s, EventArgs e) =>
                {
                    itemClicked?.Invoke((s as Grid).BindingContext as IReason);
                };

                parent.GestureRecognizers.Add(gestureRecognizer);
                // Cards are appended after the heading, in list order.
                RightStack.Children.Add(parent);
            }
        }

    }
}

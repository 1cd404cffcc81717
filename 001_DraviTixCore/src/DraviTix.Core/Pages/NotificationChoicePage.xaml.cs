/*
 * Builds a list of toggleable notification rows for event categories and for two news topics, each
 * row showing a title label and a bell image. Each time the page appears, it fetches category
 * filters from the cached event service and rebuilds both row sets. Each row's chosen state is
 * restored from Application.Current.Properties, where the value "1" under the row ID marks it
 * chosen. Tapping a row flips its state, swaps the bell image and label color, and passes the
 * topic name that Values maps to the row ID to Subscribe or UnSubscribe. The new "1" or "0" is
 * then saved back to the properties store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Pages;
using DraviTix.Core.Translations;

using MPDC.Container;
using Xamarin.Forms;

namespace DraviTix.Core.Pages
{
    /// <summary>
    /// Holds one row's state: the ID, which serves both as the properties key and as the lookup key
    /// in Values, the shown title, and whether the row is chosen.
    /// </summary>
    public class CheckBox
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public bool Chosen { get; set; }
    }

    public partial class NotificationChoicePage : ContentPage
    {
        /// <summary>
        /// Event category rows, replaced with a fresh list on every OnAppearing; tap handlers index
        /// into it by the row position stored in each row's BindingContext.
        /// </summary>
        public List<CheckBox> checkBoxes { get; set; }

        /// <summary>
        /// News rows, cleared and refilled with the blog and world-about-us entries on every
        /// OnAppearing.
        /// </summary>
        public List<CheckBox> newsBoxes { get; set; } = new List<CheckBox>();
        /// <summary>
        /// Maps row IDs to the topic names passed to Subscribe and UnSubscribe; a tapped row's ID
        /// is looked up with First, so each ID that can appear in a row needs an entry here. For
        /// example, tapping the blog row (ID 401) passes "blog".
        /// </summary>
        private List<Tuple<int, string>> Values = new List<Tuple<int, string>>
        {
            new Tuple<int, string>( 34, "festivals"),
            new Tuple<int, string>( 38, "entertainment"),
            new Tuple<int, string>( 39, "culture"),
            new Tuple<int, string>( 40, "sport"),
            new Tuple<int, string>( 36, "concerts"),
            new Tuple<int, string>( 41, "other"),
            new Tuple<int, string>( 37, "theatreandcinema"),
            new Tuple<int, string>( 400, "worldaboutus"),
            new Tuple<int, string>(  401, "blog"),
        };

        public NotificationChoicePage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs each time the page shows; as async void it returns to its caller at the category
        /// fetch and finishes later, after which the body is shown and the loading view hidden.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            eventsHeader.Text = Words.Events;
            newsHeader.Text = $"{Words.Blog} & {Words.WorldAboutUsNotification}";
            var categories = await MPDCContainer.Instance.Get<ICachedEventService>().GetCategoryFiltersAsync();
            checkBoxes = categories.Select(x => new CheckBox() {
                    ID = x.Id,
                    Title = x.Title,
                    Chosen = false,
                }).ToList();
            // appearing again: the rows are built anew
            newsBoxes.Clear();
            // The row containers are emptied along with the lists so that repeated appearances do
            // not stack duplicate rows.
            mainView.Children.Clear();
            mainViewNews.Children.Clear();

            // The news rows are fixed, blog first and then world-about-us, and both start unchosen
            // until the stored state is read below.
            newsBoxes.Add(new CheckBox() {
                Chosen = false,
                ID = 401,
                Title = Words.Blog
            });
            newsBoxes.Add(new CheckBox() {
                Chosen = false,
                ID = 400,
                Title = Words.WorldAboutUs
            });



            for (int i = 0; i < checkBoxes.Count; i++)
            {
                object value;
                // Stored state is a string; a row counts as chosen only when its ID key exists and
                // holds "1". For example, a stored "0" or a missing key leaves Chosen false.
                if (Application.Current.Properties.TryGetValue(checkBoxes[i].ID.ToString(), out value) == true && (value as string).Equals("1"))
                {
                    checkBoxes[i].Chosen = true;
                }

                StackLayout mainStackView = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };

                // The last category row gets a top padding of 0 instead of 5; every other row uses
                // 5 on top and bottom.
                if (i == checkBoxes.Count - 1)
                {
                    mainStackView.Padding = new Thickness(15, 0, 15, 5);
                }
                else
                {
                    mainStackView.Padding = new Thickness(15, 5, 15, 5);
                }

                // The row's index is stored as its BindingContext so the tap handler, which
                // receives the StackLayout as sender, can find the matching entry in checkBoxes.
                mainStackView.BindingContext = i;
                var tap = new TapGestureRecognizer();
                tap.Tapped += async (s, e) => {

                    // The handler relies on the child order added below: label at index 0, bell
                    // image at index 1.
                    StackLayout v = s as StackLayout;
                    if (checkBoxes[(int)v.BindingContext].Chosen == true)
                    {

                        (v.Children[1] as Image).Source = ImageSource.FromFile("bell");
                        (v.Children[0] as Label).TextColor = Color.White;
                        // Chosen flips here, so the value written to the properties store below
                        // reflects the new state; the Values lookup on the next line uses only the
                        // ID.
                        checkBoxes[(int)v.BindingContext].Chosen = !checkBoxes[(int)v.BindingContext].Chosen;
                        UnSubscribe?.Invoke(Values.Where(x => x.Item1 == checkBoxes[(int)v.BindingContext].ID).First().Item2);
                    }
                    else
                    {

                        (v.Children[1] as Image).Source = ImageSource.FromFile("bellselected");

                        (v.Children[0] as Label).TextColor = Color.FromRgb(244, 104, 66);
                        
                        checkBoxes[(int)v.BindingContext].Chosen = !checkBoxes[(int)v.BindingContext].Chosen;
                        Subscribe?.Invoke(Values.Where(x => x.Item1 == checkBoxes[(int)v.BindingContext].ID).First().Item2);


                    }
                    // The new state is written as "1" or "0" under the row ID; if the indexer
                    // assignment throws, the entry is added instead, and the store is saved
                    // afterwards.
                    try
                    {
                        Application.Current.Properties[checkBoxes[(int)v.BindingContext].ID.ToString()] =
                            checkBoxes[(int)v.BindingContext].Chosen ? "1" : "0";
                    }
                    catch (Exception)
                    {
                        Application.Current.Properties.Add(checkBoxes[(int)v.BindingContext].ID.ToString(),
                            checkBoxes[(int)v.BindingContext].Chosen ? "1" : "0");
                    }
                    // Persists the properties so the choice is restored by the state check on the
                    // next OnAppearing.
                    await Application.Current.SavePropertiesAsync();
                };
                mainStackView.GestureRecognizers.Add(tap);

                var labelName = new Label()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(checkBoxes[i].Title.ToLower()),
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.White,
                    LineBreakMode = LineBreakMode.TailTruncation

                };

                var imageCheckBox = new Image
                {
                    HeightRequest = 22,
                    WidthRequest = 22,
                };

                // Initial appearance mirrors the restored state: chosen rows get the selected bell
                // and the highlight color, while others keep the plain bell and white text.
                if (checkBoxes[i].Chosen == true)
                {
                    imageCheckBox.Source = ImageSource.FromFile("bellselected");
                    labelName.TextColor = Color.FromRgb(244, 104, 66);
                }
                else
                {
                    imageCheckBox.Source = ImageSource.FromFile("bell");
                }


                // Order matters: the tap handler reads Children[0] as the Label and Children[1] as
                // the Image.
                mainStackView.Children.Add(labelName);
                mainStackView.Children.Add(imageCheckBox);
                mainView.Children.Add(mainStackView);
            }

            // Same row construction as the category loop, except that every news row uses equal
            // padding and the rows go into mainViewNews.
            for (int i = 0; i < newsBoxes.Count; i++)
            {
                if (Application.Current.Properties.TryGetValue(newsBoxes[i].ID.ToString(), out object value) == true && (value as string).Equals("1"))
                {
                    newsBoxes[i].Chosen = true;
                }

                StackLayout mainStackView = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };

                mainStackView.Padding = new Thickness(15, 5, 15, 5);

                mainStackView.BindingContext = i;
                var tap = new TapGestureRecognizer();
                tap.Tapped += async (s, e) => {

                    StackLayout v = s as StackLayout;
                    // Tap handling mirrors the category rows but indexes newsBoxes; the blog and
                    // world-about-us IDs map to "blog" and "worldaboutus" in Values.
                    if (newsBoxes[(int)v.BindingContext].Chosen == true)
                    {

                        (v.Children[1] as Image).Source = ImageSource.FromFile("bell");
                        (v.Children[0] as Label).TextColor = Color.White;
                        newsBoxes[(int)v.BindingContext].Chosen = !newsBoxes[(int)v.BindingContext].Chosen;
                        UnSubscribe?.Invoke(Values.Where(x => x.Item1 == newsBoxes[(int)v.BindingContext].ID).First().Item2);
                    }
                    else
                    {

                        (v.Children[1] as Image).Source = ImageSource.FromFile("bellselected");

                        (v.Children[0] as Label).TextColor = Color.FromRgb(244, 104, 66);

                        newsBoxes[(int)v.BindingContext].Chosen = !newsBoxes[(int)v.BindingContext].Chosen;
                        Subscribe?.Invoke(Values.Where(x => x.Item1 == newsBoxes[(int)v.BindingContext].ID).First().Item2);


                    }
                    try
                    {
                        Application.Current.Properties[newsBoxes[(int)v.BindingContext].ID.ToString()] =
                            newsBoxes[(int)v.BindingContext].Chosen ? "1" : "0";
                    }
                    catch (Exception)
                    {
                        Application.Current.Properties.Add(newsBoxes[(int)v.BindingContext].ID.ToString(),
                            newsBoxes[(int)v.BindingContext].Chosen ? "1" : "0");
                    }
                    await Application.Current.SavePropertiesAsync();
                };
                mainStackView.GestureRecognizers.Add(tap);

                var labelName = new Label()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(newsBoxes[i].Title.ToLower()),
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.White,
                    LineBreakMode = LineBreakMode.TailTruncation

                };

                var imageCheckBox = new Image
                {
                    HeightRequest = 22,
                    WidthRequest = 22,
                };

                if (newsBoxes[i].Chosen == true)
                {
                    imageCheckBox.Source = ImageSource.FromFile("bellselected");
                    labelName.TextColor = Color.FromRgb(244, 104, 66);
                }
                else
                {
                    imageCheckBox.Source = ImageSource.FromFile("bell");
                }


                mainStackView.Children.Add(labelName);
                mainStackView.Children.Add(imageCheckBox);
                mainViewNews.Children.Add(mainStackView);
            }

            // Reached only after the category fetch and both row loops complete; until then the
            // loading view stays visible.
            bodyStack.IsVisible = true;
            loadingStack.IsVisible = false;
        }
        #region NotificationS
        /// <summary>
        /// Callbacks that receive a topic name from Values when a row is chosen or unchosen; they
        /// are invoked with ?. so either may be left unset, in which case only the stored state
        /// changes.
        /// </summary>
        public Action<string> Subscribe { get; set; }
        public Action<string> UnSubscribe { get; set; }
        #endregion
    }
}

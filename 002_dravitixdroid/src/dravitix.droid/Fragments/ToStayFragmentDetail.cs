/*
 * Fills a place-detail screen for the facility held in the shared Information selection: image
 * pager, service logos, rating bars, HTML description, contacts, a static map preview and a
 * horizontal list of nearby or other places. OnViewCreated awaits the catalog, service, rating and
 * nearby lookups one after another and builds the views from each result, checking connectivity
 * before each network call except the nearby lookup. The description WebView reports its height
 * back through OnReceiveValue, which enables the collapse/expand toggle driven by the JavaScript
 * bridge and the show-more button. OnScrollChanged fades the toolbar in as the page scrolls, and
 * OnMapReady draws a single pin once the map fragment is ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using FFImageLoading;
using FFImageLoading.Views;

using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Translations;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.Fragments.InnerFragments;

using MPDC.Container;

using Plugin.Connectivity;
using Plugin.Geolocator.Abstractions;

namespace DraviTix.Droid.Fragments
{
    internal class ToStayFragmentDetail : BestBaseFragment, IOnMapReadyCallback, View.IOnClickListener, ViewTreeObserver.IOnScrollChangedListener, IValueCallback
    {
        protected override int LayoutResource => Resource.Layout.FragmentToStayDetail;

        /// <summary>
        /// Captured once from the shared selection in the constructor and used for every lookup and
        /// view on this screen, even after the shared selection changes.
        /// </summary>
        private IFacility Facility;

        /// <summary>
        /// TripAdvisor summary for the facility; null when offline or when the service returns
        /// nothing, which hides the rating bars and the rating frame.
        /// </summary>
        public ITripAdvisor Advisor { get; set; }

        [MapControl(Resource.Id.Toolbar)]
        private FrameLayout Toolbar;

        [MapControl(Resource.Id.ExcelentLine)]
        private FrameLayout ExcelentLine;

        [MapControl(Resource.Id.VeryGoodLine)]
        private FrameLayout VeryGoodLine;

        [MapControl(Resource.Id.AverageLine)]
        private FrameLayout AverageLine;

        [MapControl(Resource.Id.PoorLine)]
        private FrameLayout PoorLine;

        [MapControl(Resource.Id.TerribleLine)]
        private FrameLayout TerribleLine;

        [MapControl(Resource.Id.AverageRatingNumberGreen)]
        private TextView AverageRatingNumberGreen;

        [MapControl(Resource.Id.ExcelentPercent)]
        private TextView ExcelentPercent;

        [MapControl(Resource.Id.VeryGoodPercent)]
        private TextView VeryGoodPercent;

        [MapControl(Resource.Id.AveragePercent)]
        private TextView AveragePercent;

        [MapControl(Resource.Id.PoorPercent)]
        private TextView PoorPercent;

        [MapControl(Resource.Id.TerriblePercent)]
        private TextView TerriblePercent;

        [MapControl(Resource.Id.ImagePager)]
        private ViewPager ImagePager;

        [MapControl(Resource.Id.CategoryText)]
        private TextView CategoryText;

        [MapControl(Resource.Id.TitleText)]
        private TextView TitleText;

        [MapControl(Resource.Id.AddressText)]
        private TextView AddressText;

        [MapControl(Resource.Id.MobileText)]
        private TextView MobileText;

        [MapControl(Resource.Id.WebSiteText)]
        private TextView WebSiteText;

        [MapControl(Resource.Id.DescriptionView)]
        private WebView DescriptionView;

        [MapControl(Resource.Id.GradientFrame)]
        private FrameLayout GradientFrame;

        [MapControl(Resource.Id.MiniToStays)]
        private RecyclerView MiniToStays;

        [MapControl(Resource.Id.BackBtn)]
        private ImageView BackBtn;

        [MapControl(Resource.Id.Rating)]
        private TextView Rating;

        [MapControl(Resource.Id.Reviews)]
        private TextView Reviews;

        [MapControl(Resource.Id.Position)]
        private TextView Position;

        [MapControl(Resource.Id.Scroll)]
        private ScrollView Scroll;

        private SupportMapFragment _mapFragment;
        private GoogleMap _map;

        /// <summary>
        /// Invoked by the back button; the host decides what going back means, and a null value
        /// makes the button do nothing.
        /// </summary>
        public Action GoBack;

        private List<IService> services;

        /// <summary>
        /// Current state of the description toggle: false while collapsed to 58 dp, true while
        /// showing the full measured height.
        /// </summary>
        private bool WebViewExpanded = false;

        /// <summary>
        /// Number of pager images, used only to build the "n/total" counter text.
        /// </summary>
        private int ImageCount;

        /// <summary>
        /// Description height in dp, measured in OnReceiveValue and used as the expanded frame
        /// height.
        /// </summary>
        private int WebViewContentHeight;

        /// <summary>
        /// Stops the whole loading block in OnViewCreated from running a second time on the same
        /// instance, so listeners and service rows are not added twice.
        /// </summary>
        private bool AlreadyLoaded;

        /// <summary>
        /// Blocks repeated card taps from starting several detail activities; reset in OnResume
        /// when this screen shows again.
        /// </summary>
        private bool alreadyCliceked;

        /// <summary>
        /// Set only when the measured description is taller than 60 dp; until then a tap on the
        /// description or the show-more button does nothing.
        /// </summary>
        private bool expendable = false;

        /// <summary>
        /// Toolbar colour with alpha 0, so the toolbar starts fully transparent over the images;
        /// OnScrollChanged raises the alpha.
        /// </summary>
        private Color toolbarColor = Color.Argb(0, 36, 51, 145);

        public ToStayFragmentDetail()
        {
            // Reads the facility the caller stored before opening this screen; the card click
            // handlers below set this same value just before starting another detail activity.
            this.Facility = Information.Instance.SelectedFacility;
        }

        /// <summary>
        /// Async void, so the awaits below let the UI draw between lookups and any exception stays
        /// inside the outer catch. The progress overlay is hidden only when the method reaches its
        /// end.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            try
            {
                // The search icon opens the search screen as a new activity on top of this one.
                view.FindViewById<ImageView>(Resource.Id.SearchToplm).Click += (s, e) =>
                {
                    Intent intent = new Intent(this.Context, typeof(SearchActivity));
                    this.StartActivity(intent);
                };

                // Picks the show-more label by the current language: English, Georgian, otherwise
                // Russian.
                if (WordsOptions.Instance.CurrentLanguage == Language.English)
                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "show more";
                else if (WordsOptions.Instance.CurrentLanguage == Language.Georgian)
                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "მეტის ნახვა";
                else
                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "показать больше";

                Toolbar.SetBackgroundColor(toolbarColor);
                // Registers this fragment as the scroll listener, so OnScrollChanged runs on every
                // scroll of the page.
                Scroll.ViewTreeObserver.AddOnScrollChangedListener(this);
                Scroll.OverScrollMode = OverScrollMode.Never;

                if (AlreadyLoaded == false)
                {

                    var facilityImageService = MPDCContainer.Instance.Get<ICatalogImagesService>();
                    // Image URLs are fetched only while connected; offline gives null, which falls
                    // through to the single-image branch below.
                    IEnumerable<string> images = CrossConnectivity.Current.IsConnected
                        ? (await facilityImageService.GetImagesAsync(Facility.Url))
                        : (null);

                    // A failed services lookup is swallowed and leaves Services null, so the
                    // services block is hidden rather than breaking the rest of the screen.
                    IEnumerable<IService> Services = null;
                    try
                    {
                        Services = CrossConnectivity.Current.IsConnected ? (await MPDCContainer.Instance.Get<IHotelServicesService>().GetServicesAsync(Facility.Url)) : (null);
                    }
                    catch (Exception) { }

                    if (Services != null)
                    {
                        this.services = Services.ToList();
                        // Each service becomes a vertical row holding a 40 x 28 dp frame with its
                        // logo, loaded asynchronously by FFImageLoading. On a density of 2.0 the
                        // frame is 80 x 56 px; the padding values are raw pixels, not dp. An empty
                        // list adds no rows and leaves the block visible.
                        foreach (var service in services)
                        {
                            var elem = new LinearLayout(Context);
                            elem.Orientation = Orientation.Vertical;
                            var wrapper = new FrameLayout(Context);
                            wrapper.LayoutParameters = new LinearLayout.LayoutParams(convertDpToPx(40), convertDpToPx(28));
                            var logoView = new ImageViewAsync(Context);
                            ImageService.Instance.LoadUrl(service.ImageUrl).Into(logoView);
                            logoView.LayoutParameters = new FrameLayout.LayoutParams(-1, convertDpToPx(28), global::Android.Views.GravityFlags.Center);
                            elem.AddView(wrapper);
                            wrapper.AddView(logoView);
                            elem.SetPadding(10, 4, 16, 4);
                            view.FindViewById<LinearLayout>(Resource.Id.facilityServicesBlock).AddView(elem);
                        }
                    }
                    else
                    {
                        view.FindViewById<FrameLayout>(Resource.Id.BlockOFFacilityServices).Visibility = ViewStates.Gone;
                    }

                    // More than one image gets a swipeable pager with a "1/n" counter; zero or one
                    // image, or no connection, shows only the facility's own ImageUrl and hides
                    // the counter.
                    if (images != null && images.Count() > 1)
                    {
                        Position.Text = "1/" + images.Count().ToString();

                        var fragments = new List<CatalogDetailImageFragment>();

                        foreach (var image in images)
                        {
                            fragments.Add(new CatalogDetailImageFragment(image));
                        }
                        var imageAdapter = new CatalogImagePagerAdapter(ChildFragmentManager, fragments);
                        ImagePager.Adapter = imageAdapter;
                        ImageCount = images.Count();

                        // Keeps the counter in step with swipes; see ImagePager_PageSelected.
                        ImagePager.PageSelected += ImagePager_PageSelected;
                    }
                    else
                    {
                        var imageFrage = new List<CatalogDetailImageFragment>();
                        imageFrage.Add(new CatalogDetailImageFragment(this.Facility.ImageUrl));

                        var imageSinleAdapter = new CatalogImagePagerAdapter(ChildFragmentManager, imageFrage);
                        ImagePager.Adapter = imageSinleAdapter;
                        view.FindViewById<FrameLayout>(Resource.Id.position_block).Visibility = ViewStates.Gone;
                    }

                    this.BackBtn.Click += (u, e) =>
                    {
                        GoBack?.Invoke();
                    };

                    this.TitleText.Text = Facility.Title;

                    var tripAdvisorService = MPDCContainer.Instance.Get<ITripAdvisorService>();
                    // Skipped when offline, which leaves Advisor null and hides the TripAdvisor
                    // frame below.
                    Advisor = CrossConnectivity.Current.IsConnected ? (await tripAdvisorService.GetTripAdvisorAsync(Facility.TripAdvisor)) : null;

                    if (Advisor == null)
                    {
                        this.View.FindViewById<LinearLayout>(Resource.Id.tripLoginacyFrame).Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        AverageRatingNumberGreen.Text = Advisor.AvgStar.ToString();
                        // Each bar gets zero width and a weight equal to its percentage, so the
                        // LinearLayout sizes it from that weight relative to the other weighted
                        // children; the same number is shown as text beside it.
                        ExcelentLine.LayoutParameters = new LinearLayout.LayoutParams(0, -1) { Weight = Advisor.FiveStar };
                        ExcelentPercent.Text = Advisor.FiveStar + "%";

                        VeryGoodLine.LayoutParameters = new LinearLayout.LayoutParams(0, -1) { Weight = Advisor.FourStar };
                        VeryGoodPercent.Text = Advisor.FourStar + "%";

                        AverageLine.LayoutParameters = new LinearLayout.LayoutParams(0, -1) { Weight = Advisor.ThreeStar };
                        AveragePercent.Text = Advisor.ThreeStar + "%";

                        PoorLine.LayoutParameters = new LinearLayout.LayoutParams(0, -1) { Weight = Advisor.TwoStar };
                        PoorPercent.Text = Advisor.TwoStar + "%";

                        TerribleLine.LayoutParameters = new LinearLayout.LayoutParams(0, -1) { Weight = Advisor.OneStar };
                        TerriblePercent.Text = Advisor.OneStar + "%";
                    }


                    // Titles are deduplicated and joined with commas, each with a leading '#':
                    // filters titled A, B, A give "#A,#B". A null filter adds an empty entry. A
                    // null filter collection hides the category line.
                    if (Facility.Filters != null)
                        CategoryText.Text = string.Join(",", Facility.Filters.DistinctBy(o => o == null ? null : o.Title).Select(o => o == null ? "" : "#" + o.Title));
                    else
                        CategoryText.Visibility = ViewStates.Gone;

                    try
                    {
                        // An empty or whitespace-only OtherServices hides the description, its
                        // fade gradient and its section title, and skips the WebView setup.
                        if (string.IsNullOrEmpty(Facility.OtherServices) || string.IsNullOrWhiteSpace(Facility.OtherServices))
                        {
                            this.DescriptionView.Visibility = ViewStates.Gone;
                            this.GradientFrame.Visibility = ViewStates.Gone;
                            this.View.FindViewById<TextView>(Resource.Id.tripLoginacyTitle).Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            // Transparent background so the WebView blends with the layout behind
                            // it.
                            this.DescriptionView.SetBackgroundColor(Color.Argb(0, 0, 0, 0));

                            // In string.Format the doubled braces produce literal CSS braces. {0}
                            // is the facility HTML, {1} the font family and {2}-{4} the grey
                            // rgb(112,112,112) for p and span text. The body's onClick calls
                            // Foo.bar, which reaches DescriptionClickInterface.Bar through the
                            // interface registered as "Foo" below.
                            string cssData = string.Format("<html>" +
                                "<head>" +
                                "<style>" +
                                "* " +
                                "iframe{{" +
                                "width: 100%; " +
                                "height: auto; " +
                                " margin-left : 5px; " +
                                "margin-right : 5px; " +
                                "margin-top : 5px; " +
                                "margin-bottom : 5px;" +
                                "}} " +
                                "img{{" +
                                "width: 100%; " +
                                "height: auto; " +
                                "margin-left : 5px; " +
                                "margin-right : 5px; " +
                                "margin-top : 5px; " +
                                "margin-bottom : 5px;" +
                                "}}" +
                                " p {{font-family:{1};color:rgb({2},{3},{4})}} " +
                                " span {{font-family:{1};color:rgb({2},{3},{4})}} "
                                + "</style>" +
                                "</head>" +
                                "" +
                                  "<body onClick=\"Foo.bar('test message')\">{0}</body>" +
                                  "</html>", Facility.OtherServices, "calibri", 112, 112, 112);

                            // A null base URL with inline HTML; images and iframes in the
                            // description are stretched to full width by the CSS above.
                            this.DescriptionView.LoadDataWithBaseURL(null, cssData, "text/html", "UTF-8", null);

                            // Two client classes are picked by API level, but both are wired the
                            // same way: after the page finishes, document.body.scrollHeight is
                            // evaluated with this fragment as the callback, which leads to
                            // OnReceiveValue.
                            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
                            {
                                this.DescriptionView.SetWebViewClient(new MyWebViewClient()
                                {
                                    PageFinished = () =>
                                    {
                                        this.DescriptionView.EvaluateJavascript("document.body.scrollHeight", this);
                                    },
                                    OpenBrowser = (Android.Net.Uri uri) =>
                                    {
                                        // Only http and https links leave the WebView; they open
                                        // in an external app through ACTION_VIEW, and any other
                                        // scheme is ignored.
                                        if (uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeHttp)
                                        {
                                            return;
                                        }

                                        var webIntent = new Intent(Intent.ActionView, uri);
                                        this.StartActivity(webIntent);
                                    }
                                });
                            }
                            else
                            {
                                this.DescriptionView.SetWebViewClient(new MyUrlWebViewClient()
                                {
                                    PageFinished = () =>
                                    {
                                        this.DescriptionView.EvaluateJavascript("document.body.scrollHeight", this);
                                    },
                                    OpenBrowser = (Android.Net.Uri uri) =>
                                    {
                                        if (uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeHttp)
                                        {
                                            return;
                                        }

                                        var webIntent = new Intent(Intent.ActionView, uri);
                                        this.StartActivity(webIntent);
                                    }
                                });
                            }

                            // JavaScript must be enabled for both the scrollHeight evaluation and
                            // the body onClick bridge to work.
                            this.DescriptionView.Settings.JavaScriptEnabled = true;
                            this.DescriptionView.SetWebChromeClient(new WebChromeClient());

                            // Shared toggle run both by a tap inside the description (through the
                            // JavaScript bridge) and by the show-more button. WebView calls
                            // interface methods off the UI thread, so the view changes are posted
                            // with RunOnUiThread.
                            var descriptionClick = new DescriptionClickInterface(Context){
                                Clicked = () => {
                                    if(expendable){
                                        // Expanded to collapsed: the frame shrinks back to 58 dp,
                                        // the fade gradient returns and the label goes back to
                                        // "show more" in the current language.
                                        if(WebViewExpanded){
                                            Activity.RunOnUiThread(() => {
                                                View.FindViewById<FrameLayout>(Resource.Id.ToStaydescriptionFrame).LayoutParameters = new LinearLayout.LayoutParams(-1, convertDpToPx(58));
                                                GradientFrame.Visibility = ViewStates.Visible; 
                                                if(WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.English)
                                                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "show more";
                                                else if(WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.Georgian)
                                                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "მეტის ნახვა";
                                                else
                                                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "показать больше";
                                            });     
                                        }else{
                                            Activity.RunOnUiThread(() => {
                                                // Collapsed to expanded: the frame grows to the
                                                // measured height in dp and the gradient is hidden.
                                                // Invisible, not Gone, keeps its layout space.
                                                View.FindViewById<FrameLayout>(Resource.Id.ToStaydescriptionFrame).LayoutParameters = new LinearLayout.LayoutParams(-1, convertDpToPx(WebViewContentHeight));
                                                GradientFrame.Visibility = ViewStates.Invisible;
                                                if(WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.English)
                                                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "show less";
                                                else if(WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.Georgian)
                                                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "ნაკლების ნახვა";
                                                else
                                                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Text = "показать меньше";
                                            });
                                        }

                                        // The flag flips right away on the calling thread, before
                                        // the posted UI change has necessarily run.
                                        WebViewExpanded = !WebViewExpanded;
                                    }
                                }
                            };
                            // The name "Foo" must match the object used in the body onClick of the
                            // HTML above.
                            this.DescriptionView.AddJavascriptInterface(descriptionClick, "Foo");

                            View.FindViewById<TextView>(Resource.Id.showMoreBtn).Click += (u, e) => {
                                descriptionClick.Clicked?.Invoke();
                            };
                        }
                    }
                    catch (Exception) { }

                    // Address, phone and website each hide their own row when empty or whitespace,
                    // so only the contact lines with data appear.
                    if (string.IsNullOrWhiteSpace(Facility.Address) || string.IsNullOrEmpty(Facility.Address))
                    {
                        View.FindViewById<LinearLayout>(Resource.Id.toStayAddressBTN).Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        AddressText.Text = Facility.Address;
                    }


                    if (string.IsNullOrWhiteSpace(Facility.Phone) || string.IsNullOrEmpty(Facility.Phone))
                    {
                        View.FindViewById<LinearLayout>(Resource.Id.ToStayPhoneNumberBlock).Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        MobileText.Text = Facility.Phone;

                        View.FindViewById<LinearLayout>(Resource.Id.ToStayPhoneNumberBlock).Click += (u, e) =>
                        {
                            // Spaces are removed before building the tel: URI, so "555 12 34"
                            // becomes "tel:5551234"; ACTION_DIAL opens the dialer with the number
                            // filled in and does not place the call.
                            Android.Net.Uri number = Android.Net.Uri.Parse("tel:" + string.Join("", Facility.Phone.Split(' ')));
                            Intent callIntent = new Intent(Intent.ActionDial, number);
                            StartActivity(callIntent);
                        };
                    }

                    if (string.IsNullOrWhiteSpace(Facility.WebSite) || string.IsNullOrEmpty(Facility.WebSite))
                    {
                        View.FindViewById<LinearLayout>(Resource.Id.ToStayWebSiteBTN).Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        WebSiteText.Text = Facility.WebSite;
                        WebSiteText.Click += WebSiteText_Click;
                    }

                    if (Advisor != null)
                    {
                        // The average is shown as "avg/5 - Good" with only the number in bold: for
                        // AvgStar 4.5 the text is "4.5/5 - Good" and the span covers the first 3
                        // characters.
                        SpannableStringBuilder str = new SpannableStringBuilder(Advisor.AvgStar.ToString() + "/5" + " - Good");
                        StyleSpan style = new StyleSpan(Android.Graphics.TypefaceStyle.Bold);
                        str.SetSpan(style, 0, Advisor.AvgStar.ToString().Count(), SpanTypes.InclusiveInclusive);

                        this.Rating.SetText(str, TextView.BufferType.Spannable);

                        if (Advisor.ReviewCount > 0)
                        {
                            // The review link text is localized with the count. The link appears
                            // only when ReviewCount is above zero, and each tap checks
                            // connectivity again before opening the review screen with the
                            // facility's TripAdvisor value as the "Url" extra.
                            this.Reviews.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? $"View {Advisor.ReviewCount} Reviews" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? $"იხილეთ {Advisor.ReviewCount} მიმოხილვა" : $"Просмотреть {Advisor.ReviewCount} обзоров");
                            this.Reviews.Click += (s, e) => {

                                if (!CrossConnectivity.Current.IsConnected)
                                {
                                    Toast.MakeText(Context, Words.NoInternetException, ToastLength.Long).Show();
                                    return;
                                }

                                Intent ReviewIntent = new Intent(Context, typeof(ReviewActivity));
                                ReviewIntent.PutExtra("Url", Facility.TripAdvisor);
                                StartActivity(ReviewIntent);
                            };
                        }
                        else
                        {
                            this.Reviews.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        this.View.FindViewById<FrameLayout>(Resource.Id.RatingFrame).Visibility = ViewStates.Gone;
                    }

                    // Nearby places for the facility in the shared selection. A null or empty
                    // result falls back to the general facility list in the first branch.
                    var MiniToStaysList = (await MPDCContainer.Instance.Get<INearbyCatalogService>().GetNearbyFacilitiesAsync(Information.Instance.SelectedFacility))?.ToList();

                    if (MiniToStaysList == null || MiniToStaysList.Count == 0)
                    {
                        // Fallback list: every other facility, capped at 20. With 12 facilities in
                        // total, 11 remain after the current one is removed and GetRange takes all
                        // 11; with 50 it takes the first 20.
                        List<IFacility> list = Information.Instance.Facilities.Where(X => X.Id != this.Facility.Id).ToList().GetRange(0, Information.Instance.Facilities.Count > 20 ? 20 : Information.Instance.Facilities.Count - 1);

                        // When this facility has coordinates, each listed place that also has
                        // coordinates gets its kilometre distance to this facility, and the list
                        // is sorted nearest first. Places without coordinates keep whatever
                        // DistanceFromUserLocation they already held.
                        if (Facility.Coordinates != null)
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                if (list[i].Coordinates != null)
                                {
                                    list[i].DistanceFromUserLocation = Plugin.Geolocator.Abstractions.GeolocatorUtils.CalculateDistance(new Plugin.Geolocator.Abstractions.Position(list[i].Coordinates.Latitude, list[i].Coordinates.Longitude),
                                                                                                                                        new Plugin.Geolocator.Abstractions.Position(this.Facility.Coordinates.Latitude, this.Facility.Coordinates.Longitude),
                                                                                                                                        Plugin.Geolocator.Abstractions.GeolocatorUtils.DistanceUnits.Kilometers);
                                }
                            }
                            list = list.OrderBy(x => x.DistanceFromUserLocation).ToList();
                        }


                        // Card tap stores the tapped facility as the shared selection and opens a
                        // new detail activity. The alreadyCliceked guard lets only the first tap
                        // through until OnResume clears it.
                        ToStayMiniAdapter otherAdapter = new ToStayMiniAdapter(this.Context, list)
                        {
                            CardClicked = (IFacility e) =>
                            {
                                if (alreadyCliceked)
                                {
                                    return;
                                }
                                alreadyCliceked = true;

                                Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
                                Information.Instance.SelectedFacility = e;

                                StartActivity(intent);
                            },
                            ShareClicked = (IFacility e) => {
                                Intent share = new Intent();
                                share.SetAction(Intent.ActionSend);
                                share.PutExtra(Intent.ExtraText, e.Url);
                                share.SetType("text/plain");
                                StartActivity(share);
                            },
                            DirectionClicked = (IFacility e) => {
                                // The coordinates go into a google.navigation URI aimed at the
                                // Google Maps package. Commas are replaced because some cultures
                                // format decimals with a comma: "12,5" and "34,25" become
                                // "google.navigation:q=12.5,34.25".
                                var uri = "com.google.android.apps.maps";
                                string lat = e.Coordinates.Latitude.ToString();
                                string lon = e.Coordinates.Longitude.ToString();

                                if (lat.Contains(",")) { lat = lat.Replace(',', '.'); }
                                if (lon.Contains(",")) { lon = lon.Replace(',', '.'); }

                                var geoUri = String.Format("google.navigation:q={0},{1}", lat, lon);
                                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));

                                intent.SetPackage(uri);

                                StartActivity(intent);
                            },
                            BookmarkClicked = async (IFacility e) => await e.SetFavoriteAsync(!e.IsFavorite),
                        };
                        this.View.FindViewById<TextView>(Resource.Id.ToStayNearbyPlacesText).Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "Other Places" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "სხვა დაწესებულებები" : "другие места");
                        this.MiniToStays.SetLayoutManager(new LinearLayoutManager(this.Context, LinearLayoutManager.Horizontal, false));
                        this.MiniToStays.SetAdapter(otherAdapter);
                    }
                    else
                    {
                        // The heading depends on the first nearby item: a category check result of
                        // 1 gives the to-stay heading, any other result gives the food-places
                        // heading.
                        if (MPDCContainer.Instance.Get<INearbyCatalogService>().CheckIfHotel(MiniToStaysList.First()) == 1) {
                            this.View.FindViewById<TextView>(Resource.Id.ToStayNearbyPlacesText).Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "Nearby To Stay Places" : (WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "ახლოს დასარჩენი ადგილები" : "места отдыха поблизости");
                        }
                        else
                        {
                            this.View.FindViewById<TextView>(Resource.Id.ToStayNearbyPlacesText).Text = Words.NearbyFoodPlaces;
                        }

                        // Same distance calculation and nearest-first sort as in the fallback
                        // branch, applied to the nearby results.
                        if (Facility.Coordinates != null)
                        {
                            for (int i = 0; i < MiniToStaysList.Count; i++)
                            {
                                if (MiniToStaysList[i].Coordinates != null)
                                {
                                    MiniToStaysList[i].DistanceFromUserLocation = Plugin.Geolocator.Abstractions.GeolocatorUtils.CalculateDistance(new Plugin.Geolocator.Abstractions.Position(MiniToStaysList[i].Coordinates.Latitude, MiniToStaysList[i].Coordinates.Longitude),
                                                                                                                                                  new Plugin.Geolocator.Abstractions.Position(this.Facility.Coordinates.Latitude, this.Facility.Coordinates.Longitude),
                                                                                                                                                  Plugin.Geolocator.Abstractions.GeolocatorUtils.DistanceUnits.Kilometers);
                                }
                            }
                            MiniToStaysList = MiniToStaysList.OrderBy(x => x.DistanceFromUserLocation).ToList();
                        }


                        // Same card, share, direction and bookmark handling as in the fallback
                        // adapter, only bound to the nearby list.
                        ToStayMiniAdapter otherAdapter = new ToStayMiniAdapter(this.Context, MiniToStaysList)
                        {
                            CardClicked = (IFacility e) =>
                            {
                                if (alreadyCliceked)
                                {
                                    return;
                                }
                                alreadyCliceked = true;

                                Intent intent = new Intent(Context, typeof(ToStayDetailActivity));
                                Information.Instance.SelectedFacility = e;

                                StartActivity(intent);
                            },
                            ShareClicked = (IFacility e) => {
                                Intent share = new Intent();
                                share.SetAction(Intent.ActionSend);
                                share.PutExtra(Intent.ExtraText, e.Url);
                                share.SetType("text/plain");
                                StartActivity(share);
                            },
                            DirectionClicked = (IFacility e) => {
                                var uri = "com.google.android.apps.maps";
                                string lat = e.Coordinates.Latitude.ToString();
                                string lon = e.Coordinates.Longitude.ToString();

                                if (lat.Contains(",")) { lat = lat.Replace(',', '.'); }
                                if (lon.Contains(",")) { lon = lon.Replace(',', '.'); }

                                var geoUri = String.Format("google.navigation:q={0},{1}", lat, lon);
                                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));

                                intent.SetPackage(uri);

                                StartActivity(intent);
                            },
                            BookmarkClicked = async (IFacility e) => await e.SetFavoriteAsync(!e.IsFavorite),
                        };

                        this.MiniToStays.SetLayoutManager(new LinearLayoutManager(this.Context, LinearLayoutManager.Horizontal, false));
                        this.MiniToStays.SetAdapter(otherAdapter);
                    }

                    try
                    {
                        // Throwing here jumps to the catch, which hides the whole map frame when
                        // there are no coordinates or the app first started offline.
                        if (this.Facility.Coordinates == null || AppCore.IsFirstLoadedWithoutInternet)
                            throw new Exception();

                        // Both the direction button and its parent frame start navigation, so a
                        // tap anywhere on that area works.
                        view.FindViewById<FloatingActionButton>(Resource.Id.DirectionToStayButton).Click += this.ToStayFragmentDetail_Click;
                        (view.FindViewById<FloatingActionButton>(Resource.Id.DirectionToStayButton).Parent as FrameLayout).Click += this.ToStayFragmentDetail_Click;

                        this._mapFragment = null;

                        if (_mapFragment == null)
                        {
                            // Every gesture and control is turned off, so the map acts as a static
                            // preview; navigation goes through the direction button instead.
                            var opts = new GoogleMapOptions()
                                    .InvokeMapType(GoogleMap.MapTypeNormal)
                                    .InvokeZoomControlsEnabled(false)
                                    .InvokeCompassEnabled(false)
                                    .InvokeRotateGesturesEnabled(false)
                                    .InvokeMapToolbarEnabled(false)
                                    .InvokeTiltGesturesEnabled(false)
                                    .InvokeScrollGesturesEnabled(false)
                                    .InvokeZoomGesturesEnabled(false)
                                    .InvokeZOrderOnTop(false);

                            // The map fragment is added to map_container with the tag "map", and
                            // GetMapAsync later calls OnMapReady on this fragment.
                            var ft = this.FragmentManager.BeginTransaction();
                            this._mapFragment = SupportMapFragment.NewInstance(opts);
                            ft.Add(Resource.Id.map_container, this._mapFragment, "map");
                            ft.Commit();
                        }

                        this._mapFragment.GetMapAsync(this);
                    }
                    catch (Exception)
                    {
                        this.View.FindViewById<FrameLayout>(Resource.Id.MapFrame).Visibility = ViewStates.Gone;
                    }

                    images = null;
                }

                // Runs on every OnViewCreated, outside the once-only block: the contact heading is
                // hidden when address, email and phone are all empty.
                if (string.IsNullOrEmpty(this.Facility.Address) && string.IsNullOrEmpty(this.Facility.Email) && string.IsNullOrEmpty(this.Facility.Phone))
                {
                    this.View.FindViewById<TextView>(Resource.Id.ContactText).Visibility = ViewStates.Gone;
                }

                // Set only after the loading block has finished, so a later call to OnViewCreated
                // skips straight to this point.
                AlreadyLoaded = true;

                View.FindViewById<FrameLayout>(Resource.Id.DetailBlockProgressBar).Visibility = ViewStates.Gone;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Hands the website string to any app that handles ACTION_VIEW for that URI.
        /// </summary>
        private void WebSiteText_Click(object sender, EventArgs e)
        {
            Android.Net.Uri webpage = Android.Net.Uri.Parse(Facility.WebSite);
            Intent WebSiteIntent = new Intent(Intent.ActionView, webpage);
            StartActivity(WebSiteIntent);
        }

        /// <summary>
        /// Puts this screen's facility back into the shared selection, because a card tap replaced
        /// it before opening another detail screen. It also re-enables card taps and refreshes the
        /// static labels from Words.
        /// </summary>
        public override void OnResume() {
            base.OnResume();

            try{
                Information.Instance.SelectedFacility = this.Facility;
                this.alreadyCliceked = false;
                View.FindViewById<TextView>(Resource.Id.ContactText).Text = Words.Contact;
                View.FindViewById<TextView>(Resource.Id.tripLoginacyTitle).Text = Words.HotelInformation;
                View.FindViewById<TextView>(Resource.Id.excelentText).Text = Words.Excellent;
                View.FindViewById<TextView>(Resource.Id.veryGoodText).Text = Words.VeryGood;
                View.FindViewById<TextView>(Resource.Id.averageText).Text = Words.Average;
                View.FindViewById<TextView>(Resource.Id.poorText).Text = Words.Poor;
                View.FindViewById<TextView>(Resource.Id.terribleText).Text = Words.Terrible;
            }
            catch(Exception){
            }
        }

        /// <summary>
        /// Classifies a facility by the Id of its first selectable filter category: 23-27 and 30-32
        /// return 0, 1-8 return 1, and any other Id, a missing category or null filters return -1.
        /// Id 5 gives 1, Id 31 gives 0 and Id 15 gives -1.
        /// </summary>
        private int CheckIfHotel(IFacility Facility)
        {
            if(Facility.Filters != null){
                if(Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory) != null){
                    if (Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 23 && Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 27){
                        return 0;
                    } else if(Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 30 && Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 32){
                        return 0;
                    }else if(Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id >= 1 && Facility.Filters.FirstOrDefault(u => u is ISelectableFilterCategory).Id <= 8){
                        return 1;
                    }
                    else{
                        return -1;
                    }
                }else{
                    return -1;
                }
            }else{ 
                return -1;
            }
        }

        /// <summary>
        /// Opens Google Maps navigation to this facility, with commas changed to dots as in the
        /// card handlers. It is wired only when Coordinates is not null.
        /// </summary>
        private void ToStayFragmentDetail_Click(object sender, EventArgs e)
        {
            var uri = "com.google.android.apps.maps";
            string lat = Facility.Coordinates.Latitude.ToString();
            string lon = Facility.Coordinates.Longitude.ToString();

            if (lat.Contains(",")) { lat = lat.Replace(',', '.'); }
            if (lon.Contains(",")) { lon = lon.Replace(',', '.'); }

            var geoUri = String.Format("google.navigation:q={0},{1}", lat, lon);
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUri));

            intent.SetPackage(uri);

            StartActivity(intent);
        }

        private void Scroll_ScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
           
        }

        /// <summary>
        /// The pager position is zero-based, so the first page shows "1/n": position 2 of 5 images
        /// shows "3/5".
        /// </summary>
        private void ImagePager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            Position.Text = (e.Position + 1).ToString() + "/" + ImageCount.ToString();
        }

        /// <summary>
        /// Called once the map fragment's map is ready; any failure while drawing hides the map
        /// frame instead.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            try
            {
                this._map = googleMap;
                drawMapPins();
            }
            catch (Exception)
            {
                this.View.FindViewById<FrameLayout>(Resource.Id.MapFrame).Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Clears the map, places the gpsBox marker on the facility and moves the camera there at
        /// zoom 15 without animation. It returns early if the map has not been delivered yet.
        /// </summary>
        private void drawMapPins()
        {
            if (this._map == null)
            {
                return;
            }
            this._map.Clear();

            var carMarker = new MarkerOptions();
            carMarker.SetPosition(new LatLng(Facility.Coordinates.Latitude, Facility.Coordinates.Longitude));
            carMarker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.gpsBox));
            _map.AddMarker(carMarker);

            CameraUpdate cu = CameraUpdateFactory.NewLatLngZoom(new LatLng(Facility.Coordinates.Latitude, Facility.Coordinates.Longitude), 15);
            this._map.MoveCamera(cu);
        }

        /// <summary>
        /// Result of the scrollHeight script. The value itself is not read; instead the WebView's
        /// current height in pixels is converted to dp. At 60 dp or less the gradient and show-more
        /// button are hidden. Otherwise the frame is collapsed to 58 dp and the toggle is enabled:
        /// a 630 px view at density 3.0 is 210 dp, is collapsed to 174 px, and expands back to 210
        /// dp.
        /// </summary>
        public void OnReceiveValue(Java.Lang.Object value)
        {
            try{
                WebViewContentHeight = convertPxToDp(DescriptionView.Height);
                if(WebViewContentHeight <= 60){
                    GradientFrame.Visibility = ViewStates.Gone;
                    View.FindViewById<TextView>(Resource.Id.showMoreBtn).Visibility = ViewStates.Gone;
                }else{
                    View.FindViewById<FrameLayout>(Resource.Id.ToStaydescriptionFrame).LayoutParameters = new LinearLayout.LayoutParams(-1, convertDpToPx(58));
                    GradientFrame.ForceLayout();
                    WebViewExpanded = false;
                    expendable = true;
                }
            }
            catch(Exception){
            }
        }

        /// <summary>
        /// Divides by the display density and rounds: 150 px at density 2.625 gives 57 dp.
        /// </summary>
        private int convertPxToDp(int px)
        {
            return (int)(Math.Round(px / Context.Resources.DisplayMetrics.Density));
        }

        /// <summary>
        /// Multiplies by the display density and rounds, despite the parameter's name: 58 dp at
        /// density 3.0 gives 174 px.
        /// </summary>
        private int convertDpToPx(int px)
        {
            return (int)(Math.Round(px * Context.Resources.DisplayMetrics.Density));
        }

        public void OnClick(View v){
            Console.WriteLine();
        }

        /// <summary>
        /// Toolbar alpha follows the scroll over the first half of MaxScrollAmount. With
        /// MaxScrollAmount 400 the half is 200; at ScrollY 50, value = (50 / 200 x 10) x 10 = 25
        /// and alpha = 255 x 25 / 100 = 63. At 200 or more the toolbar is fully opaque, and at 0
        /// fully transparent.
        /// </summary>
        public void OnScrollChanged()
        {
            if (this.Scroll.ScrollY >= this.Scroll.MaxScrollAmount / 2){
                this.Toolbar.SetBackgroundColor(Color.Argb(255, 36, 51, 145));
                return;
            }

            double value = (this.Scroll.ScrollY / (this.Scroll.MaxScrollAmount / 2d) * 10) * 10;
            if(this.Scroll.ScrollY == 0)
            {
                this.Toolbar.SetBackgroundColor(Color.Argb(0, 36, 51, 145));
            }else{
                this.Toolbar.SetBackgroundColor(Color.Argb((int)(255 * value) / 100, 36, 51, 145));
            } 
        }

        /// <summary>
        /// Wraps a managed Action as a Java map-loaded callback and invokes it only when it is not
        /// null.
        /// </summary>
        private class OnMapLoadedEventHolder : Java.Lang.Object, GoogleMap.IOnMapLoadedCallback
        {
            private Action _onMapLoaded = null;

            public OnMapLoadedEventHolder(Action onMapLoaded)
            {
                this._onMapLoaded = onMapLoaded;
            }

            public void OnMapLoaded()
            {
                this._onMapLoaded?.Invoke();
            }
        }

        /// <summary>
        /// JavaScript bridge object; it derives from Java.Lang.Object so it can be handed to
        /// AddJavascriptInterface.
        /// </summary>
        private class DescriptionClickInterface : Java.Lang.Object {
            public Action Clicked { get; set; }

            private Context context;

            public DescriptionClickInterface(Context context){
                this.context = context;
            }

            /// <summary>
            /// Activation constructor that Xamarin.Android uses when it wraps an existing Java
            /// instance.
            /// </summary>
            public DescriptionClickInterface(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer){
            }

            /// <summary>
            /// Export gives the Java method the name "bar" that the page's script calls, and
            /// JavascriptInterface exposes it to page JavaScript. The message argument is not used.
            /// </summary>
            [Java.Interop.Export("bar")]
            [JavascriptInterface]
            public void Bar(Java.Lang.String message){
                Clicked.Invoke();
            }
        }
    }
}

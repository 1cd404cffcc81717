/*
 * Shows one event in detail: header image, category, title, start time, price, location, an HTML
 * description in a WebView, a horizontal list of other events and a static mini map. OnViewCreated
 * fills these views from the IEvent passed to the constructor and hides each section whose data is
 * missing. Once the description page finishes loading, the WebView client evaluates a script with
 * the fragment as value callback. OnReceiveValue then collapses long descriptions to 58 dp, after
 * which the show-more label or a tap in the page toggles them. Scrolling fades the toolbar in.
 * Tapping the mini map starts navigation, and tapping a related event opens a new detail activity.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Extensions;
using DraviTix.Core.Translations;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters;
using DraviTix.Droid.Attributes;
using DraviTix.Droid.CustomViews;
using DraviTix.Droid.Extensions;
using Object = Java.Lang.Object;

namespace DraviTix.Droid.Fragments
{
    internal class EventDetailFragment : BestBaseFragment, IOnMapReadyCallback, IValueCallback, ViewTreeObserver.IOnScrollChangedListener
    {
        private IEvent Event;
        protected override int LayoutResource { get; } = Resource.Layout.event_detail_fragment;

        [MapControl(Resource.Id.toolBar)] private FrameLayout Toolbar;

        [MapControl(Resource.Id.contentImage)] private MyImageViewAsync Image;
        [MapControl(Resource.Id.categoryText)] private TextView CategoryText;
        [MapControl(Resource.Id.titleText)] private TextView TitleText;
        [MapControl(Resource.Id.dateText)] private TextView DateText;
        [MapControl(Resource.Id.sourceText)] private TextView FundsText;
        [MapControl(Resource.Id.locatianText)] private TextView AddressText;
        [MapControl(Resource.Id.descriptionText)] private WebView DescriptionText;
        [MapControl(Resource.Id.descriptionBlurFrame)] private FrameLayout DescriptionBlurFrame;
        [MapControl(Resource.Id.scrollView)] private ScrollView Scroll;
        private SupportMapFragment _mapFragment;
        private GoogleMap _map;

        [MapControl(Resource.Id.recyclerView)] RecyclerView recyclerView { get; set; }
        [MapControl(Resource.Id.leftArrow)] ImageView LeftArrow { get; set; }
        [MapControl(Resource.Id.shareBtn)] ImageView ShareBtn { get; set; }

        /// <summary>
        /// Measured description height in dp, set by OnReceiveValue and used as the expanded height
        /// when the description is toggled open.
        /// </summary>
        int WebViewContentHeight;
        public Action GoBack;

        /// <summary>
        /// True while the description is shown at full height; it only matters once expendable has
        /// been set.
        /// </summary>
        bool WebViewExpanded;

        public EventDetailFragment(IEvent Event)
        {
            this.Event = Event;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The show-more label follows the current language: English and Georgian have their
            // own text, and every other language gets the Russian one.
            if (WordsOptions.Instance.CurrentLanguage == Language.English)
            {
                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "show more";
            }
            else if (WordsOptions.Instance.CurrentLanguage == Language.Georgian)
            {
                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "მეტის ნახვა";
            }
            else
            {
                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "показать больше";
            }
            try
            {

                // The fragment registers itself, so OnScrollChanged runs on every scroll of the
                // page; the overscroll effect is disabled.
                Scroll.ViewTreeObserver.AddOnScrollChangedListener(this);
                Scroll.OverScrollMode = OverScrollMode.Never;

                LeftArrow.Click += (u, e) =>
                {
                    GoBack?.Invoke();
                };

                // Sends the event URL as plain text to whichever app handles ActionSend.
                ShareBtn.Click += (u, e) =>
                {
                    var _sIntent = new Intent();
                    _sIntent.SetAction(Intent.ActionSend);
                    _sIntent.PutExtra(Intent.ExtraText, Event.Url);
                    _sIntent.SetType("text/plain");
                    StartActivity(_sIntent);
                };

                Image.Url = Event.ImageUrl;

                Image.LoadFromFileOrUrl(Image.Url);

                // Only the first category is shown, prefixed with '#'. With no categories the text
                // is made invisible, keeping its space in the layout.
                if (Event.Categories == null || Event.Categories.Count() == 0)
                    CategoryText.Visibility = ViewStates.Invisible;
                else
                    CategoryText.Text = "#" + Event.Categories.First().Title;

                TitleText.Text = Event.Title;

                // Dates.Started must have a value, since .Value throws otherwise. Minutes are
                // padded to two digits and hours are not, so 9:05 shows as "9:05" and 14:30 as
                // "14:30".
                var date = Event.Dates.Started.Value;

                DateText.Text = date.Day + " " + Months.Instance.GetMonthName(date.Month, false, WordsOptions.Instance.CurrentLanguage) + "," + date.Year + " - " + date.Hour + ":" + (date.Minute < 10 ? "0" + date.Minute : date.Minute + "");

                // A null price hides the whole price row. A positive price shows the localized
                // "from" text, and zero or a negative value shows the localized free text.
                if (Event.Price != null)
                {
                    if (Event.Price != null && Event.Price > 0)
                    {

                        FundsText.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? $"From - {Event.Price.Value.ToString()} Gel" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? $"{Event.Price.Value.ToString()} ლარიდან" : $"от {Event.Price.Value.ToString()} лари";
                    }
                    else
                    {
                        FundsText.Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "Free" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "უფასო" : "бесплатно";
                    }
                }
                else
                {
                    View.FindViewById<LinearLayout>(Resource.Id.priceLinearLayout).Visibility = ViewStates.Gone;
                }

                // A blank location hides the label, its row and the address text together.
                if (String.IsNullOrWhiteSpace(Event.Location))
                {
                    View.FindViewById<TextView>(Resource.Id.locationTextView).Visibility = ViewStates.Gone;
                    View.FindViewById<LinearLayout>(Resource.Id.linearLayout4).Visibility = ViewStates.Gone;
                    View.FindViewById<TextView>(Resource.Id.locatianText).Visibility = ViewStates.Gone;
                }
                else
                {
                    View.FindViewById<TextView>(Resource.Id.locationTextView).Text = WordsOptions.Instance.CurrentLanguage == Language.English ? "Location" : WordsOptions.Instance.CurrentLanguage == Language.Georgian ? "მისამართი" : "адрес";

                    AddressText.Text = Event.Location;
                }

                try
                {
                    // An empty or blank summary hides both the WebView and its fade overlay, so no
                    // toggle is ever set up.
                    if (string.IsNullOrEmpty(Event.Summary) || string.IsNullOrWhiteSpace(Event.Summary))
                    {
                        DescriptionText.Visibility = ViewStates.Gone;
                        DescriptionBlurFrame.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        // A fully transparent background lets the fragment's own background show
                        // behind the page.
                        DescriptionText.SetBackgroundColor(Color.Argb(0, 0, 0, 0));

                        var theme = "calibri";

                        // Wraps the summary in a page whose CSS stretches images and iframes to
                        // full width and sets paragraph and span text to the given font in
                        // rgb(112,112,112); doubled braces are literal braces for string.Format.
                        // The body's onClick calls Foo.bar, which reaches the
                        // DescriptionClickInterface registered under the name Foo below.
                        DescriptionText.LoadDataWithBaseURL(null, string.Format("<html><head><style>" +
                            "* iframe{{width: 100%; height: auto;  margin-left : 5px; margin-right : 5px; margin-top : 5px; margin-bottom : 5px;}}" +
                            " img{{width: 100%; height: auto; margin-left : 5px; margin-right : 5px; margin-top : 5px; margin-bottom : 5px;}}" +
                            " p {{font-family:{1};color:rgb({2},{3},{4})}} " +
                            " span {{font-family:{1};color:rgb({2},{3},{4})}} " +
                            "</style></head><body onClick=\"Foo.bar('test message')\">{0}</body></html>", Event.Summary, theme, 112, 112, 112), "text/html", "UTF-8", null);

                        // Script is required both for the onClick bridge and for the height
                        // evaluation after the page loads.
                        DescriptionText.Settings.JavaScriptEnabled = true;

                        DescriptionText.SetWebChromeClient(new WebChromeClient());
                        // From API 24 the client overrides the request-based
                        // ShouldOverrideUrlLoading, and older versions get the string-URL variant.
                        // Both run the same height script when the page finishes, passing this
                        // fragment as IValueCallback so that OnReceiveValue runs next.
                        if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                        {
                            DescriptionText.SetWebViewClient(new MyRequestWebViewClient
                            {
                                PageFinished = () => { DescriptionText.EvaluateJavascript("document.body.scrollHeight", this); },
                                OpenBrowser = (uri) =>
                                {
                                    // Only http and https links open in an external viewer and
                                    // other schemes are dropped. Because the client returns true
                                    // either way, the WebView never navigates away from the
                                    // description.
                                    if (uri.Scheme == System.Uri.UriSchemeHttps || uri.Scheme == System.Uri.UriSchemeHttp)
                                    {
                                        Intent intent = new Intent(Intent.ActionView, uri);
                                        StartActivity(intent);
                                    }
                                }
                            });
                        }
                        else
                        {
                            DescriptionText.SetWebViewClient(new MyWebViewClient
                            {
                                PageFinished = () => { DescriptionText.EvaluateJavascript("document.body.scrollHeight", this); },
                                OpenBrowser = (uri) =>
                                {
                                    if (uri.Scheme == System.Uri.UriSchemeHttps || uri.Scheme == System.Uri.UriSchemeHttp)
                                    {
                                        Intent intent = new Intent(Intent.ActionView, uri);
                                        StartActivity(intent);
                                    }
                                }
                            });
                        }
                        // Toggles between collapsed (58 dp, fade overlay visible) and expanded
                        // (WebViewContentHeight dp, overlay hidden). It does nothing until
                        // OnReceiveValue sets expendable, so short descriptions never toggle.
                        DescriptionClickInterface descriptionClick = new DescriptionClickInterface(Context)
                        {
                            Clicked = () =>
                            {
                                if (expendable)
                                {
                                    if (WebViewExpanded)
                                    {
                                        // Calls through the JavaScript bridge arrive on a WebView
                                        // thread rather than the UI thread, so view changes are
                                        // posted to the UI thread.
                                        Activity.RunOnUiThread(() =>
                                        {
                                            View.FindViewById<FrameLayout>(Resource.Id.descriptionFrame).LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, convertDpToPx(58));

                                            DescriptionBlurFrame.Visibility = ViewStates.Visible;

                                            if (WordsOptions.Instance.CurrentLanguage == Language.English)
                                            {
                                                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "show more";
                                            }
                                            else if (WordsOptions.Instance.CurrentLanguage == Language.Georgian)
                                            {
                                                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "მეტის ნახვა";
                                            }
                                            else
                                            {
                                                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "показать больше";
                                            }
                                        });
                                    }
                                    else
                                    {
                                        Activity.RunOnUiThread(() =>
                                        {
                                            View.FindViewById<FrameLayout>(Resource.Id.descriptionFrame).LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, convertDpToPx(WebViewContentHeight));

                                            DescriptionBlurFrame.Visibility = ViewStates.Invisible;

                                            if (WordsOptions.Instance.CurrentLanguage == Language.English)
                                            {
                                                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "show less";
                                            }
                                            else if (WordsOptions.Instance.CurrentLanguage == Language.Georgian)
                                            {
                                                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "ნაკლების ნახვა";
                                            }
                                            else
                                            {
                                                View.FindViewById<TextView>(Resource.Id.showMoreTextView).Text = "показать меньше";
                                            }
                                        });
                                    }

                                    // The flag flips at once, before the posted UI work runs, so
                                    // the next tap already sees the new state.
                                    WebViewExpanded = !WebViewExpanded;
                                }
                            }
                        };
                        // Tapping the label runs the same toggle directly from the UI thread.
                        View.FindViewById<TextView>(Resource.Id.showMoreTextView).Click += (u, e) =>
                        {
                            descriptionClick.Clicked?.Invoke();
                        };
                        // Registers the bridge under the same name the page's onClick handler
                        // uses.
                        DescriptionText.AddJavascriptInterface(descriptionClick, "Foo");
                    }
                }
                catch (Exception ex)
                {

                }

                View.FindViewById<TextView>(Resource.Id.newsTopPartTextView).Text = Words.UpcomingEvents;

                // Related events are all loaded events except the one whose Id matches the shared
                // Information.Instance.Event.
                var adapter = new MiniEventsRecyclerAdapter(Context, Information.Instance.events.Where(x => x.Id != Information.Instance.Event.Id).ToList());

                // alreadyClicked stops further taps from launching more activities until OnResume
                // clears it. The tapped event is stored in Information.Instance.Event before
                // EventDetailActivity starts.
                adapter.CardClicked += (x) =>
                {
                    if (alreadyClicked)
                        return;

                    alreadyClicked = true;
                    var intent = new Intent(Context, typeof(EventDetailActivity));

                    Information.Instance.Event = x;

                    StartActivity(intent);
                };

                recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
                recyclerView.SetAdapter(adapter);

                // Missing coordinates, a first load without internet, or coordinates of exactly
                // (0, 0) hide the mini map. Otherwise the frame starts navigation when tapped.
                if (Event.Coordinates == null || AppCore.IsFirstLoadedWithoutInternet || (Event.Coordinates.Latitude == 0 && Event.Coordinates.Longitude == 0))
                {
                    View.FindViewById<FrameLayout>(Resource.Id.miniMapFrame).Visibility = ViewStates.Gone;
                }
                else
                {
                    try
                    {
                        View.FindViewById<FrameLayout>(Resource.Id.miniMapFrame).Click += EventDetailFragment_Click;

                        _mapFragment = null;

                        if (_mapFragment == null)
                        {
                            // All gestures, the map toolbar and the compass are off, so the map is
                            // a static preview and taps reach the frame's click handler.
                            var mapOptions = new GoogleMapOptions()
                                .InvokeMapType(GoogleMap.MapTypeNormal)
                                .InvokeZoomControlsEnabled(false)
                                .InvokeCompassEnabled(false)
                                .InvokeRotateGesturesEnabled(false)
                                .InvokeMapToolbarEnabled(false)
                                .InvokeTiltGesturesEnabled(false)
                                .InvokeScrollGesturesEnabled(false)
                                .InvokeZoomGesturesEnabled(false)
                                .InvokeZOrderOnTop(false);

                            // The map goes into mapFrame through this fragment's FragmentManager
                            // under the tag "map", and GetMapAsync then calls OnMapReady. Any
                            // exception during this setup hides the mini map frame.
                            var fragTx = FragmentManager.BeginTransaction();

                            _mapFragment = SupportMapFragment.NewInstance(mapOptions);
                            fragTx.Add(Resource.Id.mapFrame, _mapFragment, "map");
                            fragTx.Commit();
                        }

                        _mapFragment.GetMapAsync(this);
                    }
                    catch (Exception ex)
                    {
                        View.FindViewById<FrameLayout>(Resource.Id.miniMapFrame).Visibility = ViewStates.Gone;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine();
            }

        }

        private void EventDetailFragment_Click(object sender, EventArgs e)
        {
            string navigationAppPackageName = "com.google.android.apps.maps";

            // double.ToString follows the current culture and may use a comma as decimal
            // separator. The comma is swapped for a dot, so "41,5" becomes "41.5" in the
            // navigation URI.
            var mapLat = Event.Coordinates.Latitude.ToString();
            var mapLng = Event.Coordinates.Longitude.ToString();

            if (mapLat.Contains(","))
            {
                mapLat = mapLat.Replace(',', '.');
            }
            if (mapLng.Contains(","))
            {
                mapLng = mapLng.Replace(',', '.');
            }
            var geoUrl = $"google.navigation:q={mapLat},{mapLng}";
            Intent mapIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(geoUrl));
            // Restricted to the named maps package, so StartActivity throws when that app is not
            // installed.
            mapIntent.SetPackage(navigationAppPackageName);
            StartActivity(mapIntent);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Clearing the guard re-enables related-event taps when the user returns to this
            // screen.
            alreadyClicked = false;
        }

        private int convertPxToDp(int px)
        {
            // Divides by screen density: 300 px at density 2.0 gives 150 dp.
            return (int)Math.Round(px / Context.Resources.DisplayMetrics.Density);
        }
        private int convertDpToPx(int px)
        {
            // The input is in dp despite the parameter name: 58 dp at density 2.0 becomes 116 px.
            return (int)Math.Round(px * Context.Resources.DisplayMetrics.Density);
        }

        private void Scroll_ScrollChange(object sender, View.ScrollChangeEventArgs e)
        {

        }

        /// <summary>
        /// Any failure while drawing the pin hides the mini map frame rather than leaving an empty
        /// map.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            try
            {

                _map = googleMap;

                drawMapPins();
            }
            catch (Exception ex)
            {
                View.FindViewById<FrameLayout>(Resource.Id.miniMapFrame).Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Clears old markers, places the pin3 icon at the event coordinates and centres the camera
        /// there at zoom 15.
        /// </summary>
        private void drawMapPins()
        {
            if (_map == null)
                return;

            _map.Clear();

            var marker = new MarkerOptions();

            marker.SetPosition(new LatLng(Event.Coordinates.Latitude, Event.Coordinates.Longitude));
            marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.pin3));

            _map.AddMarker(marker);

            var camera = CameraUpdateFactory.NewLatLngZoom(new LatLng(Event.Coordinates.Latitude, Event.Coordinates.Longitude), 15);

            _map.MoveCamera(camera);
        }

        private class OnMapLoadedEventHolder : Object, GoogleMap.IOnMapLoadedCallback
        {
            private readonly Action _onMapLoaded;

            public OnMapLoadedEventHolder(Action onMapLoaded)
            {
                _onMapLoaded = onMapLoaded;
            }

            public void OnMapLoaded()
            {
                _onMapLoaded?.Invoke();
            }
        }

        /// <summary>
        /// The script result in value is not read; the height comes from the WebView's measured
        /// Height, converted to dp. Up to 60 dp only the overlay is removed and the toggle stays
        /// off. Above that the frame collapses to 58 dp and expendable enables the toggle. For
        /// example, 500 px at density 2.0 gives 250 dp, which collapses to 116 px and later expands
        /// to 500 px. Errors are swallowed.
        /// </summary>
        public void OnReceiveValue(Object value)
        {
            try
            {
                WebViewContentHeight = convertPxToDp(DescriptionText.Height);
                if (WebViewContentHeight <= 60)
                {
                    DescriptionBlurFrame.Visibility = ViewStates.Gone;
                }
                else
                {
                    View.FindViewById<FrameLayout>(Resource.Id.descriptionFrame).LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, convertDpToPx(58));
                    DescriptionBlurFrame.ForceLayout();
                    WebViewExpanded = false;
                    expendable = true;
                }
            }
            catch (Exception er)
            {

            }
        }
        /// <summary>
        /// alreadyClicked guards related-event taps; expendable becomes true only after a
        /// description taller than 60 dp has been measured.
        /// </summary>
        bool alreadyClicked, expendable;
        /// <summary>
        /// WebView client for API levels below 24. It forwards page-finished to PageFinished and
        /// every URL load to OpenBrowser, returning true so the WebView stays on the description.
        /// Exceptions from parsing or opening the URL are ignored.
        /// </summary>
        private class MyWebViewClient : WebViewClient
        {
            Android.App.Activity currentActivity;
            public Action PageFinished { get; set; }
            public Action<Android.Net.Uri> OpenBrowser { get; set; }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                PageFinished?.Invoke();
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                try
                {
                    OpenBrowser?.Invoke(Android.Net.Uri.Parse(url));
                }
                catch (Exception ex)
                {

                }
                return true;
            }
        }

        /// <summary>
        /// WebView client for API 24 and above, with the same behaviour through the
        /// IWebResourceRequest overload, whose Url is already parsed.
        /// </summary>
        private class MyRequestWebViewClient : WebViewClient
        {
            public Action<Android.Net.Uri> OpenBrowser { get; set; }
            public Action PageFinished { get; set; }

            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                OpenBrowser?.Invoke(request.Url);

                return true;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                PageFinished?.Invoke();
            }
        }

        /// <summary>
        /// Bridge object for the WebView: Export gives the Java method the name bar, and
        /// JavascriptInterface makes it callable from the page script.
        /// </summary>
        private class DescriptionClickInterface : Java.Lang.Object
        {
            Android.Content.Context context;
            public Action Clicked { get; set; }

            public DescriptionClickInterface(Android.Content.Context context)
            {
                this.context = context;
            }

            /// <summary>
            /// The handle constructor lets the runtime create a managed peer around an existing
            /// Java reference.
            /// </summary>
            public DescriptionClickInterface(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
            {

            }

            [Java.Interop.Export("bar")]
            [JavascriptInterface]
            public void Bar(Java.Lang.String message)
            {
                // The message is ignored. Clicked is invoked without a null check, so it must be
                // set before the page can call bar.
                Clicked();
            }
        }

        /// <summary>
        /// Fades the toolbar colour in over the first half of the scroll range. With
        /// MaxScrollAmount 400 and ScrollY 100, percent is 100 / 200 * 100 = 50 and alpha is
        /// (int)(255 * 50) / 100 = 127. At 200 or more the toolbar is opaque, and at 0 it is fully
        /// transparent.
        /// </summary>
        public void OnScrollChanged()
        {
            if (Scroll.ScrollY >= Scroll.MaxScrollAmount / 2)
            {
                Toolbar.SetBackgroundColor(Color.Argb(255, 36, 51, 145));
                return;
            }

            double percent = Scroll.ScrollY / (Scroll.MaxScrollAmount / 2d) * 10 * 10;

            if (Scroll.ScrollY == 0)
            {
                Toolbar.SetBackgroundColor(Color.Argb(0, 36, 51, 145));
                return;
            }

            Toolbar.SetBackgroundColor(Color.Argb((int)(255 * percent) / 100, 36, 51, 145));
        }
    }
}

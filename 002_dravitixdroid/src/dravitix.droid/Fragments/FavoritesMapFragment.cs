/*
 * Shows the favourite facilities that have coordinates on a Google map and in a horizontal card
 * list that snaps one card at a time, keeping the selected marker and the visible card in step.
 * OnViewCreated picks the filtered favourites when favourite filters are set, builds the card list
 * and adds the map fragment. Its later OnMapReady draws a marker for each facility in the same
 * order, so card index and marker index name the same facility. A marker tap selects that marker,
 * scrolls the list and sets MarkerClicked so the scroll callback does not select again; a scroll
 * alone selects the marker at the card's index.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Droid.Activities;
using DraviTix.Droid.Adapters.RecyclerViewAdapters;

namespace DraviTix.Droid.Fragments
{
    // The favourites on the map: a marker per favourite with coordinates and their cards; marker and card select each other.
    class FavoritesMapFragment : BestBaseFragment, IOnMapReadyCallback
    {
        RecyclerView recycler;
        List<IFacility> facilities;
        /// <summary>
        /// Filled in the same order as facilities, so card e matches markers[e]; empty until the
        /// map is ready.
        /// </summary>
        List<Marker> markers = new List<Marker>();
        /// <summary>
        /// The marker now showing the selected icon; null until the first Select.
        /// </summary>
        Marker CurrentSelected;
        /// <summary>
        /// Null until OnMapReady; Select and drawMapPins use it.
        /// </summary>
        GoogleMap _map;
        /// <summary>
        /// Set by a marker tap so the scroll that tap starts does not select again; the next
        /// Scrolled call clears it.
        /// </summary>
        bool MarkerClicked;
        /// <summary>
        /// Stops a second card tap from opening a second detail screen; OnResume clears it.
        /// </summary>
        bool alreadyClicked;
        protected override int LayoutResource { get; } = Resource.Layout.layoutActivityCatalogMap;

        // FavoritesMapActivity passes a place only after a direction tap, which nothing asks for.
        public FavoritesMapFragment(double? Lattitude, double? Longtitude)
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Uses FilteredFavorites whenever FavoriteFilters is non-null, else all favourites,
            // and drops facilities without coordinates, so indices here may differ from the source
            // list.
            facilities = (Information.Instance.FavoriteFilters != null ? Information.Instance.FilteredFavorites : Information.Instance.Favorites).Where(x => x.Coordinates != null).ToList();

            // Reuses a fragment already added under the tag "map", so creating the view again does
            // not stack a second map.
            var mapFragment = FragmentManager.FindFragmentByTag("map") as SupportMapFragment;
            if (mapFragment == null)
            {
                mapFragment = SupportMapFragment.NewInstance(new GoogleMapOptions().InvokeMapType(GoogleMap.MapTypeNormal));
                FragmentManager.BeginTransaction().Add(Resource.Id.map, mapFragment, "map").Commit();
            }
            // The callback comes later, so markers exist only after OnMapReady while the card list
            // is ready first.
            mapFragment.GetMapAsync(this);

            recycler = View.FindViewById<RecyclerView>(Resource.Id.map_recyclerView);
            // Horizontal and not reversed; with the PagerSnapHelper below it settles on one card
            // at a time.
            var recyclerManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            recycler.SetLayoutManager(recyclerManager);
            recycler.SetAdapter(new MapCatalogRecyclerAdapter(facilities, Context)
            {
                CardClicked = (e) =>
                {
                    // Ignores further taps until OnResume clears the flag, so quick taps start
                    // only one detail screen.
                    if (alreadyClicked) return;
                    alreadyClicked = true;
                    // The index points into the filtered list of facilities with coordinates, not
                    // into the source list.
                    Information.Instance.SelectedFacility = facilities[e];
                    StartActivity(new Intent(Context, typeof(ToStayDetailActivity)));
                },
                DirectionClicked = (e) =>
                {
                    // The invariant culture keeps a dot as the decimal separator, so coordinates
                    // read as 41.7,44.8 and not 41,7,44,8, which would split into the wrong
                    // numbers.
                    var directions = new Intent(Intent.ActionView, Android.Net.Uri.Parse(string.Format(System.Globalization.CultureInfo.InvariantCulture, "google.navigation:q={0},{1}", e.Coordinates.Latitude, e.Coordinates.Longitude)));
                    // Targets only the Google Maps app package, so no chooser appears and no other
                    // app can take the intent.
                    directions.SetPackage("com.google.android.apps.maps");
                    StartActivity(directions);
                },
                ShareClicked = (e) =>
                {
                    // Shares the facility's Url as plain text through the system share intent.
                    Intent sendIntent = new Intent();
                    sendIntent.SetAction(Intent.ActionSend);
                    sendIntent.PutExtra(Intent.ExtraText, facilities[e].Url);
                    sendIntent.SetType("text/plain");
                    StartActivity(sendIntent);
                },
                BookmarkClicked = (e) => facilities[e].SetFavoriteAsync(!facilities[e].IsFavorite)
            });
            // Snapping settles the list on a single card, whose index the scroll listener reports.
            var snapHelper = new PagerSnapHelper();
            snapHelper.AttachToRecyclerView(recycler);
            recycler.AddOnScrollListener(new RecyclerScrolledManager(snapHelper, recyclerManager)
            {
                Scrolled = (e) =>
                {
                    // Skips the scroll that a marker tap caused, since that tap already selected;
                    // the count check keeps the index inside markers, which stay empty until the
                    // map is ready, so Select never reaches a null map. The flag is cleared either
                    // way.
                    if (!MarkerClicked && e < markers.Count)
                        Select(markers[e]);
                    MarkerClicked = false;
                }
            });
            // Hides the progress overlay once the list is set up, without waiting for the map.
            View.FindViewById<FrameLayout>(Resource.Id.progressbar_container).Visibility = ViewStates.Invisible;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Coming back from the detail screen lets card taps work again.
            alreadyClicked = false;
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;
            _map.MarkerClick += (s, e) =>
            {
                // Set before the scroll starts so the Scrolled handler skips it.
                MarkerClicked = true;
                Select(e.Marker);
                // IndexOf finds the matching card because markers and facilities share one order.
                recycler.SmoothScrollToPosition(markers.IndexOf(e.Marker));
            };
            drawMapPins();
        }

        private void drawMapPins()
        {
            // Clearing both the map and the list keeps marker indices in step with facilities
            // whenever pins are redrawn.
            _map.Clear();
            markers.Clear();
            foreach (var facility in facilities)
            {
                markers.Add(_map.AddMarker(new MarkerOptions()
                    .SetPosition(new LatLng(facility.Coordinates.Latitude, facility.Coordinates.Longitude))
                    .SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done))));
            }
            // Selects the first pin so the map opens on the first card's facility; with no
            // favourites the camera is left alone.
            if (markers.Count > 0)
                Select(markers[0]);
        }

        private void Select(Marker marker)
        {
            // The previous marker goes back to the plain icon; there is none on the first
            // selection.
            CurrentSelected?.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done));
            marker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon_map_pin_done_selected));
            CurrentSelected = marker;
            // Moves the camera to the marker at zoom level 14 without animation.
            _map.MoveCamera(CameraUpdateFactory.NewLatLngZoom(marker.Position, 14));
        }
    }
}

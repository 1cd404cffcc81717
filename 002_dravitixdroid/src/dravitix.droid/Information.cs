/*
 * One shared instance is held in the static Instance property, and its plain settable properties
 * are read and written directly by the activities and fragments. Whichever screen sets a value
 * last wins, and nothing here is locked or saved.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;
using Plugin.Geolocator.Abstractions;

namespace DraviTix.Droid
{
    // What the screens share: the lists LoadingActivity loads, the user's choices and filters.
    class Information
    {
        public static Information Instance { get; } = new Information();

        /// <summary>
        /// Null when location permission was missing or the position could not be read at start-up.
        /// </summary>
        public Position CurrentPosition { get; set; }
        public bool LocationPermissionGranted { get; set; }
        public bool AlreadyAskedPermission { get; set; }
        /// <summary>
        /// Null when the start intent had no NotificationID or its text did not parse as an int.
        /// </summary>
        public int? NotificationID { get; set; }
        public string NotificationNewsUril { get; set; }
        public int ScreenHeight { get; set; }
        /// <summary>
        /// Starts at -1, below any list index, until an entry is chosen.
        /// </summary>
        public int SelectedIndexFromMenu { get; set; } = -1;

        public List<IEvent> events { get; set; }
        public IEvent Event { get; set; }
        public List<IGroupedEvent> FilteredEvents { get; set; }

        public IEnumerable<INews> LatestNewsCollection { get; set; }
        public IEnumerable<INews> AboutUsCollection { get; set; }
        public List<IReason> Reasons { get; set; }
        public List<ITour> TypesOfTourism { get; set; }
        public ITour SelectedTour { get; set; }

        public List<IFacility> Facilities { get; set; }
        public IFacility SelectedFacility { get; set; }
        public List<IFacility> ToStays { get; set; }
        /// <summary>
        /// LoadingActivity sets all three filtered place lists to null on each load.
        /// </summary>
        public List<IFacility> FilteredToStays { get; set; }
        public List<IFacility> Foods { get; set; }
        public List<IFacility> FilteredFoods { get; set; }
        public List<IFacility> Others { get; set; }
        public List<IFacility> FilteredOthers { get; set; }
        public List<IFacility> ToursAndRoutes { get; set; }
        /// <summary>
        /// Favorites and FilteredFavorites start null; FavoritesMapFragment reads FilteredFavorites
        /// whenever FavoriteFilters is non-null.
        /// </summary>
        public List<IFacility> Favorites { get; set; }
        public List<IFacility> FilteredFavorites { get; set; }
        /// <summary>
        /// Starts as an empty list, unlike the other lists, which stay null until assigned.
        /// </summary>
        public List<int> BookmarkIDS { get; set; } = new List<int>();

        /// <summary>
        /// The three place filters start as empty Filters objects while FacilityFilters and
        /// FavoriteFilters start null; for favourites, null is what picks the unfiltered list.
        /// </summary>
        public Filters ToStayFilters { get; set; } = new Filters();
        public Filters FoodFilters { get; set; } = new Filters();
        public Filters OtherFilters { get; set; } = new Filters();
        public Filters FacilityFilters { get; set; }
        public Filters FavoriteFilters { get; set; }
    }
}

/*
 * Settable model of an event that can also serve as a search result through ISearchItem.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Enums;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class Event : IEvent, ISearchItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Url { get; set; }
        public bool Promoted { get; set; }
        public double? Price { get; set; }
        public string Location { get; set; }
        public string Summary { get; set; }
        /// <summary>
        /// Null when the cached PlaceId matches no event-place filter.
        /// </summary>
        public ISelectableFilterPlace PlaceFilter { get; set; }
        public Coordinates Coordinates { get; set; }
        public IEnumerable<ISelectableFilterCategory> Categories { get; set; }
        public EventDates Dates { get; set; }
        /// <summary>
        /// Not stored in EventTable, so events loaded from the cache have Type ByTitle, the first
        /// enum value.
        /// </summary>
        public SearchItemType Type { get; set; }
    }
}

/*
 * Carries event records: each EventItem has text fields, coordinates, category links and four
 * nullable DateTimeOffset times, so a missing time stays null rather than becoming a default date.
 * Active, Promoted, Price and CityId are strings that readers must parse.
 */
using System;
using System.Collections.Generic;

namespace DraviTix.Core.Services.DTO
{
    public class EventDTO
    {
        public List<EventItem> Data { get; set; }

        public class EventItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public string Image { get; set; }
            public string Slug { get; set; }
            public string Location { get; set; }
            public string Summary { get; set; }
            public string Active { get; set; }
            public string Promoted { get; set; }
            public string Price { get; set; }
            public string CityId { get; set; }
            public DateTimeOffset? StartedAt { get; set; }
            public DateTimeOffset? EndedAt { get; set; }
            public DateTimeOffset? CreatedAt { get; set; }
            public DateTimeOffset? UpdatedAt { get; set; }
            public EventCoordinates Coordinates { get; set; }
            public List<EventCategory> Categories { get; set; }
        }

        public class EventCoordinates
        {
            /// <summary>
            /// Coordinates are strings, as in CatalogDTO.
            /// </summary>
            public string Lat { get; set; }
            public string Lng { get; set; }
        }

        public class EventCategory
        {
            /// <summary>
            /// A category id is reached through Pivot.CategoryId, a string, unlike the int Id in
            /// CategoryFacility.
            /// </summary>
            public EventPivot Pivot { get; set; }
        }

        public class EventPivot
        {
            public string CategoryId { get; set; }
        }
    }
}

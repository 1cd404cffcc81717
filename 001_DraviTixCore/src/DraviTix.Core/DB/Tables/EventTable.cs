/*
 * Row of the events cache written by SaveEventsAsync. RowId is the key, so the server Id need not
 * be unique; Latitude and Longitude are both null when an event has no coordinates.
 */
using System;
using SQLite;

namespace DraviTix.Core.DB.Tables
{
    public class EventTable
    {
        [PrimaryKey, AutoIncrement]
        public int RowId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Url { get; set; }
        public bool Promoted { get; set; }
        public double? Price { get; set; }
        public string Location { get; set; }
        public string Summary { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Started { get; set; }
        public DateTime? Ended { get; set; }
        public DateTime? Updated { get; set; }
        /// <summary>
        /// PlaceId and CategoryIds link by Id to FilterTable rows of kind event-place and
        /// event-category; CategoryIds is the ToJson text of a list of nullable ids.
        /// </summary>
        public int? PlaceId { get; set; }
        public string CategoryIds { get; set; }
    }
}

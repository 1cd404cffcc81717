/*
 * Row of the catalog cache written by SaveFacilityCollectionAsync; RowId is the key, so duplicate
 * server Ids are kept.
 */
using SQLite;

namespace DraviTix.Core.DB.Tables
{
    public class FacilityTable
    {
        [PrimaryKey, AutoIncrement]
        public int RowId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Url { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string WebSite { get; set; }
        public string Email { get; set; }
        public string TripAdvisor { get; set; }
        /// <summary>
        /// Social, IsRecommended and Price come only from the Facility class, not from IFacility.
        /// </summary>
        public string Social { get; set; }
        public string OtherServices { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public bool IsRecommended { get; set; }
        public double? Price { get; set; }
        /// <summary>
        /// ToJson text of kind:id keys such as category:7, resolved against FilterTable on load.
        /// </summary>
        public string Filters { get; set; }
    }
}

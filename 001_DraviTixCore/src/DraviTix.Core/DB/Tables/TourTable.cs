/*
 * Row of the tours cache; tours have no Id, and ImageUrls holds ToJson text of the list, or null.
 */
using SQLite;

namespace DraviTix.Core.DB.Tables
{
    public class TourTable
    {
        [PrimaryKey, AutoIncrement]
        public int RowId { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string ImageUrls { get; set; }
        public string Body { get; set; }
        public string DetailsUrl { get; set; }
    }
}

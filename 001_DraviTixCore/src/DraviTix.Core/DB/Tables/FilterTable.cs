using SQLite;

namespace DraviTix.Core.DB.Tables
{
    // Filters of the cached catalog (category, place, region) and events (event-category, event-place).
    public class FilterTable
    {
        [PrimaryKey, AutoIncrement]
        public int RowId { get; set; }
        public string Kind { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Summary { get; set; }
        public int Order { get; set; }
    }
}

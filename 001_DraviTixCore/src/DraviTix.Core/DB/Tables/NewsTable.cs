/*
 * Row of the news cache; PageIds holds the ToJson text of the int array, and RowId, not Id, is the
 * key.
 */
using SQLite;

namespace DraviTix.Core.DB.Tables
{
    public class NewsTable
    {
        [PrimaryKey, AutoIncrement]
        public int RowId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public string URL { get; set; }
        public string ImageUrl { get; set; }
        public string Summary { get; set; }
        public string Content { get; set; }
        public string PageIds { get; set; }
    }
}

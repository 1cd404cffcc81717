/*
 * Row of the reasons cache, keyed by RowId, so the server Id may repeat.
 */
using SQLite;

namespace DraviTix.Core.DB.Tables
{
    public class ReasonTable
    {
        [PrimaryKey, AutoIncrement]
        public int RowId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string ImageUrl { get; set; }
    }
}

/*
 * One row per facility, keyed by its Id; unfavouriting stores false.
 */
using SQLite;

namespace DraviTix.Core.DB.Tables
{
    public class FavoriteTable
    {
        [PrimaryKey]
        public int FacilityId { get; set; }
        public bool IsFavorite { get; set; }
    }
}

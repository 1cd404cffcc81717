/*
 * Settable facility model used by the catalog cache. Unlike IFacility, it also carries Social,
 * IsRecommended and Price, which SQLiteClient stores and restores.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.DB;

namespace DraviTix.Core.Models
{
    public class Facility : IFacility, ISearchItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Url { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string WebSite { get; set; }
        public string Email { get; set; }
        public string TripAdvisor { get; set; }
        public string Social { get; set; }
        public string OtherServices { get; set; }
        public Coordinates Coordinates { get; set; }
        public bool IsRecommended { get; set; }
        public double? Price { get; set; }
        public bool IsFavorite { get; set; }
        public IEnumerable<IFilter> Filters { get; set; }
        /// <summary>
        /// Not stored in FacilityTable, so it is 0 after loading until a caller sets it.
        /// </summary>
        public double DistanceFromUserLocation { get; set; }

        /// <summary>
        /// Changes IsFavorite in memory first and then upserts the FavoriteTable row, so if the
        /// write fails the object still shows the new state.
        /// </summary>
        public async Task SetFavoriteAsync(bool isFavorite)
        {
            IsFavorite = isFavorite;
            await SQLiteClient.Instance.SaveFavoriteAsync(Id, isFavorite);
        }
    }
}

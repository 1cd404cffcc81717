/*
 * Read view of a catalog facility, tagged with a Search attribute that holds three titles. Only
 * DistanceFromUserLocation is settable here. Favourite state changes through SetFavoriteAsync,
 * which in Facility updates IsFavorite and then writes FavoriteTable. Filters can hold null
 * entries for keys not found when loading from the cache.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Attributes;
using DraviTix.Core.Models;

namespace DraviTix.Core.Abstractions.Models
{
    [Search("Catalog", "კატალოგი", "Каталог")]
    public interface IFacility
    {
        int Id { get; }
        string Title { get; }
        string ImageUrl { get; }
        string Url { get; }
        string Phone { get; }
        string Address { get; }
        string WebSite { get; }
        string Email { get; }
        string TripAdvisor { get; }
        string OtherServices { get; }
        Coordinates Coordinates { get; }
        IEnumerable<IFilter> Filters { get; }
        bool IsFavorite { get; }
        double DistanceFromUserLocation { get; set; }
        Task SetFavoriteAsync(bool isFavorite);
    }
}

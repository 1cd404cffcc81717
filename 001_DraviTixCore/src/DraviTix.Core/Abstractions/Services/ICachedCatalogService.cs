/*
 * Async source of the facility catalog and its filters. The filter getters return category, place
 * and region lists, plus three further category lists for the stay, food and other groups. The
 * remaining methods return IFacilityCollection results. The list, map and favourite queries share
 * one signature, whose optional category, place and region ids and user Position from
 * Plugin.Geolocator all default to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using Plugin.Geolocator.Abstractions;

namespace DraviTix.Core.Abstractions.Services
{
    public interface ICachedCatalogService
    {
        Task<IFacilityCollection> GetFacilityCollectionAsync();
        Task<IEnumerable<ISelectableFilterCategory>> GetCategoryFiltersAsync();
        Task<IEnumerable<ISelectableFilterPlace>> GetPlaceFiltersAsync();
        Task<IEnumerable<ISelectableFilterRegion>> GetRegionFiltersAsync();
        Task<IEnumerable<ISelectableFilterCategory>> GetToStayCategoryFiltersAsync();
        Task<IEnumerable<ISelectableFilterCategory>> GetFoodCategoryFiltersAsync();
        Task<IEnumerable<ISelectableFilterCategory>> GetOtherCategoryFiltersAsync();
        /// <summary>
        /// Parameter names are capitalised, so named arguments must be written as CategoryID:,
        /// PlaceID:, RegionID: and UserLoc:.
        /// </summary>
        Task<IFacilityCollection> GetToStays(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null);
        Task<IFacilityCollection> GetFoodPlaces(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null);
        Task<IFacilityCollection> GetOtherPlaces(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null);
        Task<IFacilityCollection> GetFiltersForMap(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null);
        Task<IFacilityCollection> GetFavorites(int? CategoryID = null, int? PlaceID = null, int? RegionID = null, Position UserLoc = null);
        Task<IFacilityCollection> GetToursAndRoutesAsync();
    }
}

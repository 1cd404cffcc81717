/*
 * A read-only set of facilities with the filters that go with it, either as titled groups or split
 * by filter kind.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface IFacilityCollection : IReadOnlyCollection<IFacility>
    {
        IEnumerable<IGroupedSelectableFilter> GetFilters();
        IEnumerable<ISelectableFilterCategory> GetCategoryFilters();
        IEnumerable<ISelectableFilterPlace> GetPlaceFilters();
        IEnumerable<ISelectableFilterRegion> GetRegionFilters();
    }
}

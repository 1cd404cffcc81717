/*
 * List of facilities plus their filters in titled groups; the typed getters flatten all groups and
 * keep the filters of the wanted kind.
 */
using System.Collections.Generic;
using System.Linq;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class FacilityCollection : List<IFacility>, IFacilityCollection
    {
        readonly List<IGroupedSelectableFilter> filters;

        public FacilityCollection(IEnumerable<IFacility> facilities) : this(facilities, null)
        {
        }

        public FacilityCollection(IEnumerable<IFacility> facilities, IEnumerable<IGroupedSelectableFilter> filters) : base(facilities)
        {
            // A null group list becomes an empty one, so the getters return empty lists rather
            // than throwing.
            this.filters = filters?.ToList() ?? new List<IGroupedSelectableFilter>();
        }

        public IEnumerable<IGroupedSelectableFilter> GetFilters() => filters;

        /// <summary>
        /// Group titles play no part: a category filter is returned from whichever group holds it,
        /// in group order, and each call builds a new list.
        /// </summary>
        public IEnumerable<ISelectableFilterCategory> GetCategoryFilters() => filters.SelectMany(x => x.Filters).OfType<ISelectableFilterCategory>().ToList();

        public IEnumerable<ISelectableFilterPlace> GetPlaceFilters() => filters.SelectMany(x => x.Filters).OfType<ISelectableFilterPlace>().ToList();

        public IEnumerable<ISelectableFilterRegion> GetRegionFilters() => filters.SelectMany(x => x.Filters).OfType<ISelectableFilterRegion>().ToList();
    }
}

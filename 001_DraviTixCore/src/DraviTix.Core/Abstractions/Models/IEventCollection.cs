/*
 * A read-only collection of events that also yields category filters and place filters.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface IEventCollection : IReadOnlyCollection<IEvent>
    {
        IEnumerable<ISelectableFilterCategory> GetCategoryFilters();
        IEnumerable<ISelectableFilterPlace> GetPlaceFilters();
    }
}

/*
 * List of events that carries the category and place filters belonging to them; SQLiteClient saves
 * both together and rebuilds them in GetEventsAsync.
 */
using System.Collections.Generic;
using System.Linq;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class EventCollection : List<IEvent>, IEventCollection
    {
        readonly List<ISelectableFilterCategory> categories;
        readonly List<ISelectableFilterPlace> places;

        public EventCollection(IEnumerable<IEvent> events, IEnumerable<ISelectableFilterCategory> categories, IEnumerable<ISelectableFilterPlace> places) : base(events)
        {
            // The filters are copied into lists once, here, so later changes to the source
            // sequences are not seen; null sequences throw.
            this.categories = categories.ToList();
            this.places = places.ToList();
        }

        public IEnumerable<ISelectableFilterCategory> GetCategoryFilters() => categories;

        public IEnumerable<ISelectableFilterPlace> GetPlaceFilters() => places;
    }
}

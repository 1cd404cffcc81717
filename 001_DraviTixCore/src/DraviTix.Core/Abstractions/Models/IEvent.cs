/*
 * Read-only view of an event, tagged with a Search attribute that holds three titles. Event
 * implements it, and SQLiteClient rebuilds it from EventTable rows, resolving PlaceFilter and
 * Categories from the cached event filters.
 */
using System.Collections.Generic;
using DraviTix.Core.Attributes;
using DraviTix.Core.Models;

namespace DraviTix.Core.Abstractions.Models
{
    [Search("Events", "ღონისძიებები", "События")]
    public interface IEvent
    {
        int Id { get; }
        string Title { get; }
        string ImageUrl { get; }
        string Url { get; }
        string Location { get; }
        string Summary { get; }
        bool Promoted { get; }
        double? Price { get; }
        EventDates Dates { get; }
        IEnumerable<ISelectableFilterCategory> Categories { get; }
        ISelectableFilterPlace PlaceFilter { get; }
        Coordinates Coordinates { get; }
    }
}

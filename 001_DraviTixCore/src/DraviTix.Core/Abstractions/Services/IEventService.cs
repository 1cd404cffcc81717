/*
 * Asynchronous source of events and of their category and place filters; ICachedEventService
 * declares the same three methods and adds month and grouped queries.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface IEventService
    {
        Task<IEnumerable<ISelectableFilterCategory>> GetCategoryFiltersAsync();
        Task<IEnumerable<ISelectableFilterPlace>> GetPlaceFiltersAsync();
        Task<IEnumerable<IEvent>> GetEventsAsync();
    }
}

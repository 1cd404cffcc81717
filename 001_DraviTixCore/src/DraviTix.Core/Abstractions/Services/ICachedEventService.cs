/*
 * Asynchronous access to events and their category and place filters, with extra queries for the
 * current month's events and for events grouped by date.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Abstractions.Services
{
    public interface ICachedEventService
    {
        Task<IEnumerable<ISelectableFilterCategory>> GetCategoryFiltersAsync();
        Task<IEnumerable<ISelectableFilterPlace>> GetPlaceFiltersAsync();
        Task<IEnumerable<IEvent>> GetEventsAsync();
        Task<IEnumerable<IEvent>> GetCurrentMonthEventsAsync();
        /// <summary>
        /// Groups events between two optional dates; both ids default to null when the caller
        /// leaves them out.
        /// </summary>
        Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(DateTime? startDate, DateTime? endDate, int? categoryId = null, int? regionId = null);
        /// <summary>
        /// Overload that takes a set of dates instead of a start and an end.
        /// </summary>
        Task<IEnumerable<IGroupedEvent>> GetGroupedEventsAsync(DateTime[] dateTimes, int? categoryId = null, int? regionId = null);
    }
}

/*
 * One shared instance lives for the app's life. Callers replace the whole state with SaveState and
 * read it back through the properties, and ClearFilterState resets it through the same path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Helper
{
    // The events filter the user searched with last: category, city and the picked days.
    public sealed class EventsFilterState
    {
        public static EventsFilterState Instance { get; } = new EventsFilterState();

        /// <summary>
        /// Never null, because SaveState swaps null for an empty list.
        /// </summary>
        List<DateTime?> selectedDates = new List<DateTime?>();

        EventsFilterState()
        {
        }

        public ISelectableFilterCategory Category { get; private set; }

        public ISelectableFilterPlace Regions { get; private set; }

        /// <summary>
        /// Drops null entries, and is re-evaluated on every enumeration.
        /// </summary>
        public IEnumerable<DateTime> SelectedDatesNotNull => selectedDates.Where(x => x.HasValue).Select(x => x.Value);

        public void SaveState(ISelectableFilterCategory category, ISelectableFilterPlace regions, List<DateTime?> dates)
        {
            Category = category;
            Regions = regions;
            // The caller's list is kept, not copied, so later changes to it show in
            // SelectedDatesNotNull.
            selectedDates = dates ?? new List<DateTime?>();
        }

        public void ClearFilterState()
        {
            SaveState(null, null, null);
        }
    }
}

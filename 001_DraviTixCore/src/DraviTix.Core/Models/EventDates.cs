/*
 * The four optional timestamps of an event; GetEventsAsync always creates one, even when all four
 * are null.
 */
using System;

namespace DraviTix.Core.Models
{
    public class EventDates
    {
        public DateTime? Created { get; set; }
        public DateTime? Started { get; set; }
        public DateTime? Ended { get; set; }
        public DateTime? Updated { get; set; }
    }
}

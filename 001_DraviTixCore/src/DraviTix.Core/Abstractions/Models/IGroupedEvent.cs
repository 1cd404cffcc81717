/*
 * Pairs an optional date, which may be null, with a sequence of events.
 */
using System;
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface IGroupedEvent
    {
        DateTime? DateTime { get; }
        IEnumerable<IEvent> Events { get; }
    }
}

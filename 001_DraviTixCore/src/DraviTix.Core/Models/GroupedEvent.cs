/*
 * Holds events grouped under one optional date; a null DateTime leaves the group undated.
 */
using System;
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class GroupedEvent : IGroupedEvent
    {
        public DateTime? DateTime { get; set; }
        public IEnumerable<IEvent> Events { get; set; }
    }
}

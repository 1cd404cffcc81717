/*
 * An event search hit with id, title, image, link and an InTitle flag; the event's price, Active
 * string and nullable times sit in the nested Event object.
 */
using System;

namespace DraviTix.Core.Services.DTO
{
    public class SearchEvents
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        public string Url { get; set; }
        public bool InTitle { get; set; }
        public EventState Event { get; set; }

        public class EventState
        {
            public string Active { get; set; }
            public string Price { get; set; }
            public DateTimeOffset? CreatedAt { get; set; }
            public DateTimeOffset? EndedAt { get; set; }
            public DateTimeOffset? StartedAt { get; set; }
            public DateTimeOffset? UpdatedAt { get; set; }
        }
    }
}

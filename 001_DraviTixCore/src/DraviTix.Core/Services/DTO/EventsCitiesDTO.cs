/*
 * Event cities with id and title; Active is an int here, not a string as in EventDTO.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Services.DTO
{
    public class EventsCitiesDTO
    {
        public List<CityItem> Cities { get; set; }

        public class CityItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public int Active { get; set; }
        }
    }
}

/*
 * Reason records with title, summary and image; Active and Order are ints here, so they can be
 * compared without parsing.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Services.DTO
{
    public class ReasonsDTO
    {
        public List<ReasonItem> Data { get; set; }

        public class ReasonItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public string Summary { get; set; }
            public string Image { get; set; }
            public int Active { get; set; }
            public int Order { get; set; }
        }
    }
}

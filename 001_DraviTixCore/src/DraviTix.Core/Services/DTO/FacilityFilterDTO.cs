/*
 * Place and region filter lists for facilities; both use the same FilterItem shape of id, title
 * and image.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Services.DTO
{
    public class FacilityFilterDTO
    {
        public List<FilterItem> Places { get; set; }
        public List<FilterItem> Regions { get; set; }

        public class FilterItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public string Image { get; set; }
        }
    }
}

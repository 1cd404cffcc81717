/*
 * A catalog hit from search: display fields on the outer object and facility state nested in
 * Facility. Coordinates are nullable doubles, so a missing value reads as null, unlike the string
 * coordinates in CatalogDTO.
 */
namespace DraviTix.Core.Services.DTO
{
    public class SearchCatalog
    {
        public string Title { get; set; }
        public string Image { get; set; }
        public string Address { get; set; }
        public string OtherServices { get; set; }
        public string Price { get; set; }
        public FacilityState Facility { get; set; }

        public class FacilityState
        {
            public int Id { get; set; }
            /// <summary>
            /// Active and Recommended stay strings, as in CatalogDTO.
            /// </summary>
            public string Active { get; set; }
            public string Phone { get; set; }
            public string Website { get; set; }
            public string Email { get; set; }
            public string Tripadvisor { get; set; }
            public string Social { get; set; }
            public string Slug { get; set; }
            public string Recommended { get; set; }
            public FacilityCoordinates Coordinates { get; set; }
        }

        public class FacilityCoordinates
        {
            public double? Lat { get; set; }
            public double? Lng { get; set; }
        }
    }
}

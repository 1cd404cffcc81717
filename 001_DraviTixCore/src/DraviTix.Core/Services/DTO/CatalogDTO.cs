/*
 * Carries catalog facilities: each FacilityItem has contact, link and service text, coordinates
 * and a list of category ids. Numeric-looking values such as Active, Order, Price, PlaceId,
 * RegionId and the coordinates are strings, so readers must parse them themselves.
 * CategoryFacility is declared outside CatalogDTO, so it is named without the CatalogDTO prefix.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Services.DTO
{
    public class CatalogDTO
    {
        public List<FacilityItem> Facilities { get; set; }

        public class FacilityItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public string Image { get; set; }
            public string Phone { get; set; }
            public string Address { get; set; }
            public string Website { get; set; }
            public string Email { get; set; }
            public string Tripadvisor { get; set; }
            public string Social { get; set; }
            public string OtherServices { get; set; }
            public string Slug { get; set; }
            public string URI { get; set; }
            public string Active { get; set; }
            public string Order { get; set; }
            public string Recommended { get; set; }
            public string Price { get; set; }
            public string PlaceId { get; set; }
            public string RegionId { get; set; }
            public FacilityCoordinates Coordinates { get; set; }
            public List<CategoryFacility> Categories { get; set; }
        }

        public class FacilityCoordinates
        {
            /// <summary>
            /// These are strings here, while SearchCatalog uses nullable doubles for the same
            /// fields.
            /// </summary>
            public string Lat { get; set; }
            public string Lng { get; set; }
        }
    }

    public class CategoryFacility
    {
        public int Id { get; set; }
    }
}

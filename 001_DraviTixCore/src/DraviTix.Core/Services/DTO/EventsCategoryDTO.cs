/*
 * Event categories with id, title and image; Order is a string, so sorting by it needs parsing
 * first.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Services.DTO
{
    public class EventsCategoryDTO
    {
        public List<CategoryItem> Categories { get; set; }

        public class CategoryItem
        {
            public int Id { get; set; }
            public string Title { get; set; }
            public string Img { get; set; }
            public string Order { get; set; }
        }
    }
}

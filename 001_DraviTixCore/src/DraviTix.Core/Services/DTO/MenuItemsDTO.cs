/*
 * A list of menu entries, each with a tag, title, image URL and content; MenuItemDTO sits outside
 * the wrapper.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Services.DTO
{
    public class MenuItemsDTO
    {
        public List<MenuItemDTO> MenuItems { get; set; }
    }

    public class MenuItemDTO
    {
        public string Tag { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Content { get; set; }
    }
}

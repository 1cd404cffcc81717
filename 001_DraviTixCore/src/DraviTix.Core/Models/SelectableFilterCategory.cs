/*
 * A filter category with id, title, image and summary; Order is an int, unlike the string Order
 * fields in the DTOs.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class SelectableFilterCategory : ISelectableFilterCategory
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Summary { get; set; }
        public int Order { get; set; }
    }
}

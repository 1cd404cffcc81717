/*
 * Settable region filter with an Id, a title and an image URL.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class SelectableFilterRegion : ISelectableFilterRegion
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
    }
}

/*
 * Settable implementation of IHowToGet holding a title, an image URL and a detail URL.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class HowToGet : IHowToGet
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string DetailUrl { get; set; }
    }
}

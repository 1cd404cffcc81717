/*
 * Settable implementation of IService: a title and an image URL.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class Service : IService
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
    }
}

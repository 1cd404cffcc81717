/*
 * Tour entry with no Id; ImageUrl, ImageUrls and Body can be reassigned after creation.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface ITour
    {
        string Title { get; }
        string ImageUrl { get; set; }
        List<string> ImageUrls { get; set; }
        string Body { get; set; }
        string DetailsUrl { get; }
    }
}

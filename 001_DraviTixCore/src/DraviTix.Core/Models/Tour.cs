/*
 * A tour with one main ImageUrl plus an ImageUrls list, a body and a details link;
 * TypesOfTourismPage lists these.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class Tour : ITour
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public List<string> ImageUrls { get; set; }
        public string Body { get; set; }
        public string DetailsUrl { get; set; }
    }
}

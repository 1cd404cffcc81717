/*
 * One review: reviewer name and image, a title, a body and a whole-number star count.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class Review : IReview
    {
        public string ImageUrl { get; set; }
        public string ReviewerName { get; set; }
        public string Title { get; set; }
        public int StarCount { get; set; }
        public string Body { get; set; }
    }
}

/*
 * A web post's title, image URL and body, as WebPostService fills it.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class WebPost : IWebPost
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Body { get; set; }
    }
}

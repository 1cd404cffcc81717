/*
 * A fact card: title, body, an image URI and a URI to open for details.
 */
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class TopFact : ITopFact
    {
        public string Title { get; set; }
        public string ImageUri { get; set; }
        public string DetailsUri { get; set; }
        public string Body { get; set; }
    }
}

/*
 * A news item that is also an ISearchItem, so it can sit in a SearchCollection; Type tells which
 * kind of search result it is.
 */
using DraviTix.Core.Abstractions.Enums;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class News : INews, ISearchItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string URL { get; set; }
        public string ImageUrl { get; set; }
        public string Summary { get; set; }
        public string Content { get; set; }
        public int[] PageIds { get; set; }
        public SearchItemType Type { get; set; }
    }
}

/*
 * A titled, categorised group of search results held as plain objects, so items of mixed types can
 * share one group.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Grouping
{
    public class SearchedCollection
    {
        public string Title { get; set; }
        public string Category { get; set; }
        public IEnumerable<object> CategoryCollection { get; set; }
    }
}

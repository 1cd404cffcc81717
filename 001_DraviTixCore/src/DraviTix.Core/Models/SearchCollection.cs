/*
 * A list of search items filled from the given sequence; a null sequence throws.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class SearchCollection : List<ISearchItem>, ISearchCollection
    {
        public SearchCollection(IEnumerable<ISearchItem> items) : base(items)
        {
        }
    }
}

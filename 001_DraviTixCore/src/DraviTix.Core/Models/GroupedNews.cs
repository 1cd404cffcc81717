/*
 * Settable implementation of IGroupedNews: a title with its sequence of news items.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class GroupedNews : IGroupedNews
    {
        public string Title { get; set; }
        public IEnumerable<INews> News { get; set; }
    }
}

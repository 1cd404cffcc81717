/*
 * Pairs a title string with a sequence of news items.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface IGroupedNews
    {
        string Title { get; }
        IEnumerable<INews> News { get; }
    }
}

/*
 * Pairs a title with the sequence of selectable filters it groups.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface IGroupedSelectableFilter
    {
        string Title { get; }
        IEnumerable<ISelectableFilter> Filters { get; }
    }
}

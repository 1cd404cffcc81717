/*
 * Groups selectable filters under one title, giving a titled section of filter choices.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class GroupedSelectableFilter : IGroupedSelectableFilter
    {
        public string Title { get; set; }
        public IEnumerable<ISelectableFilter> Filters { get; set; }
    }
}

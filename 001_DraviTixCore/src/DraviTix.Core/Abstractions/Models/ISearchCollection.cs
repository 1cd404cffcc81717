/*
 * A read-only collection of ISearchItem values that adds no members of its own.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface ISearchCollection : IReadOnlyCollection<ISearchItem>
    {
    }
}

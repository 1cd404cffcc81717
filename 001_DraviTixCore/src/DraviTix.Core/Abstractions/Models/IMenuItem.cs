/*
 * A named menu entry whose Chields list holds further IMenuItem entries, so items form a tree.
 */
using System.Collections.Generic;

namespace DraviTix.Core.Abstractions.Models
{
    public interface IMenuItem
    {
        string Name { get; }
        List<IMenuItem> Chields { get; }
    }
}

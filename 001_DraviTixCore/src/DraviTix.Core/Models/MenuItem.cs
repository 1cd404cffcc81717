/*
 * A named menu entry whose Chields list holds nested menu entries.
 */
using System.Collections.Generic;
using DraviTix.Core.Abstractions.Models;

namespace DraviTix.Core.Models
{
    public class MenuItem : IMenuItem
    {
        public string Name { get; set; }
        public List<IMenuItem> Chields { get; set; }
    }
}

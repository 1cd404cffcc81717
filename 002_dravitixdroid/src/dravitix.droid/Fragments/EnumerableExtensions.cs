/*
 * Keeps the first item of each key group as a LINQ extension, with groups in the order their keys
 * first appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraviTix.Droid.Fragments
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> property)
        {
            return items.GroupBy(property).Select(x => x.First());
        }
    }
}

/*
 * Extension that reorders a list in place at random, using Random.Shared.
 */
using System;
using System.Collections.Generic;

namespace DraviTix.Core.Extensions
{
    public static class CollectionExtensions
    {
        // Shuffles the list in place (Fisher-Yates).
        public static void ShuffleCollection<T>(this IList<T> list)
        {
            // With three items, i=2 swaps slot 2 with a j in 0..2, then i=1 with a j in 0..1;
            // empty and one-item lists are left unchanged.
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = Random.Shared.Next(i + 1);
                T item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }
    }
}

/*
 * Returns the zero-based position of the first element the predicate accepts, or null for no match
 * or an empty sequence; for [4,7,9] with x > 5 the result is 1.
 */
using System;
using System.Collections.Generic;

namespace Caldazo.Interaction.Lib.Utils
{
    public static class IEnumerableExtensions
    {
        public static int? IndexOfOrDefault<TType>(this IEnumerable<TType> enumerable, Func<TType, bool> predicate)
        {
            int? index = null;

            foreach (var item in enumerable)
            {
                if(index == null)
                    index = 0;

                if(predicate(item))
                    return index;

                index = index == null ? (int?)null : (index + 1);
            }

            return null;
        }
    }
}

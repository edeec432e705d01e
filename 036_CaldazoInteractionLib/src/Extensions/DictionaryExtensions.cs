/*
 * Returns the value for a key, or default(T) when the key is absent, rather than throwing.
 */
using System.Collections.Generic;

namespace Caldazo.Interaction.Lib.Extensions
{
    public static class DictionaryExtensions
    {
        public static T Get<TKey, T>(this IDictionary<TKey, T> dict, TKey key)
        {
            if (!dict.ContainsKey(key))
                return default(T);
            return dict[key];
        }
    }
}

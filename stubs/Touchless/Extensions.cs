// A stand-in for the Touchless SDK's shared extensions, because that library is not served here:
// only the extension method 001 calls (ForEach on a sequence); IfNotNull is TalnoZa's
// System.ObjectExtensions.IfNotNull.
using System;
using System.Collections.Generic;

namespace Touchless.Shared.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// Runs the action on every item at once and hands the same sequence back.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
            return items;
        }
    }
}

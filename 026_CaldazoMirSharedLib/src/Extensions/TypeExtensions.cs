/*
 * Returns the first custom attribute of a given type found on a Type, optionally searching base
 * types too.
 */
using System;
using System.Linq;

namespace Caldazo.Mir.Shared.Lib.Extensions
{
    public static class TypeExtensions
    {
        public static TAttribute GetAttribute<TAttribute>(this Type type, bool inherit = true)
        {
            var attribute = type.GetCustomAttributes(typeof(TAttribute), inherit).FirstOrDefault();
            // When no attribute matches, FirstOrDefault yields null, which this cast passes
            // through for a reference-type TAttribute.
            return (TAttribute)attribute;
        }
    }
}

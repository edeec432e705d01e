/*
 * Integer helpers for inclusive range checks and for scaling i, taken as a share of max, onto
 * another size.
 */
using System;

namespace Caldazo.Academy.Lib.Print.Extensions
{
    public static class Int32Extensions
    {
        public static bool IsBetweenOrEquals(this int i, int a, int b)
        {
            return i >= a && i <= b;
        }

        public static int ProportionalTo(this int i, int max, int current, bool isCeiling = false)
        {
            decimal proportion = ((decimal)i) / max.To<decimal>();
            decimal newSize = proportion * current;
            // For example, i=3, max=4 and current=10 give 7.5, which floors to 7 or ceils to 8.
            newSize = isCeiling
                          ? Math.Ceiling(newSize)
                          : Math.Floor(newSize);

            int res = (int) newSize;

            return res;
        }
    }
}

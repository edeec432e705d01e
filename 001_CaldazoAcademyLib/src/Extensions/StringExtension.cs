/*
 * String helpers: IsEmpty is true for null, empty or whitespace-only text, and Limit cuts text to
 * at most limit characters.
 */
using System;

namespace Caldazo.Academy.Lib.Extensions
{
    public static class StringExtension
    {
        public static bool IsEmpty(this string input)
        {
            var result = string.IsNullOrEmpty(input) || string.IsNullOrWhiteSpace(input);

            return result;
        }

        public static string Limit(this string input, int limit)
        {
            if (input == null)
            {
                return null;
            }

            // Shorter input comes back whole, e.g. "abc" with limit 5 stays "abc", while "abcdef"
            // with limit 3 gives "abc".
            var result = input.Substring(0, Math.Min(input.Length, limit));

            return result;
        }
    }
}

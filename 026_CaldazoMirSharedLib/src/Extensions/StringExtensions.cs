/*
 * String helpers that check for blank text and trim a few whitespace characters. Both treat null
 * as empty.
 */
using System;

namespace Caldazo.Mir.Shared.Lib.Extensions
{
    public static class StringExtensions
    {
        public static bool IsEmpty(this string s)
        {
            if (string.IsNullOrEmpty(s)) return true;
            if (string.IsNullOrWhiteSpace(s)) return true;
            return false;
        }

        public static string TrimSpaces(this string s)
        {
            s = s ?? "";

            // Only space, CR, LF and tab are stripped, unlike parameterless Trim, so other Unicode
            // whitespace stays.
            return s.Trim(" \r\n\t".ToCharArray());
        }
    }
}

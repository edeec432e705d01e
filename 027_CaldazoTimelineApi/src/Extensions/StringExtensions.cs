using System;

namespace Caldazo.Timeline.Api.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Check if the string is null or empty
        /// </summary>
        /// <param name="input">The string input</param>
        /// <returns>True if the string is null, empty or white space</returns>
        public static bool IsEmpty(this String input)
        {
            // IsNullOrWhiteSpace already covers null and empty, so the first check never changes
            // the result.
            return String.IsNullOrEmpty(input) || String.IsNullOrWhiteSpace(input);
        }
    }
}

/*
 * Removes or measures tags in a string, where a tag is a '<', one or more non-'>' characters and a
 * closing '>'.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Caldazo.Academy.Lib.Print.Extensions
{
    public static class StringExtension
    {
        private static readonly Regex _TAG_REGEX = new Regex(@"\<(?<name>[^\>]+)\>", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        public static string RemoveTags(this string s)
        {
            string res = _TAG_REGEX.Replace(s, "");

            return res;
        }

        /// <summary>
        /// Counts only tag characters, so the visible length is the total minus this;
        /// "&lt;b&gt;hi&lt;/b&gt;" gives 7.
        /// </summary>
        public static int JustTagsLength(this string s)
        {
            int res = _TAG_REGEX.Matches(s).Cast<Match>().Sum(match => match.Length);

            return res;
        }
    }
}

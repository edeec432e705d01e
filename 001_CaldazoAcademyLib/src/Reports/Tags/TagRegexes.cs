/*
 * Shared compiled patterns for the tag syntax: the name sits between dollar signs inside angle
 * brackets, as <$name$ ...>, </$name$> or <$name$ ... />, and attribute values may hold %name% or
 * %name, default% parameters.
 */
using System.Text.RegularExpressions;

namespace Caldazo.Academy.Lib.Reports.Tags
{
	public class TagRegexes
	{
		public TagRegexes()
		{
		}

		public static readonly Regex CAN_BE_A_TAG = new Regex("<[\\s/]*\\$[^\\$]+\\$[^>]*>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
		public static readonly Regex CAN_BE_AN_INTERNAL_PARAMETER = new Regex("%[^%]+%", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);

		/// <summary>
		/// The default may be double-quoted, single-quoted or bare. All three fill the same group,
		/// so Groups["default"].Success tells whether any default was written.
		/// </summary>
		public static readonly Regex INTERNAL_PARAMETER_REGEX = new Regex(@"%\s*(?:(?<name>[^,\s%]+)\s*,\s*(?:""(?<default>[^""]*)""|'(?<default>[^']*)'|(?<default>[^\s%]+))|(?<name>[^\s%]+))\s*%", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
		/// <summary>
		/// Differs from BEGIN_TAG_REGEX only by needing a slash before the closing bracket. Quoted
		/// or percent-delimited sections in the first attributes branch may hold slashes and
		/// brackets that the plain branch stops at.
		/// </summary>
		public static readonly Regex CLOSED_TAG_REGEX = new Regex(@"<\s*\$\s*(?<name>[^\s\$]+)[^\$]*\$\s*(?:(?<attributes>[^\%'""]*((?:[^\%]+\%)|(?:[^']+')|(?:[^""]+""))*[^/>]*)\s+|(?<attributes>[^/>]*))/\s*[^>]*>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
		public static readonly Regex BEGIN_TAG_REGEX = new Regex(@"<\s*\$\s*(?<name>[^\s\$]+)[^\$]*\$\s*(?:(?<attributes>[^\%'""]*((?:[^\%]+\%)|(?:[^']+')|(?:[^""]+""))*[^/>]*)\s+|(?<attributes>[^/>]*))>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
		public static readonly Regex END_TAG_REGEX = new Regex(@"<\s*/\s*\$\s*(?<name>[^\s\$]+)[^\$]*\$\s*[^>]*>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
		public static readonly Regex ATTRIBUTE_TAG_REGEX = new Regex("(?<attribute>\\S+)\\s*=\\s*(?:(?<value>%[^%]*%)|\\\"(?<value>[^\\\"]*)\\\"|'(?<value>[^']*)'|(?<value>[^\\s]+))", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
	}
}

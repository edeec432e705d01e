/*
 * Splices rendered or given text into a report string in place of one tag, from the start of its
 * begin tag through the end of its end tag. For <$b$>xy</$b$> at 10, length is 17 - 10 + 6 = 13,
 * covering positions 10 to 22. For a self-closing tag the length is just that tag's own length.
 */
using System;
using System.Collections.Generic;

namespace Caldazo.Academy.Lib.Reports.Tags
{
	public class TagReplacer
	{
		public static string Replace(TagInfo tagInfo, ReportTag reportTag, string input)
		{
			string replacement = reportTag.RenderText(tagInfo);
			int index = tagInfo.Interval.BeginTagMatch.Index;
			int length = (tagInfo.Interval.EndTagMatch.Index - tagInfo.Interval.BeginTagMatch.Index) + tagInfo.Interval.EndTagMatch.Length;
			string output = input.Remove(index, length);
			output = output.Insert(index, replacement);
			return output;
		}

		/// <summary>
		/// leftOffset is subtracted from the match position, for input whose text starts leftOffset
		/// characters later than the text the tag was parsed from. The removed length stays the
		/// same.
		/// </summary>
		public static string Replace(int leftOffset, TagInfo tagInfo, ReportTag reportTag, string input)
		{
			string replacement = reportTag.RenderText(tagInfo);
			int index = tagInfo.Interval.BeginTagMatch.Index - leftOffset;
			int length = (tagInfo.Interval.EndTagMatch.Index - tagInfo.Interval.BeginTagMatch.Index) + tagInfo.Interval.EndTagMatch.Length;
			string output = input.Remove(index, length);
			output = output.Insert(index, replacement);
			return output;
		}

		public static string Replace(TagInfo tagInfo, string replace, string input)
		{
			string replacement = replace;
			int index = tagInfo.Interval.BeginTagMatch.Index;
			int length = (tagInfo.Interval.EndTagMatch.Index - tagInfo.Interval.BeginTagMatch.Index) + tagInfo.Interval.EndTagMatch.Length;
			string output = input.Remove(index, length);
			output = output.Insert(index, replacement);
			return output;
		}

		public static string Replace(int leftOffset, TagInfo tagInfo, string replace, string input)
		{
			string replacement = replace;
			int index = tagInfo.Interval.BeginTagMatch.Index - leftOffset;
			int length = (tagInfo.Interval.EndTagMatch.Index - tagInfo.Interval.BeginTagMatch.Index) + tagInfo.Interval.EndTagMatch.Length;
			string output = input.Remove(index, length);
			output = output.Insert(index, replacement);
			return output;
		}
	}
}

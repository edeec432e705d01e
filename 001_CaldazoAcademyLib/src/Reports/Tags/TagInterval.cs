/*
 * Holds the begin and end regex matches that bound one tag. For a self-closing tag both properties
 * refer to the same match, which TagInfo and TagReplacer rely on in their range arithmetic.
 */
using System.Text.RegularExpressions;

namespace Caldazo.Academy.Lib.Reports.Tags
{
	public class TagInterval
	{
		private Match mobjBeginTagMatch;
		private Match mobjEndTagMatch;

		public Match BeginTagMatch
		{
			get
			{
				return mobjBeginTagMatch;
			}
			set
			{
				mobjBeginTagMatch = value;
			}
		}

		public Match EndTagMatch
		{
			get
			{
				return mobjEndTagMatch;
			}
			set
			{
				mobjEndTagMatch = value;
			}
		}

		public TagInterval(Match beginTagMatch, Match endTagMatch)
		{
			mobjBeginTagMatch = beginTagMatch;
			mobjEndTagMatch = endTagMatch;
		}
	}
}

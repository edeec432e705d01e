/*
 * Parses report markup into a tree of tags. ExtractTagInfos scans for candidate tags, pairs begin
 * and end tags by name, and treats each self-closing tag as an interval by itself. It then builds
 * a TagInfo per interval, which reads the tag's name, raw inner text and attributes, resolving
 * %parameter% values from the report transformer's parameters. The infos are sorted by position
 * and folded, so each tag's InnerTags holds the tags nested directly in it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace Caldazo.Academy.Lib.Reports.Tags
{
	public class TagInfo
	{
		private TagInterval mobjTagInterval;
		private string mstrContent = String.Empty;
		private string mstrName = String.Empty;
		private string mstrWholeContent = String.Empty;
		private NameValueCollection mobjAttributes = new NameValueCollection();
		private List<TagInfo> mobjInnerTags = new List<TagInfo>();

		public TagInfo(TagInterval tagInterval, string wholeContent)
		{
			if(tagInterval == null)
			{
				throw new ArgumentNullException("tagInterval");
			}
			if(mstrWholeContent == null)
			{
				throw new ArgumentNullException("mstrWholeContent");
			}
			mobjTagInterval = tagInterval;
			mstrWholeContent = wholeContent;
			ExtractData();
		}
		
		/// <summary>
		/// Content runs from the end of the begin tag to the start of the end tag: for
		/// &lt;$b$&gt;xy&lt;/$b$&gt; at 0, index is 5 and length is 2. For a self-closing tag both
		/// matches are the same, so the end starts before index and length stays 0.
		/// </summary>
		private void ExtractLimits(out int index, out int length)
		{
			index = mobjTagInterval.BeginTagMatch.Index + mobjTagInterval.BeginTagMatch.Length;
			length = 0;
			if(mobjTagInterval.EndTagMatch.Index >= index)
			{
				length = mobjTagInterval.EndTagMatch.Index - index;
			}
		}

		private void ExtractData()
		{
			mstrName = mobjTagInterval.BeginTagMatch.Groups["name"].Value;
			int index;
			int length;
			ExtractLimits(out index, out length);
			mstrContent = string.Empty;
			if(length > 0)
			{
				mstrContent = mstrWholeContent.Substring(index, length);
			}			
			string attributes = mobjTagInterval.BeginTagMatch.Groups["attributes"].Value;
			foreach(Match attributeMatch in TagRegexes.ATTRIBUTE_TAG_REGEX.Matches(attributes))
			{
				string attrName = attributeMatch.Groups["attribute"].Value;
				string attrValue = attributeMatch.Groups["value"].Value;
				if(TagRegexes.CAN_BE_AN_INTERNAL_PARAMETER.IsMatch(attrValue))
				{
					// internal parameter. resolve it and replace
					Match match = TagRegexes.INTERNAL_PARAMETER_REGEX.Match(attrValue);
					string parameterName = match.Groups["name"].Value;
					string defaultValue = match.Groups["default"].Value;
					attrValue = ReportTransformer.Instance.ReportParameters[parameterName];
					// A null lookup falls back to the default. Even an empty quoted default such
					// as %title, ''% counts, since the group still succeeded.
					if(attrValue == null)
					{
						// set default value if there is one.
						if(!match.Groups["default"].Success)
						{
							throw new ReportTagException(String.Format("O parâmetro interno '{0}' não existe e não tem nenhum valor default.", parameterName));
						}
						attrValue = defaultValue;
					}
				}
				// Setting through the indexer replaces any earlier value, so a repeated attribute
				// keeps its last value.
				mobjAttributes[attrName] = attrValue;
			}
		}

		/// <summary>
		/// True when this tag's content range lies inside the given tag's content range, with both
		/// ends included.
		/// </summary>
		public bool IsInnerTag(TagInfo tagInfo)
		{
			int index;
			int length;
			ExtractLimits(out index, out length);
			int outterIndex;
			int outterLength;
			tagInfo.ExtractLimits(out outterIndex, out outterLength);
			if(index >= outterIndex && (index + length) <= (outterIndex + outterLength)) return true;
			return false;
		}

		public string Name
		{
			get
			{
				return mstrName;
			}
		}

		public string Content
		{
			get
			{
				return mstrContent;
			}
		}

		public string[] AttributeNames
		{
			get
			{
				return mobjAttributes.AllKeys;
			}
		}

		public string this[string attributeName]
		{
			get
			{
				return mobjAttributes[attributeName];
			}
		}

		public TagInterval Interval
		{
			get
			{
				return mobjTagInterval;
			}
		}

		public List<TagInfo> InnerTags
		{
			get
			{
				return mobjInnerTags;
			}
		}

		public static List<TagInfo> ExtractTagInfos(string input)
		{
			Stack<Match> beginTags = new Stack<Match>();
			List<Match> endTags = new List<Match>();
			List<TagInterval> intervals = new List<TagInterval>();
			List<TagInfo> result = new List<TagInfo>();

			foreach(Match potentialMatch in TagRegexes.CAN_BE_A_TAG.Matches(input))
			{
				Match match = null;
				match = TagRegexes.BEGIN_TAG_REGEX.Match(input, potentialMatch.Index, potentialMatch.Length);
				if(match.Success)
				{
					beginTags.Push(match);
					continue;
				}
				match = TagRegexes.END_TAG_REGEX.Match(input, potentialMatch.Index, potentialMatch.Length);
				if(match.Success)
				{
					endTags.Add(match);
					continue;
				}
				match = TagRegexes.CLOSED_TAG_REGEX.Match(input, potentialMatch.Index, potentialMatch.Length);
				if(match.Success)
				{
					intervals.Add(new TagInterval(match, match));
					continue;
				}
			}

			// Begin tags leave the stack last-seen first. Each takes the earliest remaining end
			// tag after it whose name is equal ignoring case, so in <$a$><$a$></$a$></$a$> the
			// inner begin gets the first end. A begin with no such end throws.
			while(beginTags.Count > 0)
			{
				bool found = false;
				Match beginMatch  = beginTags.Pop();
				for(int i = 0; i < endTags.Count; i++)
				{
					Match endMatch = endTags[i];
					if(beginMatch.Index < endMatch.Index && 0 == String.Compare(beginMatch.Groups["name"].Value, endMatch.Groups["name"].Value, true))
					{
						// found a matching tag set....
						// add it to the interval list
						TagInterval interval = new TagInterval(beginMatch, endMatch);
						intervals.Add(interval);
						endTags.RemoveAt(i);
						found = true;
						break;
					}
				}
				if(!found)
				{
					throw new ReportTagException(String.Format("Está faltando uma tag terminadora para '{0}'", beginMatch.Groups["name"].Value));
				}
			}
			foreach(TagInterval interval in intervals)
			{
				TagInfo info = new TagInfo(interval, input);
				result.Add(info);
			}
			// Sorting by begin position means containers are folded before the tags inside them.
			result.Sort(new TagInfoComparer());
			for(int i = 0; i < result.Count; i++)
			{
				SolveInnerTags(result[i], result);
			}
			return result;
		}

		/// <summary>
		/// Moves every other tag of tagList that lies inside tagInfo into its InnerTags, then
		/// recurses there so deeper tags move down a level. Looping over a copy lets tagList change
		/// meanwhile. If A holds B and B holds C, A first takes both, then the recursion moves C
		/// into B.
		/// </summary>
		private static void SolveInnerTags(TagInfo tagInfo, List<TagInfo> tagList)
		{
			List<TagInfo> backup = new List<TagInfo>(tagList);
			foreach(TagInfo otherInfo in backup)
			{
				if(tagInfo != otherInfo && otherInfo.IsInnerTag(tagInfo))
				{
					tagList.Remove(otherInfo);
					tagInfo.InnerTags.Add(otherInfo);
				}
			}
			for(int i = 0; i < tagInfo.InnerTags.Count; i++)
			{
				SolveInnerTags(tagInfo.InnerTags[i], tagInfo.InnerTags);
			}
		}

		private class TagInfoComparer : IComparer<TagInfo>
		{
			public int Compare(TagInfo x, TagInfo y)
			{
				return x.Interval.BeginTagMatch.Index - y.Interval.BeginTagMatch.Index;
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace NfeLib.Reports.Tags
{
    /// <summary>
    /// One report tag of a template. The markup is &lt;$Name$ attr="value"&gt; ... &lt;/$Name$&gt;,
    /// or &lt;$Name$ attr="value" /&gt; without content. An attribute value %param% or
    /// %param,default% is read from ReportTransformer.Instance.ReportParameters.
    /// </summary>
    public class TagInfo
    {
        /// <summary>
        /// Quoted attribute values are consumed whole, so a '&gt;' inside quotes does not end the
        /// tag. A '/' before the first '$' marks an end tag.
        /// </summary>
        private static readonly Regex TAG_REGEX = new Regex(@"<\s*(?<end>/)?\s*\$\s*(?<name>[^\s\$]+)\s*\$(?<attributes>(?:""[^""]*""|'[^']*'|[^'"">])*)>", RegexOptions.Compiled);
        private static readonly Regex ATTRIBUTE_REGEX = new Regex(@"(?<attribute>[^\s=/]+)\s*=\s*(?:""(?<value>[^""]*)""|'(?<value>[^']*)'|(?<value>[^\s/]+))", RegexOptions.Compiled);
        /// <summary>
        /// The default may be quoted but cannot contain a quote or '%'. '%lang,"pt"%' yields name
        /// lang and default pt. '%lang,%' yields an empty default that still counts as present.
        /// </summary>
        private static readonly Regex PARAMETER_REGEX = new Regex(@"^\s*%\s*(?<name>[^,%]+?)\s*(?:,\s*['""]?(?<default>[^'""%]*)['""]?\s*)?%\s*$", RegexOptions.Compiled);

        private readonly NameValueCollection mobjAttributes = new NameValueCollection();
        private readonly List<TagInfo> mobjInnerTags = new List<TagInfo>();

        /// <summary>
        /// Parameters are resolved here, so ReportTransformer.Instance.ReportParameters must be
        /// filled before tags are built.
        /// </summary>
        public TagInfo(TagInterval tagInterval, string wholeContent)
        {
            if (tagInterval == null)
                throw new ArgumentNullException("tagInterval");

            Interval = tagInterval;
            Name = tagInterval.BeginTagMatch.Groups["name"].Value;
            int start = ContentStart;
            int end = tagInterval.EndTagMatch.Index;
            // For a self-closing tag, begin and end are the same match, so end lies before start
            // and Content is empty.
            Content = end > start ? wholeContent.Substring(start, end - start) : string.Empty;

            foreach (Match attribute in ATTRIBUTE_REGEX.Matches(tagInterval.BeginTagMatch.Groups["attributes"].Value))
            {
                string value = attribute.Groups["value"].Value;
                Match parameter = PARAMETER_REGEX.Match(value);
                if (parameter.Success)
                {
                    value = ReportTransformer.Instance.ReportParameters[parameter.Groups["name"].Value];
                    if (value == null)
                    {
                        if (!parameter.Groups["default"].Success)
                            throw new ReportTagException(string.Format("O parâmetro interno '{0}' não existe e não tem nenhum valor default.", parameter.Groups["name"].Value));
                        value = parameter.Groups["default"].Value;
                    }
                }
                // A repeated attribute name replaces the earlier value, so the last value wins.
                mobjAttributes[attribute.Groups["attribute"].Value] = value;
            }
        }

        public string Name { get; private set; }

        /// <summary>
        /// The text between the begin and end markup; empty for a self-closing tag.
        /// </summary>
        public string Content { get; private set; }

        public TagInterval Interval { get; private set; }

        public List<TagInfo> InnerTags
        {
            get { return mobjInnerTags; }
        }

        public string[] AttributeNames
        {
            get { return mobjAttributes.AllKeys; }
        }

        public string this[string attributeName]
        {
            get { return mobjAttributes[attributeName]; }
        }

        private int ContentStart
        {
            get { return Interval.BeginTagMatch.Index + Interval.BeginTagMatch.Length; }
        }

        private int End
        {
            get { return Interval.EndTagMatch.Index + Interval.EndTagMatch.Length; }
        }

        /// <summary>
        /// The top-level tags of input in the order they stand, each holding the tags inside it
        /// (InnerTags, recursively). A begin tag without its end tag throws.
        /// </summary>
        public static List<TagInfo> ExtractTagInfos(string input)
        {
            var open = new Stack<Match>();
            var all = new List<TagInfo>();

            foreach (Match match in TAG_REGEX.Matches(input))
            {
                if (match.Groups["end"].Success)
                {
                    // An end tag must close the innermost open tag. Names are compared ignoring
                    // case, and overlapping tags throw.
                    if (open.Count == 0 || string.Compare(open.Peek().Groups["name"].Value, match.Groups["name"].Value, true) != 0)
                        throw new ReportTagException(string.Format("A tag terminadora '{0}' não tem tag de início", match.Groups["name"].Value));
                    all.Add(new TagInfo(new TagInterval(open.Pop(), match), input));
                }
                else if (match.Groups["attributes"].Value.TrimEnd().EndsWith("/"))
                {
                    all.Add(new TagInfo(new TagInterval(match, match), input));
                }
                else
                {
                    open.Push(match);
                }
            }
            if (open.Count > 0)
                throw new ReportTagException(string.Format("Está faltando uma tag terminadora para '{0}'", open.Peek().Groups["name"].Value));

            // Tags are added in the order they close, with inner tags first. Sorting by begin
            // index restores document order, which the nesting pass below needs.
            all.Sort((x, y) => x.Interval.BeginTagMatch.Index.CompareTo(y.Interval.BeginTagMatch.Index));

            var result = new List<TagInfo>();
            var parents = new Stack<TagInfo>();
            foreach (TagInfo info in all)
            {
                // Parent tags that end at or before this tag's begin are closed and popped.
                while (parents.Count > 0 && info.Interval.BeginTagMatch.Index >= parents.Peek().End)
                    parents.Pop();
                if (parents.Count > 0)
                    parents.Peek().InnerTags.Add(info);
                else
                    result.Add(info);
                // Only paired tags can hold others. A self-closing tag shares one Match for begin
                // and end, so it is never pushed.
                if (info.Interval.EndTagMatch != info.Interval.BeginTagMatch)
                    parents.Push(info);
            }
            return result;
        }
    }
}

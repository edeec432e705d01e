namespace NfeLib.Reports.Tags
{
    /// <summary>
    /// Puts text in place of a whole tag (begin markup, content and end markup). The leftOffset
    /// forms work on a piece of the template that starts at leftOffset, since tag positions are
    /// positions in the whole template.
    /// </summary>
    public class TagReplacer
    {
        public static string Replace(TagInfo tagInfo, ReportTag reportTag, string input)
        {
            return Replace(0, tagInfo, reportTag.RenderText(tagInfo), input);
        }

        public static string Replace(int leftOffset, TagInfo tagInfo, ReportTag reportTag, string input)
        {
            return Replace(leftOffset, tagInfo, reportTag.RenderText(tagInfo), input);
        }

        public static string Replace(int leftOffset, TagInfo tagInfo, string replace, string input)
        {
            int index = tagInfo.Interval.BeginTagMatch.Index - leftOffset;
            int length = tagInfo.Interval.EndTagMatch.Index + tagInfo.Interval.EndTagMatch.Length - tagInfo.Interval.BeginTagMatch.Index;
            return input.Remove(index, length).Insert(index, replace ?? string.Empty);
        }

        /// <summary>
        /// Blanks the tag: it leaves a non-breaking space, so a blank table cell keeps its height.
        /// </summary>
        public static string ReplaceClean(int leftOffset, TagInfo tagInfo, string input)
        {
            return Replace(leftOffset, tagInfo, "&nbsp;", input);
        }
    }
}

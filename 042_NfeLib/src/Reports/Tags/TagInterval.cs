using System.Text.RegularExpressions;

namespace NfeLib.Reports.Tags
{
    /// <summary>
    /// Where a tag stands in the template: its begin and end markup. A self-closing tag has one
    /// match for both.
    /// </summary>
    public class TagInterval
    {
        public TagInterval(Match beginTagMatch, Match endTagMatch)
        {
            BeginTagMatch = beginTagMatch;
            EndTagMatch = endTagMatch;
        }

        public Match BeginTagMatch { get; private set; }

        public Match EndTagMatch { get; private set; }
    }
}

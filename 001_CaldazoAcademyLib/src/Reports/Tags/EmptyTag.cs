/*
 * Renders a tag as nothing, removing it from the output.
 */
namespace Caldazo.Academy.Lib.Reports.Tags
{
    public class EmptyTag : ReportTag
    {
        public override string RenderText(TagInfo tagInfo)
        {
            return string.Empty;
        }
    }
}

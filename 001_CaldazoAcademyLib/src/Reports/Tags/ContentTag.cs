/*
 * Renders a tag as the text inside it, unchanged.
 */
namespace Caldazo.Academy.Lib.Reports.Tags
{
    public class ContentTag : ReportTag
    {
		public override string RenderText(TagInfo tagInfo)
        {
            return tagInfo.Content;
        }
    }
}

/*
 * Renders the chart's ToString text inside an HTML strong element.
 */
namespace WebChartsLib.Html
{
    public class BarChart : HtmlChart
    {
        public override string RenderToHtml()
        {
            return string.Format("<strong>{0}</strong>",this.ToString());
        }
    }
}

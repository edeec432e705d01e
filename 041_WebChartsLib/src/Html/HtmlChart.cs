/*
 * Base type for charts that return their own HTML as a string.
 */
namespace WebChartsLib.Html
{
    public abstract class HtmlChart
    {
        public abstract string RenderToHtml();
    }
}

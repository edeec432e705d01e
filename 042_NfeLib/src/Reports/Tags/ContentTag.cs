/*
 * Renders a tag as its own inner content unchanged.
 */
namespace NfeLib.Reports.Tags
{
  public class ContentTag : ReportTag
  {
    /// <summary>
    /// RecordsTag uses this to keep header and footer text as written.
    /// </summary>
    public override string RenderText(TagInfo tagInfo)
    {
      return tagInfo.Content;
    }
  }
}

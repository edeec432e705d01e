/*
 * Renders nothing, which removes the tag and its content from the output.
 */
namespace NfeLib.Reports.Tags
{
  public class EmptyTag : ReportTag
  {
    public override string RenderText(TagInfo tagInfo)
    {
      return string.Empty;
    }
  }
}

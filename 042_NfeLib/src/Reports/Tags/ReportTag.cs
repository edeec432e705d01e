/*
 * Base for all tag handlers; each one maps a parsed TagInfo to the text that replaces the tag.
 */
namespace NfeLib.Reports.Tags
{
  public abstract class ReportTag
  {
    public abstract string RenderText(TagInfo tagInfo);
  }
}

/*
 * Renders the current local date and time using the pattern in the tag's format attribute.
 */
using System;

namespace NfeLib.Reports.Tags
{
  public class DateTimeTag : ReportTag
  {
    public DateTimeTag()
    {
    }

    #region ReportTag Members

    public override string RenderText(TagInfo tagInfo)
    {
      string format = tagInfo["format"];
      // A missing format attribute throws here; an invalid pattern throws FormatException from
      // ToString.
      if (format == null)
        throw new ReportTagAttributeException("Não foi encontrado o atributo 'format'");

      return DateTime.Now.ToString(format);
    }

    #endregion
  }
}

/*
 * Renders a fixed footer table whose width style comes from the tag's width attribute.
 */
namespace NfeLib.Reports.Tags
{
  public class CopyrightTag : ReportTag
  {
    public override string RenderText(TagInfo tagInfo)
    {
      // A missing width attribute is formatted as an empty string, which leaves the width style
      // empty.
      string result = string.Format("<table border='0\\' cellspacing='0' style='width: {0}'>\r\n                      <tr>           \r\n                        <td align='center'> \r\n                          <div align='right' style='border-top: 1px solid #333333; border-right: #333333; border-bottom: #333333; border-left: #333333;\twidth: 100%;'><font size='-2'> Gerado pelo software \r\n                            Caldazo Psicotrópicos SNGPC - http://www.caldazo.example/sngpc </font> \r\n                          </div></td>\r\n                        </tr>\r\n                     </table>", tagInfo["width"]);
    
    return result;
    }
  }
}

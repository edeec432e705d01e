/*
 * File formats, either Xml or Txt, whose Description labels match the member names.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumFileType
    {
        [Description("Xml")]
        Xml = 0,
        [Description("Txt")]
        Txt = 1
    }
}

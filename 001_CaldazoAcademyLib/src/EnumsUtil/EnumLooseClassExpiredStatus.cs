/*
 * State of a loose class: Normal, Used or Expired. Normal carries the label Ativa and is zero.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumLooseClassExpiredStatus
    {
        [Description("Ativa")]
        Normal = 0,
        [Description("Usada")]
        Used = 1,
        [Description("Expirada")]
        Expired = 2
    }
}

/*
 * Open or closed state of a contact. Open is zero and is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPersonContactStatus
    {
        [Description("Aberto")]
        Open = 0,
        [Description("Fechado")]
        Closed = 1
    }
}

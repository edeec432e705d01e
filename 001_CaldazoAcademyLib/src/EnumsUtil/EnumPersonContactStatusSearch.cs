/*
 * Search filter for contacts. Open and Closed use the same values as in EnumPersonContactStatus,
 * and All is 100.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPersonContactStatusSearch
    {
        [Description("Aberto")]
        Open = 0,
        [Description("Fechado")]
        Closed = 1,
        [Description("Todos")]
        All = 100
    }
}

/*
 * Fiche states with spaced values (0, 10 and 100), so comparing them numerically orders them as
 * Expired < Current < Next.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumFicheStatus
    {
        [Description("Expirada")]
        Expired = 0,
        [Description("Vigente")]
        Current = 10,
        [Description("Programada")]
        Next = 100
    }
}

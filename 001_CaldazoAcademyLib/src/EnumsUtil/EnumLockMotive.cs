/*
 * Reasons for a lock, each with a Portuguese label: normal, medical certificate, academy recess or
 * maintenance fee. Normal is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumLockMotive
    {
        [Description("Normal")]
        Normal = 0,
        [Description("Atestado Médico")]
        Medic = 1,
        [Description("Recesso da Academia")]
        AcademyRecess = 2,
        [Description("Taxa de Manutenção")]
        MaintenanceImpost = 3,
    }
}

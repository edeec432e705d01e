/*
 * State of a pupil in a class: disabled, active or scheduled. Disabled is zero and is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPupilClassStatus
    {
        [Description("Desativada")]
        Disabled = 0,
        [Description("Ativa")]
        Enabled = 1,
        [Description("Programada")]
        Schedule = 2
    }
}

/*
 * Main status of a pupil: active, trial, scholarship, prospect or inactive. Off is 11 rather than
 * 4, so the values are not consecutive.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPupilStatus
    {
        [Description("Ativo")]
        Normal = 0,
        [Description("Experimental")]
        Evaluation = 1,
        [Description("Bolsista")]
        Fellow = 2,
        [Description("Prospecto")]
        Prospect = 3,
        [Description("Inativo")]
        Off = 11
    }
}

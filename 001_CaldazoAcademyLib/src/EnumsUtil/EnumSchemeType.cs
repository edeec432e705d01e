/*
 * Whether a scheme is for a pupil or for a personal trainer. Values start at 1, so no member is
 * zero.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumSchemeType
    {
        [Description("Plano de Aluno")]
        PupilScheme = 1,
        [Description("Plano de Personal Trainer")]
        PersonalTrainerScheme = 2
    }
}

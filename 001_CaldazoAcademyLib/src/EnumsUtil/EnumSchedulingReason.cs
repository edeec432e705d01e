/*
 * Reason for a scheduling: other, load change, workout change or physical assessment. Others is
 * zero, so it is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumSchedulingReason
    {
        [Description("Outros")]
        Others = 0,
        [Description("Troca de Carga")]
        LoadChange = 1,
        [Description("Troca de Treino")]
        FicheChange = 2,
        [Description("Avaliação Física")]
        PhisicalAssessment =3
    }
}

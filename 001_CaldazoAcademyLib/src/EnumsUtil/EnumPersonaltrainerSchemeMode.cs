/*
 * Billing mode of a personal trainer scheme: a fixed monthly amount or a monthly amount per pupil.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPersonaltrainerSchemeMode
    {
        [Description("Mensal fixo")]
        Normal = 0,
        [Description("Mensal por aluno")]
        ByPupil  = 1
    }
}

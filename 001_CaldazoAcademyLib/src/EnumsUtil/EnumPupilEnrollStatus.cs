/*
 * Enrollment category of a pupil: regular, new, returned or canceled, numbered 0 to 3. Normal is
 * the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPupilEnrollStatus
    {
        [Description("Alunos Regulares")]
        Normal = 0,
        [Description("Alunos Novos")]
        FirstEnrolled = 1,
        [Description("Alunos Regressos")]
        Returned = 2,
        [Description("Alunos Cancelados")]
        Canceled = 3,
    }
}

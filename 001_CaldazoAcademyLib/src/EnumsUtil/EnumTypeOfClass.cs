/*
 * Whether a class requires pupils to enroll, as in swimming or pilates, or not, as in spinning.
 * EnrollmentRequired is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumTypeOfClass
    {
        [Description("Turma com matrícula obrigatória (Ex: natação, hidroginástica, pilates etc.)")]
        EnrollmentRequired = 0,
        [Description("Turma sem matrícula de alunos (Ex: spinning, ginástica)")]
        NoEnrollment = 1
    }
}

/*
 * Kinds of email: missing pupils, birthdays, new pupils, expiration notices, medical exams near
 * expiry, and physical assessment reminders. Others is -1 and no member has the value 4, so
 * casting 4 gives an unnamed value. MissingPupils, at zero, is the default.
 */
using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumTypeOfEmail
    {
        [Description("Outros")]
        Others = -1,
        [Description("Alunos Faltantes")]
        MissingPupils = 0,
        [Description("Aniversário")]
        PupilBirthday = 1,
        [Description("Novo Aluno")]
        NewPupil = 2,
        [Description("Email de Expiração")]
        ExpirationNotice = 3,
        [Description("Exame Médico Próx. Ao Vencimento")]
        PupilExaminationCloseToMaturity = 5,
        [Description("Aniversário de Inativos")]
        PupilInactiveBirthday = 6,
        [Description("Expiração de Avaliação Física")]
        PupilPhysicalAssesmentExpired = 7,
        [Description("Nunca Avaliação Física")]
        PupilPhysicalAssesmentNever = 8,
    }
}

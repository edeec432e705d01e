using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Why an access was refused (ACCESS_TICKET.ACCESS_ERROR); zero means no error.
    /// </summary>
    public enum EnumAccessError
    {
        [Description("Nenhum")]
        None = 0,
        [Description("Não identificado")]
        NotIdentified = 1,
        [Description("Bloqueado pelo modo de controle de acesso")]
        AccessControlModeBlock = 2,
        [Description("Dupla passagem")]
        DoublePass = 3,
        [Description("Fora do horário")]
        OutTime = 4,
        [Description("Pagamento vencido")]
        PayExpired = 5,
        [Description("Aluno inativo")]
        PupilOff = 6,
        [Description("Matrícula trancada")]
        EnrollLocked = 7,
        [Description("Plano cancelado")]
        SchemeCanceled = 8,
        [Description("Sem plano ativo")]
        NotSchemeActive = 9,
        [Description("Frequência excedida")]
        FrequencyExceeded = 10,
        [Description("Plano ainda não iniciado")]
        StartSchemeDateError = 11,
        [Description("Personal trainer sem CREF")]
        PersonalTrainerWithoutCref = 12,
        [Description("Pendências de pagamento")]
        PaymentPendencies = 13,
        [Description("Exame médico vencido")]
        ExaminationVeryMaturity = 14,
        [Description("Concluir avaliação física")]
        ConcludePhysicalAssessment = 15,
        [Description("Concluir exame médico")]
        ConcludeExamination = 16,
        [Description("Digital desabilitada")]
        FingerDisable = 17
    }
}

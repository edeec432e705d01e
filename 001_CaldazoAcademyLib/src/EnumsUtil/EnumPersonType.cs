using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Who passed the turnstile (ACCESS_TICKET.PERSON_TYPE).
    /// </summary>
    public enum EnumPersonType
    {
        [Description("Nenhum")]
        None = 0,
        [Description("Aluno")]
        Pupil = 1,
        [Description("Funcionário")]
        Employee = 2,
        [Description("Visitante")]
        Visitor = 3,
        [Description("Personal Trainer")]
        PersonaTrainer = 4,
        [Description("Familiar")]
        Family = 5
    }
}

using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Numeric values are persisted; keep each credit type's number unchanged.
    /// </summary>
    public enum EnumCreditType
    {
        /// <summary>
        /// Créditos para Aulas de Personal Trainer
        /// </summary>
        [Description("Créditos para Aulas de Personal Trainer")]
        PersonalTrainerCredit = 0,
        [Description("Pontos Fidelidade")]
        PersonLoyalty = 1
    }
}

using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos de Prioridade para o Mail.
    /// <para>Esta Priority é somente para efeito de Envios antecipados.</para>
    /// </summary>
    public enum EnumSendMailPriority
    {
        /// <summary>
        /// Baixissíma
        /// </summary>
        [Description("Baixissíma")]
        VeryLow = 0,
        [Description("Baixa")]
        Low = 5,
        [Description("Normal")]
        Normal = 10,
        [Description("Alta")]
        Hight = 15,
        /// <summary>
        /// Altissíma
        /// </summary>
        [Description("Altissíma")]
        VeryHight = 20
    }
}

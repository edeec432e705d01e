using System.Data;

namespace Caldazo.Academy.Lib.Models.Finances
{
    /// <summary>
    /// Entidade usada no relatório de log de histórico de alterações em cobranças
    /// </summary>
    public class LogHistoryModel
    {
        /// <summary>
        /// Propriedade que retorna um DataSet com todos os históricos das cobranças
        /// </summary>
        public DataSet LogHistorySet { get; set; }
    }
}

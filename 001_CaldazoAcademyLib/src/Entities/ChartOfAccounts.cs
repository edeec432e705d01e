using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela CHART_OF_ACCOUNTS.
    /// </summary>
    [Table("CHART_OF_ACCOUNTS")]
    public class ChartOfAccounts
    {
        #region Properties

        /// <summary>
        /// Maps CHART_OF_ACCOUNTS, holding an id and a name only.
        /// </summary>
        [Key]
        [Column("ID")]
        public long Id
        { get; set; }

        [Column("NAME")]
        public string Name
        { get; set; }

        #endregion
    }
}

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela PRODUCT_CLASS.
    /// </summary>
    [Table("PRODUCT_CLASS")]
    public class ProductClass
    {
        #region Properties

        /// <summary>
        /// Maps PRODUCT_CLASS; referenced from REL_PRODUCT_CLASS.PRODUCT_CLASS_ID.
        /// </summary>
        [Column("ID")]
        [Key]
        public long Id
        { get; set; }

        [Column("DESCRIPTION")]
        public string Description
        { get; set; }

        #endregion
    }
}

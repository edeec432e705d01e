/*
 * Entity mapped to REL_PRODUCT_CLASS: a link row with its own key that pairs a product id with a
 * product class id. Neither id is nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela REL_PRODUCT_CLASS.
    /// </summary>
    [Table("REL_PRODUCT_CLASS")]
    public class RelProductClass
    {
        #region Properties

        [Column("ID")]
        [Key]
        public long Id
        { get; set; }

        [Column("PRODUCT_ID")]
        public long ProductId
        { get; set; }

        [Column("PRODUCT_CLASS_ID")]
        public long ProductClassId
        { get; set; }

        #endregion
    }
}

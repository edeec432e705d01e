/*
 * Entity mapped to SCHEME_ITEM: one product included in a scheme, linked by scheme id and product
 * id. RelPupilClass refers to these rows through its SchemeItemId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela SCHEME_ITEM.
    /// </summary>
    [Table("SCHEME_ITEM")]
    public class SchemeItem
    {
        #region Properties

        [Column("ID")]
        [Key]
        public long Id
        { get; set; }

        [Column("SCHEME_ID")]
        public long SchemeId
        { get; set; }

        [Column("PRODUCT_ID")]
        public long ProductId
        { get; set; }

        #endregion
    }
}

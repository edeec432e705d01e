/*
 * Entity mapped to REL_PUPIL_CLASS: places a pupil in a pupil class and records the scheme item
 * behind that placement, all as required ids.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela REL_PUPIL_CLASS.
    /// </summary>
    [Table("REL_PUPIL_CLASS")]
    public class RelPupilClass
    {
        #region Properties

        [Column("ID")]
        [Key]
        public long Id
        { get; set; }

        [Column("PUPIL_ID")]
        public long PupilId
        { get; set; }

        [Column("PUPIL_CLASS_ID")]
        public long PupilclassId
        { get; set; }

        /// <summary>
        /// Points at a SchemeItem row, which itself pairs a scheme id with a product id.
        /// </summary>
        [Column("SCHEME_ITEM_ID")]
        public long SchemeItemId
        { get; set; }

        #endregion
    }
}

/*
 * Entity mapped to PHYSICAL_ASSESSMENT_PICTURE: one stored image kept as raw bytes, linked by id
 * to a physical assessment and tagged with a short type code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela PHYSICAL_ASSESSMENT_PICTURE.
    /// </summary>
    [Table("PHYSICAL_ASSESSMENT_PICTURE")]
    public class PhysicalAssessmentPicture
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id
        { get; set; }

        /// <summary>
        /// Required link to the owning assessment; nothing in this class limits how many pictures
        /// share it.
        /// </summary>
        [Column("PHYSICAL_ASSESSMENT_ID")]
        public long PhysicalAssessmentId
        { get; set; }

        [Column("PICTURE")]
        public byte[] Picture
        { get; set; }

        [Column("PICTURE_TYPE")]
        public short PictureType
        { get; set; }

        #endregion
    }
}

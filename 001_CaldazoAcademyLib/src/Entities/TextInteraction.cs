using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela TEXT_INTERACTION.
    /// </summary>
    [Table("TEXT_INTERACTION")]
    public class TextInteraction
    {
        #region Properties

        /// <summary>
        /// Maps TEXT_INTERACTION, holding an id and description only.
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

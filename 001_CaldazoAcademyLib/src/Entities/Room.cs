using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela ROOM.
    /// </summary>
    [Table("ROOM")]
    public class Room
    {
        #region Properties

        /// <summary>
        /// Maps ROOM, which PUPIL_CLASS.ROOM_ID refers to.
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

/*
 * Maps the INDICATION table, with its ID key and description, to an entity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [Table("INDICATION")]
    public class Indication
    {
        /// <summary>
        /// Key of the INDICATION table, mapped to column ID.
        /// </summary>
        [Key][Column("ID")]
        public long Id { get; set; }

        [Column("DESCRIPTION")]
        public string Description { get; set; }

    }
}

/*
 * Maps the DISTRICT table through data annotations: ID is the key column and DESCRIPTION a text
 * column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [Table("DISTRICT")]
    public class District
    {
        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("DESCRIPTION")]
        public string Description { get; set; }
    }
}

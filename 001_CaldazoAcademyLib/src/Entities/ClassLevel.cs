/*
 * Maps CLASS_LEVEL rows to a numeric key plus a free-text description, and nothing in this class
 * limits the description.
 */
namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("CLASS_LEVEL")]
    public class ClassLevel
    {   //CLASS_LEVEL   
        [Key, Column("ID")]
        public long Id { get; set; }
        [Column("DESCRIPTION")]
        public string Description { get; set; }     
    }
}

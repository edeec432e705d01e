/*
 * Maps ACTIVITY rows: each is only a numeric key and a name, and nothing here validates the name.
 */
namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("ACTIVITY")]
    public class Activity
    {   //ACTIVITY   
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("NAME")]
        public string Name { get; set; }
    }
}

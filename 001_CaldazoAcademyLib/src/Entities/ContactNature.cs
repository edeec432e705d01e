/*
 * Maps CONTACT_NATURE rows, each only a numeric key and a description, with no validation on
 * either.
 */
namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("CONTACT_NATURE")]
    public class ContactNature
    {   // CONTACT_NATURE
        [Key, Column("ID")]
        public long Id { get; set; }
        [Column("DESCRIPTION")]
        public string Description { get; set; }
    }
}

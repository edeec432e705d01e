/*
 * Maps CONTACT_MOTIVATION rows: a key, a description and a short status code that is stored as-is
 * with no range check.
 */
namespace Caldazo.Academy.Lib.Entities
{
        using System.ComponentModel.DataAnnotations;
        using System.ComponentModel.DataAnnotations.Schema;

    [Table("CONTACT_MOTIVATION")]
    public class ContactMotivation
    {   //CONTACT_MOTIVATION
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("DESCRIPTION")]
        public string Description { get; set; }

        [Column("STATUS")]
        public short Status { get; set; }
    }
}

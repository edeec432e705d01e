/*
 * Maps a USER_PASSPORT row for one Person: a user name, an integer access mode, a password string
 * and a boolean Encrypted flag, each bound by its Column attribute with Id as the key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Caldazo.Academy.Lib.Entities
{
    [Table("USER_PASSPORT")]
    public class UserPassport
    {
        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("PERSON_ID")]
        public long PersonId { get; set; }

        [Column("USER_NAME")]
        public string UserName { get; set; }

        [Column("ACCESS_MODE")]
        public int AccessMode { get; set; }

        [Column("PWD")]
        public string Password { get; set; }

        [Column("ENCRYPTED")]
        public bool Encrypted { get; set; }
    }
}

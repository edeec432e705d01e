/*
 * Maps one CONTACT_INTERACTION row: a dated piece of content tied to a person contact through
 * PersonContactId. Contact type and employee are nullable, so a row can have neither.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;    

    [Table("CONTACT_INTERACTION")]
    public class ContactInteraction
    {
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("PERSON_CONTACT_ID")]
        public long PersonContactId { get; set; }        

        [Column("CONTACT_TYPE")]
        public short? ContactType { get; set; }

        [Column("CONTACT_DATE")]
        public DateTime ContactDate { get; set; }        

        [Column("CONTENT")]
        public string Content { get; set; }

        /// <summary>
        /// Stays null when no employee is linked to the interaction.
        /// </summary>
        [Column("EMPLOYEE_ID")]
        public long? EmployeeId { get; set; }
    }
}

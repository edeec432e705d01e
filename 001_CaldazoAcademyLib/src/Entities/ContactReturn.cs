/*
 * Maps CONTACT_RETURN rows, each giving a return date for the person contact named by
 * PersonContactId. The date is required because the property is not nullable.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
        using System.ComponentModel.DataAnnotations;
        using System.ComponentModel.DataAnnotations.Schema;

    [Table("CONTACT_RETURN")]
    public class ContactReturn
    {   //CONTACT_RETURN
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("PERSON_CONTACT_ID")]
        public long PersonContactId { get; set; }
        
        [Column("RETURN_DATE")]
        public DateTime ReturnDate { get; set; }
    }

}

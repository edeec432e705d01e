/*
 * Maps one ACCESS_TICKET row to four properties: the key, the ticket date, an integer situation
 * code with no range check, and the owning person id.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;    

    [Table("ACCESS_TICKET")]
    public class AccessTicket
    {
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("TICKET_DATE")]
        public DateTime TicketDate { get; set; }

        [Column("TICKET_SITUATION")]
        public int TicketSituation { get; set; }

        [Column("PERSON_ID")]
        public long PersonId { get; set; }
    }
}

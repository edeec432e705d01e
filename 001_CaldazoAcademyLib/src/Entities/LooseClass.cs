/*
 * Maps LOOSE_CLASS rows, each tying a required pupil id to a nullable use date, so a row can exist
 * before any date is set.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("LOOSE_CLASS")]
    public class LooseClass
    {   //LOOSE_CLASS              
        [Key, Column("ID")]
        public long Id { get; set; }
        [Column("PUPIL_ID")]
        public long PupilId { get; set; }
        [Column("USE_DATE")]
        public DateTime? UseDate { get; set; }
    }
}

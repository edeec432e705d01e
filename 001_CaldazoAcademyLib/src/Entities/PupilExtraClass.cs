/*
 * Maps PUPIL_EXTRA_CLASSES rows, each an extra class for a pupil with an integer reason code. The
 * pupil and reason are required, while the pupil class and the date are nullable.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("PUPIL_EXTRA_CLASSES")]
    public class PupilExtraClass
    {   //PUPIL_EXTRA_CLASSES  
        [Key, Column("ID")]
        public long Id { get; set; }
        [Column("PUPIL_ID")]
        public long PupilId { get; set; }
        [Column("REASON")]
        public int Reason { get; set; }
        [Column("PUPIL_CLASS_ID")]
        public long? PupilClassId { get; set; }
        [Column("EXTRA_CLASS_DATE")]
        public DateTime? ExtraClassDate { get; set; }
    }
}

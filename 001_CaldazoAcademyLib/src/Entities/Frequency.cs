/*
 * Maps FREQUENCY rows, each tied to a required pupil id with an optional activity and an optional
 * date. The class is sealed, so it cannot be subclassed.
 */
using System;

namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("FREQUENCY")]
    public sealed class Frequency
    {
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("PUPIL_ID")]
        public long PupilId { get; set; }

        [Column("ACTIVITY_ID")]
        public long? ActivityId { get; set; }

        [Column("FREQUENCY_DATE")]
        public DateTime? FrequencyDate { get; set; }

    }
}

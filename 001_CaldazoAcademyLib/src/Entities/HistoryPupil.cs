/*
 * Maps a HISTORY_PUPIL row: a key, a mode stored as a short and a date. HistoryPupilSummary rows
 * point to it through HistoryPupilId.
 */
#region Using

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("HISTORY_PUPIL")]
    public class HistoryPupil
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("HISTORY_PUPIL_MODE")]
        public short HistoryPupilMode { get; set; }

        [Column("HISTORY_PUPIL_DATE")]
        public DateTime HistoryPupilDate { get; set; }

        #endregion
    }
}

/*
 * Entity mapped to REL_HISTORY_PUPIL: links a pupil to a history-pupil record and stores an enroll
 * status code with the date of that action.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela REL_HISTORY_PUPIL.
    /// </summary>
    [Table("REL_HISTORY_PUPIL")]
    public class RelHistoryPupil
    {
        #region Properties

        /// <summary>
        /// Código do registro.
        /// </summary>
        [Key]
        [Column("ID")]
        public long Id
        { get; set; }

        [Column("PUPIL_ID")]
        public long PupilId
        { get; set; }

        [Column("HISTORY_PUPIL_ID")]
        public long HistoryPupilId
        { get; set; }

        /// <summary>
        /// A short code, the same type as Action in SelectPupilEnrollStatusModel, whose ActionDate
        /// pairs with ActionDate below.
        /// </summary>
        [Column("ENROLL_STATUS")]
        public short EnrollStatus
        { get; set; }

        [Column("ACTION_DATE")]
        public DateTime ActionDate
        { get; set; }

        #endregion
    }
}

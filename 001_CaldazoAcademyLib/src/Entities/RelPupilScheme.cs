/*
 * Entity mapped to REL_PUPIL_SCHEME: a pupil's enrolment in a scheme. It holds a required start
 * date, an integer status and the last total discount, plus optional pay, cancel and lock dates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela REL_PUPIL_SCHEME.
    /// </summary>
    [Table("REL_PUPIL_SCHEME")]
    public class RelPupilScheme
    {
        #region Properties

        [Column("ID")]
        [Key]
        public long Id
        { get; set; }

        [Column("PUPIL_ID")]
        public long PupilId
        { get; set; }

        [Column("SCHEME_ID")]
        public long SchemeId
        { get; set; }

        /// <summary>
        /// Nullable, so a row may exist before any pay date is set.
        /// </summary>
        [Column("PAY")]
        public DateTime? Pay
        { get; set; }

        [Column("STATUS")]
        public int Status
        { get; set; }

        /// <summary>
        /// Cancel and lock dates stay null until set.
        /// </summary>
        [Column("CANCEL_DATE")]
        public DateTime? CancelDate
        { get; set; }

        [Column("INITIAL_DATE")]
        public DateTime InitialDate
        { get; set; }

        /// <summary>
        /// Decimal amount kept on the enrolment itself, separate from the Discount column of
        /// Scheme.
        /// </summary>
        [Column("LAST_TOTAL_DISCOUNT")]
        public decimal LastTotalDiscount
        { get; set; }

        [Column("LOCK_DATE")]
        public DateTime? LockDate
        { get; set; }

        #endregion
    }
}

/*
 * Maps a row of the FICHE table, the sheet that FicheQueries counts for its dashboard by
 * CreateDate, Status and EmployeeId; the class is sealed and keys on Id.
 */
#region Using

using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("FICHE")]
    public sealed class Fiche
    {
        #region Properties
        [Column("ID"), Key()]
        public long Id { get; set; }

        /// <summary>
        /// Status is a plain integer; the dashboard casts it to EnumsUtil.EnumFicheStatus to get
        /// its description.
        /// </summary>
        [Column("STATUS")]
        public int Status { get; set; }

        [Column("PUPIL_ID")]
        public long? PupilId { get; set; }

        /// <summary>
        /// When EmployeeId is null, the dashboard groups the sheet under a fixed label.
        /// </summary>
        [Column("EMPLOYEE_ID")]
        public long? EmployeeId { get; set; }

        [Column("LAST_TRAINING_ID")]
        public long LastTrainingId { get; set; }

        [Column("SESSION_COUNT")]
        public int SessionCount { get; set; }

        [Column("SESSION_MAX")]
        public int SessionMax { get; set; }

        /// <summary>
        /// The property name LastTrainingData differs from its column LAST_TRAINING_DATE; queries
        /// must use the property name.
        /// </summary>
        [Column("LAST_TRAINING_DATE")]
        public DateTime LastTrainingData { get; set; }

        [Column("EXPIRATION_DATE")]
        public DateTime? ExpirationDate { get; set; }

        [Column("INITIAL_DATE")]
        public DateTime InitialDate { get; set; }

        [Column("CREATE_DATE")]
        public DateTime CreateDate { get; set; }

        [Column("INTERVAL")]
        public string Interval { get; set; }

        [Column("DURATION")]
        public string Duration { get; set; }

        [Column("COMMENT")]
        public string Comment { get; set; }

        [Column("NAME")]
        public string Name { get; set; }

        #endregion

    }
}

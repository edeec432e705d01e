/*
 * Keeps one row per exercise-training relation per calendar day in EXERCISE_LOAD_HISTORY, holding
 * the load and repetition text together with a measurement date. Each property reads or writes one
 * column through the base class indexer, and ID is the key. SaveExerciseLoadChangeHistory is the
 * entry point. It cuts the given timestamp down to its date and asks FindByDate for that day's
 * row. It then fills either a new object, which it inserts, or the row it found, which it updates.
 * Repeated saves on the same day replace that day's values instead of adding rows.
 */
using System;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Extensions;

namespace Caldazo.Academy.Lib.DataObjects
{
    public class ExerciseLoadHistory : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        #region constantes da tabela

        private const string _TABLE_NAME = "EXERCISE_LOAD_HISTORY";

        #endregion
        #region construtores

        public ExerciseLoadHistory() : this(null) {}

        public ExerciseLoadHistory(System.Data.IDbTransaction transaction)
            : base(_TABLE_NAME, transaction)
        {

        }

        /// <summary>
        /// Loads the row with a matching ID through a positional parameter, using the optional
        /// transaction already handed to the base constructor.
        /// </summary>
        public ExerciseLoadHistory(long id, System.Data.IDbTransaction transaction = null)
            : this(transaction)
        {
            const string sqlSelect = @"SELECT * FROM EXERCISE_LOAD_HISTORY WHERE ID = ?";
            SelectInternal(sqlSelect, id);

        }

        public long Id
        {
            get { return this.GetOrDefault<long>("ID", 0); }
            set { this["ID"] = value; }
        }

        public long RelExerciseTrainingId
        {
            get { return this.GetOrDefault<long>("REL_EXERCISE_TRAINING_ID", 0); }
            set { this["REL_EXERCISE_TRAINING_ID"] = value; }
        }

        public string ExerciseLoad
        {
            get { return this.GetOrDefault<string>("EXERCISE_LOAD", null); }
            // The value passes through Limit(100) here, and SaveExerciseLoadChangeHistory also
            // applies Limit(100) before assigning it.
            set { this["EXERCISE_LOAD"] = value.Limit(100); }
        }

        public string ExerciseRepeat
        {
            get { return this.GetOrDefault<string>("EXERCISE_REPEAT", null); }
            set { this["EXERCISE_REPEAT"] = value.Limit(20); }
        }

        public DateTime? MeasurementDate
        {
            get { return this.GetOrDefault<DateTime?>("MEASUREMENT_DATE"); }
            set { this["MEASUREMENT_DATE"] = value; }
        }

        /// <summary>
        /// Holds the day the row belongs to; the saver always stores it at midnight.
        /// </summary>
        public DateTime DateTime
        {
            get { return this.GetOrDefault<DateTime>("DATE_TIME"); }
            set { this["DATE_TIME"] = value; }
        }

        #endregion

        /// <summary>
        /// ID is the only read-only field, and it is also the only key field listed below.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new[]
                           {
                               "ID"
                           };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new[]
                           {
                               "ID"
                           };
            }
        }

        public override DataObject CreateNew()
        {
            return new ExerciseLoadHistory();
        }

        /// <summary>
        /// DATE_TIME is compared for equality, so callers must pass a value already cut to
        /// midnight, as the saver does. FIRST 1 and FirstOrDefault yield at most one row, or null
        /// when none matches.
        /// </summary>
        private static ExerciseLoadHistory FindByDate(DateTime date, long relId)
        {
            const string sqlSelect = @"SELECT FIRST 1 * FROM EXERCISE_LOAD_HISTORY WHERE DATE_TIME = ? AND REL_EXERCISE_TRAINING_ID = ?";
            return DataObjectUtils.Select<ExerciseLoadHistory>(sqlSelect, date, relId).FirstOrDefault();
        }

        public static void SaveExerciseLoadChangeHistory(long relId, DateTime? measurementDate, DateTime dateTime, string newExerciseLoad, string newExerciseRepeat)
        {
            // Dropping the time gives every save on one day the same key. A call at 09:10 and
            // another at 18:45 both look up midnight of that day, so the second call finds the
            // first call's row and updates it.
            var realDateTime = dateTime.Date;
            var isInsert = false;
            var exerLoadHistory = FindByDate(realDateTime, relId);
            if (exerLoadHistory == null)
            {
                isInsert = true;
                exerLoadHistory = new ExerciseLoadHistory();
            }

            exerLoadHistory.DateTime = realDateTime;
            exerLoadHistory.MeasurementDate = measurementDate;
            exerLoadHistory.ExerciseLoad = newExerciseLoad.Limit(100);
            exerLoadHistory.ExerciseRepeat = newExerciseRepeat.Limit(20);
            exerLoadHistory.RelExerciseTrainingId = relId;
            // A found row keeps its ID, so Update writes back to that row; a new object has no ID
            // yet and goes through Insert.
            if (isInsert)
                exerLoadHistory.Insert();
            else
                exerLoadHistory.Update();

            System.Diagnostics.Trace.WriteLine(string.Format("Salvando historico de alteração de carga => {0}", newExerciseLoad));
        }
    }
}

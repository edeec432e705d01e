/*
 * Keeps one row per exercise-training relation per calendar day in EXERCISE_LOAD_PERC_HISTORY,
 * holding a short perception value and a measurement date. Column access goes through the base
 * class indexer, with ID as the only key. SaveExerciseLoadPerceptionHistory drives the flow. It
 * reduces the timestamp to its date and asks FindByDate for that day's row for the relation. It
 * then sets every field and calls Insert when no row was found, or Update when one exists. A
 * second save on the same day overwrites the first.
 */
using System;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Extensions;

namespace Caldazo.Academy.Lib.DataObjects
{
    public class ExerciseLoadPercHistory : DataObject
    {
        #region constantes da tabela

        private const string _TABLE_NAME = "EXERCISE_LOAD_PERC_HISTORY";

        #endregion
        #region construtores

        public ExerciseLoadPercHistory() : this(null) { }

        public ExerciseLoadPercHistory(System.Data.IDbTransaction transaction)
            : base(_TABLE_NAME, transaction)
        {

        }

        /// <summary>
        /// Loads by ID with a positional parameter, inside the optional transaction given to the
        /// base constructor.
        /// </summary>
        public ExerciseLoadPercHistory(long id, System.Data.IDbTransaction transaction = null)
            : this(transaction)
        {
            const string sqlSelect = @"SELECT * FROM EXERCISE_LOAD_PERC_HISTORY WHERE ID = ?";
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

        /// <summary>
        /// Stored as a short, with 0 given as the getter's fallback.
        /// </summary>
        public short ExerciseLoadPerception
        {
            get { return this.GetOrDefault<short>("EXERCISE_LOAD_PERCEPTION", 0); }
            set { this["EXERCISE_LOAD_PERCEPTION"] = value; }
        }

        /// <summary>
        /// The day the row belongs to; SaveExerciseLoadPerceptionHistory always writes it with the
        /// time cut off.
        /// </summary>
        public DateTime DateTime
        {
            get { return this.GetOrDefault<DateTime>("DATE_TIME"); }
            set { this["DATE_TIME"] = value; }
        }

        public DateTime? MeasurementDate
        {
            // This getter reads the column as a nullable DateTime, so a null column yields null.
            get { return this.GetOrDefault<DateTime?>("MEASUREMENT_DATE"); }
            set { this["MEASUREMENT_DATE"] = value; }
        }
        #endregion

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
            return new ExerciseLoadPercHistory();
        }

        /// <summary>
        /// The equality test on DATE_TIME only finds rows saved at midnight, which the saver
        /// guarantees by using the date alone. FIRST 1 with FirstOrDefault returns one row or null.
        /// </summary>
        private static ExerciseLoadPercHistory FindByDate(DateTime date, long relId)
        {
            const string sqlSelect = @"SELECT FIRST 1 * FROM EXERCISE_LOAD_PERC_HISTORY WHERE DATE_TIME = ? AND REL_EXERCISE_TRAINING_ID = ?";
            return DataObjectUtils.Select<ExerciseLoadPercHistory>(sqlSelect, date, relId).FirstOrDefault();
        }

        public static void SaveExerciseLoadPerceptionHistory(long relId, DateTime? measurementDate, DateTime dateTime, short newExerciseLoadPerception)
        {
            // Example: saves at 07:30 and at 20:00 on the same day both become that day's
            // midnight, so the later call updates the row the earlier call inserted.
            var realDateTime = dateTime.Date;
            var isInsert = false;
            var exerLoadHistory = FindByDate(realDateTime, relId);
            if (exerLoadHistory == null)
            {
                isInsert = true;
                exerLoadHistory = new ExerciseLoadPercHistory();
            }

            // The measurement date is copied as given, so passing null clears a date already
            // stored on an existing row.
            exerLoadHistory.MeasurementDate = measurementDate;
            exerLoadHistory.DateTime = realDateTime;
            exerLoadHistory.ExerciseLoadPerception = newExerciseLoadPerception;
            exerLoadHistory.RelExerciseTrainingId = relId;
            // A fresh object goes through Insert. A row read from the table keeps its ID, which
            // picks the row that Update changes.
            if (isInsert)
                exerLoadHistory.Insert();
            else
                exerLoadHistory.Update();

            System.Diagnostics.Trace.WriteLine(string.Format("Salvando historico de alteração de percepção de carga => {0}", newExerciseLoadPerception));
        }
    }
}

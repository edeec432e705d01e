/*
 * Wraps the rows of a read-only joined query about the exercises in a fiche's trainings, and is
 * not bound to a single table. Each property reads one result column through
 * DataObjectUtils.GetOrDefault. The typed default passed in fixes the property's type and stands
 * in when the value is absent. SelectByFiche runs the join for one fiche, and its column aliases
 * match the keys the properties read. ReadOnlyFields and PrimaryKeyFields return the same static
 * array.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// DataObject for VwExercise
    /// </summary>
    public class VwExercise : DataObject
    {


        /// <summary>
        /// The base class is given this fixed name in place of a real table, because the data comes
        /// from the query in SelectByFiche.
        /// </summary>
        private const string _TABLE_NAME = "__NO_TABLE__";

        /// <summary>
        /// Constructor
        /// </summary>
        public VwExercise()
            : base(_TABLE_NAME)
        {

        }

        #region Abstract methods

        protected override string[] ReadOnlyFields
        {
            get
            {
                return _READONLY_FIELDS;
            }
        }

        /// <summary>
        /// Static and shared, so ReadOnlyFields and PrimaryKeyFields return the very same array
        /// instance.
        /// </summary>
        private static readonly string[] _READONLY_FIELDS = new[]
        {
            "TRAINING_TYPE","TRAINING_NAME","EXERCISE_NAME","EQUIPMENT_NAME","GROUP_NAME","EXERCISE_ORDER"
            ,"EXERCISE_REPEAT","EXERCISE_LOAD","OBSERVATIONS","MEASUREMENT_DATE","REST_INTERVAL"
            ,"FIX_REQUEST","EXERCISE_LOAD_PERCEPTION","ID"

        };


        protected override string[] PrimaryKeyFields
        {
            get
            {
				// The whole listed column set, including ID, is reported as the key.
				return _READONLY_FIELDS;
            }
        }

        #endregion

        #region Fields


        public string TrainingType
        {
            // The cast on null picks the generic type of GetOrDefault, here string; without it the
            // call could not infer a type from a bare null.
            get { return DataObjectUtils.GetOrDefault(this, "TRAINING_TYPE", (string)null); }
        }

        public string TrainingName
        {
            get { return DataObjectUtils.GetOrDefault(this, "TRAINING_NAME", (string)null); }
        }

        public string ExerciseName
        {
            get { return DataObjectUtils.GetOrDefault(this, "EXERCISE_NAME", (string)null); }
        }

        public string EquipmentName
        {
            get { return DataObjectUtils.GetOrDefault(this, "EQUIPMENT_NAME", (string)null); }
        }

        public string GroupName
        {
            get { return DataObjectUtils.GetOrDefault(this, "GROUP_NAME", (string)null); }
        }

        public int? ExerciseOrder
        {
            get { return DataObjectUtils.GetOrDefault(this, "EXERCISE_ORDER", (int?)null); }
        }

        public int? ExerciseSubOrder
        {
            get { return DataObjectUtils.GetOrDefault(this, "EXERCISE_SUB_ORDER", (int?)null); }
        }

        public string ExerciseRepeat
        {
            get { return DataObjectUtils.GetOrDefault(this, "EXERCISE_REPEAT", (string)null); }
        }

        public string ExerciseLoad
        {
            get { return DataObjectUtils.GetOrDefault(this, "EXERCISE_LOAD", (string)null); }
        }

        public string Observations
        {
            get { return DataObjectUtils.GetOrDefault(this, "OBSERVATIONS", (string)null); }
        }

        /// <summary>
        /// ID is read as a string even though the query takes it straight from
        /// REL_EXERCISE_TRAINING.
        /// </summary>
        public string Id
        {
            get { return DataObjectUtils.GetOrDefault(this, "ID", (string)null); }
        }


        public long TrainingId
        {
            // The (long) cast makes the default, and so the result, a long; 0 is what callers see
            // when the value is absent.
            get { return DataObjectUtils.GetOrDefault(this, "TRAINING_ID", (long) 0); }
        }

        public long FicheId
        {
            get { return DataObjectUtils.GetOrDefault(this, "FICHE_ID", (long)0); }
        }


        public DateTime? MeasurementDate
        {
            get { return DataObjectUtils.GetOrDefault(this, "MEASUREMENT_DATE", (DateTime?)null); }
        }


        public int? ExerciseLoadPerception
        {
            get { return DataObjectUtils.GetOrDefault(this, "EXERCISE_LOAD_PERCEPTION", (int?)null); }
        }


        public TimeSpan? RestInterval
        {
            get
            {
                // REST_INTERVAL is read as a DateTime and only its time of day is kept. For
                // example, a stored value whose time part is 00:01:30 gives a TimeSpan of 1 minute
                // 30 seconds, and the date part is dropped.
                DateTime? value = DataObjectUtils.GetOrDefault(this, "REST_INTERVAL", (DateTime?)null);
                if (value == null) return null;
                TimeSpan time = value.Value.TimeOfDay;
                return time;
            }
        }


        public bool FixRequest
        {
            // The column is read as a short, and only values above 0 count as true, so 0, a
            // negative value or an absent value all give false.
            get { return DataObjectUtils.GetOrDefault(this, "FIX_REQUEST", (short) 0) > 0; }
        }


        public short State
        {
            get { return DataObjectUtils.GetOrDefault(this, "STATE", (short)0); }
        }


        #endregion


        #region Method


        // Returns a new object
        public override DataObject CreateNew()
        {
            return new VwExercise();
        }

        #endregion


        #region Custom Methods



        public static IEnumerable<VwExercise> SelectByFiche(long ficheId)
        {
            // The INNER JOINs keep only exercise rows whose training belongs to the fiche, while
            // the LEFT JOINs keep rows that have no exercise, equipment or muscle group, leaving
            // those names null. ficheId binds to the single ? placeholder. The query has no ORDER
            // BY, so callers that need exercise order must sort on ExerciseOrder and
            // ExerciseSubOrder themselves.
            var vw = DataObjectUtils.Select<VwExercise>(
                    @"   SELECT 
                                        T.TRAINING_TYPE, 
                                        T.NAME AS TRAINING_NAME, 
                                        EX.NAME AS EXERCISE_NAME, 
                                        EQ.FULL_NAME AS EQUIPMENT_NAME, 
                                        G.NAME AS GROUP_NAME,
                                        RET.EXERCISE_ORDER,
                                        RET.EXERCISE_SUB_ORDER,
                                        RET.EXERCISE_REPEAT,
                                        RET.EXERCISE_LOAD,
                                        RET.OBSERVATIONS, 
                                        RET.ID,
                                        RET.TRAINING_ID,
                                        RET.MEASUREMENT_DATE,
                                        RET.REST_INTERVAL,
                                        RET.FIX_REQUEST,
                                        RET.EXERCISE_LOAD_PERCEPTION,
                                        RET.STATE,
                                        T.FICHE_ID

                                    FROM FICHE F 
                                        INNER JOIN TRAINING T ON ( F.ID = T.FICHE_ID )
                                        INNER JOIN REL_EXERCISE_TRAINING RET ON ( T.ID = RET.TRAINING_ID )
                                        LEFT JOIN EXERCISE EX ON ( EX.ID = RET.EXERCISE_ID )
                                        LEFT JOIN VW_EQUIPMENT EQ ON ( EQ.ID = RET.EQUIPMENT_ID )
                                        LEFT JOIN GROUP_MUSCLE G ON ( G.ID = EX.GROUP_MUSCLE_ID )
                                    WHERE F.ID = ?", ficheId);
            return vw;
        }
        

        #endregion

    }
}

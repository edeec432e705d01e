/*
 * Maps REL_EXERCISE_TRAINING rows, with repetitions and load kept as free text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [TableAttribute("REL_EXERCISE_TRAINING")]
    public class RelExerciseTraining
    {
        [ColumnAttribute("ID")]
        [KeyAttribute]
        public Int64 Id {get;set;}

        [ColumnAttribute("EXERCISE_REPEAT")]
        public String ExerciseRepeat {get;set;}

        [ColumnAttribute("EXERCISE_LOAD")]
        public String ExerciseLoad {get;set;}

        /// <summary>
        /// Stores a duration as a DateTime. RelExerciseTrainingQueries.Update adds the TimeSpan to
        /// DateTime.MinValue, so a 90-second rest is saved as DateTime.MinValue plus 1 minute 30
        /// seconds.
        /// </summary>
        [ColumnAttribute("REST_INTERVAL")]
        public DateTime? RestInterval {get;set;}

    }
}

/*
 * Schedules the next load-measurement date on an exercise-training relation, counting days from
 * today.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using System;

namespace Caldazo.Academy.Lib.Util
{
    public class RelExerciseTrainingUtil
    {
        #region metodos diversos

        public static void ScheduleMeasurementDate(RelExerciseTraining rel, int? daysAmount = null)
        {
            if (rel == null)
                throw new ArgumentNullException("rel");

            // agenda a verificacao de carga de treinamento.. (como se fosse uma aviso de manutencao..)
            if (!rel.ExerciseLoadPerception.HasValue)
            {
                // This runs only when no load perception is recorded yet. The day count comes from
                // daysAmount or the registry: 30 gives today's date at midnight plus 30 days. The
                // record is saved only if it already has an ID.
                var dayAmount = daysAmount ?? TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.MeasurementDaysForSchedule; // numero de dias
                TimeSpan days = TimeSpan.FromDays(dayAmount);
                DateTime nextDate = DateTime.Now.Date + days;
                rel.MeasurementDate = nextDate;
                if (rel.ID > 0)
                {
                    rel.Update();
                }
            }
        }

        #endregion
    }
}

using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using TalnoZa.Patterns;
using System;
using System.Linq;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class RelExerciseTrainingQueries
    {
        /// <summary>
        /// Sets repetitions, load and rest interval on each listed exercise-training row. An empty
        /// string or a null interval leaves that field as it is. Any failure is passed on to the
        /// caller, and nothing is saved.
        /// </summary>
        public static void Update(long[] ids, string repeat, string load, TimeSpan? resInterval)
        {
            var cx = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();

            var context = cx.Context;
            try
            {
                // ids.Any inside the Where is turned into an IN list over the given ids.
                context.RelExerciseTrainings.Where(ret => ids.Any(item => item == ret.Id))
                    .ForeachWithRetry(ret =>
                    {

                        // Only the empty string means "keep the old value". A null argument
                        // overwrites the column with null.
                        if (repeat != string.Empty)
                        {
                            ret.ExerciseRepeat = repeat;
                        }

                        if (load != string.Empty)
                        {
                            ret.ExerciseLoad = load;
                        }

                        if (resInterval != null)
                        {
                            // Stores a duration in a DateTime column by adding it to
                            // DateTime.MinValue; for example, 90 seconds becomes 0001-01-01
                            // 00:01:30.
                            ret.RestInterval = DateTime.MinValue + resInterval;
                        }

                        // The rows come from this same context and are already tracked, so Attach
                        // and Modified mark every column for update.
                        context.RelExerciseTrainings.Attach(ret);
                        context.Entry(ret).State = System.Data.Entity.EntityState.Modified;

                       });

                context.SaveChanges();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cx.Free();
            }
        }
    }

    
}

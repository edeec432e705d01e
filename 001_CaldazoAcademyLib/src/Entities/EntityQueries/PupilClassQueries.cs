/*
 * Summarises attendance rows in memory, with each PupilClassDataModel counted as one presence.
 * Both methods take the same flat list and compute, per group, the number of distinct pupil names,
 * the total presences and the average presences per distinct class date. One method groups by
 * class code and activity and the other by weekday, start time and class id, and each returns a
 * sorted list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class PupilClassQueries
    {        
        /// <summary>
        /// The key is the pair (Code, ActivityName), so two codes that share an activity stay
        /// separate. Pupils are counted by name, so two pupils with the same name count once.
        /// Average = rows / distinct ClassDate values: 12 rows over 4 dates gives 3. Each group has
        /// at least one row, so the divisor is never zero; a null ClassDate counts as one date. A
        /// null list throws.
        /// </summary>
        public static List<PupilClassActivityGroupedDataModel> GroupedPupilClassModelsByCodeAndActivity(List<PupilClassDataModel> lstPupilClass)
        {            
            /*Agrupa pela descricao
             para criar a descrição, faz uma concatenacao do codigo e da atividade, ex: 0007 - Cavalo*/
            var lstGrouped = lstPupilClass.GroupBy(pc => new { pc.Code, ActivityName = pc.ActivityName })
                                       .Select(p => new PupilClassActivityGroupedDataModel()
                                       {
                                           pcDesc = p.Key.Code + " - " + p.Key.ActivityName,
                                           DataList = p.ToList(),
                                           pcDiferentPersons = p.GroupBy(p1 => p1.PupName).Count(),
                                           pcTotalPresences = p.Count(),
                                           pcAveragePresencesByClass = p.Count().To<decimal>() / p.GroupBy(p1 => p1.ClassDate).Count().To<decimal>(),
                                           pcTotalClasses = p.GroupBy(p1 => p1.ClassDate).Count()
                                       }).ToList();
            // Ordering uses the text of pcDesc, so codes compare as strings and not as numbers.
            var lstGroupedOrdered = lstGrouped.OrderBy(p => p.pcDesc).ToList();

            return lstGroupedOrdered;            
        }

        /// <summary>
        /// The class id is part of the key, so two classes with the same day and start time produce
        /// separate entries that show the same pcDay and pcIniTime. The projection stays lazy until
        /// the ToList below.
        /// </summary>
        public static List<PupilClassWeeklyGroupedDataModel> GroupedPupilClassModelsByDayOfWeekAndTime(List<PupilClassDataModel> lstPupilClass)
        {                        
            //Agrupa pelo dia da semana e pelo horario inicial de cada turma/dia
            var lstGrouped = lstPupilClass.GroupBy(pc => new { pc.DayOfWeek, pc.IniTime, pc.PupilClassId})
                                       .Select(p => new PupilClassWeeklyGroupedDataModel()
                                       {
                                           pcDay = p.Key.DayOfWeek,
                                           pcIniTime = p.Key.IniTime,
                                           pcDiferentPersons = p.GroupBy(p1 => p1.PupName).Count(),
                                           pcTotalPresences = p.Count(),
                                           pcAveragePresencesByClass = p.Count().To<decimal>() / p.GroupBy(p1 => p1.ClassDate).Count().To<decimal>()                                           
                                       });
            // Nulls sort first for both the nullable day and the nullable start time. Ties keep
            // their grouping order because OrderBy is stable.
            var lstGroupedOrdered = lstGrouped.OrderBy(p => p.pcDay).ThenBy(p => p.pcIniTime).ToList();
            
            return lstGroupedOrdered;
        }

    }

    /// <summary>
    /// One attendance row: a pupil's name and id, the class id and code, its activity, weekday,
    /// start and end times, and the class date.
    /// </summary>
    public class PupilClassDataModel
    {
        public string PupName { get; set; }
        public long PerId { get; set; }
        public DateTime? IniTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string ActivityName { get; set; }
        public int? DayOfWeek { get; set; }
        public string Code { get; set; }
        public long PupilClassId { get; set; }
        public DateTime? ClassDate { get; set; }       
    }

    /// <summary>
    /// Result of grouping by code and activity. DataList keeps the group's source rows, and
    /// pcTotalClasses holds the number of distinct class dates.
    /// </summary>
    public class PupilClassActivityGroupedDataModel
    {
        public long pcClassId { get; set; }
        public string pcDesc { get; set; }        
        public List<PupilClassDataModel> DataList { get; set; }
        public int pcDiferentPersons { get; set; }
        public int pcTotalPresences { get; set; }
        public decimal pcAveragePresencesByClass { get; set; }
        public int pcTotalClasses { get; set; }
    }

    /// <summary>
    /// Result of grouping by weekday, start time and class. It has the same counts as the activity
    /// group but no row list and no class total.
    /// </summary>
    public class PupilClassWeeklyGroupedDataModel
    {                        
        public int? pcDay { get; set; }
        public DateTime? pcIniTime { get; set; }
        public int pcDiferentPersons { get; set; }
        public int pcTotalPresences { get; set; }
        public decimal pcAveragePresencesByClass { get; set; }                       
    }

    

}

/*
 * Counts the days on which pupils were let through the turnstile. The query loads granted tickets
 * in the date range and the person IDs of all pupils, then filters, groups and sorts in memory.
 * Each result row is one calendar day with its ticket count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class AccessTicketQueries
    {
        /// <summary>
        /// Granted entries of pupils from startDate to endDate (both included), one row per day
        /// with the number of entries that day.
        /// </summary>
        public static IEnumerable<AccessTicketModel> SelectTotalPupilAccessByDay(DateTime startDate, DateTime endDate)
        {
            // Copied to a local so the query compares against a plain value.
            int granted = Constants.TurnstileAccess.AccessGranted;
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities context = intelliContext.Context;

                // Both bounds compare full DateTime values, so an endDate at midnight keeps only
                // that day's tickets stamped exactly at midnight.
                var tickets = context.AccessTickets
                    .Where(t => t.TicketDate >= startDate && t.TicketDate <= endDate && t.TicketSituation == granted)
                    .Select(t => new { t.TicketDate, t.PersonId })
                    .ToListWithRetry();
                // Pupils with no PersonId are dropped. The HashSet removes duplicate IDs and makes
                // each Contains check cheap.
                var pupilPersons = new HashSet<long>(context.Pupils
                    .Where(p => p.PersonId != null)
                    .Select(p => p.PersonId.Value)
                    .ToListWithRetry());

                // Days with no matching ticket produce no row. Two tickets at 08:00 and 19:30 on
                // one day give a single row with Count 2.
                return tickets
                    .Where(t => pupilPersons.Contains(t.PersonId))
                    .GroupBy(t => t.TicketDate.Date)
                    .OrderBy(g => g.Key)
                    .Select(g => new AccessTicketModel { Date = g.Key, Count = g.Count() })
                    .ToList();
            }
        }
    }

    public class AccessTicketModel
    {
        public DateTime Date { get; set; }
        /// <summary>
        /// Holds a whole-number count even though the type is double.
        /// </summary>
        public double Count { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public partial class HistoryPupilSummaryQueries
    {
        /// <summary>
        /// The pupils per status at the end of each month from initialDate to finalDate: the last
        /// daily summary of each month, its quantities summed per status. StrStatus is the status
        /// name.
        /// </summary>
        public static IEnumerable<SelectPupilsByFinishMonthModel> SelectPupilsByFinishMonth(DateTime initialDate, DateTime finalDate)
        {
            short daily = Util.Constants.HistoryPupilMode.Daily;
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities context = intelliContext.Context;

                var histories = context.HistoryPupils
                    .Where(h => h.HistoryPupilMode == daily && h.HistoryPupilDate >= initialDate && h.HistoryPupilDate <= finalDate)
                    .Select(h => new { h.Id, h.HistoryPupilDate })
                    .ToListWithRetry();
                // The month's last snapshot stands for the month.
                var monthEnds = histories
                    .GroupBy(h => new { h.HistoryPupilDate.Year, h.HistoryPupilDate.Month })
                    .Select(g => g.OrderBy(h => h.HistoryPupilDate).Last())
                    .ToDictionary(h => h.Id, h => h.HistoryPupilDate);
                var ids = monthEnds.Keys.ToList();
                var summaries = context.HistoryPupilSummaries
                    .Where(s => ids.Contains(s.HistoryPupilId))
                    .Select(s => new { s.HistoryPupilId, s.Status, s.Quantity })
                    .ToListWithRetry();

                return summaries
                    .GroupBy(s => new { s.HistoryPupilId, s.Status })
                    .Select(g => new SelectPupilsByFinishMonthModel
                    {
                        Date = monthEnds[g.Key.HistoryPupilId],
                        Status = g.Key.Status,
                        Quantity = g.Sum(s => s.Quantity),
                        StrStatus = ((EnumsUtil.EnumPupilStatus)g.Key.Status).GetDescription()
                    })
                    .OrderBy(m => m.Date)
                    .ToList();
            }
        }
    }
}

/*
 * Builds pupil summaries: it converts raw data rows, counts pupils by status pair, classifies each
 * pupil's enrollment movement in a month from status history, and groups history lines by status.
 * Database work runs inside a context from AllThingsManager that is disposed when the method
 * returns. EnrollStatus classification reads the whole history up to the given date and decides
 * per pupil in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.Entities.EntityModels;
using Caldazo.Academy.Lib.Util;
using System.Data;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class PupilQueries
    {
        #region Queries Account

        /// <summary>
        /// Each DataRow must have the columns status, sub_status, quantity, row_type and
        /// history_pupil_date; the DataRow indexer throws when a column name is absent.
        /// </summary>
        public static List<SummaryModel> ConvertToSummaryModel(List<DataRow> lstDataRow)
        {
            var s = lstDataRow.Select(c => new SummaryModel()
            {
                Status = c["status"].To<int?>(),
                SubStatus = c["sub_status"].To<int?>(),
                Quantity = c["quantity"].To<int>(),
                RowType = c["row_type"].To<int>(),
                HistoryPupilDate = c["history_pupil_date"].To<DateTime>()
            }).ToList();
            return s;
        }

        #endregion

        #region queries EnrollStatus

        /// <summary>
        /// Returns a list of an anonymous type typed as object, so callers can read Status,
        /// SubStatus and Total only through reflection or dynamic.
        /// </summary>
        public static object SelectToSummary()
        {
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities Context = intelliContext.Context;

                // Grouping and counting run in the database; each distinct Status and SubStatus
                // pair yields one row.
                var stats = Context.Pupils.GroupBy(p => new { p.Status, p.SubStatus })
                    .Select(g => new
                    {
                        g.Key.Status,
                        g.Key.SubStatus,
                        Total = g.Count()
                    })
                    .ToListWithRetry();

                return stats;
            }
        }

        /// <summary>
        /// The pupils' flow in the month of date, up to date, from their status history: new
        /// (first active status in the month), returned (active again after being inactive
        /// before the month), cancelled (inactive now after being active) and regular (active
        /// before and now). ActionDate is the date of the pupil's last status change.
        /// </summary>
        internal static List<SelectPupilEnrollStatusModel> SelectPupilEnrollStatus(DateTime date)
        {
            // Only the year and month of date are used here. Rows before this day count as before
            // the month.
            var monthStart = new DateTime(date.Year, date.Month, 1);
            // Every status except Off and Prospect counts as active, including null.
            Func<int?, bool> active = status => status != (int)EnumsUtil.EnumPupilStatus.Off && status != (int)EnumsUtil.EnumPupilStatus.Prospect;
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities Context = intelliContext.Context;

                // Ordering by Id makes Last() in each group the row with the highest Id, not
                // necessarily the latest StatusDate.
                var history = Context.PupilStatusHistories
                    .Where(h => h.StatusDate <= date)
                    .OrderBy(h => h.Id)
                    .Select(h => new { h.PupilId, h.StatusDate, h.Status })
                    .ToListWithRetry();

                var result = new List<SelectPupilEnrollStatusModel>();
                foreach (var pupil in history.GroupBy(h => h.PupilId))
                {
                    // Empty when the pupil's first history row is inside the month.
                    var before = pupil.Where(h => h.StatusDate < monthStart).ToList();
                    var last = pupil.Last();
                    // Only the last row before the month decides whether the pupil was active
                    // going into it.
                    bool activeBefore = before.Any() && active(before.Last().Status);
                    EnumsUtil.EnumPupilEnrollStatus action;
                    if (active(last.Status))
                    {
                        if (activeBefore)
                            action = EnumsUtil.EnumPupilEnrollStatus.Normal;
                        else if (before.Any(h => active(h.Status)))
                            action = EnumsUtil.EnumPupilEnrollStatus.Returned;
                        else
                            action = EnumsUtil.EnumPupilEnrollStatus.FirstEnrolled;
                    }
                    else if (activeBefore || pupil.Any(h => h.StatusDate >= monthStart && active(h.Status)))
                    {
                        action = EnumsUtil.EnumPupilEnrollStatus.Canceled;
                    }
                    else
                    {
                        // Pupils inactive throughout (such as prospects who never enrolled) are
                        // left out of the result.
                        continue;
                    }

                    result.Add(new SelectPupilEnrollStatusModel
                    {
                        PupilId = pupil.Key,
                        Action = (short)action,
                        ActionDate = last.StatusDate ?? date
                    });
                }
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Makes one triplet per StatusDescription and Status pair, with the line count and a list
        /// of sub-status descriptions.
        /// </summary>
        public static List<Triplet<string, int, List<string>>> GetGroupedResume(List<StatusHistoryModel> pupilStatusHistoryLines)
        {
            var entities = pupilStatusHistoryLines
                .GroupBy(pshl => new { pshl.StatusDescription, pshl.Status })
                .Select(g =>

                    new Triplet<string, int, List<string>>(
                        g.Key.StatusDescription,
                        g.Count(),
                        (pupilStatusHistoryLines).Where(p => p.Status == g.Key.Status).Select(p => p.SubStatusDescription).ToList()
                    )

                );


            var model = entities.ToList();
            return model;
        }
    }
}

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
        /// Throws if any row lacks one of the five columns. Quantity, row type and date cannot be
        /// null in the result, but status and sub-status can.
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
        /// Counts every pupil by status and sub-status pair in the database. The result is a list
        /// of anonymous objects, so callers can reach the fields only through reflection or
        /// dynamic.
        /// </summary>
        public static object SelectToSummary()
        {
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities Context = intelliContext.Context;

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

        #endregion

        /// <summary>
        /// Returns one triplet per status description and status: the description, the line count,
        /// and the sub-status descriptions.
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

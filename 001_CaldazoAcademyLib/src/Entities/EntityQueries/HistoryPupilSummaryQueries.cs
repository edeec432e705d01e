/*
 * Totals pupil counts per date from the pupil history summary over an inclusive date range,
 * keeping only rows whose status is Normal. SelectAllByDateInterval groups and sums in the
 * database, giving one active-pupil row per date. SelectActivePupilsSituationsByFinishMonth
 * filters in SQL, then labels each row's payment situation through GetPupilSituation in memory
 * before grouping by date and situation. Each method opens and disposes its own context, so
 * neither depends on state from the other.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class HistoryPupilSummaryQueries
    {
        public static List<SelectPupilsByFinishMonthModel> SelectAllByDateInterval(DateTime initialDate, DateTime finalDate)
        {
            var result = new List<SelectPupilsByFinishMonthModel>();

            using (AcademyModelContainer context = new AcademyModelContainer())
            {
                // Both bounds are inclusive, and the projection before grouping keeps the SQL to
                // two columns; grouping and Sum run in the database, so two rows on one date with
                // 3 and 4 pupils come back as one row with Quantity 7.
                var queryResult = (from a in context.AcademyHistoryPupilsSummary
                                   where a.HistoryPupilDate >= initialDate &&
                                         a.HistoryPupilDate <= finalDate &&
                                         a.HistoryPupilStatus == (short)PupilStatus.Normal
                                   select new { a.HistoryPupilDate, a.QuantityPupil } into r
                                   group r by r.HistoryPupilDate into g
                                   select new { HistoryPupilDate = g.Key, Quantity = g.Sum(item => item.QuantityPupil) }
                                  );

                // Enumerating here executes the query, which must happen before the using block
                // disposes the context.
                foreach (var item in queryResult)
                {
                    // Status and label are constants because the filter already admits only Normal
                    // rows.
                    SelectPupilsByFinishMonthModel model = new SelectPupilsByFinishMonthModel
                    {
                        Quantity = item.Quantity,
                        Status = (short)PupilStatus.Normal,
                        Date = item.HistoryPupilDate,
                        StrStatus = "Alunos Ativos"
                    };

                    result.Add(model);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a payment situation code to its display label; any code other than the three listed
        /// sub-statuses, including unknown values, falls through to the no-plan label.
        /// </summary>
        static string GetPupilSituation(short paymentSituation)
        {
            switch ((EnumsUtil.EnumPupilSubStatus)paymentSituation)
            {
                case EnumsUtil.EnumPupilSubStatus.Adimplente:
                    {
                        return "Alunos Ativos Adimplentes";
                    }
                case EnumsUtil.EnumPupilSubStatus.Inadimplente:
                    {
                        return "Alunos Ativos Inadimplentes";
                    }
                case EnumsUtil.EnumPupilSubStatus.LooseClass:
                    {
                        return "Alunos Ativos de Aulas Avulsas";
                    }
                default:
                    {
                        return "Alunos Sem Plano";
                    }
            }

        }

        public static List<SelectPupilsByFinishMonthModel> SelectActivePupilsSituationsByFinishMonth(DateTime initialDate, DateTime finalDate)
        {
            var result = new List<SelectPupilsByFinishMonthModel>();

            using (AcademyModelContainer context = new AcademyModelContainer())
            {
                // AsEnumerable moves the rest of the pipeline into memory so GetPupilSituation can
                // run, since LINQ to Entities cannot translate a call to it; the where filter
                // still executes in SQL.
                var queryResult = (from a in context.AcademyHistoryPupilsSummary
                                   where a.HistoryPupilDate >= initialDate &&
                                         a.HistoryPupilDate <= finalDate &&
                                         a.HistoryPupilStatus == (short)PupilStatus.Normal
                                   select new { a.HistoryPupilDate, a.PaymentSituation, a.QuantityPupil })
                                  .AsEnumerable()
                                  .Select(r => new SelectPupilsByFinishMonthModel
                                   {
                                       Date = r.HistoryPupilDate,
                                       Status = r.PaymentSituation,
                                       StrStatus = GetPupilSituation(r.PaymentSituation),
                                       Quantity = r.QuantityPupil
                                   })
                                  .GroupBy(r => new { r.Date, r.Status, r.StrStatus })
                                  .Select(g => new SelectPupilsByFinishMonthModel
                                   {
                                       Date = g.Key.Date,
                                       Status = g.Key.Status,
                                       StrStatus = g.Key.StrStatus,
                                       Quantity = g.Sum(x => x.Quantity)
                                   });

                // ToList forces execution while the context is still open.
                result = queryResult.ToList();
            }

            return result;
        }
    }
}

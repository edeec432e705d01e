/*
 * Lists the enrollment status recorded for each pupil on history entries dated within a range.
 * Each relation row is joined to its history row for the date, and the result is read into a list.
 * Any exception makes the method return null, so callers must check for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class RelHistoryPupilQueries
    {
        public static IEnumerable<RelHistoryPupilModel> Select(DateTime startDate, DateTime endDate)
        {
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                try
                {
                    AcademyEntities Context = intelliContext.Context;

                    // The inner join drops relation rows with no matching history row. Both range
                    // bounds are inclusive.
                    var entities = from rhp in Context.RelHistoryPupils
                        join hp in Context.HistoryPupils on rhp.HistoryPupilId equals hp.Id
                        where hp.HistoryPupilDate >= startDate && hp.HistoryPupilDate <= endDate
                        select new RelHistoryPupilModel()
                        {
                            PupilId = rhp.PupilId,
                            Date = hp.HistoryPupilDate,
                            EnrollStatus = rhp.EnrollStatus
                        };
                    
                    var model = entities.ToListWithRetry();

                    return model;
                }
                catch (Exception)
                {
                }

                // Reached only when the query throws; the exception itself is discarded.
                return null;
            }
        }
    }

    public class RelHistoryPupilModel
    {
        public long PupilId { get; set; }
        public DateTime Date { get; set; }
        public short EnrollStatus { get; set; }
        /// <summary>
        /// The query does not set this property, so it stays null unless a caller fills it.
        /// </summary>
        public string EnrollStatusDescription { get; set; }
    }
}

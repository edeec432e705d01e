/*
 * Holds one aggregated result row: a date, a status code with its display label, and the summed
 * pupil count.
 */
using System;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Infrastructure;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class SelectPupilsByFinishMonthModel
    {
        public int Quantity { get; set; }
        public short Status { get; set; }
        public DateTime Date { get; set; }
        public string StrStatus { get; set; }
    }
}

/*
 * Holds one row of a sales dashboard query: creation date, product, amount, activity, employee and
 * a period description typed as object.
 */
using System;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class SalesDashboardModel
    {
        public DateTime CreateDate { get; set; }
        public string ProductDescription { get; set; }
        public double Amount { get; set; }
        public string ActivityName { get; set; }
        public string EmployeeName { get; set; }
        public object PeriodDescription { get; set; }
    }
}

/*
 * Flat result row for a query of payments by activity and month, with deal and person ids, pay and
 * create dates, product, name, amount, payment method, activity, an int Paid value, status and an
 * average.
 */
using System;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class SelectByActivityAndMonthModel
    {
        public Int64 DealId { get; set; }
        public Int64 PersonId { get; set; }
        public DateTime PayDate { get; set; }
        public string ProductDescription { get; set; }
        public string Name { get; set; }
        public double Amount { get; set; }
        public string PaymentMethodName { get; set; }
        public string ActivityName { get; set; }
        public int Paid { get; set; }
        public string Status { get; set; }
        public DateTime CreateDate { get; set; }
        public double Average { get; set; }
    }
}

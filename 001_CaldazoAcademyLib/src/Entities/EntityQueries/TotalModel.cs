/*
 * Holds totals for a pay date: a single amount, separate expense and income amounts, a list of
 * amounts and a status text.
 */
using System;
using System.Collections.Generic;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class TotalModel
    {
        public DateTime PayDate { get; set; }
        public double Amount { get; set; }
        public double AmountExpense { get; set; }
        public double AmountIncome { get; set; }
        public List<double> Amounts { get; set; }
        public string Status { get; set; }
       
    }
}

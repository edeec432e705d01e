using System;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class ExpenseQueries
    {   
    }

    /// <summary>
    /// One expense row for a deal and a person, with its payment data.
    /// </summary>
    public class ExpenseModel
    { 
        public long DealId { get; set; }
        public long PersonId { get; set; }
        public DateTime PayDate { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Stored as a double, not a decimal.
        /// </summary>
        public double Amount { get; set; }
        public string PaymentMethodName { get; set; }
        public int Paid { get; set; }
        public string Status { get; set; }
    }
}

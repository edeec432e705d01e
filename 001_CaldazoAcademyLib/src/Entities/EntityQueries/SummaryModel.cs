/*
 * Holds one converted summary row, with status counts tied to a history date.
 */
using System;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class SummaryModel
    {
        public int? Status { get; set; }
        public int? SubStatus { get; set; }
        /// <summary>
        /// Filled from history_pupil_date through To&lt;DateTime&gt;() in ConvertToSummaryModel.
        /// </summary>
        public DateTime HistoryPupilDate { get; set; } 
        
        public int Quantity { get; set; }
        public int RowType { get; set; }
    }
}

using System;
using System.Data;
using Caldazo.Academy.Lib.DataObjects;
using RazorEngine;

namespace ElleFen.Finances
{
    /// <summary>
    /// The system log entries of a period as an HTML table (template LogHistoryReportData), for
    /// the report templates: the log history report (015) and the cash flow report. Creating one
    /// before a report runs also loads this assembly, so the template compiler sees it.
    /// </summary>
    public class LogHistoryReport
    {
        /// <summary>
        /// personId 0 means every person; nature -1 every kind of log entry.
        /// </summary>
        public string RenderTable(DateTime startDate, DateTime endDate, long personId, int nature)
        {
            DataTable table = LogHistory.LogHistoryReport(startDate, endDate, personId, nature).Tables[0];
            return Engine.Razor.RunCompile(ReportsContainer.LogHistoryReportData, "LogHistoryReportData", typeof(DataTable), table);
        }
    }
}

using System;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Util
{
    /// <summary>
    /// Texts of the body-building reports: dates, the delay between a scheduled measurement and
    /// the day it was done, and the load perception scale.
    /// </summary>
    public static class ReportTextExtensions
    {
        public static string DateInText(this DateTime date)
        {
            return date == DateTime.MinValue ? "-" : date.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Days from the scheduled date to the measured date: late, early or on the day.
        /// </summary>
        public static string DaysIntervalInText(this DateTime scheduledDate, DateTime measuredDate)
        {
            if (scheduledDate == DateTime.MinValue)
                return "-";

            int days = (measuredDate.Date - scheduledDate.Date).Days;
            if (days > 0)
                return days == 1 ? "1 dia de atraso" : days + " dias de atraso";
            if (days < 0)
                return days == -1 ? "1 dia adiantado" : -days + " dias adiantado";
            return "No dia";
        }

        public static string LoadPerceptionText(this int loadPerception)
        {
            return Constants.LoadPerceptionConst.GetNameByValue(loadPerception);
        }
    }
}

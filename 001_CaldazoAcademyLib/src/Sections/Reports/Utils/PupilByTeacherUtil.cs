/*
 * Builds an HTML fragment that counts pupils per teacher and activity from the first table of the
 * DataSet, first for internal employees and then, when any rows match, for personal external
 * trainers. Each query groups rows by their (teacher, activity) pair and counts them, so three
 * source rows for one teacher in one activity become one row with total 3. An activity header is
 * written whenever a group's activity differs from the previous group's. GroupBy keeps
 * first-appearance order, so an activity split across the source rows gets its header more than
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Caldazo.Academy.Lib.Sections.Reports.RazorUtils;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Sections.Reports.Utils
{
    public class PupilByTeacherUtil
    {
        public static string MakeTotalsRows(DataSet pupilByTeachersReport)
        {
            StringBuilder reportTable = new StringBuilder();
            reportTable.Append(ReportStyle.OpenTable());
            List<DataRow> rowList = pupilByTeachersReport.Tables[0].Rows.Cast<DataRow>().ToList();
            short typeOfWorker = Constants.EmployeeType.Internal;

            // Anonymous types compare by value, so grouping on the whole projected object merges
            // every row with the same teacher and activity, and Count() gives that pair's pupil
            // rows.
            var query = (from row in rowList where row["employee_type"].To<short>() == typeOfWorker select new { TeacherName = row["teachername"], ActivityName = row["activity_name"] }).GroupBy(row => { return row; }).Select(g => new { g.Key.TeacherName, g.Key.ActivityName, Total = g.Count() });

            // Starts empty so the first group normally triggers an activity header.
            string currentActivity = string.Empty;
            int totalGeral = 0;

            // Same grouping as the internal query, but filtered on the PersonalExternal type.
            var query2 = (from row in pupilByTeachersReport.Tables[0].Rows.Cast<DataRow>() where Constants.EmployeeType.PersonalExternal.Equals(row["employee_type"]) select new { TeacherName = row["teachername"], ActivityName = row["activity_name"] }).GroupBy(row => { return row; }).Select(g => new { g.Key.TeacherName, g.Key.ActivityName, Total = g.Count() });

            int totalGeral2 = 0;

            // Professores internos
            foreach (var row in query)
            {
                if (!currentActivity.Equals(row.ActivityName))
                {
                    reportTable.Append(string.Format(@"
                        <tr><td class='silver_cell' colspan='2' style='font-weight:bold' >{0}</td></tr>", row.ActivityName));
                    reportTable.Append(string.Format("<tr><td class='silver_cell'>Professor</td><td class='silver_cell' style='width:200px;'>Quantidade de alunos</td></tr>"));
                }
                reportTable.Append(string.Format("<tr><td class='commom_cell' style='text-align:left'>{0}</td><td class='commom_cell'>{1}</td></tr>", row.TeacherName, row.Total));
                currentActivity = row.ActivityName.ToString();
                totalGeral += row.Total;
            }

            // Count() runs the deferred query once here, and the foreach below runs it again. With
            // no external groups, the internal list and its grand total share one table.
            if (query2.Count() == 0)
            {
                reportTable.Append(string.Format("<tr><td class='silver_cell' style='text-align:left'>Total geral</td><td class='silver_cell'>{0}</td></tr>", totalGeral));
            }
            else
            {
                // Treinadores pessoais
                currentActivity = string.Empty;
                // The internal subtotal closes the first table before the external trainers get a
                // table of their own.
                reportTable.Append(string.Format("<tr><td class='silver_cell' style='text-align:left'>Total de alunos de Professores Internos</td><td class='silver_cell'>{0}</td></tr>", totalGeral));
                reportTable.Append(ReportStyle.CloseTable(false));
                reportTable.Append("<br>");
                reportTable.Append(ReportStyle.OpenTable());
                reportTable.Append(string.Format(@"<tr><td colspan=2 class='silver_cell' style='font-weight:bold' >Treinadores Particulares</td></tr>"));

                // currentActivity was reset above, so the first external group gets its own header
                // even if it matches the last internal activity.
                foreach (var row in query2)
                {
                    if (!currentActivity.Equals(row.ActivityName))
                    {
                        reportTable.Append(string.Format(@"
                        <tr><td class='silver_cell' colspan='2' style='font-weight:bold' >{0}</td></tr>", row.ActivityName));
                        reportTable.Append(string.Format("<tr><td class='silver_cell'>Professor</td><td class='silver_cell' style='width:200px;'>Quantidade de alunos</td></tr>"));
                    }
                    reportTable.Append(string.Format("<tr><td class='commom_cell' style='text-align:left'>{0}</td><td class='commom_cell'>{1}</td></tr>", row.TeacherName, row.Total));

                    currentActivity = row.ActivityName.ToString();
                    totalGeral2 += row.Total;
                }

                reportTable.Append(string.Format("<tr><td class='silver_cell' style='text-align:left'>Total de alunos de Treinadores Particulares</td><td class='silver_cell'>{0}</td></tr>", totalGeral2));
                reportTable.Append(ReportStyle.CloseTable(false));
                reportTable.Append("<br>");
                reportTable.Append(ReportStyle.OpenTable());
                // A third table holds the combined count; for example, 12 internal plus 5 external
                // shows 17.
                reportTable.Append(string.Format("<tr><td class='silver_cell' style='text-align:left'>Total geral de alunos</td><td class='silver_cell'  style='width:200px;'>{0}</td></tr>", (totalGeral + totalGeral2)));
            }
            // Closes whichever table is still open: the only table when there are no external
            // groups, or the combined-total table.
            reportTable.Append(ReportStyle.CloseTable(false));

            return reportTable.ToString();
        }
    }
}

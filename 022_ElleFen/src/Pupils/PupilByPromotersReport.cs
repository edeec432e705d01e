/*
 * Builds HTML tables that count the rows of the first DataTable per promoter, split by employee
 * type. Rows of the internal type go into the first table. If any personal-external rows exist, a
 * second table lists those promoters and a third shows the combined total. Otherwise the first
 * table ends with a general total. Rows of any other type are not counted.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Caldazo.Academy.Lib.Reports;
using Bridevan.Biblioteca.DatabaseLib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Reports.RazorUtils;
using System.Data.SqlClient;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;

namespace ElleFen.Pupils
{
    public class PupilByPromotersReport
    {
        /// <summary>
        /// Expects Tables[0] to have employee_type and promoter_name columns. Each row counts as
        /// one pupil.
        /// </summary>
        public static string MakeTotalsRows(DataSet pupilByTeachersReport)
        {
            StringBuilder html = new StringBuilder();

            html.Append(ReportStyle.OpenTable());

            // Rows with the same promoter_name merge into one group, and groups keep the order in
            // which each name first appears. The query runs only when the loop below enumerates
            // it.
            var sumOld = from row in pupilByTeachersReport.Tables[0].Rows.Cast<DataRow>()
                         where Constants.EmployeeType.Internal.Equals(row["employee_type"])
                         group row by new { TeacherName = row["promoter_name"] } into g
                         select new { g.Key.TeacherName, Total = g.Count() };

            var totalStudentsInternal = 0;

            // The query is deferred, so Count() at the check and the later foreach each enumerate
            // the rows again.
            var query2 = from row in pupilByTeachersReport.Tables[0].Rows.Cast<DataRow>()
                         where Constants.EmployeeType.PersonalExternal.Equals(row["employee_type"])
                         group row by new { TeacherName = row["promoter_name"] } into g
                         select new { g.Key.TeacherName, Total = g.Count() };

            var totalPersonalTrainersStudents = 0;

            foreach (var p in sumOld)
            {
                html.Append(
                    $"<tr><td class='commom_cell' style='text-align:left'>{p.TeacherName}</td><td class='commom_cell'>{p.Total}</td></tr>"
                );

                totalStudentsInternal += p.Total;
            }

            // With no external rows, the internal sum is the grand total. For example, 3 rows for
            // A and 2 for B print A 3, B 2 and a total of 5.
            if (query2.Count() == 0)
            {
                html.Append(
                   $"<tr><td class='silver_cell' style='text-align:left'>Total geral</td><td class='silver_cell'>{totalStudentsInternal}</td></tr>");
            }
            else
            {
                html.Append(
                   $"<tr><td class='silver_cell' style='text-align:left'>Total de alunos de Professores Internos</td><td class='silver_cell'>{totalStudentsInternal}</td></tr>");

                // Closing and reopening the table separates the sections with a line break. The
                // CloseTable at the end closes whichever table is still open.
                html.Append(ReportStyle.CloseTable(false));
                html.Append("<br>");
                html.Append(ReportStyle.OpenTable());

                html.Append(
                   "<tr><td colspan=2 class='silver_cell' style='font-weight:bold' >Treinadores Particulares</td></tr>"
                );

                foreach (var p2 in query2)
                {
                    html.Append(
                        $"<tr><td class='commom_cell' style='text-align:left'>{p2.TeacherName}</td><td class='commom_cell'>{p2.Total}</td></tr>"
                    );

                    totalPersonalTrainersStudents += p2.Total;
                }

                html.Append(
                   $"<tr><td class='silver_cell' style='text-align:left'>Total de alunos de Treinadores Particulares</td><td class='silver_cell'>{totalPersonalTrainersStudents}</td></tr>");

                html.Append(ReportStyle.CloseTable(false));
                html.Append("<br>");
                html.Append(ReportStyle.OpenTable());

                // Sums both groups. For example, 5 internal and 4 external pupils give 9.
                html.Append(
                   $"<tr><td class='silver_cell' style='text-align:left'>Total geral de alunos</td><td class='silver_cell'  style='width:200px;'>{(totalStudentsInternal + totalPersonalTrainersStudents)}</td></tr>");
            }

            html.Append(ReportStyle.CloseTable(false));

            return html.ToString();
        }
    }
}

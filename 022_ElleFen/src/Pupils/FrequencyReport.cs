/*
 * Builds an HTML table that charts frequency counts as horizontal bars and returns it as a string.
 * It first loads the rows from Frequency.SelectFrequencyReport. A first pass finds the largest
 * count, which is needed to scale the bars. A second pass adds one three-cell row per data row: a
 * label, a green bar sized against the maximum, and the count itself. A closing row shows the sum
 * of all counts, and the Table control is then rendered into a StringBuilder.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebChartsLib.Html;

namespace ElleFen.Pupils
{
    public class FrequencyReport
    {
        /// <summary>
        /// A value of -1 in any date or person argument leaves that part out of each row's label;
        /// any other value, such as -2 or a concrete year, adds it. All arguments are also passed
        /// unchanged to the query.
        /// </summary>
        public static string MakeTableReport(long employeeId, long pupilId, int year, int month, int day, int hour, int frequencyMode)
        {
            Table tbChart = new Table();
            tbChart.Style.Add("width", "100%");
            tbChart.CssClass = "commom_table";
            tbChart.CellSpacing = 0;

            //Frequency Report
            DataSet ds = Frequency.SelectFrequencyReport(employeeId, pupilId, year, month, day, hour, frequencyMode);

            // This is a decimal so that the later division keeps its fraction. It stays 0 when
            // there are no rows or every count is zero.
            decimal frequencyMaxCount = 0;

            foreach (DataRow drFrequency in ds.Tables[0].Rows)
            {
                if ((decimal)Convert.ToInt32(drFrequency["frequency_count"]) > frequencyMaxCount)
                {
                    frequencyMaxCount = (decimal)Convert.ToInt32(drFrequency["frequency_count"]);
                }
            }
           
            TableRow newTableRow = null;
            TableCell newTableCell = null;
            string text = String.Empty;
            // The running sum of every row's count, written into the Total row after the loop.
            int totalFreq = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                totalFreq += Convert.ToInt32(dr["frequency_count"]);
                text = String.Empty;
                // Label parts are appended in the order year, month, day, hour. The "/" before
                // month is added only when year is shown, and the "/" before day only when month
                // is shown.
                if (year != -1) //MODO XXXX
                {
                    text += "<span style='font-size: 0.7em' >" + dr["f_Year"].ToString() + "</span>";
                }
                if (month != -1) //MODO XX
                {
                    text += "<span style='font-size: 0.7em' >" + (year != -1 ? "/" : "") + String.Format("{0:D2}", StringUtil.BreakString(Constants.MonthsConst.GetNameByValue(Convert.ToInt16(dr["f_Month"])), 3, false, false)) + "</span>";
                }
                if (day != -1) //MODO XX
                {
                    text += "<span style='font-size: 0.7em' >" + (month != -1 ? "/" : "") + String.Format("{0:D2}", Convert.ToInt16(dr["f_Day"])) + "</span>";
                }
                if (hour != -1)
                {
                    // The hour is padded to two digits with an "hs" suffix, so 8 shows as "08hs".
                    text += "<span style='font-size: 0.7em' > " + String.Format("{0:D2}", Convert.ToInt16(dr["f_hour"])) + "hs</span>";
                }

                // Employee and pupil names pass through BreakString with 25, and the pupil name is
                // wrapped in parentheses. Each is separated by non-breaking spaces only when
                // earlier label text exists.
                if (employeeId != -1)
                {
                    if (text != String.Empty)
                    {
                        text += "&nbsp; &nbsp;";
                    }
                    text += "<span style='font-size: 0.7em' >" + StringUtil.BreakString(dr["employee_name"].ToString(), 25, true, true) + " </span>";
                }

                if (pupilId != -1)
                {
                    if (text != String.Empty)
                    {
                        text += "&nbsp; &nbsp;";
                    }
                    text += "<span style='font-size: 0.7em' > ( " + StringUtil.BreakString(dr["pupil_name"].ToString(), 25, true, true) + " ) </span>";
                }

                //create a new row
                newTableRow = new TableRow();
                // The row is added before its cells are filled. Each data row ends up with three
                // cells: label, bar and count.
                tbChart.Rows.Add(newTableRow);

                newTableCell = new TableCell();
                newTableCell.CssClass = "commom_cell";
                newTableCell.Style.Add("text-align", "left");
                newTableCell.BackColor = Color.White;
                newTableCell.HorizontalAlign = HorizontalAlign.Left;
                newTableCell.Text = "&nbsp;&nbsp;&nbsp;" + text + "&nbsp;&nbsp;&nbsp;";
                newTableRow.Cells.Add(newTableCell);


                #region Column #2, the "bar+number" table

                // The bar width is the row's share of the maximum, scaled to 90%. For example, a
                // count of 30 against a maximum of 60 gives 45%. The largest row gets 90%, unless
                // every count is zero, in which case every bar is 0%.
                decimal bar_pct_width = frequencyMaxCount == 0 ? 0 : Convert.ToDecimal(dr["frequency_count"]) / frequencyMaxCount * 90;

                newTableCell = new TableCell();
                newTableCell.CssClass = "commom_cell";
                newTableCell.Style.Add("text-align", "left");
                newTableCell.Style.Add("width", "400px");
                newTableCell.BackColor = Color.White;
                newTableCell.HorizontalAlign = HorizontalAlign.Left;

                // The bar is a nested table whose width percentage comes from Convert.ToInt32 on
                // the decimal, which rounds to nearest with ties to even, so 44.5 becomes 44 and
                // 45.5 becomes 46.
                newTableCell.Text = 
                    "<table width='" + Convert.ToInt32(bar_pct_width).ToString() + "%" 
                    + "' height='7' border=0 cellpadding=0 cellspacing=0 bordercolor=#000000 bgcolor=#00CC33>"
                    + "<tr><td></td></tr></table>";

                newTableRow.Cells.Add(newTableCell);

                #endregion


                #region Column #3

                newTableCell = new TableCell();
                newTableCell.CssClass = "commom_cell";
                newTableCell.Style.Add("width", "100px");
                newTableCell.BackColor = Color.White;
                newTableCell.HorizontalAlign = HorizontalAlign.Right;

                // The count is converted to double and formatted with the current culture.
                newTableCell.Text = Convert.ToDouble(dr["frequency_count"]).ToString();

                newTableRow.Cells.Add(newTableCell);

                #endregion
            }

            #region Column #1, total row

            // The total row keeps the three-column layout: an empty first cell, "Total" under the
            // bar column and the summed count last, all on AliceBlue.
            newTableRow = new TableRow();
            tbChart.Rows.Add(newTableRow);

            newTableCell = new TableCell();
            newTableCell.BackColor = Color.AliceBlue;
            newTableCell.HorizontalAlign = HorizontalAlign.Left;

            newTableRow.Cells.Add(newTableCell);


            newTableCell = new TableCell();
            newTableCell.BackColor = Color.AliceBlue;
            newTableCell.Text = "Total";
            newTableCell.HorizontalAlign = HorizontalAlign.Left;

            newTableRow.Cells.Add(newTableCell);



            #endregion

            #region Column #3

            newTableCell = new TableCell();
            newTableCell.BackColor = Color.AliceBlue;
            newTableCell.HorizontalAlign = HorizontalAlign.Center;

            newTableCell.Text = totalFreq.ToString();

            newTableRow.Cells.Add(newTableCell);

            #endregion

            //create the final text
            StringBuilder final = new StringBuilder();
            // The StringWriter writes into the StringBuilder with the invariant culture as its
            // format provider. RenderControl emits the whole table, including the total row, so
            // the table must be complete before this step.
            HtmlTextWriter writer = new HtmlTextWriter(new StringWriter(final, System.Globalization.CultureInfo.InvariantCulture));
            tbChart.RenderControl(writer);

            return final.ToString();
        }
    }
}

/*
 * Renders a horizontal bar chart of sent-mail counts as an HTML string. MakeTableReport fetches
 * rows through SelectMailReport and makes a first pass to find the largest mail_count. A second
 * pass adds one row per record with a period label, a green bar scaled to that maximum and the raw
 * count, and a footer with the running total follows. The Web Forms table is never placed on a
 * page; it is rendered straight into a StringBuilder and returned.
 */
using System;

namespace ElleFen
{
    /// <summary>
    /// Classe que sera utilizada para gerar o grafico de envio de e-mails
    /// </summary>
    public class SendMailReport
    {
        /// <summary>
        /// A value of -1 for year, month, day or hour leaves that part out of every row's label.
        /// All five arguments are also passed unchanged to the query.
        /// </summary>
        public static string MakeTableReport(int year, int month, int day, int hour, int status)
        {
            System.Web.UI.WebControls.Table table = new System.Web.UI.WebControls.Table();
            table.Style.Add("width", "100%");
            table.CssClass = "commom_table";
            table.CellSpacing = 0;

            System.Data.DataSet ds = Caldazo.Academy.Lib.DataObjects.SendMail.SelectMailReport(year, month, day, hour, status);
            // The largest count becomes the reference for bar widths. It is held as decimal so the
            // later division keeps its fraction instead of truncating.
            decimal mailMaxCount = 0;
            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                if ((Decimal)System.Convert.ToInt32(dr["mail_count"]) > mailMaxCount)
                    mailMaxCount = (Decimal)System.Convert.ToInt32(dr["mail_count"]);

            //monta os dados da tabela
            System.Web.UI.WebControls.TableRow row = null;
            System.Web.UI.WebControls.TableCell cell = null;
            string nomeDia = string.Empty;
            int total = 0;
            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
            {
                // The running total adds up the same mail_count values the rows show and is
                // written only in the footer.
                total += System.Convert.ToInt32(dr["mail_count"]);
                nomeDia = string.Empty;
                if (year != -1)
                    nomeDia = nomeDia + @"<span style='font-size: 0.7em' >" + dr["sm_year"].ToString() + "</span>";
                // The slash before the month appears only when the year is shown, and the slash
                // before the day only when the month is shown.
                if (month != -1)
                    nomeDia = nomeDia + @"<span style='font-size: 0.7em' >" + (year == -1 ? "" : "/") + string.Format("{0:D2}", Caldazo.Academy.Lib.Util.StringUtil.BreakString(Caldazo.Academy.Lib.Util.Constants.MonthsConst.GetNameByValue(System.Convert.ToInt16(dr["sm_month"])), 3, false, false)) + "</span>";
                if (day != -1)
                    nomeDia = nomeDia + @"<span style='font-size: 0.7em' >" + (month == -1 ? "" : "/") + string.Format("{0:D2}", System.Convert.ToInt16(dr["sm_day"])) + "</span>";
                // The hour is zero-padded with a leading space and an "hs" suffix, so hour 9
                // renders as " 09hs".
                if (hour != -1)
                    nomeDia = nomeDia + @"<span style='font-size: 0.7em' > " + string.Format("{0:D2}", System.Convert.ToInt16(dr["sm_hour"])) + "hs</span>";

                //adiciona a linha do periodo
                row = new System.Web.UI.WebControls.TableRow();
                table.Rows.Add(row);

                //nome do periodo
                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "commom_cell";
                cell.Style.Add("text-align", "left");
                cell.BackColor = System.Drawing.Color.White;
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                cell.Text = "&nbsp;&nbsp;&nbsp;" + nomeDia + "&nbsp;&nbsp;&nbsp;";
                row.Cells.Add(cell);

                // The busiest row gets 90 percent width, not 100. For example, with a max of 200
                // and a row of 50, 50/200*90 = 22.5, which Convert.ToInt32 rounds to even, giving
                // 22. A zero max yields 0 and avoids dividing by zero.
                Decimal percent = mailMaxCount == 0 ? 0 : (System.Convert.ToDecimal(dr["mail_count"]) / mailMaxCount) * 90;
                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "commom_cell";
                cell.Style.Add("text-align", "left");
                cell.Style.Add("width", "400px");
                cell.BackColor = System.Drawing.Color.White;
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
                // The bar is a nested one-cell HTML table whose width attribute carries that
                // rounded percentage and whose fixed height and green background draw it.
                cell.Text = "<table width='" + System.Convert.ToInt32(percent).ToString() + "%' height='7' border=0 cellpadding=0 cellspacing=0 bordercolor=#000000 bgcolor=#00CC33><tr><td></td></tr></table>";
                row.Cells.Add(cell);

                cell = new System.Web.UI.WebControls.TableCell();
                cell.CssClass = "commom_cell";
                cell.Style.Add("width", "100px");
                cell.BackColor = System.Drawing.Color.White;
                cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
                cell.Text = System.Convert.ToDouble(dr["mail_count"]).ToString();
                row.Cells.Add(cell);
            }
            //adiciona o rodapé da tabela
            row = new System.Web.UI.WebControls.TableRow();
            table.Rows.Add(row);
            cell = new System.Web.UI.WebControls.TableCell();
            cell.BackColor = System.Drawing.Color.AliceBlue;
            cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            row.Cells.Add(cell);
            cell = new System.Web.UI.WebControls.TableCell();
            cell.BackColor = System.Drawing.Color.AliceBlue;
            cell.Text = "Total";
            cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            row.Cells.Add(cell);
            cell = new System.Web.UI.WebControls.TableCell();
            cell.BackColor = System.Drawing.Color.AliceBlue;
            cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            cell.Text = total.ToString();
            row.Cells.Add(cell);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The writer uses InvariantCulture, and RenderControl emits the whole table tree, rows
            // included, into sb.
            System.Web.UI.HtmlTextWriter htw = new System.Web.UI.HtmlTextWriter(new System.IO.StringWriter(sb, System.Globalization.CultureInfo.InvariantCulture));
            table.RenderControl(htw);
            return sb.ToString();
        }
    }
}

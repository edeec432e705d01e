/*
 * Builds HTML tables that summarise pupil status counts by date, and turns the summary template
 * into PDF bytes. RenderTable pivots SummaryModel rows into one column per status and sub-status
 * pair. It accumulates positive and negative quantities per date and row type, then lets AddHeader
 * and AddLine emit the rows. RenderTable2 does a similar pivot straight from DataRows, giving the
 * Normal status extra payment columns. Both methods render a WebControls Table through an
 * HtmlTextWriter into a string; MakePdf parses a razor template with a date-range filter and
 * converts the HTML.
 */
namespace ElleFen.Pupils {
    using System;
    using Caldazo.Academy.Lib;
    using Caldazo.Academy.Lib.Entities;
    using Caldazo.Academy.Lib.Entities.EntityQueries;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Caldazo.Academy.Lib.Sections.Reports.RazorUtils;
    using RazorEngine;
    using System.Text;
    using Caldazo.Academy.Lib.Util;
    using static Caldazo.Academy.Lib.Util.Constants;
    using Caldazo.Academy.Lib.Sections.Reports;
    using Caldazo.Academy.Lib.Sections.Filters;
    using Caldazo.Academy.Lib.EnumsUtil;
    using System.Data;
    
    public class PupilSummaryReport {
        
        #region

        /// Métodos para renderizar tabelas e textos
        
        /// <summary>
        /// Monta a tabela do relatório.
        /// </summary>
        /// <param name="listSummaryModels">lista do model summary.</param>
        /// <returns>html.</returns>
        public static string RenderTable(List<SummaryModel> listSummaryModels) {
            // Collects each distinct (Status, SubStatus) pair, sorted by status and then
            // sub-status. This list order is the column order used by both header rows and by
            // every data row.
            var headers = (from row in listSummaryModels
                                        select new { Status = DataConvert.ToInt32(row.Status, 0), SubStatus = DataConvert.ToInt32(row.SubStatus, 0) } into r
                                        orderby r.Status, r.SubStatus
                                        group r by new { r.SubStatus, r.Status } into g
                                        select new StatusHeader {
                                                                    Status = DataConvert.ToInt32(g.Key.Status, 0), SubStatus = DataConvert.ToInt32(g.Key.SubStatus, 0)
                                }).ToList();
            // Holds one array of cells per date and row type. DateTimeKey overrides Equals and
            // GetHashCode on exactly those two fields, so equal pairs share one entry.
            Dictionary<DateTimeKey, SummaryCell[]> dic = new Dictionary<DateTimeKey, SummaryCell[]>();
            // This sort only fixes insertion order; the keys are sorted again when the rows are
            // rendered.
            foreach (SummaryModel rowSummaryModel in (from x in listSummaryModels
                                        orderby x.HistoryPupilDate.Date, x.RowType
                                        select x)) {
                // The time of day is dropped, so all entries on one calendar day share a key.
                DateTime historyDate = DataConvert.ToDateTime(rowSummaryModel.HistoryPupilDate).Date;
                int status = DataConvert.ToInt32(rowSummaryModel.Status, 0);
                int subStatus = DataConvert.ToInt32(rowSummaryModel.SubStatus, 0);
                int quantity = DataConvert.ToInt32(rowSummaryModel.Quantity, 0);
                int rowType = DataConvert.ToInt32(rowSummaryModel.RowType, 0);
                // Types 1 and 2 fold into a single key, so keys built here never carry RowType 2,
                // and a day's gains and losses share one row.
                if ((rowType == 1) || (rowType == 2)) {
                    rowType = 1;
                }
                var valueTest = new DateTimeKey {
                                                    Date = historyDate, RowType = rowType
                };
                if (!dic.ContainsKey(valueTest)) {
                    // Creates a fresh cell for every header column, so the additions below never
                    // meet a null entry.
                    dic[valueTest] = new SummaryCell[headers.Count()];
                    for (int x = 0; x < dic[valueTest].Count(); x++) {
                        dic[valueTest][x] = new SummaryCell();
                    }
                }
                // The pair is always found, because the headers were derived from this same list
                // with the same conversions.
                int index = headers.FindIndex(x => ((x.SubStatus == subStatus) && (x.Status == status)));
                // Zero and positive quantities sum into PositiveValue and negatives into
                // NegativeValue. A day with +3 and -2 keeps 3 and -2 apart instead of netting them
                // to 1.
                if (quantity >= 0) {
                    dic[valueTest][index].PositiveValue += quantity;
                }
                else {
                    dic[valueTest][index].NegativeValue += quantity;
                }
            }
            
            // Monta a tabela
            Table control = new Table();
            control.Style.Add("width", "100%");
            control.CssClass = "commom_table";
            control.CellSpacing = 0;
            // Builds two header rows: status groups on top, sub-statuses below.
            List<TableRow> list = AddHeader(headers);
            control.Rows.AddRange(list.ToArray());
            // MinValue marks that no line has been written yet, which AddLine treats as a reason
            // for a single-date label.
            DateTime previousDate = DateTime.MinValue;
            // Keys come out by date and then row type, so on one date the initial situation (0)
            // comes before changes (1) and before the rows of type 9 and 10.
            foreach (DateTimeKey key in (from x in dic.Keys
                                        orderby x.Date, x.RowType
                                        select x)) {
                control.Rows.Add(AddLine(key, dic[key], previousDate));
                // Each line receives the date of the line above it, whatever that line's type, so
                // it can label change ranges.
                previousDate = key.Date;
            }
            StringBuilder sb = new StringBuilder();
            // RenderControl writes the table's HTML into sb through this writer, which uses the
            // invariant culture.
            var writer = new HtmlTextWriter(new StringWriter(sb, System.Globalization.CultureInfo.InvariantCulture));
            control.RenderControl(writer);
            return sb.ToString();
        }
        
        /// <summary>
        /// Column descriptor for one (Status, SubStatus) pair; its position in the header list is
        /// the index into every SummaryCell array.
        /// </summary>
        private class StatusHeader {
            
            /// <summary>
            /// Get or set o campo.
            /// </summary>
            /// <value></value>
            public int Status {
                get;
                set;
            }
            
            /// <summary>
            /// Get or set o campo.
            /// </summary>
            /// <value></value>
            public int SubStatus {
                get;
                set;
            }
        }
        
        /// <summary>
        /// Builds one data row: a right-aligned label cell chosen by the key's RowType, then one
        /// value cell per SummaryCell in header order. Row types other than 0, 1, 2, 9 and 10 get
        /// only padding as a label and white cells.
        /// </summary>
        private static TableRow AddLine(DateTimeKey dateKey, SummaryCell[] values, DateTime previousDate) {
            TableRow tr = new TableRow();
            // Background for the value cells. Only types 0, 9 and 10 replace the white default,
            // and they tint the label cell with the same color.
            Color color = Color.White;
            TableCell td = new TableCell();
            td = new TableCell();
            td.Attributes.Add("class", "commom_cell");
            td.Attributes.Add("width", "200px");
            td.Style.Add("text-align", "right");
            if ((dateKey.RowType == 1)) {
                string textTd1 = string.Empty;
                // A change row gets a single-date label when it is the first line, shares the
                // previous line's date, or comes exactly one day after it. Otherwise the label
                // spans from the previous line's date to this one; for example, a previous line
                // four days earlier yields a "de … até" range.
                if (((previousDate == DateTime.MinValue) 
                            || (previousDate == dateKey.Date))) {
                    textTd1 = ("Alterações em " + dateKey.Date.ToString("dd/MM/yyyy"));
                }
                else if ((Math.Abs((dateKey.Date - previousDate).TotalDays - 1) < 0.00001d)) {
                    textTd1 = ("Alterações em " + dateKey.Date.ToString("dd/MM/yyyy"));
                }
                else {
                    textTd1 = ((("Alterações de " + previousDate.Date.ToString("dd/MM/yyyy")) 
                                + " até ") 
                                + dateKey.Date.ToString("dd/MM/yyyy"));
                }
                td.Text = textTd1;
            }
            else if ((dateKey.RowType == 2)) {
                td.Text = "Variação Negativa";
            }
            else if ((dateKey.RowType == 0)) {
                td.Text = ("Situação inicial em " + dateKey.Date.ToString("dd/MM/yyyy"));
                td.BackColor = color = Color.FromName("#FFDBB3");
            }
            else if ((dateKey.RowType == 9)) {
                td.Text = ("Fechamento em " + dateKey.Date.ToString("dd/MM/yyyy"));
                td.BackColor = color = Color.FromName("#D4E2F3");
            }
            else if ((dateKey.RowType == 10)) {
                td.Text = ("Situação final em " + dateKey.Date.ToString("dd/MM/yyyy"));
                td.BackColor = color = Color.FromName("#FFDBB3");
            }
            // Four non-breaking spaces keep the right-aligned label text away from the cell
            // border.
            td.Text += ("&nbsp;" + "&nbsp;" + "&nbsp;" + "&nbsp;");
            tr.Cells.Add(td);
            foreach (SummaryCell cell in values) {
                td = new TableCell();
                td.Attributes.Add("class", "commom_cell");
                string texto1 = string.Empty;
                // Change rows show both parts, so a positive 3 with a negative -2 prints "+3 -2".
                // Zero parts print "0" and " -0", so an untouched cell reads "0 -0".
                if (((dateKey.RowType == 1) 
                            || (dateKey.RowType == 2))) {
                    if ((cell.PositiveValue != 0)) {
                        texto1 = (texto1 + ("+" + cell.PositiveValue.ToString()));
                    }
                    else {
                        texto1 = (texto1 + "0");
                    }
                    if ((cell.NegativeValue != 0)) {
                        texto1 = (texto1 + (" " + cell.NegativeValue.ToString()));
                    }
                    else {
                        texto1 = (texto1 + " -0");
                    }
                }
                else {
                    // All other rows show PositiveValue minus NegativeValue as one number; for
                    // example, 5 and 0 print 5.
                    texto1 = (texto1 + (cell.PositiveValue - cell.NegativeValue).ToString());
                }
                td.Text = texto1;
                td.BackColor = color;
                tr.Cells.Add(td);
            }
            return tr;
        }
        
        /// <summary>
        /// Returns two rows. The first has a "Data" cell spanning both rows and one status cell per
        /// status, each spanning as many columns as that status has sub-statuses. The second has
        /// one sub-status cell per header entry.
        /// </summary>
        private static List<TableRow> AddHeader(List<StatusHeader> header) {
            List<TableRow> trl = new List<TableRow>();
            TableRow tr = new TableRow();
            TableCell td = new TableCell();
            td.Attributes.Add("class", "silver_cell");
            td.Attributes.Add("width", "200px");
            td.RowSpan = 2;
            td.Text = "Data";
            tr.Cells.Add(td);
            // Grouping keeps first-occurrence order, and the headers are sorted by status, so each
            // group cell sits directly above its own sub-status cells.
            foreach (int status in (from s in header
                                        group s by s.Status into g
                                        select g.Key)) {
                td = new TableCell();
                td.Attributes.Add("class", "silver_cell");
                td.ColumnSpan = header.Count(x => (x.Status == status));
                td.Text = ((EnumPupilStatus)(status)).GetDescription();
                tr.Cells.Add(td);
            }
            trl.Add(tr);
            tr = new TableRow();
            foreach (StatusHeader subStatus in header) {
                td = new TableCell();
                td.Attributes.Add("class", "silver_cell");
                // A negative sub-status value shows "-" instead of an enum description.
                td.Text = (DataConvert.ToInt32(subStatus.SubStatus, 0) < 0) 
                            ? "-" 
                            : ((EnumPupilSubStatus)DataConvert.ToInt32(subStatus.SubStatus, 0)).GetDescription();
                tr.Cells.Add(td);
            }
            trl.Add(tr);
            return trl;
        }
        
        /// <summary>
        /// Pivots DataRows into one table row per run of equal history_pupil_date values. The rows
        /// must arrive grouped by date, because a new table row starts whenever the date differs
        /// from the previous row's.
        /// </summary>
        public static string RenderTable2(List<DataRow> rows) {
            // Starts by counting the date column; it grows by one per status and by three more for
            // Normal's extra columns.
            int columnSize = 1;
            Table control = new Table();
            control.Style.Add("width", "100%");
            control.CssClass = "commom_table";
            control.CellSpacing = 0;
            TableRow tr = new TableRow();
            control.Rows.Add(tr);
            TableCell td = new TableCell();
            td.Attributes.Add("class", "silver_cell");
            td.RowSpan = 2;
            td.Text = "Data";
            tr.Cells.Add(td);
            // Distinct status values in ascending order; each value's position here fixes its
            // column when it is not Normal.
            List<int> status = rows.GroupBy(item => DataConvert.ToInt32(item["status"], 0)).Select(item => DataConvert.ToInt32(item.Key, 0)).OrderBy(item => item).ToList();

            bool isNormal = false;
            foreach (int st in status) {
                td = new TableCell();
                td.Attributes.Add("class", "silver_cell");
                // if normal, liberar 4
                td.Text = PupilStatusConst.GetNameByValue(st);
                columnSize += 1;
                if ((st == PupilStatus.Normal)) {
                    // Normal spans Pago, Não Pago, Sem plano and Total. Other statuses span both
                    // header rows, so the second row holds only Normal's sub-headers.
                    td.ColumnSpan = 4;
                    columnSize += 3;
                    isNormal = true;
                }
                else {
                    td.RowSpan = 2;
                    td.Style.Add("width", "100pt");
                }
                tr.Cells.Add(td);
            }
            tr = new TableRow();
            control.Rows.Add(tr);
            foreach (int st in status) {
                if ((st == PupilStatus.Normal)) {
                    td = new TableCell();
                    td.Attributes.Add("class", "silver_cell");
                    td.Style.Add("width", "100pt");
                    td.Text = "Pago";
                    tr.Cells.Add(td);
                    td = new TableCell();
                    td.Attributes.Add("class", "silver_cell");
                    td.Style.Add("width", "100pt");
                    td.Text = "Não Pago";
                    tr.Cells.Add(td);
                    td = new TableCell();
                    td.Attributes.Add("class", "silver_cell");
                    td.Style.Add("width", "100pt");
                    td.Text = "Sem plano";
                    tr.Cells.Add(td);
                    td = new TableCell();
                    td.Attributes.Add("class", "silver_cell");
                    td.Style.Add("width", "100pt");
                    td.Text = "Total";
                    tr.Cells.Add(td);
                }
            }
            DateTime previousDate = DateTime.MinValue;
            int normalTotal = 0;
            foreach (DataRow row in rows) {
                DateTime historyDate = DataConvert.ToDateTime(row["history_pupil_date"]);
                int rowStatus = DataConvert.ToInt32(row["status"], 0);
                int paySituation = DataConvert.ToInt32(row["payment_situation"], 0);
                int rowQuantity = DataConvert.ToInt32(row["quantity"], 0);
                int column;
                // A new date starts a row with the date in the first cell and "0" in every value
                // cell, and resets the Normal running total.
                if ((historyDate != previousDate)) {
                    normalTotal = 0;
                    tr = new TableRow();
                    control.Rows.Add(tr);
                    for (int x = 0; x < columnSize; x++) {
                        td = new TableCell();
                        td.Attributes.Add("class", "commom_cell");
                        if ((x > 0)) {
                            td.Text = "0";
                        }
                        else {
                            td.Text = historyDate.ToString("dd/MM/yyyy");
                        }
                        tr.Cells.Add(td);
                    }
                }
                column = 0;
                // Payment situation 1 goes to Pago, 2 to Não Pago and 0 to Sem plano. These fixed
                // positions 1 to 4 match the header only while Normal is the first status in
                // ascending order.
                if ((rowStatus == PupilStatus.Normal)) {
                    switch (paySituation) {
                        case 0:
                            column = 3;
                            break;
                        case 1:
                            column = 1;
                            break;
                        case 2:
                            column = 2;
                            break;
                    }
                    // Cell 4 keeps the running sum of every Normal quantity on this date, whatever
                    // its payment situation.
                    normalTotal += rowQuantity;
                    // total de pessoas
                    tr.Cells[4].Text = normalTotal.ToString();
                }
                else {
                    // Skips past the date column and, when Normal is present, its three extra
                    // columns. With statuses [Normal, A, B], B at index 2 goes to 2 + 3 + 1 = 6.
                    int index = status.FindIndex(x => (x == rowStatus));
                    if (isNormal) {
                        index += 3;
                    }
                    index += 1;
                    column = index;
                }
                // Adds to the number already in the cell, so several rows with the same date and
                // column sum up.
                tr.Cells[column].Text = (rowQuantity + DataConvert.ToInt32(tr.Cells[column].Text, 0)).ToString();
                previousDate = historyDate;
            }
            StringBuilder sb = new StringBuilder();
            var writer = new HtmlTextWriter(new StringWriter(sb, System.Globalization.CultureInfo.InvariantCulture));
            control.RenderControl(writer);
            return sb.ToString();
        }
        
        /// <summary>
        /// Cria o relatório pdf e retorna os bytes.
        /// </summary>
        /// <returns>bytes.</returns>
        public static byte[] MakePdf(DateTime startDate, DateTime endDate) {
            ReportStyle style = new ReportStyle();
            style.ToString();
            // The nested initializer calls Add on the Values object the filter already holds, so
            // GenericFilter must create it itself. The template receives the range as StartDate
            // and EndDate, with FontScale 100.
            ReportModel rModel = new ReportModel(new GenericFilter {
                                                                        Values = {
                                                                                     {
                                                                                         "StartDate", startDate
                                                                                     },
                                                                                     {
                                                                                         "EndDate", endDate
                                                                                     }
                                                                         }
                }) {
                FontScale = 100
            };
            // Razor renders the summary template with this model into HTML, which FileStoreUtil
            // converts into the returned PDF bytes.
            string htmlText = Razor.Parse(ReportsContainer.PupilSummaryReport, rModel);
            return FileStoreUtil.ConvertHtmlToPdf(htmlText);
        }
        
        #endregion
    }
}

/*
 * A list sub-table shows one pupil's schemes, each tinted by status, with notes on locks,
 * cancellations and discounts. A refresh request from the section owner or the filter combo sets
 * PupilId, and GetParamsToFill turns the chosen filter entry's Tag into the fill parameter.
 * AsyncLoadData queries RelPupilScheme on a background thread, UpdateGui fills the list on the GUI
 * thread, and OnItemFill formats each row. The "Detalhes" button and item activation both open the
 * details dialog for the selected scheme.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Drawing;

namespace CustomerRelationshipPlugin.Sections.SubSections
{    
    #region SchemeSubTableControl

    public class SchemeSubTableControl : Caldazo.Academy.Lib.Sections.SubSections.SubTableControl	{
        private DataRow[] _removedRows;
        private ToolStripButton tsbCancelScheme;
        private ToolStripButton tsbTuitionLock;
        private ToolStripButton tsbTuitionPayment;
        private ToolStripButton tsbUpdateScheme;
        private ToolStripButton tsbHistory;
        private ToolStripComboBox _cmbFilter;
        private IContainer components;

        /// <summary>
        /// The setter casts the owner to PupilSectionControl, so any other owner type throws. Each
        /// assignment subscribes one more handler to that owner's refresh event, so setting it
        /// twice refreshes twice per event.
        /// </summary>
        public Caldazo.Academy.Lib.Sections.TableSectionControl SectionOwner {
            get { return base.SectionOwner; }
            set {
                base.SectionOwner = value;
                ((PupilSectionControl)SectionOwner).OnSchemeSubTableRefreshTable += new EventHandler(OnSchemeSubTableRefreshTable);
            }
        }

        public SchemeSubTableControl() {
            // This runs first so the designer setup, including the SelectedIndexChanged hookup on
            // dlvTable, exists before columns and tool items are added.
            InitializeComponent();
            // Column order matters because OnItemFill overwrites sub-items by position: 1
            // Fidelidade, 4 Descontos, 6 Status, 7 Observações.
            AddColumn("DESCRIPTION", "Descrição", null, 189);
            AddColumn("MONTH_PERIOD", "Fidelidade", "{0:n0} mes(es)", 80);
            AddColumn("INITIAL_DATE", "Início", "{0:dd/MM/yyyy}", 70);
            AddColumn("PAY", "Vencimento", "{0:dd/MM/yyyy}", 70);
            AddColumn("PAY", "Descontos", "{0}", 100);
            AddColumn("COST", "Valor", "{0:C}", 80);
            AddColumn("STATUS", "Status", "{0}", 70);
            AddColumn("LOCKED", "Observações", "{0}", 200);

            tsbHistory = new ToolStripButton("Detalhes", global::CustomerRelationshipPlugin.Properties.Resources.dealdetails_16);
            tsbHistory.Enabled = false;
            tsbHistory.Click += new EventHandler(OnHistoryClick);
            
            // Each RemoveAt shifts the items after it, so every index refers to the strip as left
            // by the removal before it.
            tsSubTable.Items.RemoveAt(2);
            tsSubTable.Items.RemoveAt(3);
            tsSubTable.Items.RemoveAt(4);
            tsSubTable.Items.RemoveAt(3);
            tsSubTable.Items.RemoveAt(0);

            ToolStripMenuItem tsmnItem = new ToolStripMenuItem("Todos");
            // The first two entries carry sentinel tags instead of status values. GetParamsToFill
            // passes whichever tag is selected through as the scheme option.
            tsmnItem.Tag = -1000;
            _cmbFilter = new ToolStripComboBox();
            _cmbFilter.Width = 250;
            _cmbFilter.Items.Add(tsmnItem);

            tsmnItem = new ToolStripMenuItem("Todos excetos os removidos");
            tsmnItem.Tag = -1001;
            _cmbFilter.Items.Add(tsmnItem);

            foreach (object obj in Constants.RelPupilSchemeStatusConst.Values) {
                tsmnItem = new ToolStripMenuItem(Constants.RelPupilSchemeStatusConst.GetNameByValue(obj));
                tsmnItem.Tag = obj;
                _cmbFilter.Items.Add(tsmnItem);
            }
            _cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbFilter.SelectedIndexChanged += new EventHandler(OnFilterSelectedIndexChanged);
            _cmbFilter.SelectedIndex = 1;

            InsertToolItem(0, _cmbFilter);
            InsertToolItem(2, new ToolStripSeparator());
            InsertToolItem(3, tsbHistory);
            UpdateMenuStatus();
            // This resize comes after insertion and replaces the width of 250 set earlier.
            _cmbFilter.Size = new System.Drawing.Size(180,_cmbFilter.Size.Height);
        }
        void OnFilterSelectedIndexChanged(object sender, EventArgs e) {
            RefreshTable();
        }

        #region Properties

        public long PupilId { get; set; }

        #endregion

        #region Override Methods

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region BackGround

        #region Conversions

        // Async Thread
        protected override object AsyncLoadData(Caldazo.Academy.Lib.Sections.SubSections.AsyncFillTableObject asyncObject) {
            // Data is read as an object array whose first element is the filter tag built by
            // GetParamsToFill. If it cannot be converted, it falls back to 0.
            int schemeOption = DataConvert.ToInt32(((object[])asyncObject.Data)[0], 0);
            return RelPupilScheme.SelectToGridView(asyncObject.Filter, DataConvert.ToInt64(asyncObject.Row["id"], 0L), schemeOption);
        }

        // GUI Thread
        protected override void UpdateGui(object state) {
            // The as-cast gives null for any other state type, and such a state is skipped without
            // filling.
            Caldazo.Academy.Lib.Sections.SubSections.AsyncFillTableObject asyncObject = state as Caldazo.Academy.Lib.Sections.SubSections.AsyncFillTableObject;
            if (asyncObject is object) {
                // Menu status is updated after the fill because the fill can change which row is
                // selected.
                base.FillTable((DataSet)asyncObject.Data);
                UpdateMenuStatus();
            }
        }
        protected override object[] GetParamsToFill() {
            // Only the first element is read later. A tag that cannot be converted becomes 0.
            return new object[] { DataConvert.ToInt64(((ToolStripMenuItem)_cmbFilter.SelectedItem).Tag, 0L) };
        }

        #endregion

        protected override void OnRefreshTableRequest(string filter, DataRow row) {
            // With no pupil row, PupilId becomes -1 and no load starts.
            if (row is object) {
                PupilId = Convert.ToInt64(row["ID"]);
                OnAsyncRefreshTableRequest(filter, row);
            }
            else {
                PupilId = -1;
            }
        }

        protected override void OnChangeRecord(DataRow row) {
        }

        protected override void OnItemFill(ListViewItem item, DataRow row) {
            item.SubItems[7].Text = string.Empty;
            // A null PAY becomes DateTime.MinValue, which gives a very negative span and so the
            // "Vencido" branch. Column lookup on DataRow ignores case, so "pay" and "PAY" name the
            // same column.
            DateTime payDate = Convert.ToDateTime(row["pay"] == DBNull.Value ? DateTime.MinValue : row["PAY"]), dateNow = DateTime.Now;
            TimeSpan time = payDate.Subtract(dateNow);
            switch (Convert.ToInt32(row["status"])) {
                case 0:
                    // TimeSpan.Days truncates toward zero. A due date 4 days 23 hours ahead gives
                    // 4 ("Vcto Próximo"), and one 12 hours past gives 0, still "Vcto Próximo".
                    // Only a full day overdue gives a negative value.
                    if (time.Days >= 5) {
                        item.BackColor = Color.FromArgb(215, 255, 215);
                        item.SubItems[6].Text = "OK";
                    }
                    else if (time.Days < 5 && time.Days >= 0) {
                        item.BackColor = Color.FromArgb(255, 255, 200);
                        item.SubItems[6].Text = "Vcto Próximo";
                    }
                    else if (time.Days < 0) {
                        item.BackColor = Color.FromArgb(255, 215, 215);
                        item.SubItems[6].Text = "Vencido";
                    }
                    break;
                case 10:
                    if (Convert.ToInt32(row["STATUS"]) == 10) {
                        item.SubItems[6].Text = "Trancado";
                        item.BackColor = Color.FromArgb(255, 215, 215);
                    }
                    break;
                case 11:
                    item.SubItems[6].Text = "Cancelado";
                    item.BackColor = Color.FromArgb(200, 200, 200);
                    // CANCEL_DATE is passed to DataConvert.ToDateTime before formatting into the
                    // observations column.
                    item.SubItems[7].Text = string.Format("Cancelado em {0}", DataConvert.ToDateTime(row["CANCEL_DATE"]).ToString("dd/MM/yyyy"));
                    break;
                case 12:
                    item.SubItems[6].Text = "Removido";
                    item.BackColor = Color.FromArgb(230, 200, 200);
                    item.SubItems[7].Text = string.Format("Cancelado em {0}", DataConvert.ToDateTime(row["CANCEL_DATE"]).ToString("dd/MM/yyyy"));
                    break;
            }
            // Fill by Dates
            DateTime iniDate = DateTime.MinValue, endDate = DateTime.MinValue;
            if (row["LOCK_DATE"] != DBNull.Value) {
                iniDate = Convert.ToDateTime(row["LOCK_DATE"]);
            }
            if (row["RELEASE_DATE"] != DBNull.Value) {
                endDate = Convert.ToDateTime(row["RELEASE_DATE"]);
            }
            // A lock date takes precedence over the cancellation note written above. If
            // RELEASE_DATE is null, endDate stays MinValue and a lock already started is shown
            // without an end date.
            if (iniDate != DateTime.MinValue) {
                // Example: a lock that started yesterday and has a release date next week reads
                // "Trancado de … até …". With no release date it reads "Trancado desde …". Every
                // other case gets the scheduled wording.
                if (iniDate < DateTime.Now && (endDate == DateTime.MinValue || DateTime.Now < endDate)) {
                    item.SubItems[7].Text = endDate == DateTime.MinValue
                        ? string.Format("Trancado desde {0}", iniDate.ToString("dd/MM/yyyy"))
                        : string.Format("Trancado de {0} até {1}", iniDate.ToString("dd/MM/yyyy"), endDate.ToString("dd/MM/yyyy"));
                }
                else {
                    item.SubItems[7].Text = string.Format("Agendado para trancar de {0} até {1}", iniDate.ToString("dd/MM/yyyy"), endDate.ToString("dd/MM/yyyy"));
                }
            }
            // Null discounts count as zero.
            decimal systemDiscount = Convert.ToDecimal(row["system_discount"] == DBNull.Value ? 0 : row["system_discount"]),
                extraDiscount = Convert.ToDecimal(row["extra_discount"] == DBNull.Value ? 0 : row["extra_discount"]);
            // For a system discount of 10 and an extra discount of 5, this shows "10%+5%=15%".
            // When the sum is zero or less, the column is blanked.
            if (extraDiscount + systemDiscount > 0) {
                item.SubItems[4].Text = string.Format("{0}%+{1}%={2}%", systemDiscount, extraDiscount, systemDiscount+extraDiscount);
            }
            else {
                item.SubItems[4].Text = string.Empty;
            }
            // MONTH_PERIOD is converted with 0 as the default and Int32.MaxValue as the upper
            // bound. The fidelity description from SchemeUtil then replaces the "{0:n0} mes(es)"
            // text set up for this column.
            item.SubItems[1].Text = SchemeUtil.GetSchemeFidelity(DataConvert.ToDecimal(row["MONTH_PERIOD"], 0M, Int32.MaxValue)).Description;
        }

        #endregion

        /// <summary>
        /// With no selection it does nothing. Otherwise it opens details for the row's ID.
        /// </summary>
        private void OnHistoryClick(object sender, EventArgs e) {
            DataRow row = GetSelectedRow();
            if (row == null) {
                return;
            }            
            ShowSchemeDetails(Convert.ToInt64(row["ID"]));
        }

        private void ShowSchemeDetails(long lngRelPupilSchemeId) {
            // The dialog is modal, and the using block disposes it once ShowDialog returns.
            using (DlgSchemeDetails dialog = new DlgSchemeDetails()) {
                dialog.RelPupilSchemeId = lngRelPupilSchemeId;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The count steps back one month at a time from the Pay date while the earlier date is
        /// still today or later, counting whole months. Any remaining days ahead are added as a
        /// fraction of the current month's length. Example: Pay 2 months and 10 days away, in a
        /// 30-day month, gives 2 + 10/30 ≈ 2.33.
        /// </summary>
        private void VerifyMoneyReturn(RelPupilScheme relPupilScheme) {
            Person ContractedPeson = Person.GetFromPupilId(relPupilScheme.PupilId);
            Scheme Scheme = new Scheme(relPupilScheme.SchemeId, null);
            decimal monthDecrease = 0;
            DateTime cancelDate = relPupilScheme.Pay;

            while (cancelDate.AddMonths(-1) >= DateTime.Now.Date) {
                cancelDate = cancelDate.AddMonths(-1);
                monthDecrease++;
            }
            
            if (cancelDate > DateTime.Now.Date) {
                monthDecrease += Convert.ToDecimal((cancelDate - DateTime.Now.Date).TotalDays / ControlsLib.Date.DateTimeUtil.GetMonthDays(DateTime.Now.Date));
            }     
        }

        /// <summary>
        /// The release uses today's date and 0 as its arguments. The details dialog is modal, so
        /// RefreshTable runs only after the user closes it.
        /// </summary>
        private void OnTuitionReleaseClick(object sender, EventArgs e) {
            DataRow row = GetSelectedRow();
            if (row == null) {
                return;
            }

            long lngRelPupilSchemeID = Convert.ToInt64(row["ID"]);
            PupilUtil.ReleaseRelPupilScheme(lngRelPupilSchemeID, DateTime.Now.Date, 0);
            ShowSchemeDetails(lngRelPupilSchemeID);
            RefreshTable();
        }
        
        /// <summary>
        /// This is raised by the PupilSectionControl that the SectionOwner setter subscribed to.
        /// </summary>
        private void OnSchemeSubTableRefreshTable(object sender, EventArgs e) {
            RefreshTable();
        }

        private void OnLoad(object sender, EventArgs e) {

        }

        /// <summary>
        /// Activating an item has the same effect as the "Detalhes" button.
        /// </summary>
        protected override void OnItemActivate(object sender, EventArgs e) {
            DataRow row = GetSelectedRow();
            if (row == null) {
                return;
            }
            ShowSchemeDetails(Convert.ToInt64(row["ID"]));
        }

        /// <summary>
        /// Habilita ou Desabilita menues de acordo com a linha selecionada
        /// </summary>
        private void dlvTable_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateMenuStatus();
        }

        /// <summary>
        /// "Detalhes" is enabled exactly when a row is selected. This runs after construction,
        /// after each fill and on every selection change.
        /// </summary>
        private void UpdateMenuStatus() {
            if (GetSelectedRow() != null) {
                tsbHistory.Enabled = true;
            }
            else {
                tsbHistory.Enabled = false;                                
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup hides the change action with IsChangeVisible = false and wires list
        /// selection to UpdateMenuStatus.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // dlvTable
            // 
            this.dlvTable.Size = new System.Drawing.Size(602, 96);
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.dlvTable_SelectedIndexChanged);
            // 
            // SchemeSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.IsChangeVisible = false;
            this.Name = "SchemeSubTableControl";
            this.Size = new System.Drawing.Size(602, 126);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion

}

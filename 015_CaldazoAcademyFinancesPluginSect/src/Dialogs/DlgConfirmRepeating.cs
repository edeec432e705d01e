/*
 * Lists recurring credit-card payments page by page in a grid, using the filter control's text,
 * date range and status, and lets the user archive the repeat payments of the selected person by
 * toolbar button or double-click. Each page load runs the database query on a thread-pool thread
 * while a modal wait dialog blocks the form, then fills the grid row by row through OnItemFill.
 * OnItemFill shades consecutive rows that share the same masked card number in one color and
 * switches color when the card changes, keeping that state in fields between rows. Card numbers
 * are decrypted and their last four characters hidden before display.
 */
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.FinancesReports;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using Bridevan.Biblioteca.DatabaseLib.Util;
using SoftwareERP.Lib.Security;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Confirma todos os pedidos de acordo com o filtro selecionado, passíveis de confirmação
    /// </summary>
    public class DlgConfirmRepeating : TableForm
    {
        /// <summary>
        /// Supplies FindText, StartDate, FinalDate and Status to both the page count and the page
        /// query whenever the base form reports an active filter.
        /// </summary>
        private readonly RepeatingFilterControl _mobjFilter = new RepeatingFilterControl();
        private readonly ToolStripButton _tsbBtCheck;
        private ToolStripButton _tsbBtGenerateReport;
        /// <summary>
        /// _color1 and _color2 are the two row shades. _lastColor and _lastCardNumber carry the
        /// shade and masked card of the previous row, and nothing here resets them, so the first
        /// row of a new fill continues from wherever the last fill stopped.
        /// </summary>
        private Color _color1 = Color.FromArgb(255, 255, 255);
        private Color _color2 = Color.FromArgb(175, 175, 255);
        private Color _lastColor = Color.FromArgb(255, 255, 255);
        private string _lastCardNumber;
        private ToolStripSeparator _toolStripSeparator;
        private IContainer components;
        /// <summary>
        /// One wait dialog instance is reused for every Async call.
        /// </summary>
        private DlgWaitThread _dlgWaitThread = new DlgWaitThread();
        public DlgConfirmRepeating()
        {
            // The filter and its owner are wired before InitializeComponent and before the first
            // RefreshTable, so the first page load already sees this filter control.
            _mobjFilter.TableFormOwner = this;
            FilterControl = _mobjFilter;
            InitializeComponent();
            tlbToolbar.Visible = true;
            // Toolbar items from the base form are removed, so only the charge button, a separator
            // and the report button remain.
            tlbToolbar.Items.Clear();

            _tsbBtCheck = new ToolStripButton("Efetuar Cobrança", Resources.dollar_16)
                              {Enabled = true};
            _tsbBtCheck.Click += OnCheckClick;
            tlbToolbar.Items.Add(_tsbBtCheck);

            _toolStripSeparator = new ToolStripSeparator();
            tlbToolbar.Items.Add(_toolStripSeparator);

            _tsbBtGenerateReport = new ToolStripButton("Relatório Geral")
            {
                Enabled = true
            };
            _tsbBtGenerateReport.Click += OnGenerateReportClick;
            tlbToolbar.Items.Add(_tsbBtGenerateReport);

            // Columns are added before RefreshTable because OnItemFill looks up sub-items by these
            // column keys.
            ConfigGridHeaders();
            RefreshTable();
        }

        private void OnGenerateReportClick(object sender, EventArgs e)
        {
            var repeatingReport = new DlgRepeatingReport();
            repeatingReport.Show(); 
        }

        private void OnCheckClick(object sender, EventArgs e)
        {
             ArchiveDeals();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("P_DATE", "Data", "{0:dd/MM/yyyy}", 80);
            AddColumnField("PERSON_NAME", "Nome", 200);
            AddColumnField("DESCRIPTION", "Descrição", "{0}", 200);
            AddColumnField("AMOUNT", "Valor", "{0:n}", 60);
            AddColumnField("PM_METHOD", "Forma de Pagamento", 150);
            AddColumnField("PAID", "Status", "{0}", 90);
            AddColumnField("EMPLOYEE_NAME", "Responsável", "{0}", 100);
            AddColumnField("ORDER_DATE", "Data de Baixa", "{0:dd/MM/yyyy HH:mm}", 120);
            AddColumnField("TID", "Identificador(Tid)", 120);
            AddColumnField("STATUS", "Status", "{0}", 100);
        }
    
        public void RefreshAll()
        {
        }

        /// <summary>
        /// Runs action on a thread-pool thread and blocks the caller with the modal wait dialog
        /// until the worker's finally block closes it on the UI thread. Any exception from action
        /// is then rethrown on the calling thread, wrapped in TargetInvocationException.
        /// </summary>
        private void Async(Action action)
        {
            // Invoke needs a window handle, so one is created if the form has not been shown yet,
            // as during the constructor's first RefreshTable.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            Exception error = null;
            ThreadPool.QueueUserWorkItem(state =>
            {
                 try
                 {
                     action();
                 }
                 catch (Exception ex)
                 {
                     error = ex;
                 }
                 finally
                 {
                     this.Invoke(new EventHandler((sender, args) => _dlgWaitThread.Close()));
                 }
            });
            _dlgWaitThread.ShowDialog(this);
            if (error != null)
            {
                throw new TargetInvocationException(error);
            }
        }




        /// <summary>
        /// Calcula a quantidade de paginas que existem para serem exibidas no datagridview
        /// </summary>
        /// <param name="rowsPerPage">Linhas por página</param>
        /// <param name="hasFilter">As inforamições exibidas passaram por um filtro?</param>
        /// <returns>Quantidade de paginas que existem para serem exibidas</returns>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // Without a filter the count uses an empty search, the widest DateTime range and
            // status 0, the same values the unfiltered page load passes.
            if (hasFilter)
                return PersonCreditCard.GetGridViewCount(rowsPerPage, _mobjFilter.FindText, _mobjFilter.StartDate, _mobjFilter.FinalDate, _mobjFilter.Status);
            else
                return PersonCreditCard.GetGridViewCount(rowsPerPage, "", DateTime.MinValue, DateTime.MaxValue, 0);
        }

        /// <summary>
        /// Carrega a página de pagamentos recorrentes
        /// </summary>
        /// <param name="offset">
        /// Ponto inicial da página
        /// </param>
        /// <param name="length">
        /// Quantidade de Linhas por página
        /// </param>
        /// <param name="hasFilter">Indicador de filtro da página</param>
        protected override void OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            if (hasFilter)
                FillRepeatingDealTable(offset, length, _mobjFilter.FindText, _mobjFilter.StartDate, _mobjFilter.FinalDate, _mobjFilter.Status);
            else
                FillRepeatingDealTable(offset, length, "", DateTime.MinValue, DateTime.MaxValue, 0);
        }

        private void FillRepeatingDealTable(int offset, int length, string strFind, DateTime? startDate = null, DateTime? finalDate = null, int intStatus = -1)
        {
            DataSet dealDataSet = null;

            // dealDataSet is assigned on the worker thread, and FillTable can read it because
            // Async only returns after the wait dialog closes. If the query throws, Async rethrows
            // and FillTable is skipped.
            Async(()=>{
                dealDataSet = PersonCreditCard.SelectToGridView(offset, length, strFind, startDate, finalDate, intStatus);
            });
            FillTable(dealDataSet);
        }

        private void dlvTable_DoubleClick(object sender, EventArgs e)
        {
            ArchiveDeals();
        }

        /// <summary>
        /// Acts on the first selected row only. A row whose status is 100 is left alone; otherwise
        /// ArchiveRepeatPayments gets the row's PERSON_ID and the grid is reloaded to show the
        /// result.
        /// </summary>
        private void ArchiveDeals()
        {
            if (dlvTable.SelectedItems.Count <= 0)
            {
                return;
            }
            ListViewItem item = dlvTable.SelectedItems[0];
            DataRow row = (DataRow)item.Tag;
            if (DataConvert.ToInt64(row["status"]) == 100)
            {
                return;
            }

            PaymentUtil.ArchiveRepeatPayments(DataConvert.ToInt64(row["PERSON_ID"]));
            RefreshTable();
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            long lngId = DataConvert.ToInt64(row["REL_ID"]);

            Int16 intPayStatus = DataConvert.ToInt16(row["PAID"]);

            // The person code is zero-padded to five digits, so code 42 with name N shows as 00042
            // N.
            item.SubItems["PERSON_NAME"].Text = string.Format("{0:D5} {1}", DataConvert.ToInt64(row["CODE"]), row["PERSON_NAME"]);
            item.SubItems["PAID"].Text = PayStatusConst.GetNameByValue(row["PAID"]);
            
            string ccCardNumber = MaskCreditCard(DataConvert.ToString(row["CARD_NUMBER"], ""));
            // A change of card, or a row with no card, flips the shade. For masked cards A, A, B
            // following a white row, the rows get blue, blue, white.
            if (_lastCardNumber != ccCardNumber || ccCardNumber == String.Empty)
            {
                _lastColor = _lastColor == _color1 ? _color2 : _color1;
            }
            item.BackColor = _lastColor;
            _lastCardNumber = ccCardNumber;

            // STATUS is shown as its EnumTefStatus description, followed by " - " and
            // error_description when that is not empty.
            if (!String.IsNullOrEmpty(DataConvert.ToString(row["STATUS"])))
            {
                string errorDescription = DataConvert.ToString(row["error_description"], "");
                if (!String.IsNullOrEmpty(errorDescription))
                {
                    errorDescription = " - " + errorDescription;
                }
                item.SubItems["STATUS"].Text = ((EnumTefStatus) DataConvert.ToInt64(row["STATUS"])).GetDescription() + errorDescription;
            }
        }

        /// <summary>
        /// Empty input returns empty without decrypting. Otherwise the decrypted text is reversed,
        /// its first four characters are replaced by ????, and it is reversed back, which hides the
        /// last four characters: 1234567890 becomes 123456????. Text of four characters or fewer is
        /// returned unmasked.
        /// </summary>
        private string MaskCreditCard(string encriptCardNumber)
        {
            if (encriptCardNumber == String.Empty)
            {
                return String.Empty;
            }
            string cardNumber = RijnDaelEncryption.Decrypt(encriptCardNumber, AllThingsManager.CriptoKey);
            cardNumber = new string(cardNumber.Reverse().ToArray());
            if (cardNumber.Length > 4)
            {
                cardNumber = "????" + cardNumber.Substring(4);
            }
            return new string(cardNumber.Reverse().ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides setting the header text, this hides the base insert and edit controls and routes
        /// grid double-clicks to ArchiveDeals.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgConfirmRepeating));
            this.pnlInputsArea.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Dê baixa das transações recorrentes";
            this.hdHeader.Image = ((Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Title = "Pagamentos Recorrentes";
            // 
            // mhcInsert
            // 
            this.mhcInsert.Visible = false;
            // 
            // mhcEdit
            // 
            this.mhcEdit.Visible = false;
            // 
            // dlvTable
            // 
            this.dlvTable.DoubleClick += new EventHandler(this.dlvTable_DoubleClick);
            // 
            // DlgConfirmRepeating
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(846, 478);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DlgConfirmRepeating";
            this.Text = "Pagamentos Recorrentes";
            this.WindowState = FormWindowState.Maximized;
            this.pnlInputsArea.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

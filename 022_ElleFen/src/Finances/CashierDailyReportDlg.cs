/*
 * Collects the filter choices for a cashier movement report and passes them to the base report
 * class, together with the HTML template, as a hashtable inside a GenericFilter. The constructor
 * fills the pay-status and cashier-interval pickers and sets the date range to the whole current
 * day. Each change of the date range rebinds the cashier-interval query, so only intervals dated
 * inside the range are offered. On load, a report is generated at once only when a cashier
 * interval with an id above zero is already selected, for example one set through
 * MultipleCashierId before the dialog is shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ControlsLib.Date;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using WebChartsLib.Html;
using Caldazo.Academy.Lib.Sections.Filters;

namespace ElleFen.Finances
{
	/// <summary>
	/// Summary description for CashierDailyReportDlg.
	/// </summary>
	/// 
	public class CashierDailyReportDlg : DlgReportRazorBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private Label label1;
        private CheckBox chkShowDetails;
        private CheckBox chkShowMoneyAccount;
        private DateRangeSelector dateRangeSelector;
        private KurupiTextBox ktbPayStatus;
        private Label label2;
        private global::TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbMultipleCashier;
        private Label label3;

        /// <summary>
        /// Construtor
        /// </summary>
        public CashierDailyReportDlg()
		{
			InitializeComponent();

            // 1000 is not a pay status but a marker value that GetStatus expands into Paid plus
            // PaidSchedule.
            ktbPayStatus.Items.Add(new KurupiTextItem("Pagos e Pré-datados", 1000));
			ktbPayStatus.Items.Add(new KurupiTextItem("Pagos", Constants.PayStatus.Paid));
			ktbPayStatus.Items.Add(new KurupiTextItem("Pré-datados", Constants.PayStatus.PaidSchedule));
			ktbPayStatus.Items.Add(new KurupiTextItem("Pendentes", Constants.PayStatus.NotPaid));
			ktbPayStatus.Items.Add(new KurupiTextItem("Cancelados", Constants.PayStatus.Canceled));
			ktbPayStatus.SelectItemByText("Pagos e Pré-datados");

			dateRangeSelector.StartDate = DateTime.Now.Date;
			// The end is the last millisecond of today, so the inclusive comparisons in
			// UpdateKurupi cover the whole day.
			dateRangeSelector.EndDate = DateTime.Now.Date.AddDays(1).AddMilliseconds(-1);
			// Binds the cashier query to the initial dates just set.
			UpdateKurupi();

			ktbMultipleCashier.Items.Add(new KurupiTextItem("Todos", -1));
			ktbMultipleCashier.SelectItemByText("Todos");

			UseFontScale = true;
		}


        /// <summary>
        /// Carrega lembrar filtros
        /// </summary>
        private void LoadFilters()
		{
        }

        /// <summary>
        /// Retorna o filtro
        /// </summary>
        /// <returns></returns>
        protected override object GetFilter()
		{
			// Status is an int array, so the report can match one status or several.
			GenericFilter filter = new GenericFilter
			{
				Values = new Hashtable
				{
					{ "StartDate", dateRangeSelector.StartDate },
					{ "EndDate", dateRangeSelector.EndDate },
					{ "ShowDetails", chkShowDetails.Checked },
					{ "ShowMoneyAccount", chkShowMoneyAccount.Checked },
					{ "MultipleCashierId", MultipleCashierId },
					{ "FontScale", ReportFontScale },
					{ "Status", GetStatus() }
				}
			};

			return filter;
		}

		private int[] GetStatus()
		{
			// Missing or unconvertible values become 0, which yields { 0 }; 1000 yields { Paid,
			// PaidSchedule }; any other value, such as Canceled, yields a one-element array.
			if (DataConvert.ToInt32(ktbPayStatus.SelectedValue, 0) == 1000)
			{
				return new int[2] { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };
			}

			return new int[1] { DataConvert.ToInt32(ktbPayStatus.SelectedValue, 0) };
		}

        /// <summary>
        /// Ao gerar o relatorio
        /// </summary>
        protected override void OnBeforeGenerateReport()
        {
			// Both instances are discarded, so only their constructors' effects matter here.
			new BarChart();

            new LogHistoryReport();
		}
		
		/// <summary>
		/// Retorno o arquivo html
		/// </summary>
		/// <returns></returns>
		protected override string GetTemplate()
        {
            return ReportsContainer.CashierDailyReport;
        }

        #region Events
        #region Instrutor
        private void KurupiEmployeeSelectionChanged(object sender, EventArgs e)
        {
            UpdateActiveCashier();
        }
        #endregion

        #region Update
        private void UpdateActiveCashier()
        {
        }
        #endregion

        private void CmbMonthSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateActiveCashier();
        }

        private void CmbYearSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateActiveCashier();
        }
        private void OnLoad(object sender, EventArgs e)
        {
            LoadFilters();
            if(this.MultipleCashierId > 0)
            {
                GenerateReport();
            }
        }
        #endregion
        /// <summary>
        /// Reads the selected item's value as a long, or 0 when nothing is selected; the setter
        /// loads the record for the id and selects an item whose text is its date.
        /// </summary>
        public long MultipleCashierId
        {
            get
            {
                return DataConvert.ToInt64(ktbMultipleCashier.SelectedValue, 0L);
            }
            set
            {
                MultipleCashier multc = new MultipleCashier(value);
                ktbMultipleCashier.SetSelectedItem(multc.MultipleCashierDate.ToString(), value);
                
            }
        }
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base dispose runs after the designer components are released.
			base.Dispose(disposing);
		}
        #endregion

        private void dateRangeSelector_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateKurupi();
        }

        private void UpdateKurupi()
        {
            // Clearing first keeps repeated calls from piling up parameters; the two positional ?
            // placeholders take start then end in this order.
            ktbMultipleCashier.QueryParams.Clear();
            ktbMultipleCashier.QuerySQL = "SELECT * FROM multiple_cashier " +
                "WHERE  multiple_cashier_date>=? and multiple_cashier_date <= ?";
            ktbMultipleCashier.QueryParams.Add(dateRangeSelector.StartDate);
            ktbMultipleCashier.QueryParams.Add(dateRangeSelector.EndDate);
            ktbMultipleCashier.SelectItemByText("Todos");
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CashierDailyReportDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowDetails = new System.Windows.Forms.CheckBox();
            this.chkShowMoneyAccount = new System.Windows.Forms.CheckBox();
            this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbPayStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbMultipleCashier = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(456, 26);
            this.lblDescription.Text = "Nesse relatório é possível selecionar movimentações que ocorreram  em  cada inter" +
    "valo  entre\r\numa abertura e um fechamento de caixa.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(160, 13);
            this.lblTitle.Text = "Relatório de Fluxo de Caixa";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbMultipleCashier);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.ktbPayStatus);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.dateRangeSelector);
            this.pnlFilter.Controls.Add(this.chkShowMoneyAccount);
            this.pnlFilter.Controls.Add(this.chkShowDetails);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(1028, 59);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Período:";
            // 
            // chkShowDetails
            // 
            this.chkShowDetails.AutoSize = true;
            this.chkShowDetails.Checked = true;
            this.chkShowDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowDetails.Location = new System.Drawing.Point(686, 17);
            this.chkShowDetails.Name = "chkShowDetails";
            this.chkShowDetails.Size = new System.Drawing.Size(209, 17);
            this.chkShowDetails.TabIndex = 41;
            this.chkShowDetails.Text = "Mostrar descrição de cada pagamento";
            this.chkShowDetails.UseVisualStyleBackColor = true;
            // 
            // chkShowMoneyAccount
            // 
            this.chkShowMoneyAccount.AutoSize = true;
            this.chkShowMoneyAccount.Location = new System.Drawing.Point(686, 34);
            this.chkShowMoneyAccount.Name = "chkShowMoneyAccount";
            this.chkShowMoneyAccount.Size = new System.Drawing.Size(240, 17);
            this.chkShowMoneyAccount.TabIndex = 42;
            this.chkShowMoneyAccount.Text = "Mostrar pagamentos anotados na caderneta";
            this.chkShowMoneyAccount.UseVisualStyleBackColor = true;
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.Location = new System.Drawing.Point(12, 25);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new System.Drawing.Size(250, 21);
            this.dateRangeSelector.TabIndex = 43;
            this.dateRangeSelector.SelectedValueChanged += new System.EventHandler(this.dateRangeSelector_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 44;
            this.label2.Text = "Status:";
            // 
            // ktbPayStatus
            // 
            this.ktbPayStatus.Blocked = false;
            this.ktbPayStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPayStatus.DontProcessValidating = false;
            this.ktbPayStatus.DontValidate = false;
            this.ktbPayStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPayStatus.IsDigits = false;
            this.ktbPayStatus.IsDropDown = false;
            this.ktbPayStatus.IsFloat = false;
            this.ktbPayStatus.Location = new System.Drawing.Point(271, 25);
            this.ktbPayStatus.MaxTextLength = 2147483647;
            this.ktbPayStatus.Name = "ktbPayStatus";
            this.ktbPayStatus.PopupTimeout = 1000;
            this.ktbPayStatus.SelectedItem = null;
            this.ktbPayStatus.ShowPopDown = true;
            this.ktbPayStatus.ShowPopupOnEnter = true;
            this.ktbPayStatus.Size = new System.Drawing.Size(180, 21);
            this.ktbPayStatus.TabIndex = 45;
            this.ktbPayStatus.UseItemsAsHeader = false;
            // 
            // ktbMultipleCashier
            // 
            this.ktbMultipleCashier.Blocked = false;
            this.ktbMultipleCashier.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbMultipleCashier.DataFieldOrderBy = "";
            this.ktbMultipleCashier.DataFieldText = "multiple_cashier_date";
            this.ktbMultipleCashier.DataFieldValue = "id";
            this.ktbMultipleCashier.DontProcessValidating = false;
            this.ktbMultipleCashier.DontValidate = false;
            this.ktbMultipleCashier.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbMultipleCashier.IsDigits = false;
            this.ktbMultipleCashier.IsDropDown = false;
            this.ktbMultipleCashier.IsFloat = false;
            this.ktbMultipleCashier.Limit = 10;
            this.ktbMultipleCashier.Location = new System.Drawing.Point(457, 25);
            this.ktbMultipleCashier.MaxTextLength = 2147483647;
            this.ktbMultipleCashier.Name = "ktbMultipleCashier";
            this.ktbMultipleCashier.PopupTimeout = 1000;
            this.ktbMultipleCashier.QuerySQL = "SELECT * FROM multiple_cashier";
            this.ktbMultipleCashier.SelectedItem = null;
            this.ktbMultipleCashier.ShowPopDown = true;
            this.ktbMultipleCashier.ShowPopupOnEnter = false;
            this.ktbMultipleCashier.Size = new System.Drawing.Size(209, 21);
            this.ktbMultipleCashier.TabIndex = 83;
            this.ktbMultipleCashier.UseItemsAsHeader = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(454, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 82;
            this.label3.Text = "Intervalo dos caixas:";
            // 
            // CashierDailyReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1028, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CashierDailyReportDlg";
            this.Text = "Relatório de Movimentações";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}

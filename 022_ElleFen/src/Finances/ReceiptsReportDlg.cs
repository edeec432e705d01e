/*
 * Lists receipts filtered by employee and date range, and keeps two display preferences in the
 * AppRegistry singleton. The constructor restores the show-receipt flag and the order-by choice
 * from the registry, and the change handlers write them back. The Load handler fills the employee
 * list and, when ActiveCashierId is set, generates the report at once. Callers therefore set
 * ActiveCashierId, EmployeeId and the dates between construction and showing the form. GetFilter
 * passes the employee's name, the employee's id and the two dates.
 */
using System;
using System.Collections;
using Caldazo.Academy.Lib.Sections.Reports;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.ComboBox;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Filters;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.DataObjects;
using WebChartsLib.Html;

namespace ElleFen.Finances
{
    public class ReceiptsReportDlg : DlgReportRazorBase
    {
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label2;
        TalnoZa.KurupiText.KurupiTextBox kurupiEmployee;
        System.Windows.Forms.CheckBox chkReceive;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.ComboBox cmbOrderBy;
        ControlsLib.Date.DateRangeSelector dateRangeSelector;

        /// <summary>
        /// A value above zero makes Load preselect that cashier's employee and generate the report
        /// immediately; zero or less falls back to EmployeeId.
        /// </summary>
        public long ActiveCashierId { get; set; }

        public ReceiptsReportDlg()
            : base()
        {
            this.InitializeComponent();

            // The CheckedChanged handler is already wired by InitializeComponent, so a change here
            // can write the same value straight back to the registry.
            chkReceive.Checked = SingletonPattern<AppRegistry>.Instance.ChashierReportShowReceipt;

            // Each item's Id is an SQL column expression, and that Id is what gets saved to and
            // compared against the registry.
            cmbOrderBy.Items.Add(new ComboBoxItem("Data", "D.DEAL_DATE"));
            cmbOrderBy.Items.Add(new ComboBoxItem("Nome", "p.name"));
            cmbOrderBy.Items.Add(new ComboBoxItem("Forma de pagamento", "D.payment_method_id"));
            cmbOrderBy.Items.Add(new ComboBoxItem("Número do recibo", "i.receipt_id"));

            string savedOrderBy = SingletonPattern<AppRegistry>.Instance.ChashierReportOrderBy;
            // Index 0 is selected first, so a saved value that matches no item leaves "Data"
            // selected. Setting the index fires the handler, which then saves D.DEAL_DATE. For
            // example, a saved "p.name" matches at index 1 and ends with index 1 selected.
            this.cmbOrderBy.SelectedIndex = 0;
            int selectedIndex = 0;
            // The loop does not break, so the last matching item is the one that stays selected.
            foreach (ComboBoxItem item in this.cmbOrderBy.Items)
            {
                if (savedOrderBy == item.Id.ToString())
                {
                    this.cmbOrderBy.SelectedIndex = selectedIndex;
                }
                selectedIndex++;
            }

        }

        private void LoadFilters()
        {
            this.kurupiEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            this.kurupiEmployee.SelectItemByText("Todos");

            foreach (DataObjectRow row in Caldazo.Academy.Lib.DataObjects.Employee.SelectAllWithCashier())
            {
                this.kurupiEmployee.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(row["name"].ToString(), row["id"]));
                // Each row's id is compared with the employee of the cashier given by
                // ActiveCashierId, and a match is selected by its name.
                if (Convert.ToInt64(row["id"]) == new Caldazo.Academy.Lib.DataObjects.ActiveCashier(this.ActiveCashierId, null).EmployeeId)
                {
                    this.kurupiEmployee.SelectItemByText(row["name"].ToString());
                }
            }

            long employeeId = 0;

            // This selection runs after the loop and replaces any selection made there, looking
            // the name up through the cashier or, failing that, through EmployeeId.
            if (ActiveCashierId > 0)
            {
                Caldazo.Academy.Lib.DataObjects.ActiveCashier cashier = new Caldazo.Academy.Lib.DataObjects.ActiveCashier(this.ActiveCashierId, null);
                employeeId = cashier.EmployeeId;
            }
            else
            {
                employeeId = this.EmployeeId;
            }
            Caldazo.Academy.Lib.DataObjects.Person employee = Caldazo.Academy.Lib.DataObjects.Person.GetFromEmployeeId(employeeId);
            this.kurupiEmployee.SelectItemByText(employee.Name);
        }

        public long EmployeeId { get; set; }

        protected override object GetFilter()
        {
            GenericFilter filter = new GenericFilter();
            filter.Values = new Hashtable();
            // Both the shown text and the selected value are passed; the id falls back to 0
            // through DataConvert.
            filter.Values["EmployeeName"] = this.kurupiEmployee.Text;
            filter.Values["EmployeeId"] = DataConvert.ToInt64(this.kurupiEmployee.SelectedValue, 0);
            filter.Values["StartDate"] = this.dateRangeSelector.StartDate;
            filter.Values["EndDate"] = this.dateRangeSelector.EndDate;

            return filter;
        }

        protected override void OnBeforeGenerateReport()
        {
            var chart = new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.ReceiptsReport;
        }

        private void KurupiEmployeeSelectionChanged(object sender, EventArgs e)
        {
            this.UpdateActiveCashier();
        }

        private void UpdateActiveCashier()
        {
            // The guard skips the lookup while the list is empty or nothing is selected, so a null
            // item's Tag is never read.
            if (this.kurupiEmployee.Items.Count > 0 && this.kurupiEmployee.SelectedItem != null)
            {
                Caldazo.Academy.Lib.DataObjects.Person emp = Caldazo.Academy.Lib.DataObjects.Person.GetFromEmployeeId(Convert.ToInt64(this.kurupiEmployee.SelectedItem.Tag));
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // LoadFilters runs on Load rather than in the constructor, so it sees ActiveCashierId
            // and EmployeeId as set by the caller after construction.
            LoadFilters();
            if (ActiveCashierId > 0)
            {
                this.GenerateReport();
            }
        }

        private void chkReceive_CheckedChanged(object sender, EventArgs e)
        {
            SingletonPattern<AppRegistry>.Instance.ChashierReportShowReceipt = chkReceive.Checked;
        }

        private void cmbOrderBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on every item being a ComboBoxItem. This handler also runs when the
            // constructor sets SelectedIndex.
            SingletonPattern<AppRegistry>.Instance.ChashierReportOrderBy = ((ComboBoxItem)this.cmbOrderBy.SelectedItem).Id.ToString();
        }

        /// <summary>
        /// This property is write-only and only moves the selector; setting it does not regenerate
        /// the report.
        /// </summary>
        public DateTime EndDate
        {
            set
            {
                this.dateRangeSelector.EndDate = value;
            }
        }

        public DateTime StartDate
        {
            set
            {
                this.dateRangeSelector.StartDate = value;
            }
        }

        /// <summary>
        /// This passes straight through to the employee box, letting a caller stop the user from
        /// changing the employee.
        /// </summary>
        public bool EmployeeReadOnly
        {
            get
            {
                return this.kurupiEmployee.ReadOnly;
            }

            set
            {
                this.kurupiEmployee.ReadOnly = value;
            }
        }

        private void dateRangeSelector_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateActiveCashier();
        }

        private void pnlFilter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then lets the base
        /// dialog release its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer
        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceiptsReportDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.kurupiEmployee = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkReceive = new System.Windows.Forms.CheckBox();
            this.cmbOrderBy = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(435, 13);
            this.lblDescription.Text = "Nesse relatório é possível gerar uma listagem com o número de todos os recibos emi" +
    "tidos.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(120, 13);
            this.lblTitle.Text = "Listagem de recibos";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.dateRangeSelector);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.cmbOrderBy);
            this.pnlFilter.Controls.Add(this.chkReceive);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.kurupiEmployee);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(1065, 59);
            this.pnlFilter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFilter_Paint);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Período :";
            // 
            // kurupiEmployee
            // 
            this.kurupiEmployee.Blocked = false;
            this.kurupiEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.kurupiEmployee.DontProcessValidating = false;
            this.kurupiEmployee.DontValidate = false;
            this.kurupiEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.kurupiEmployee.IsDigits = false;
            this.kurupiEmployee.IsDropDown = false;
            this.kurupiEmployee.IsFloat = false;
            this.kurupiEmployee.Location = new System.Drawing.Point(233, 25);
            this.kurupiEmployee.MaxTextLength = 2147483647;
            this.kurupiEmployee.Name = "kurupiEmployee";
            this.kurupiEmployee.PopupTimeout = 1000;
            this.kurupiEmployee.SelectedItem = null;
            this.kurupiEmployee.ShowPopDown = true;
            this.kurupiEmployee.ShowPopupOnEnter = false;
            this.kurupiEmployee.Size = new System.Drawing.Size(200, 21);
            this.kurupiEmployee.TabIndex = 43;
            this.kurupiEmployee.UseItemsAsHeader = false;
            this.kurupiEmployee.SelectionChanged += new System.EventHandler(this.KurupiEmployeeSelectionChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Funcionário :";
            // 
            // chkReceive
            // 
            this.chkReceive.AutoSize = true;
            this.chkReceive.Checked = true;
            this.chkReceive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReceive.Location = new System.Drawing.Point(800, 27);
            this.chkReceive.Name = "chkReceive";
            this.chkReceive.Size = new System.Drawing.Size(95, 17);
            this.chkReceive.TabIndex = 94;
            this.chkReceive.Text = "Mostrar recibo";
            this.chkReceive.UseVisualStyleBackColor = true;
            this.chkReceive.Visible = false;
            this.chkReceive.CheckedChanged += new System.EventHandler(this.chkReceive_CheckedChanged);
            // 
            // cmbOrderBy
            // 
            this.cmbOrderBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderBy.FormattingEnabled = true;
            this.cmbOrderBy.Location = new System.Drawing.Point(897, 25);
            this.cmbOrderBy.Name = "cmbOrderBy";
            this.cmbOrderBy.Size = new System.Drawing.Size(150, 21);
            this.cmbOrderBy.TabIndex = 95;
            this.cmbOrderBy.Visible = false;
            this.cmbOrderBy.SelectedIndexChanged += new System.EventHandler(this.cmbOrderBy_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(894, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 96;
            this.label5.Text = "Ordenar por:";
            this.label5.Visible = false;
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.Location = new System.Drawing.Point(18, 25);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new System.Drawing.Size(209, 21);
            this.dateRangeSelector.TabIndex = 97;
            this.dateRangeSelector.SelectedValueChanged += new System.EventHandler(this.dateRangeSelector_SelectedValueChanged);
            // 
            // ReceiptsReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1065, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ReceiptsReportDlg";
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

namespace ElleFen.Finances
{
    partial class CashierReportDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashierReportDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.kurupiEmployee = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.kurupiActiveCashier = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.cmbOrderBy = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
            this.ktbPayStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ktbPreference = new TalnoZa.KurupiText.KurupiTextBox();
            this.label6 = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(456, 26);
            this.lblDescription.Text = "Nesse relatório é possível selecionar movimentações que ocorreram  em  cada intervalo  entre\r\numa abertura e um fechamento de caixa.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(200, 13);
            this.lblTitle.Text = "Relatório de Fechamento do Caixa";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.ktbPreference);
            this.pnlFilter.Controls.Add(this.ktbPayStatus);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.dateRangeSelector);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.cmbOrderBy);
            this.pnlFilter.Controls.Add(this.kurupiActiveCashier);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.kurupiEmployee);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Size = new System.Drawing.Size(1065, 59);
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
            this.kurupiEmployee.EnableAsyncSearch = false;
            this.kurupiEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.kurupiEmployee.IsDigits = false;
            this.kurupiEmployee.IsDropDown = false;
            this.kurupiEmployee.IsFloat = false;
            this.kurupiEmployee.Location = new System.Drawing.Point(233, 25);
            this.kurupiEmployee.MaxTextLength = int.MaxValue;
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(436, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "Intervalo do caixa:";
            // 
            // kurupiActiveCashier
            // 
            this.kurupiActiveCashier.Blocked = false;
            this.kurupiActiveCashier.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.kurupiActiveCashier.DataFieldOrderBy = "";
            this.kurupiActiveCashier.DataFieldText = "VW.DESCRIPTION";
            this.kurupiActiveCashier.DataFieldValue = "VW.ID";
            this.kurupiActiveCashier.DontProcessValidating = false;
            this.kurupiActiveCashier.DontValidate = false;
            this.kurupiActiveCashier.EnableAsyncSearch = false;
            this.kurupiActiveCashier.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.kurupiActiveCashier.IsDigits = false;
            this.kurupiActiveCashier.IsDropDown = false;
            this.kurupiActiveCashier.IsFloat = false;
            this.kurupiActiveCashier.Limit = 10;
            this.kurupiActiveCashier.Location = new System.Drawing.Point(439, 25);
            this.kurupiActiveCashier.MaxTextLength = int.MaxValue;
            this.kurupiActiveCashier.Name = "kurupiActiveCashier";
            this.kurupiActiveCashier.PopupTimeout = 1000;
            this.kurupiActiveCashier.QuerySQL = "";
            this.kurupiActiveCashier.SelectedItem = null;
            this.kurupiActiveCashier.ShowPopDown = true;
            this.kurupiActiveCashier.ShowPopupOnEnter = false;
            this.kurupiActiveCashier.Size = new System.Drawing.Size(209, 21);
            this.kurupiActiveCashier.TabIndex = 81;
            this.kurupiActiveCashier.UseItemsAsHeader = true;
            this.kurupiActiveCashier.SelectionChanged += new System.EventHandler(this.KurupiActiveCashierSelectionChanged);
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
            // ktbPayStatus
            // 
            this.ktbPayStatus.Blocked = false;
            this.ktbPayStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPayStatus.DontProcessValidating = false;
            this.ktbPayStatus.DontValidate = false;
            this.ktbPayStatus.EnableAsyncSearch = false;
            this.ktbPayStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPayStatus.IsDigits = false;
            this.ktbPayStatus.IsDropDown = false;
            this.ktbPayStatus.IsFloat = false;
            this.ktbPayStatus.Location = new System.Drawing.Point(654, 25);
            this.ktbPayStatus.MaxTextLength = int.MaxValue;
            this.ktbPayStatus.Name = "ktbPayStatus";
            this.ktbPayStatus.PopupTimeout = 1000;
            this.ktbPayStatus.SelectedItem = null;
            this.ktbPayStatus.ShowPopDown = true;
            this.ktbPayStatus.ShowPopupOnEnter = true;
            this.ktbPayStatus.Size = new System.Drawing.Size(120, 21);
            this.ktbPayStatus.TabIndex = 99;
            this.ktbPayStatus.UseItemsAsHeader = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(651, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 98;
            this.label4.Text = "Status:";
            // 
            // ktbPreference
            // 
            this.ktbPreference.Blocked = false;
            this.ktbPreference.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPreference.DontProcessValidating = false;
            this.ktbPreference.DontValidate = false;
            this.ktbPreference.EnableAsyncSearch = false;
            this.ktbPreference.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPreference.IsDigits = false;
            this.ktbPreference.IsDropDown = false;
            this.ktbPreference.IsFloat = false;
            this.ktbPreference.Location = new System.Drawing.Point(780, 25);
            this.ktbPreference.MaxTextLength = int.MaxValue;
            this.ktbPreference.Name = "ktbPreference";
            this.ktbPreference.PopupTimeout = 1000;
            this.ktbPreference.SelectedItem = null;
            this.ktbPreference.ShowPopDown = true;
            this.ktbPreference.ShowPopupOnEnter = true;
            this.ktbPreference.Size = new System.Drawing.Size(110, 21);
            this.ktbPreference.TabIndex = 100;
            this.ktbPreference.UseItemsAsHeader = false;
            this.ktbPreference.SelectionChanged += new System.EventHandler(this.ktbPreference_SelectionChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(777, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 101;
            this.label6.Text = "Preferências:";
            // 
            // CashierReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1065, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CashierReportDlg";
            this.Text = "Relatório de Fechamento do caixa";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.KurupiTextBox kurupiEmployee;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox kurupiActiveCashier;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbOrderBy;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector;
        private TalnoZa.KurupiText.KurupiTextBox ktbPayStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private TalnoZa.KurupiText.KurupiTextBox ktbPreference;
    }
}

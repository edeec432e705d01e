namespace ElleFen.Finances
{
	partial class ExpenseReportDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpenseReportDlg));
			this.label2 = new System.Windows.Forms.Label();
			this.ktbChartAccount = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.chbDetails = new System.Windows.Forms.CheckBox();
			this.ktbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbDateType = new System.Windows.Forms.ComboBox();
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
			this.lblDescription.Size = new System.Drawing.Size(229, 13);
			this.lblDescription.Text = "Relação completa das despesas  da academia.";
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(133, 13);
			this.lblTitle.Text = "Relatório de Despesas";
			// 
			// pnlFilter
			// 
			this.pnlFilter.Controls.Add(this.cmbDateType);
			this.pnlFilter.Controls.Add(this.dateRangeSelector);
			this.pnlFilter.Controls.Add(this.label1);
			this.pnlFilter.Controls.Add(this.ktbPaymentMethod);
			this.pnlFilter.Controls.Add(this.label6);
			this.pnlFilter.Controls.Add(this.chbDetails);
			this.pnlFilter.Controls.Add(this.ktbChartAccount);
			this.pnlFilter.Controls.Add(this.label2);
			this.pnlFilter.Size = new System.Drawing.Size(1002, 59);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(427, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 13);
			this.label2.TabIndex = 43;
			this.label2.Text = "Plano de Contas:";
			// 
			// ktbChartAccount
			// 
			this.ktbChartAccount.Blocked = true;
			this.ktbChartAccount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbChartAccount.DataFieldText = "name";
			this.ktbChartAccount.DataFieldValue = "ID";
			this.ktbChartAccount.DataTable = "chart_of_accounts";
			this.ktbChartAccount.DontProcessValidating = false;
			this.ktbChartAccount.DontValidate = false;
			this.ktbChartAccount.EnableAsyncSearch = false;
			this.ktbChartAccount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbChartAccount.IsDigits = false;
			this.ktbChartAccount.IsDropDown = false;
			this.ktbChartAccount.IsFloat = false;
			this.ktbChartAccount.Limit = 10;
			this.ktbChartAccount.Location = new System.Drawing.Point(430, 26);
			this.ktbChartAccount.MaxTextLength = 2147483647;
			this.ktbChartAccount.Name = "ktbChartAccount";
			this.ktbChartAccount.PopupTimeout = 1000;
			this.ktbChartAccount.SelectedItem = null;
			this.ktbChartAccount.ShowPopDown = true;
			this.ktbChartAccount.ShowPopupOnEnter = false;
			this.ktbChartAccount.Size = new System.Drawing.Size(250, 21);
			this.ktbChartAccount.TabIndex = 53;
			this.ktbChartAccount.UseItemsAsHeader = true;
			// 
			// chbDetails
			// 
			this.chbDetails.AutoSize = true;
			this.chbDetails.Location = new System.Drawing.Point(842, 30);
			this.chbDetails.Name = "chbDetails";
			this.chbDetails.Size = new System.Drawing.Size(67, 17);
			this.chbDetails.TabIndex = 54;
			this.chbDetails.Text = "Detalhar";
			this.chbDetails.UseVisualStyleBackColor = true;
			// 
			// ktbPaymentMethod
			// 
			this.ktbPaymentMethod.Blocked = true;
			this.ktbPaymentMethod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbPaymentMethod.DataFieldText = "name";
			this.ktbPaymentMethod.DataFieldValue = "ID";
			this.ktbPaymentMethod.DataTable = "payment_method";
			this.ktbPaymentMethod.DontProcessValidating = false;
			this.ktbPaymentMethod.DontValidate = false;
			this.ktbPaymentMethod.EnableAsyncSearch = false;
			this.ktbPaymentMethod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbPaymentMethod.IsDigits = false;
			this.ktbPaymentMethod.IsDropDown = false;
			this.ktbPaymentMethod.IsFloat = false;
			this.ktbPaymentMethod.Limit = 10;
			this.ktbPaymentMethod.Location = new System.Drawing.Point(686, 27);
			this.ktbPaymentMethod.MaxTextLength = 2147483647;
			this.ktbPaymentMethod.Name = "ktbPaymentMethod";
			this.ktbPaymentMethod.PopupTimeout = 1000;
			this.ktbPaymentMethod.SelectedItem = null;
			this.ktbPaymentMethod.ShowPopDown = true;
			this.ktbPaymentMethod.ShowPopupOnEnter = false;
			this.ktbPaymentMethod.Size = new System.Drawing.Size(150, 21);
			this.ktbPaymentMethod.TabIndex = 56;
			this.ktbPaymentMethod.UseItemsAsHeader = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(683, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(113, 13);
			this.label6.TabIndex = 55;
			this.label6.Text = "Forma de pagamento:";
			// 
			// dateRangeSelector
			// 
			this.dateRangeSelector.Location = new System.Drawing.Point(156, 26);
			this.dateRangeSelector.Name = "dateRangeSelector";
			this.dateRangeSelector.Size = new System.Drawing.Size(250, 21);
			this.dateRangeSelector.TabIndex = 58;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(25, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 13);
			this.label1.TabIndex = 57;
			this.label1.Text = "Período:";
			// 
			// cmbDateType
			// 
			this.cmbDateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDateType.FormattingEnabled = true;
			this.cmbDateType.Items.AddRange(new object[] {
            "Data de Pagamento",
            "Data de Vencimento"});
			this.cmbDateType.Location = new System.Drawing.Point(28, 26);
			this.cmbDateType.Name = "cmbDateType";
			this.cmbDateType.Size = new System.Drawing.Size(121, 21);
			this.cmbDateType.TabIndex = 59;
			// 
			// ExpenseReportDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(1002, 413);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "ExpenseReportDlg";
			this.Text = "Relatório de Despesas";
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.pnlFilter.ResumeLayout(false);
			this.pnlFilter.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label2;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbChartAccount;
		private System.Windows.Forms.CheckBox chbDetails;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbPaymentMethod;
		private System.Windows.Forms.Label label6;
		private ControlsLib.Date.DateRangeSelector dateRangeSelector;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbDateType;
	}
}

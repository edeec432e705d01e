namespace ElleFen.Finances
{
	partial class PaymentByAccordReportDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentByAccordReportDlg));
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
			this.ktbProduct = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ktbProductClass = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ktbAccord = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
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
			this.lblDescription.Size = new System.Drawing.Size(335, 13);
			this.lblDescription.Text = "Relação de  receitas  agrupadas pela  atividade, produto ou serviço.";
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(251, 13);
			this.lblTitle.Text = "Receitas  por Atividade, Produto ou Serviço";
			// 
			// pnlFilter
			// 
			this.pnlFilter.Controls.Add(this.ktbAccord);
			this.pnlFilter.Controls.Add(this.ktbProductClass);
			this.pnlFilter.Controls.Add(this.label1);
			this.pnlFilter.Controls.Add(this.ktbProduct);
			this.pnlFilter.Controls.Add(this.label2);
			this.pnlFilter.Controls.Add(this.dateRangeSelector1);
			this.pnlFilter.Controls.Add(this.label5);
			this.pnlFilter.Controls.Add(this.label3);
			this.pnlFilter.Size = new System.Drawing.Size(928, 59);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(265, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 13);
			this.label3.TabIndex = 37;
			this.label3.Text = "Convenio:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(9, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(47, 13);
			this.label5.TabIndex = 92;
			this.label5.Text = "Período:";
			// 
			// dateRangeSelector1
			// 
			this.dateRangeSelector1.Location = new System.Drawing.Point(12, 26);
			this.dateRangeSelector1.Name = "dateRangeSelector1";
			this.dateRangeSelector1.Size = new System.Drawing.Size(250, 21);
			this.dateRangeSelector1.TabIndex = 94;
			// 
			// ktbProduct
			// 
			this.ktbProduct.Blocked = true;
			this.ktbProduct.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbProduct.DataFieldText = "description";
			this.ktbProduct.DataFieldValue = "ID";
			this.ktbProduct.DataTable = "product";
			this.ktbProduct.DontProcessValidating = false;
			this.ktbProduct.DontValidate = false;
			this.ktbProduct.EnableAsyncSearch = false;
			this.ktbProduct.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbProduct.IsDigits = false;
			this.ktbProduct.IsDropDown = false;
			this.ktbProduct.IsFloat = false;
			this.ktbProduct.Limit = 10;
			this.ktbProduct.Location = new System.Drawing.Point(630, 26);
			this.ktbProduct.MaxTextLength = 2147483647;
			this.ktbProduct.Name = "ktbProduct";
			this.ktbProduct.PopupTimeout = 1000;
			this.ktbProduct.SelectedItem = null;
			this.ktbProduct.ShowPopDown = true;
			this.ktbProduct.ShowPopupOnEnter = true;
			this.ktbProduct.Size = new System.Drawing.Size(200, 21);
			this.ktbProduct.TabIndex = 96;
			this.ktbProduct.UseItemsAsHeader = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(627, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 13);
			this.label2.TabIndex = 95;
			this.label2.Text = "Produto ou Serviço:";
			// 
			// ktbProductClass
			// 
			this.ktbProductClass.Blocked = true;
			this.ktbProductClass.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbProductClass.DataFieldText = "description";
			this.ktbProductClass.DataFieldValue = "ID";
			this.ktbProductClass.DataTable = "product_class";
			this.ktbProductClass.DontProcessValidating = false;
			this.ktbProductClass.DontValidate = false;
			this.ktbProductClass.EnableAsyncSearch = false;
			this.ktbProductClass.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbProductClass.IsDigits = false;
			this.ktbProductClass.IsDropDown = false;
			this.ktbProductClass.IsFloat = false;
			this.ktbProductClass.Limit = 10;
			this.ktbProductClass.Location = new System.Drawing.Point(424, 26);
			this.ktbProductClass.MaxTextLength = 2147483647;
			this.ktbProductClass.Name = "ktbProductClass";
			this.ktbProductClass.PopupTimeout = 1000;
			this.ktbProductClass.SelectedItem = null;
			this.ktbProductClass.ShowPopDown = true;
			this.ktbProductClass.ShowPopupOnEnter = true;
			this.ktbProductClass.Size = new System.Drawing.Size(200, 21);
			this.ktbProductClass.TabIndex = 98;
			this.ktbProductClass.UseItemsAsHeader = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(421, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(195, 13);
			this.label1.TabIndex = 97;
			this.label1.Text = "Classificação dos produtos ou serviços:";
			// 
			// ktbAccord
			// 
			this.ktbAccord.Blocked = true;
			this.ktbAccord.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbAccord.DataFieldText = "name";
			this.ktbAccord.DataFieldValue = "ID";
			this.ktbAccord.DataTable = "accord";
			this.ktbAccord.DontProcessValidating = false;
			this.ktbAccord.DontValidate = false;
			this.ktbAccord.EnableAsyncSearch = false;
			this.ktbAccord.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbAccord.IsDigits = false;
			this.ktbAccord.IsDropDown = false;
			this.ktbAccord.IsFloat = false;
			this.ktbAccord.Limit = 10;
			this.ktbAccord.Location = new System.Drawing.Point(268, 26);
			this.ktbAccord.MaxTextLength = 2147483647;
			this.ktbAccord.Name = "ktbAccord";
			this.ktbAccord.PopupTimeout = 1000;
			this.ktbAccord.SelectedItem = null;
			this.ktbAccord.ShowPopDown = true;
			this.ktbAccord.ShowPopupOnEnter = true;
			this.ktbAccord.Size = new System.Drawing.Size(150, 21);
			this.ktbAccord.TabIndex = 99;
			this.ktbAccord.UseItemsAsHeader = true;
			// 
			// PaymentByAccordReportDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(928, 413);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "PaymentByAccordReportDlg";
			this.Text = "Relatório de Pagamentos por Atividade";
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.pnlFilter.ResumeLayout(false);
			this.pnlFilter.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private ControlsLib.Date.DateRangeSelector dateRangeSelector1;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProduct;
		private System.Windows.Forms.Label label2;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProductClass;
		private System.Windows.Forms.Label label1;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbAccord;
	}
}

using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;

namespace ElleFen.Finances
{
    partial class IncomeReportDlg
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncomeReportDlg));
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ktbProductClass = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.ktbProduct = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.chbDetails = new System.Windows.Forms.CheckBox();
            this.ktbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDeadlineDate = new System.Windows.Forms.CheckBox();
            this.dtpInitialCreateDate = new System.Windows.Forms.DateTimePicker();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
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
            this.lblDescription.Size = new System.Drawing.Size(219, 13);
            this.lblDescription.Text = "Relação completa das receitas da academia.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(131, 13);
            this.lblTitle.Text = "Relatório de Receitas.";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.dtpInitialCreateDate);
            this.pnlFilter.Controls.Add(label3);
            this.pnlFilter.Controls.Add(this.chkDeadlineDate);
            this.pnlFilter.Controls.Add(this.dateRangeSelector);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.ktbPaymentMethod);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.chbDetails);
            this.pnlFilter.Controls.Add(this.ktbProduct);
            this.pnlFilter.Controls.Add(this.ktbProductClass);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Size = new System.Drawing.Size(1002, 79);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(474, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Produto";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(268, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 49;
            this.label5.Text = "Classificação dos produtos";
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
            this.ktbProductClass.Location = new System.Drawing.Point(271, 27);
            this.ktbProductClass.MaxTextLength = 2147483647;
            this.ktbProductClass.Name = "ktbProductClass";
            this.ktbProductClass.PopupTimeout = 1000;
            this.ktbProductClass.SelectedItem = null;
            this.ktbProductClass.ShowPopDown = true;
            this.ktbProductClass.ShowPopupOnEnter = false;
            this.ktbProductClass.Size = new System.Drawing.Size(200, 21);
            this.ktbProductClass.TabIndex = 52;
            this.ktbProductClass.UseItemsAsHeader = true;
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
            this.ktbProduct.Location = new System.Drawing.Point(477, 25);
            this.ktbProduct.MaxTextLength = 2147483647;
            this.ktbProduct.Name = "ktbProduct";
            this.ktbProduct.PopupTimeout = 1000;
            this.ktbProduct.SelectedItem = null;
            this.ktbProduct.ShowPopDown = true;
            this.ktbProduct.ShowPopupOnEnter = false;
            this.ktbProduct.Size = new System.Drawing.Size(200, 21);
            this.ktbProduct.TabIndex = 53;
            this.ktbProduct.UseItemsAsHeader = true;
            // 
            // chbDetails
            // 
            this.chbDetails.AutoSize = true;
            this.chbDetails.Location = new System.Drawing.Point(14, 53);
            this.chbDetails.Name = "chbDetails";
            this.chbDetails.Size = new System.Drawing.Size(144, 17);
            this.chbDetails.TabIndex = 54;
            this.chbDetails.Text = "Detalhar cada transação";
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
            this.ktbPaymentMethod.Location = new System.Drawing.Point(683, 27);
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
            this.label6.Location = new System.Drawing.Point(680, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 13);
            this.label6.TabIndex = 55;
            this.label6.Text = "Forma de pagamento:";
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.Location = new System.Drawing.Point(12, 26);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new System.Drawing.Size(250, 21);
            this.dateRangeSelector.TabIndex = 58;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 57;
            this.label1.Text = "Período:";
            // 
            // chkDeadlineDate
            // 
            this.chkDeadlineDate.AutoSize = true;
            this.chkDeadlineDate.Location = new System.Drawing.Point(164, 53);
            this.chkDeadlineDate.Name = "chkDeadlineDate";
            this.chkDeadlineDate.Size = new System.Drawing.Size(226, 17);
            this.chkDeadlineDate.TabIndex = 59;
            this.chkDeadlineDate.Text = "Considerar data de depósito para cartões";
            this.chkDeadlineDate.UseVisualStyleBackColor = true;
            // 
            // dtpInitialCreateDate
            // 
            this.dtpInitialCreateDate.CustomFormat = "dd/MM/yyyy";
            this.dtpInitialCreateDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInitialCreateDate.Location = new System.Drawing.Point(839, 27);
            this.dtpInitialCreateDate.Name = "dtpInitialCreateDate";
            this.dtpInitialCreateDate.Size = new System.Drawing.Size(96, 21);
            this.dtpInitialCreateDate.TabIndex = 95;
            this.dtpInitialCreateDate.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(836, 12);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(100, 13);
            label3.TabIndex = 94;
            label3.Text = "Criados a partir de:";
            // 
            // IncomeReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1002, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "IncomeReportDlg";
            this.Text = "Relatório de Receitas";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private DataKurupiTextBox ktbProductClass;
        private DataKurupiTextBox ktbProduct;
        private System.Windows.Forms.CheckBox chbDetails;
        private DataKurupiTextBox ktbPaymentMethod;
        private System.Windows.Forms.Label label6;
        private ControlsLib.Date.DateRangeSelector dateRangeSelector;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkDeadlineDate;
        private System.Windows.Forms.DateTimePicker dtpInitialCreateDate;
    }
}

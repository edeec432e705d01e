namespace Caldazo.Academy.FinancesPlugin.Sections.Filters
{
    partial class DealFilterControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbSearch = new System.Windows.Forms.TextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbPaymentStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ktbTypeOfTransaction = new TalnoZa.KurupiText.KurupiTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ktbTypeOfDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.dtrPeriod = new ControlsLib.Date.DateRangeSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.ktbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.SuspendLayout();
            // 
            // htbSearch
            // 
            this.htbSearch.Location = new System.Drawing.Point(18, 24);
            this.htbSearch.Name = "htbSearch";
            this.htbSearch.Size = new System.Drawing.Size(515, 20);
            this.htbSearch.TabIndex = 0;
            this.htbSearch.Enter += new System.EventHandler(this.htbSearch_Enter);
            this.htbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HtbSearchKeyUp);
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(692, 22);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 1;
            this.btSearch.Text = "&Filtrar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(368, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Mostrar apenas os registros que possuem alguma das seguintes ocorrências:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(536, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Período Específico:  ";
            // 
            // ktbPaymentStatus
            // 
            this.ktbPaymentStatus.Blocked = false;
            this.ktbPaymentStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPaymentStatus.DontProcessValidating = false;
            this.ktbPaymentStatus.DontValidate = false;
            this.ktbPaymentStatus.EnableAsyncSearch = false;
            this.ktbPaymentStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPaymentStatus.IsDigits = false;
            this.ktbPaymentStatus.IsDropDown = false;
            this.ktbPaymentStatus.IsFloat = false;
            this.ktbPaymentStatus.Location = new System.Drawing.Point(190, 62);
            this.ktbPaymentStatus.MaxTextLength = 2147483647;
            this.ktbPaymentStatus.Name = "ktbPaymentStatus";
            this.ktbPaymentStatus.PopupTimeout = 1000;
            this.ktbPaymentStatus.SelectedItem = null;
            this.ktbPaymentStatus.ShowPopDown = true;
            this.ktbPaymentStatus.ShowPopupOnEnter = true;
            this.ktbPaymentStatus.Size = new System.Drawing.Size(171, 20);
            this.ktbPaymentStatus.TabIndex = 122;
            this.ktbPaymentStatus.UseItemsAsHeader = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(187, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 123;
            this.label4.Text = "Status:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(536, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 125;
            this.label5.Text = "Tipo:";
            // 
            // ktbTypeOfTransaction
            // 
            this.ktbTypeOfTransaction.Blocked = false;
            this.ktbTypeOfTransaction.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbTypeOfTransaction.DontProcessValidating = false;
            this.ktbTypeOfTransaction.DontValidate = false;
            this.ktbTypeOfTransaction.EnableAsyncSearch = false;
            this.ktbTypeOfTransaction.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbTypeOfTransaction.IsDigits = false;
            this.ktbTypeOfTransaction.IsDropDown = false;
            this.ktbTypeOfTransaction.IsFloat = false;
            this.ktbTypeOfTransaction.Location = new System.Drawing.Point(539, 23);
            this.ktbTypeOfTransaction.MaxTextLength = 2147483647;
            this.ktbTypeOfTransaction.Name = "ktbTypeOfTransaction";
            this.ktbTypeOfTransaction.PopupTimeout = 1000;
            this.ktbTypeOfTransaction.SelectedItem = null;
            this.ktbTypeOfTransaction.ShowPopDown = true;
            this.ktbTypeOfTransaction.ShowPopupOnEnter = true;
            this.ktbTypeOfTransaction.Size = new System.Drawing.Size(147, 20);
            this.ktbTypeOfTransaction.TabIndex = 124;
            this.ktbTypeOfTransaction.UseItemsAsHeader = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(364, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.TabIndex = 127;
            this.label6.Text = "Tipo da Data:";
            // 
            // ktbTypeOfDate
            // 
            this.ktbTypeOfDate.Blocked = false;
            this.ktbTypeOfDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbTypeOfDate.DontProcessValidating = false;
            this.ktbTypeOfDate.DontValidate = false;
            this.ktbTypeOfDate.EnableAsyncSearch = false;
            this.ktbTypeOfDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbTypeOfDate.IsDigits = false;
            this.ktbTypeOfDate.IsDropDown = false;
            this.ktbTypeOfDate.IsFloat = false;
            this.ktbTypeOfDate.Location = new System.Drawing.Point(367, 62);
            this.ktbTypeOfDate.MaxTextLength = 2147483647;
            this.ktbTypeOfDate.Name = "ktbTypeOfDate";
            this.ktbTypeOfDate.PopupTimeout = 1000;
            this.ktbTypeOfDate.SelectedItem = null;
            this.ktbTypeOfDate.ShowPopDown = true;
            this.ktbTypeOfDate.ShowPopupOnEnter = true;
            this.ktbTypeOfDate.Size = new System.Drawing.Size(166, 20);
            this.ktbTypeOfDate.TabIndex = 126;
            this.ktbTypeOfDate.UseItemsAsHeader = false;
            this.ktbTypeOfDate.SelectionChanged += new System.EventHandler(this.ktbTypeOfDate_SelectionChanged);
            // 
            // dtrPeriod
            // 
            this.dtrPeriod.Location = new System.Drawing.Point(539, 61);
            this.dtrPeriod.Name = "dtrPeriod";
            this.dtrPeriod.Size = new System.Drawing.Size(228, 21);
            this.dtrPeriod.TabIndex = 128;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 13);
            this.label3.TabIndex = 130;
            this.label3.Text = "Forma de Pagamento:";
            this.label3.Click += new System.EventHandler(this.label3_Click);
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
            this.ktbPaymentMethod.Location = new System.Drawing.Point(18, 62);
            this.ktbPaymentMethod.MaxTextLength = 2147483647;
            this.ktbPaymentMethod.Name = "ktbPaymentMethod";
            this.ktbPaymentMethod.PopupTimeout = 1000;
            this.ktbPaymentMethod.SelectedItem = null;
            this.ktbPaymentMethod.ShowPopDown = true;
            this.ktbPaymentMethod.ShowPopupOnEnter = false;
            this.ktbPaymentMethod.Size = new System.Drawing.Size(166, 20);
            this.ktbPaymentMethod.TabIndex = 131;
            this.ktbPaymentMethod.UseItemsAsHeader = true;
            this.ktbPaymentMethod.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.ktbPaymentMethod_MaskInputRejected);
            // 
            // DealFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.ktbPaymentMethod);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtrPeriod);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ktbTypeOfDate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ktbTypeOfTransaction);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ktbPaymentStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbSearch);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.label1);
            this.Name = "DealFilterControl";
            this.Size = new System.Drawing.Size(786, 106);
            this.Load += new System.EventHandler(this.DealFilterControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox htbSearch;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.KurupiTextBox ktbPaymentStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private TalnoZa.KurupiText.KurupiTextBox ktbTypeOfTransaction;
        private System.Windows.Forms.Label label6;
        private TalnoZa.KurupiText.KurupiTextBox ktbTypeOfDate;
        private ControlsLib.Date.DateRangeSelector dtrPeriod;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbPaymentMethod;
    }
}

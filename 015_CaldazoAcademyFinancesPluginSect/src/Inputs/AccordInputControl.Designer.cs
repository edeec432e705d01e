using TalnoZa.KurupiText;
namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs {
	partial class AccordInputControl : Caldazo.Academy.Lib.Sections.Inputs.InputControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
			this.htbName = new TalnoZa.KurupiText.KurupiTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.htbDiscount = new TalnoZa.KurupiText.KurupiTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.htbImpact = new TalnoZa.KurupiText.KurupiTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ktbAccordRule = new TalnoZa.KurupiText.KurupiTextBox();
			this.ktbProduct = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.ktbProductClass = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.plnProductImpact = new System.Windows.Forms.Panel();
			this.ktbShortName = new TalnoZa.KurupiText.KurupiTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.pnlUserArea.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.plnMain.SuspendLayout();
			this.plnProductImpact.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlUserArea
			// 
			this.pnlUserArea.Controls.Add(this.label7);
			this.pnlUserArea.Controls.Add(this.ktbShortName);
			this.pnlUserArea.Controls.Add(this.plnProductImpact);
			this.pnlUserArea.Controls.Add(this.label3);
			this.pnlUserArea.Controls.Add(this.htbImpact);
			this.pnlUserArea.Controls.Add(this.htbDiscount);
			this.pnlUserArea.Controls.Add(this.label2);
			this.pnlUserArea.Controls.Add(this.htbName);
			this.pnlUserArea.Controls.Add(this.label1);
			this.pnlUserArea.Size = new System.Drawing.Size(625, 102);
			this.pnlUserArea.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = new System.Drawing.Point(0, 102);
			this.pnlButtons.Size = new System.Drawing.Size(625, 57);
			// 
			// msgCtrl
			// 
			this.msgCtrl.Location = new System.Drawing.Point(0, 131);
			this.msgCtrl.Size = new System.Drawing.Size(625, 28);
			// 
			// plnMain
			// 
			this.plnMain.Size = new System.Drawing.Size(625, 159);
			// 
			// htbName
			// 
			this.htbName.Blocked = false;
			this.htbName.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.htbName.DontProcessValidating = false;
			this.htbName.DontValidate = false;
			this.htbName.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.htbName.IsDigits = false;
			this.htbName.IsDropDown = false;
			this.htbName.IsFloat = false;
			this.htbName.Location = new System.Drawing.Point(20, 26);
			this.htbName.MaxTextLength = 2147483647;
			this.htbName.Name = "htbName";
			this.htbName.PopupTimeout = 1000;
			this.htbName.SelectedItem = null;
			this.htbName.ShowPopDown = false;
			this.htbName.ShowPopupOnEnter = true;
			this.htbName.Size = new System.Drawing.Size(291, 20);
			this.htbName.TabIndex = 0;
			this.htbName.UseItemsAsHeader = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 41;
			this.label1.Text = "Nome:";
			// 
			// htbDiscount
			// 
			this.htbDiscount.Blocked = false;
			this.htbDiscount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.htbDiscount.DontProcessValidating = false;
			this.htbDiscount.DontValidate = false;
			this.htbDiscount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.htbDiscount.IsDigits = false;
			this.htbDiscount.IsDropDown = false;
			this.htbDiscount.IsFloat = false;
			this.htbDiscount.Location = new System.Drawing.Point(397, 26);
			this.htbDiscount.MaxTextLength = 2147483647;
			this.htbDiscount.Name = "htbDiscount";
			this.htbDiscount.PopupTimeout = 1000;
			this.htbDiscount.SelectedItem = null;
			this.htbDiscount.ShowPopDown = false;
			this.htbDiscount.ShowPopupOnEnter = true;
			this.htbDiscount.Size = new System.Drawing.Size(83, 20);
			this.htbDiscount.TabIndex = 2;
			this.htbDiscount.UseItemsAsHeader = false;
			this.htbDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.htbDiscount_Validating);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(394, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 13);
			this.label2.TabIndex = 43;
			this.label2.Text = "Desconto (%):";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(483, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(107, 13);
			this.label3.TabIndex = 47;
			this.label3.Text = "Impacta no valor do :";
			// 
			// htbImpact
			// 
			this.htbImpact.Blocked = false;
			this.htbImpact.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.htbImpact.DontProcessValidating = false;
			this.htbImpact.DontValidate = false;
			this.htbImpact.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.htbImpact.IsDigits = false;
			this.htbImpact.IsDropDown = true;
			this.htbImpact.IsFloat = false;
			this.htbImpact.Location = new System.Drawing.Point(486, 26);
			this.htbImpact.MaxTextLength = 2147483647;
			this.htbImpact.Name = "htbImpact";
			this.htbImpact.PopupTimeout = 1000;
			this.htbImpact.SelectedItem = null;
			this.htbImpact.ShowPopDown = true;
			this.htbImpact.ShowPopupOnEnter = true;
			this.htbImpact.Size = new System.Drawing.Size(134, 20);
			this.htbImpact.TabIndex = 3;
			this.htbImpact.UseItemsAsHeader = false;
			this.htbImpact.SelectionChanged += new System.EventHandler(this.htbImpact_SelectionChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(15, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(101, 13);
			this.label4.TabIndex = 49;
			this.label4.Text = "Regra do convênio:";
			// 
			// ktbAccordRule
			// 
			this.ktbAccordRule.Blocked = false;
			this.ktbAccordRule.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.ktbAccordRule.DontProcessValidating = false;
			this.ktbAccordRule.DontValidate = false;
			this.ktbAccordRule.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbAccordRule.IsDigits = false;
			this.ktbAccordRule.IsDropDown = true;
			this.ktbAccordRule.IsFloat = false;
			this.ktbAccordRule.Location = new System.Drawing.Point(18, 20);
			this.ktbAccordRule.MaxTextLength = 2147483647;
			this.ktbAccordRule.Name = "ktbAccordRule";
			this.ktbAccordRule.PopupTimeout = 1000;
			this.ktbAccordRule.SelectedItem = null;
			this.ktbAccordRule.ShowPopDown = true;
			this.ktbAccordRule.ShowPopupOnEnter = true;
			this.ktbAccordRule.Size = new System.Drawing.Size(190, 20);
			this.ktbAccordRule.TabIndex = 0;
			this.ktbAccordRule.UseItemsAsHeader = false;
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
			this.ktbProduct.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbProduct.IsDigits = false;
			this.ktbProduct.IsDropDown = false;
			this.ktbProduct.IsFloat = false;
			this.ktbProduct.Limit = 10;
			this.ktbProduct.Location = new System.Drawing.Point(395, 20);
			this.ktbProduct.MaxTextLength = 2147483647;
			this.ktbProduct.Name = "ktbProduct";
			this.ktbProduct.PopupTimeout = 1000;
			this.ktbProduct.SelectedItem = null;
			this.ktbProduct.ShowPopDown = true;
			this.ktbProduct.ShowPopupOnEnter = true;
			this.ktbProduct.Size = new System.Drawing.Size(222, 20);
			this.ktbProduct.TabIndex = 2;
			this.ktbProduct.UseItemsAsHeader = true;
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
			this.ktbProductClass.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbProductClass.IsDigits = false;
			this.ktbProductClass.IsDropDown = false;
			this.ktbProductClass.IsFloat = false;
			this.ktbProductClass.Limit = 10;
			this.ktbProductClass.Location = new System.Drawing.Point(214, 20);
			this.ktbProductClass.MaxTextLength = 2147483647;
			this.ktbProductClass.Name = "ktbProductClass";
			this.ktbProductClass.PopupTimeout = 1000;
			this.ktbProductClass.SelectedItem = null;
			this.ktbProductClass.ShowPopDown = true;
			this.ktbProductClass.ShowPopupOnEnter = true;
			this.ktbProductClass.Size = new System.Drawing.Size(175, 20);
			this.ktbProductClass.TabIndex = 1;
			this.ktbProductClass.UseItemsAsHeader = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(211, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 13);
			this.label5.TabIndex = 55;
			this.label5.Text = "Classificação dos produtos:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(392, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(47, 13);
			this.label6.TabIndex = 54;
			this.label6.Text = "Produto:";
			// 
			// plnProductImpact
			// 
			this.plnProductImpact.Controls.Add(this.ktbAccordRule);
			this.plnProductImpact.Controls.Add(this.ktbProduct);
			this.plnProductImpact.Controls.Add(this.label6);
			this.plnProductImpact.Controls.Add(this.label4);
			this.plnProductImpact.Controls.Add(this.ktbProductClass);
			this.plnProductImpact.Controls.Add(this.label5);
			this.plnProductImpact.Location = new System.Drawing.Point(3, 47);
			this.plnProductImpact.Name = "plnProductImpact";
			this.plnProductImpact.Size = new System.Drawing.Size(622, 47);
			this.plnProductImpact.TabIndex = 58;
			// 
			// ktbShortName
			// 
			this.ktbShortName.Blocked = false;
			this.ktbShortName.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.ktbShortName.DontProcessValidating = false;
			this.ktbShortName.DontValidate = false;
			this.ktbShortName.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbShortName.IsDigits = false;
			this.ktbShortName.IsDropDown = false;
			this.ktbShortName.IsFloat = false;
			this.ktbShortName.Location = new System.Drawing.Point(317, 26);
			this.ktbShortName.MaxTextLength = 10;
			this.ktbShortName.Name = "ktbShortName";
			this.ktbShortName.PopupTimeout = 1000;
			this.ktbShortName.SelectedItem = null;
			this.ktbShortName.ShowPopDown = false;
			this.ktbShortName.ShowPopupOnEnter = true;
			this.ktbShortName.Size = new System.Drawing.Size(74, 20);
			this.ktbShortName.TabIndex = 1;
			this.ktbShortName.UseItemsAsHeader = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(314, 10);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(64, 13);
			this.label7.TabIndex = 60;
			this.label7.Text = "Abreviatura:";
			// 
			// AccordInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "AccordInputControl";
			this.ShowCancel = true;
			this.Size = new System.Drawing.Size(625, 159);
			this.pnlUserArea.ResumeLayout(false);
			this.pnlUserArea.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.plnMain.ResumeLayout(false);
			this.plnProductImpact.ResumeLayout(false);
			this.plnProductImpact.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

		private TalnoZa.KurupiText.KurupiTextBox htbName;
		private System.Windows.Forms.Label label1;
		private KurupiTextBox htbDiscount;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
		private KurupiTextBox htbImpact;
		private System.Windows.Forms.Label label4;
		private KurupiTextBox ktbAccordRule;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProduct;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProductClass;
		private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel plnProductImpact;
		private System.Windows.Forms.Label label7;
		private KurupiTextBox ktbShortName;
    }
}

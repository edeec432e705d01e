namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    partial class DealInputControl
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

        #region Codigo gerado pelo Windows Form Designer

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbDescription = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.htbAmount = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.htbChartOfAccounts = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.htbPaymentMethod = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbPaymentMethod);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbChartOfAccounts);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.htbAmount);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 155);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDescription, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbAmount, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label4, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbChartOfAccounts, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbPaymentMethod, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 98);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 127);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.Location = new System.Drawing.Point(20, 26);
            this.htbDescription.MaxTextLength = 2147483647;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.Size = new System.Drawing.Size(403, 20);
            this.htbDescription.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Descrição";
            // 
            // htbAmount
            // 
            this.htbAmount.Blocked = false;
            this.htbAmount.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbAmount.DontProcessValidating = false;
            this.htbAmount.IsDigits = false;
            this.htbAmount.IsDropDown = false;
            this.htbAmount.Location = new System.Drawing.Point(429, 26);
            this.htbAmount.MaxTextLength = 2147483647;
            this.htbAmount.Name = "htbAmount";
            this.htbAmount.SelectedItem = null;
            this.htbAmount.ShowPopDown = false;
            this.htbAmount.Size = new System.Drawing.Size(191, 20);
            this.htbAmount.TabIndex = 1;
            this.htbAmount.Validating += new System.ComponentModel.CancelEventHandler(this.OnAmountValidating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(426, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Valor (R$)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(426, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 47;
            this.label4.Text = "Plano de Contas";
            // 
            // htbChartOfAccounts
            // 
            this.htbChartOfAccounts.Blocked = true;
            this.htbChartOfAccounts.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbChartOfAccounts.DataFieldText = "Name";
            this.htbChartOfAccounts.DataFieldValue = "ID";
            this.htbChartOfAccounts.DataTable = "Chart_Of_Accounts";
            this.htbChartOfAccounts.DontProcessValidating = false;
            this.htbChartOfAccounts.IsDigits = false;
            this.htbChartOfAccounts.IsDropDown = true;
            this.htbChartOfAccounts.Limit = 20;
            this.htbChartOfAccounts.Location = new System.Drawing.Point(429, 65);
            this.htbChartOfAccounts.MaxTextLength = 2147483647;
            this.htbChartOfAccounts.Name = "htbChartOfAccounts";
            this.htbChartOfAccounts.SelectedItem = null;
            this.htbChartOfAccounts.ShowPopDown = true;
            this.htbChartOfAccounts.Size = new System.Drawing.Size(191, 20);
            this.htbChartOfAccounts.TabIndex = 4;
            // 
            // htbPaymentMethod
            // 
            this.htbPaymentMethod.Blocked = true;
            this.htbPaymentMethod.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbPaymentMethod.DataFieldText = "NAME";
            this.htbPaymentMethod.DataFieldValue = "ID";
            this.htbPaymentMethod.DataTable = "PAYMENT_METHOD";
            this.htbPaymentMethod.DontProcessValidating = false;
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.Limit = 20;
            this.htbPaymentMethod.Location = new System.Drawing.Point(20, 65);
            this.htbPaymentMethod.MaxTextLength = 2147483647;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.Size = new System.Drawing.Size(403, 20);
            this.htbPaymentMethod.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 13);
            this.label2.TabIndex = 51;
            this.label2.Text = "Forma de Pagamento";
            // 
            // DealInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "DealInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 155);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected TalnoZa.HyperTextBox htbDescription;
        protected System.Windows.Forms.Label label1;
        protected TalnoZa.HyperTextBox htbAmount;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label label4;
        private TalnoZa.Data.TextBox.DataHyperTextBox htbChartOfAccounts;
        private TalnoZa.Data.TextBox.DataHyperTextBox htbPaymentMethod;
        protected System.Windows.Forms.Label label2;
    }
}

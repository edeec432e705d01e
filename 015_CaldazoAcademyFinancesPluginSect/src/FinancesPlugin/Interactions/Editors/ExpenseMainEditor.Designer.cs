using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using System.Windows.Forms;
using TalnoZa.KurupiText.Data;

namespace FinancesPlugin.Interactions.Editors
{
    partial class ExpenseMainEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private  KurupiTextBox htbStatus;
        protected Label label6;
        private  DataKurupiTextBox htbPaymentMethod;
        protected Label lblPaymentMethod;
        private  KurupiTextBox htbDealDate;
        protected Label label5;
        private  DataKurupiTextBox htbChartOfAccounts;
        protected Label label4;
        protected Label label3;
        protected KurupiTextBox htbDescription;
        protected Label label1;
        protected KurupiTextBox htbAmount;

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
            this.htbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.htbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lblPaymentMethod = new System.Windows.Forms.Label();
            this.htbDealDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.htbChartOfAccounts = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.htbDescription = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.htbAmount = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.htbAmount);
            this.pnlInternalContent.Controls.Add(this.htbStatus);
            this.pnlInternalContent.Controls.Add(this.label6);
            this.pnlInternalContent.Controls.Add(this.htbPaymentMethod);
            this.pnlInternalContent.Controls.Add(this.lblPaymentMethod);
            this.pnlInternalContent.Controls.Add(this.htbDealDate);
            this.pnlInternalContent.Controls.Add(this.label5);
            this.pnlInternalContent.Controls.Add(this.htbChartOfAccounts);
            this.pnlInternalContent.Controls.Add(this.label4);
            this.pnlInternalContent.Controls.Add(this.label3);
            this.pnlInternalContent.Controls.Add(this.htbDescription);
            this.pnlInternalContent.Controls.Add(this.label1);
            this.pnlInternalContent.Size = new System.Drawing.Size(697, 113);
            // 
            // lblMessage
            // 
            this.lblMessage.Size = new System.Drawing.Size(0, 31);
            // 
            // htbStatus
            // 
            this.htbStatus.Blocked = true;
            this.htbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbStatus.DontProcessValidating = false;
            this.htbStatus.DontValidate = false;
            this.htbStatus.EnableAsyncSearch = false;
            this.htbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbStatus.IsDigits = false;
            this.htbStatus.IsDropDown = true;
            this.htbStatus.IsFloat = false;
            this.htbStatus.Location = new System.Drawing.Point(354, 71);
            this.htbStatus.MaxTextLength = 2147483647;
            this.htbStatus.Name = "htbStatus";
            this.htbStatus.PopupTimeout = 1000;
            this.htbStatus.SelectedItem = null;
            this.htbStatus.ShowPopDown = true;
            this.htbStatus.ShowPopupOnEnter = false;
            this.htbStatus.Size = new System.Drawing.Size(260, 21);
            this.htbStatus.TabIndex = 6;
            this.htbStatus.UseItemsAsHeader = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(351, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 76;
            this.label6.Text = "Situação :";
            // 
            // htbPaymentMethod
            // 
            this.htbPaymentMethod.Blocked = true;
            this.htbPaymentMethod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPaymentMethod.DataFieldText = "NAME";
            this.htbPaymentMethod.DataFieldValue = "ID";
            this.htbPaymentMethod.DataTable = "PAYMENT_METHOD";
            this.htbPaymentMethod.DontProcessValidating = false;
            this.htbPaymentMethod.DontValidate = false;
            this.htbPaymentMethod.EnableAsyncSearch = false;
            this.htbPaymentMethod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.IsFloat = false;
            this.htbPaymentMethod.Limit = 20;
            this.htbPaymentMethod.Location = new System.Drawing.Point(441, 32);
            this.htbPaymentMethod.MaxTextLength = 2147483647;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.PopupTimeout = 1000;
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.ShowPopupOnEnter = true;
            this.htbPaymentMethod.Size = new System.Drawing.Size(173, 21);
            this.htbPaymentMethod.TabIndex = 3;
            this.htbPaymentMethod.UseItemsAsHeader = false;
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.AutoSize = true;
            this.lblPaymentMethod.Location = new System.Drawing.Point(438, 16);
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            this.lblPaymentMethod.Size = new System.Drawing.Size(109, 13);
            this.lblPaymentMethod.TabIndex = 74;
            this.lblPaymentMethod.Text = "Forma de Pagamento";
            // 
            // htbDealDate
            // 
            this.htbDealDate.Blocked = false;
            this.htbDealDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDealDate.DontProcessValidating = false;
            this.htbDealDate.DontValidate = false;
            this.htbDealDate.EnableAsyncSearch = false;
            this.htbDealDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDealDate.IsDigits = false;
            this.htbDealDate.IsDropDown = false;
            this.htbDealDate.IsFloat = false;
            this.htbDealDate.Location = new System.Drawing.Point(278, 71);
            this.htbDealDate.Mask = "00/00/0000";
            this.htbDealDate.MaxTextLength = 2147483647;
            this.htbDealDate.Name = "htbDealDate";
            this.htbDealDate.PopupTimeout = 1000;
            this.htbDealDate.SelectedItem = null;
            this.htbDealDate.ShowPopDown = true;
            this.htbDealDate.ShowPopupOnEnter = true;
            this.htbDealDate.Size = new System.Drawing.Size(70, 21);
            this.htbDealDate.TabIndex = 5;
            this.htbDealDate.UseItemsAsHeader = false;
            this.htbDealDate.ValidatingType = typeof(System.DateTime);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(275, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 73;
            this.label5.Text = "Vencimento";
            // 
            // htbChartOfAccounts
            // 
            this.htbChartOfAccounts.Blocked = true;
            this.htbChartOfAccounts.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbChartOfAccounts.DataFieldText = "Name";
            this.htbChartOfAccounts.DataFieldValue = "ID";
            this.htbChartOfAccounts.DataTable = "Chart_Of_Accounts";
            this.htbChartOfAccounts.DontProcessValidating = false;
            this.htbChartOfAccounts.DontValidate = false;
            this.htbChartOfAccounts.EnableAsyncSearch = false;
            this.htbChartOfAccounts.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbChartOfAccounts.IsDigits = false;
            this.htbChartOfAccounts.IsDropDown = true;
            this.htbChartOfAccounts.IsFloat = false;
            this.htbChartOfAccounts.Limit = 20;
            this.htbChartOfAccounts.Location = new System.Drawing.Point(14, 71);
            this.htbChartOfAccounts.MaxTextLength = 2147483647;
            this.htbChartOfAccounts.Name = "htbChartOfAccounts";
            this.htbChartOfAccounts.PopupTimeout = 1000;
            this.htbChartOfAccounts.SelectedItem = null;
            this.htbChartOfAccounts.ShowPopDown = true;
            this.htbChartOfAccounts.ShowPopupOnEnter = true;
            this.htbChartOfAccounts.Size = new System.Drawing.Size(258, 21);
            this.htbChartOfAccounts.TabIndex = 4;
            this.htbChartOfAccounts.UseItemsAsHeader = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 72;
            this.label4.Text = "Plano de Contas";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(351, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 71;
            this.label3.Text = "Valor (R$)";
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.EnableAsyncSearch = false;
            this.htbDescription.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.IsFloat = false;
            this.htbDescription.Location = new System.Drawing.Point(14, 32);
            this.htbDescription.MaxTextLength = 2147483647;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.PopupTimeout = 1000;
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.ShowPopupOnEnter = true;
            this.htbDescription.Size = new System.Drawing.Size(334, 21);
            this.htbDescription.TabIndex = 1;
            this.htbDescription.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 70;
            this.label1.Text = "Descrição";
            // 
            // htbAmount
            // 
            this.htbAmount.Blocked = false;
            this.htbAmount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbAmount.DontProcessValidating = false;
            this.htbAmount.DontValidate = false;
            this.htbAmount.EnableAsyncSearch = false;
            this.htbAmount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbAmount.IsDigits = false;
            this.htbAmount.IsDropDown = false;
            this.htbAmount.IsFloat = false;
            this.htbAmount.Location = new System.Drawing.Point(354, 31);
            this.htbAmount.MaxTextLength = 2147483647;
            this.htbAmount.Name = "htbAmount";
            this.htbAmount.PopupTimeout = 1000;
            this.htbAmount.SelectedItem = null;
            this.htbAmount.ShowPopDown = false;
            this.htbAmount.ShowPopupOnEnter = true;
            this.htbAmount.Size = new System.Drawing.Size(81, 21);
            this.htbAmount.TabIndex = 2;
            this.htbAmount.UseItemsAsHeader = false;
            this.htbAmount.Validating += new System.ComponentModel.CancelEventHandler(this.htbAmount_Validating);
            // 
            // ExpenseMainEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ExpenseMainEditor";
            this.Size = new System.Drawing.Size(699, 180);
            this.pnlInternalContent.ResumeLayout(false);
            this.pnlInternalContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}

using System;
using System.Windows.Forms;
using TalnoZa;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Controle de entrada de dados dos planos de contas
    /// </summary>
    public class ChartOfAccountsInputControl : InputControl
    {
        private ChartOfAccounts _chartOfAccounts;
        private System.ComponentModel.IContainer components;
        private HyperTextBox htbName;
        private Label lblName;

        public ChartOfAccountsInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            // The record is reloaded from the selected row's ID. UpdateChartOfAccounts writes the
            // edited name back onto this instance.
            _chartOfAccounts = new ChartOfAccounts(Convert.ToInt64(InputDataRow["ID"]));
            htbName.Text = _chartOfAccounts.Name;
        }

        private bool ValidateFields()
        {
            HideMessage();
            // HideMessage clears the previous error first. An empty name blocks saving and shows
            // the message.
            return !ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome.");
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            // Other roles do nothing. Each action runs through PermissionManager.Evaluate, and the
            // called method carries its own PermissionRequired path.
            switch (InputRole)
            {
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertChartOfAccounts());
                    break;
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateChartOfAccounts());
                    break;
            }
        }

        [PermissionRequired(@"Secretaria\Planos de Contas\Alterar")]
        public void UpdateChartOfAccounts()
        {
            _chartOfAccounts.Name = htbName.Text;
            _chartOfAccounts.Update();

            // Editing refreshes only this row and keeps the text. Inserting refreshes the whole
            // table and clears the field for the next entry.
            RefreshRow(InputDataRow);
            HideMessage();
            htbName.Focus();
        }

        [PermissionRequired(@"Secretaria\Planos de Contas\Inserir")]
        public void InsertChartOfAccounts()
        {
            var chartOfAccounts = new ChartOfAccounts { Name = htbName.Text };
            chartOfAccounts.Insert();

            RefreshTable();
            htbName.Clear();
            HideMessage();
            htbName.Focus();
        }

        protected override void OnCancelClicked()
        {
            htbName.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htbName = new HyperTextBox();
            this.lblName = new Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.lblName);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.lblName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 95);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 124);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // htbName
            // 
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.Name = "htbName";
            this.htbName.Size = new System.Drawing.Size(600, 20);
            this.htbName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(17, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 41;
            this.lblName.Text = "Nome";
            // 
            // ChartOfAccountsInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ChartOfAccountsInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

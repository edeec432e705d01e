/*
 * A Windows Forms input panel for a cashier record that holds a description and a monetary amount.
 * The base class calls AsyncLoadData with an id, and LoadFields shows the row's values, with the
 * amount in currency format. On confirm, the fields are validated first. Then, depending on
 * InputRole, InsertCashier or UpdateCashier is passed as a lambda to the PermissionManager
 * singleton, and each of these methods is marked with its own PermissionRequired path. The amount
 * box is reformatted as currency whenever it is validated, and the currency symbol is stripped off
 * again before the amount is saved.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public class CashierInputControl : InputControl
    {
        #region [ attributes ]

        private Cashier _objCashier = null;

        #endregion

        #region [ constructors ]

        public CashierInputControl()
        {
            InitializeComponent();
        }

        #endregion

        #region [ overrides ]

        /// <summary>
        /// The id is converted to a long before the select, so an id that is not numeric throws
        /// here.
        /// </summary>
        protected override object AsyncLoadData(object id)
        {
            return Cashier.Select(Convert.ToInt64(id));
        }

        protected override void LoadFields(DataObjectRow row)
        {
            htbName.Text = row["DESCRIPTION"].ToString();
            // "C" uses the current culture; under pt-BR an AMOUNT of 1500 is shown as "R$
            // 1.500,00".
            htbAmount.Text = string.Format("{0:C}", Convert.ToDouble(row["AMOUNT"]));
        }

        private bool ValidateFields()
        {
            HideMessage();
            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
                return false;
            if (ErrorOnTextEmpty(htbAmount, true, true, "É necessário preencher o campo Valor."))
                return false;
            try
            {
                if (ErrorOnTextEmpty(htbAmount, true, true, "É necessário preencher o campo Valor."))
                {
                    return false;
                }
                // Normalises the text to currency; under pt-BR, "R$ 1.500,00" loses its dots and
                // symbol to give "1500,00", which parses to 1500 and is shown again as "R$
                // 1.500,00".
                htbAmount.Text = string.Format("{0:C}", Convert.ToDouble(htbAmount.Text.Replace(".", "").Replace("R$ ", "")));

            }
            catch (FormatException)
            {
                ShowMessage(MessageTypes.Error, "Formato de Valor inválido.");
                return false;
            }
            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // Only the Insert and Edit roles save anything; any other role does nothing after
                // validation.
                switch (InputRole)
                {
                    case InputRoles.Insert:
                        SingletonPattern<PermissionManager>.
                            Instance.Evaluate(() => InsertCashier());
                        break;
                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.
                            Instance.Evaluate(() => UpdateCashier());
                        break;
                    default:
                        break;
                }
            }
        }

        [PermissionRequired("Secretaria\\Caixas\\Alterar")]
        public void UpdateCashier()
        {
            // The record to update is identified by the ID of the row that was loaded for editing,
            // and the amount is saved after stripping "R$ ", so "R$ 1.500,00" becomes "1.500,00"
            // and then 1500 under pt-BR.
            Cashier obj = new Cashier(Convert.ToInt64(InputDataRow["ID"]))
            {
                Amount = Convert.ToDecimal(string.Format("{0:F}", htbAmount.Text.Replace("R$ ", ""))),
                Description = htbName.Text
            };
            obj.Update();
            // Reloads the listing so it shows the saved values; the fields keep their text after
            // an update.
            RefreshTable();
            HideMessage();
        }

        [PermissionRequired("Secretaria\\Caixas\\Inserir")]
        public void InsertCashier()
        {
            Cashier objCashier = new Cashier()
            {
                Description = htbName.Text,
                Amount = Convert.ToDecimal(string.Format("{0:F}", htbAmount.Text.Replace("R$ ", "")))
            };
            objCashier.Insert();
            RefreshTable();
            // After an insert, the form is emptied and focus returns to the name box so the next
            // record can be entered.
            ClearFields();
            HideMessage();
            htbName.Focus();
        }

        protected override void OnCancelClicked()
        {
            // Cancel only empties the two boxes; it does not reload the stored values.
            ClearFields();
        }

        #endregion

        #region [ methods ]

        private void ClearFields()
        {
            htbName.Clear();
            htbAmount.Clear();
        }

        #endregion

        #region [ events ]

        private void htbAmount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (htbAmount.Text.Length == 0)
                {
                    // An empty box is treated as zero, so it formats as zero currency instead of
                    // failing to parse.
                    htbAmount.Text = "0,00";
                }
                htbAmount.Text = string.Format("{0:C}", Convert.ToDouble(htbAmount.Text.Replace("R$ ", "")));
                HideMessage();
            }
            catch (FormatException)
            {
                ShowMessage(MessageTypes.Error, "Formato de valor inválido.");
                // Returns focus to the amount box so the invalid value can be corrected.
                htbAmount.Focus();
            }
        }

        #endregion

        #region [ designer ]

        private System.ComponentModel.IContainer components = null;
        private TalnoZa.HyperTextBox htbName;
        private System.Windows.Forms.Label lblName;
        protected TalnoZa.HyperTextBox htbAmount;
        protected System.Windows.Forms.Label label3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the name and amount boxes with their labels to the base class's user area and
        /// attaches the amount box's Validating handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbName = new TalnoZa.HyperTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.htbAmount = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbAmount);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.lblName);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.lblName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbAmount, 0);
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
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbName.DontProcessValidating = false;
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.MaxTextLength = int.MaxValue;
            this.htbName.Name = "htbName";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = false;
            this.htbName.Size = new System.Drawing.Size(428, 20);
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
            // htbAmount
            // 
            this.htbAmount.Blocked = false;
            this.htbAmount.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbAmount.DontProcessValidating = false;
            this.htbAmount.IsDigits = false;
            this.htbAmount.IsDropDown = false;
            this.htbAmount.Location = new System.Drawing.Point(454, 26);
            this.htbAmount.MaxTextLength = int.MaxValue;
            this.htbAmount.Name = "htbAmount";
            this.htbAmount.SelectedItem = null;
            this.htbAmount.ShowPopDown = false;
            this.htbAmount.Size = new System.Drawing.Size(166, 20);
            this.htbAmount.TabIndex = 1;
            this.htbAmount.Validating += new System.ComponentModel.CancelEventHandler(this.htbAmount_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(451, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "Valor";
            // 
            // CashierInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CashierInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

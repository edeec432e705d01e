/*
 * Withdraws a loyalty award from a person's credit by recording a negative credit operation.
 * OnLoad replaces the designer's unfiltered award query with one limited to awards whose amount
 * does not exceed the person's credit. Choosing an award copies its amount into the read-only
 * value box. On confirm, ValidateFields requires a selected award and enough credit, then
 * InsertLoyalty runs through the permission manager and writes the operation.
 */
namespace Caldazo.Academy.Lib.Sections.Inputs
{
    using TalnoZa.Patterns;
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using Caldazo.Academy.Lib;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Inputs;
    using Caldazo.Academy.Lib.Singleton;
    using Bridevan.Biblioteca.DatabaseLib.Util;

    public class LoyaltyAwardOperationInputControl : PersonCreditOperationInputControl
    {
        private System.ComponentModel.IContainer components;

        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbLoyaltyAward;

        public LoyaltyAwardOperationInputControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var personCredit = new PersonCredit(PersonCreditId);

            // The placeholder is bound to the credit amount read at load, so with 120 credit an
            // award of 150 is not offered.
            ktbLoyaltyAward.QuerySQL = "select * from loyalty_award where amount <= ?";
            ktbLoyaltyAward.QueryParams.Add(personCredit.Amount);
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    case InputRoles.Insert:
                        // Only the Insert role is handled; other roles leave the confirm click
                        // without effect.
                        SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => InsertLoyalty(), TimeSpan.Zero, false, 0L, true);
                        break;
                }
            }
        }

        [Caldazo.Academy.Lib.AccessProfilePermissions.PermissionRequired("Secretaria\\Alunos\\Prêmios Fidelidade\\Retirar")]
        public void InsertLoyalty()
        {
            // The amount is stored negated, so an award worth 50 records -50 against
            // PersonCreditId, attributed to the employee linked to the last authenticated person.
            var personCreditOperation = new PersonCreditOperation
            {
                OperationDate = DataConvert.ToDateTime(htbDate.Text),
                Description = "Retirada de  : " + ktbLoyaltyAward.Text,
                OperationAmount = -DataConvert.ToDecimal(htbValue.Text),
                PersonCreditId = PersonCreditId,
                EmployeeId = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id
            };


            personCreditOperation.Insert();

            RefreshTable();
            ClearFields();
            HideMessage();
            htbDescription.Focus();
        }

        protected override bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(ktbLoyaltyAward, true, true, "É necessário selecionar um prêmio."))
                return false;

            // Credit is read again here rather than reusing the load-time value; a value of 80
            // against a credit of 60 shows the insufficient-credit message and stops the insert.
            if (DataConvert.ToDecimal(htbValue.Text) > new PersonCredit(PersonCreditId).Amount)
            {
                MessageBox.Show("Crédito insuficiente para retirar este prêmio.");
                return false;
            }

            return true;
        }

        private void ktbLoyaltyAward_SelectionChanged(object sender, EventArgs e)
        {
            // SelectedValue holds the award's id column, per DataFieldValue, so the award is
            // loaded by that id and its Amount fills htbValue.
            htbValue.Text = new LoyaltyAward(DataConvert.ToInt64(ktbLoyaltyAward.SelectedValue)).Amount.ToString();
        }
        
        #region Component Designer generated code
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
            this.ktbLoyaltyAward = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // htbDescription
            // 
            this.htbDescription.Location = new System.Drawing.Point(14, 61);
            this.htbDescription.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(93, 13);
            this.lblDescription.Text = "Prêmio escolhido :";
            // 
            // htbValue
            // 
            this.htbValue.ReadOnly = true;
            this.htbValue.TabStop = false;
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.ktbLoyaltyAward);
            this.pnlUserArea.Controls.SetChildIndex(this.lblDescription, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDescription, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDate, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbValue, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.ktbLoyaltyAward, 0);
            // 
            // ktbLoyaltyAward
            // 
            this.ktbLoyaltyAward.Blocked = false;
            this.ktbLoyaltyAward.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbLoyaltyAward.DataFieldOrderBy = "";
            this.ktbLoyaltyAward.DataFieldText = "description";
            this.ktbLoyaltyAward.DataFieldValue = "id";
            this.ktbLoyaltyAward.DontProcessValidating = false;
            this.ktbLoyaltyAward.DontValidate = false;
            this.ktbLoyaltyAward.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbLoyaltyAward.IsDigits = false;
            this.ktbLoyaltyAward.IsDropDown = true;
            this.ktbLoyaltyAward.IsFloat = false;
            this.ktbLoyaltyAward.Limit = 10;
            this.ktbLoyaltyAward.Location = new System.Drawing.Point(127, 25);
            this.ktbLoyaltyAward.MaxTextLength = 2147483647;
            this.ktbLoyaltyAward.Name = "ktbLoyaltyAward";
            this.ktbLoyaltyAward.PopupTimeout = 1000;
            this.ktbLoyaltyAward.QuerySQL = "select * from loyalty_award";
            this.ktbLoyaltyAward.SelectedItem = null;
            this.ktbLoyaltyAward.ShowPopDown = true;
            this.ktbLoyaltyAward.ShowPopupOnEnter = false;
            this.ktbLoyaltyAward.Size = new System.Drawing.Size(387, 20);
            this.ktbLoyaltyAward.TabIndex = 46;
            this.ktbLoyaltyAward.UseItemsAsHeader = false;
            this.ktbLoyaltyAward.SelectionChanged += new System.EventHandler(this.ktbLoyaltyAward_SelectionChanged);
            //
            // LoyaltyAwardOperationInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "LoyaltyAwardOperationInputControl";
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }

}

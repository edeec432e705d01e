/*
 * A Windows Forms input panel for creating or editing one credit operation (date, description and
 * amount) under a person credit. The date box starts with today's date, and LoadFields replaces it
 * when an existing row is loaded for editing. Confirm first checks that the description is filled
 * in, then runs Insert or Update through the permission manager. Both stamp the operation with the
 * employee linked to the last authenticated person and refresh the table. Update writes into the
 * object that LoadFields created, so a row must be loaded before an edit is confirmed.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class PersonCreditOperationInputControl : InputControl
    {
        /// <summary>
        /// Created by LoadFields from the input row's id; Update changes this instance, so it stays
        /// null until a row has been loaded.
        /// </summary>
        private PersonCreditOperation _personCreditOperation;

        private System.ComponentModel.IContainer components;
        protected KurupiTextBox htbDescription;
        protected Label lblDescription;
        protected KurupiTextBox htbDate;
        protected Label label1;
        protected KurupiTextBox htbValue;
        protected Label label2;

        /// <summary>
        /// Set by the host before confirming; it is copied into both newly inserted and updated
        /// operations.
        /// </summary>
        public long PersonCreditId { get; set; }

        public PersonCreditOperationInputControl()
        {
            InitializeComponent();
            htbDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            _personCreditOperation = new PersonCreditOperation(
                Convert.ToInt64(InputDataRow["id"]));

            // The text boxes are filled from the row that SelectRow returns for InputDataRow, not
            // from InputDataRow's own columns.
            var dr = PersonCreditOperation.SelectRow(InputDataRow);

            htbDescription.Text = dr["description"].ToString();
            htbDate.Text =
                DataConvert.ToDateTime(dr["operation_date"]).ToString(
                    "dd/MM/yyyy");
            // The "n" format uses two decimals and the current culture's group separator; Insert
            // and Update read this text back through DataConvert.ToDecimal.
            htbValue.Text = DataConvert.ToDecimal(dr["amount"]).ToString("n");
        }

        #region EVENTS

        /// <summary>
        /// Only the description is checked here; the date and amount text go straight to the
        /// DataConvert calls.
        /// </summary>
        protected virtual bool ValidateFields()
        {
            HideMessage();

            // ErrorOnTextEmpty reports a failure with true, so negating it gives true when the
            // form may be saved.
            return !ErrorOnTextEmpty(htbDescription, true, true,
                                     "É necessário preencher o campo Descrição.");
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields()) return;

            switch (InputRole)
            {
                case InputRoles.Insert:
                    // Insert runs through the permission manager rather than directly, so the
                    // permission check tied to its attribute applies. Only the Insert and Update
                    // roles are handled: with any other role, Confirm does nothing after validation.
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => Insert(), TimeSpan.Zero, false, 0, true);
                    break;
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => Update(), TimeSpan.Zero, false, 0, true);
                    break;
            }
        }

        #endregion

        #region ACCESS FUNCTIONS

        #region Insert

        [PermissionRequired("Secretaria\\Alunos\\Créditos\\Inserir")]
        public void Insert()
        {
            var pc = new PersonCreditOperation
            {
                OperationDate = DataConvert.ToDateTime(htbDate.Text),
                Description = htbDescription.Text,
                OperationAmount = DataConvert.ToDecimal(htbValue.Text),
                PersonCreditId = PersonCreditId,
                EmployeeId = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id,
            };

            pc.Insert();

            RefreshTable();
            // Only the description is cleared, so the date and amount carry over to the next
            // entry.
            ClearFields();
            HideMessage();

            htbDescription.Focus();
        }

        #endregion

        #region Update

        [PermissionRequired("Secretaria\\Alunos\\Créditos\\Alterar")]
        public void Update()
        {
            _personCreditOperation.Description = htbDescription.Text;
            _personCreditOperation.OperationDate = DataConvert.ToDateTime(htbDate.Text);
            _personCreditOperation.OperationAmount = DataConvert.ToDecimal(htbValue.Text);
            _personCreditOperation.PersonCreditId = PersonCreditId;
            // The employee is reassigned to the current user on every edit.
            _personCreditOperation.EmployeeId = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id;

            _personCreditOperation.Update();

            RefreshTable();
            // Unlike Insert, the fields are left as they are after an edit.
            RefreshRow(InputDataRow);
            HideMessage();

            htbDescription.Focus();
        }

        #endregion

        #endregion

        #region FUNCTIONS

        protected void ClearFields()
        {
            htbDescription.Text = string.Empty;
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it can be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.htbDescription = new KurupiTextBox();
            this.lblDescription = new Label();
            this.htbDate = new KurupiTextBox();
            this.label1 = new Label();
            this.htbValue = new KurupiTextBox();
            this.label2 = new Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbValue);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbDate);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.lblDescription);
            this.pnlUserArea.Size = new Size(625, 95);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new Point(0, 95);
            this.pnlButtons.Size = new Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new Point(0, 124);
            this.msgCtrl.Size = new Size(625, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new Size(625, 152);
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.Location = new Point(127, 25);
            this.htbDescription.MaxTextLength = int.MaxValue;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.Size = new Size(387, 20);
            this.htbDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(124, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(58, 13);
            this.lblDescription.TabIndex = 41;
            this.lblDescription.Text = "Descrição:";
            // 
            // htbDate
            // 
            this.htbDate.Blocked = false;
            this.htbDate.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.htbDate.DontProcessValidating = false;
            this.htbDate.DontValidate = false;
            this.htbDate.IsDigits = false;
            this.htbDate.IsDropDown = false;
            this.htbDate.Location = new Point(29, 25);
            this.htbDate.MaxTextLength = int.MaxValue;
            this.htbDate.Name = "htbDate";
            this.htbDate.SelectedItem = null;
            this.htbDate.ShowPopDown = false;
            this.htbDate.Size = new Size(76, 20);
            this.htbDate.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(26, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(33, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Data:";
            // 
            // htbValue
            // 
            this.htbValue.Blocked = false;
            this.htbValue.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.htbValue.DontProcessValidating = false;
            this.htbValue.DontValidate = false;
            this.htbValue.IsDigits = false;
            this.htbValue.IsDropDown = false;
            this.htbValue.Location = new Point(534, 25);
            this.htbValue.MaxTextLength = int.MaxValue;
            this.htbValue.Name = "htbValue";
            this.htbValue.SelectedItem = null;
            this.htbValue.ShowPopDown = false;
            this.htbValue.Size = new Size(76, 20);
            this.htbValue.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(531, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(34, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Valor:";
            // 
            // PersonCreditOperationInputControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "PersonCreditOperationInputControl";
            this.ShowCancel = true;
            this.Size = new Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}

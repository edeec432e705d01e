/*
 * Edits the description of an occupation record in an input form bound to a row of the owning
 * section's table. LoadFields reads the record by the row's "id" and fills the description box.
 * Confirming first checks that the description is not empty, then uses InputRole to choose between
 * insert and update; each path runs through PermissionManager so the permission attribute on that
 * method is evaluated. Both paths refresh the table and return focus to the description box, and
 * insert also clears the field for the next entry. Update reuses the object created by LoadFields,
 * so a row must be loaded before an edit is confirmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalnoZa;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public class OccupationInputControl : InputControl
    {
        #region fields

        /// <summary>
        /// Record being edited; it is assigned only in LoadFields and reused by UpdateOccupation.
        /// </summary>
        private Occupation _occupation;

        private IContainer components;
        private HyperTextBox htbDescription;
        private Label lblDescription;

        #endregion fields

        #region constructor

        public OccupationInputControl()
        {
            InitializeComponent();
        }

        #endregion constructor

        #region IInputControl methods

        protected override void LoadFields()
        {
            base.LoadFields();

            _occupation = new Occupation(Convert.ToInt64(InputDataRow["id"]));
            // The description is re-read from the database by id rather than taken from
            // InputDataRow, so the box shows the stored value.
            DataObjectRow row = Occupation.Select(Convert.ToInt64(InputDataRow["id"]));

            htbDescription.Text = row["DESCRIPTION"].ToString();
        }

        private bool ValidateFields()
        {
            // Clears any earlier message so only the result of this validation is shown.
            HideMessage();

            // ErrorOnTextEmpty signals an error with true, so the negation makes true mean valid.
            return !ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição.");
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            // Roles other than Insert and Edit fall through and do nothing.
            switch (InputRole)
            {
                case InputRoles.Insert:

                    PermissionManager.Instance.Evaluate(() => InsertOccupation());

                    break;

                case InputRoles.Edit:

                    PermissionManager.Instance.Evaluate(() => UpdateOccupation());

                    break;
            }
        }

        #endregion IInputControl methods

        #region database methods

        [PermissionRequiredAttribute(@"Secretaria\Profissões\Inserir")]
        public void InsertOccupation()
        {
            // A fresh object on each insert, so repeated confirmations create separate records.
            Occupation occupation = new Occupation();

            occupation.Description = htbDescription.Text;

            occupation.Insert();

            RefreshTable();

            // Clearing after the refresh leaves the form ready for another entry.
            ClearFields();

            HideMessage();

            htbDescription.Focus();
        }

        [PermissionRequiredAttribute(@"Secretaria\Profissões\Alterar")]
        public void UpdateOccupation()
        {
            _occupation.Description = htbDescription.Text;

            _occupation.Update();

            RefreshTable();

            // Reloads the edited row in the grid so the new description appears there.
            RefreshRow(InputDataRow);

            HideMessage();

            htbDescription.Focus();
        }

        private void ClearFields()
        {
            htbDescription.Text = string.Empty;
        }

        #endregion database methods

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the description box sits inside pnlUserArea above the inherited button
        /// panel and message control.
        /// </summary>
        private void InitializeComponent()
        {
            htbDescription = new HyperTextBox();
            lblDescription = new Label();
            pnlUserArea.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnlUserArea
            // 
            pnlUserArea.Controls.Add(htbDescription);
            pnlUserArea.Controls.Add(lblDescription);
            pnlUserArea.Size = new Size(625, 152);
            pnlUserArea.TabIndex = 0;
            pnlUserArea.Controls.SetChildIndex(lblDescription, 0);
            pnlUserArea.Controls.SetChildIndex(htbDescription, 0);
            // 
            // pnlButtons
            // 
            pnlButtons.Location = new Point(0, 95);
            pnlButtons.Size = new Size(625, 57);
            // 
            // msgCtrl
            // 
            msgCtrl.Location = new Point(0, 124);
            msgCtrl.Size = new Size(625, 28);
            // 
            // htbDescription
            // 
            htbDescription.Blocked = false;
            htbDescription.CollectionBehavior = default(HyperTextBox.CollectionFillingBehavior);
            htbDescription.DontProcessValidating = false;
            htbDescription.IsDigits = false;
            htbDescription.IsDropDown = false;
            htbDescription.Location = new Point(20, 26);
            htbDescription.MaxTextLength = int.MaxValue;
            htbDescription.Name = "htbDescription";
            htbDescription.SelectedItem = null;
            htbDescription.ShowPopDown = false;
            htbDescription.Size = new Size(600, 20);
            htbDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(17, 10);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(55, 13);
            lblDescription.TabIndex = 41;
            lblDescription.Text = "Descrição";
            // 
            // OccupationInputControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "ClassLevelInputControl";
            ShowCancel = true;
            Size = new Size(625, 152);
            pnlUserArea.ResumeLayout(false);
            pnlUserArea.PerformLayout();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}

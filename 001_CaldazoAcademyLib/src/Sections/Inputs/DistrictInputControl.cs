/*
 * Edits one district's description in a form, either inserting a new district or renaming an
 * existing one. LoadFields fills the District object and the text box from the input row's ID, and
 * OnLoad then remembers the shown text in _lastDistrict. OnConfirmClicked validates the field and
 * routes to InsertDistrict or UpdateDistrict through the permission manager. Both write paths
 * refuse a description that matches a stored district.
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


    public class DistrictInputControl : InputControl
    {
        /// <summary>
        /// Description the record had at load or after the last successful update; UpdateDistrict
        /// finds the record to rename by it.
        /// </summary>
        private string _lastDistrict;
        private System.ComponentModel.IContainer components;
        private TalnoZa.HyperTextBox htbDescription;
        private System.Windows.Forms.Label lblDescription;

        public string DistrictText { get { return htbDescription.Text; } set { htbDescription.Text = value; } }

        public District District { get; set; }

        public DistrictInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            District = new District(Convert.ToInt64(InputDataRow["ID"]));

            // The row's ID is read twice: once to construct District, once to select the row whose
            // DESCRIPTION fills the text box.
            var districtRow = District.Select(Convert.ToInt64(InputDataRow["ID"]));
            htbDescription.Text = districtRow["DESCRIPTION"].ToString();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Captured after the base load so the first UpdateDistrict can find the record by the
            // description it had when the control opened.
            _lastDistrict = htbDescription.Text;
        }

        #region Validate Fields
        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição."))
                return false;

            return true;

        }
        #endregion

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // Only the Insert and Edit roles act; each call goes through the permission
                // manager's Evaluate, and the called method carries the permission path it
                // requires.
                switch (InputRole)
                {
                    case InputRoles.Insert:
                        SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => InsertDistrict());
                        break;
                    case InputRoles.Edit:
                        SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => UpdateDistrict());
                        break;
                }
            }
        }

        #region Insert Methods

        [Caldazo.Academy.Lib.AccessProfilePermissions.PermissionRequired("Secretaria\\Bairros\\Inserir")]
        public void InsertDistrict()
        {
            var districtDescription = DistrictText;
            var tmpDistrict = District.GetDistrictFromDescription(districtDescription);
            // A zero Id from the lookup means no district has this text, so only then is one
            // inserted; a match or empty text shows the duplicate warning. Either way the table is
            // refreshed and the field cleared.
            if (tmpDistrict.Id == 0 && districtDescription != string.Empty)
            {
                tmpDistrict.Description = districtDescription;
                tmpDistrict.Insert();
            }
            else
            {
                MessageBox.Show(this, string.Format("Bairro já cadastrado."), "Atenção", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }

            RefreshTable();
            ClearFields();
            HideMessage();
            htbDescription.Focus();
        }
        #endregion

        #region Update Methods
        [Caldazo.Academy.Lib.AccessProfilePermissions.PermissionRequired("Secretaria\\Bairros\\Alterar")]
        public void UpdateDistrict()
        {
            var districtDescription = DistrictText;
            // The district is looked up by its description at load or last save, not by the row's Id.
            var distrcitToUpdate = District.GetDistrictFromDescription(_lastDistrict);
            distrcitToUpdate.Description = districtDescription;
            var districtsExists = District.SelectAll();
            // The new text is compared against every stored district, so renaming to any existing
            // name aborts before Update and leaves _lastDistrict unchanged.
            if (districtsExists.Any(districtExist => districtExist.Description == districtDescription))
            {
                MessageBox.Show(this, string.Format("Bairro já cadastrado."), "Atenção", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }
            distrcitToUpdate.Update();
            // Updated only after a successful save so the next edit looks the record up under its
            // new description.
            _lastDistrict = districtDescription;
            RefreshTable();
            RefreshRow(InputDataRow);
            HideMessage();
            htbDescription.Focus();
        }
        #endregion

        private void ClearFields()
        {
            htbDescription.Clear();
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
            this.htbDescription = new TalnoZa.HyperTextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.lblDescription);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.lblDescription, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDescription, 0);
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
            this.htbDescription.Size = new System.Drawing.Size(600, 20);
            this.htbDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(17, 10);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(55, 13);
            this.lblDescription.TabIndex = 41;
            this.lblDescription.Text = "Descrição";
            // 
            // DistrictInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ClassLevelInputControl";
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

/*
 * A WinForms input control that edits one link between a fidelity scheme and a product, holding
 * the product, a number of parcels and a maximum number of lock days. In edit mode, LoadFields
 * reads the existing record by the ID in InputDataRow and fills the boxes from it. On confirm,
 * ValidateFields runs first; then InputRole chooses between insert and update. Each save is passed
 * to the PermissionManager singleton's Evaluate, and each save method carries its own
 * PermissionRequired path. Both saves copy SchemeFidelityId into the record, so the host must set
 * it before confirm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using Caldazo.Academy.Lib.DataObjects;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class RelSchemeFidelityProductInputControl : InputControl
    {
        private Caldazo.Academy.Lib.DataObjects.RelSchemeFidelityProduct _objRelSchemeFidelityProduct;
        /// <summary>
        /// Not read from InputDataRow; it only changes through the SchemeFidelityId property.
        /// </summary>
        private long _schemeFidelityId;

        public long SchemeFidelityId
        {
            get { return _schemeFidelityId; }
            set { _schemeFidelityId = value; }
        }

        public RelSchemeFidelityProductInputControl()
        {
            InitializeComponent();
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            // Roles other than Insert and Edit save nothing.
            switch (InputRole)
            {
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.InsertRelSchemeFidelityProduct());
                    break;

                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.UpdateRelSchemeFidelityProduct());
                    break;
            }
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Produtos\\Alterar")]
        public void UpdateRelSchemeFidelityProduct()
        {
            // Writes onto the object LoadFields built, so an edit depends on InputDataRow having
            // been loaded first.
            _objRelSchemeFidelityProduct.ProductId = ktbProduct.SelectedValue.ToInt64(0);
            _objRelSchemeFidelityProduct.Parcels = ktbParcels.Text.ToInt16(0);
            // Lock days are not checked by ValidateFields, so whatever this parses is saved.
            _objRelSchemeFidelityProduct.LockDaysAvailable = ktbLockDaysAvailable.Text.ToInt16(0);
            _objRelSchemeFidelityProduct.SchemeFidelityId = SchemeFidelityId;
            _objRelSchemeFidelityProduct.Update();
            HideMessage();
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Produtos\\Inserir")]
        public void InsertRelSchemeFidelityProduct()
        {
            // Insert always builds a fresh object instead of reusing the loaded one.
            Caldazo.Academy.Lib.DataObjects.RelSchemeFidelityProduct c = new DataObjects.RelSchemeFidelityProduct();

            c.ProductId = ktbProduct.SelectedValue.ToInt64(0);
            c.Parcels = ktbParcels.Text.ToInt16(0);
            c.LockDaysAvailable = ktbLockDaysAvailable.Text.ToInt16(0);            
            c.SchemeFidelityId = SchemeFidelityId;
            c.Insert();
            HideMessage();
        }

        private bool ValidateFields()
        {
            // Parcels must be positive, so "0" fails here and focus moves to that box. Only the
            // first failing check shows its message.
            if (ktbParcels.Text.ToInt16(0) <= 0)
            {
                ShowMessage(MessageTypes.Error, "É necessário colocar uma quantidade de parcelas válida");
                ktbParcels.Focus();
                return false;
            }

            if (ktbProduct.SelectedValue.ToInt64(0) <= 0)
            {
                ShowMessage(MessageTypes.Error, "É necessário colocar um produto para fazer a associação");
                ktbProduct.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the boxes from InputDataRow after the base refresh.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            LoadFields();
        }

        protected override void OnCancelClicked()
        {
            // Only the parcels box is cleared; the product and lock days keep their values.
            ktbParcels.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            if (InputDataRow != null)
            {
                // Re-reads the record by its ID, then selects the product by its description text
                // rather than by its ID.
                _objRelSchemeFidelityProduct = new DataObjects.RelSchemeFidelityProduct(InputDataRow["ID"].ToInt64(0));
                ktbProduct.SelectItemByText(new Caldazo.Academy.Lib.DataObjects.Product(_objRelSchemeFidelityProduct.ProductId).Description);
                ktbParcels.Text = _objRelSchemeFidelityProduct.Parcels.ToString();
                ktbLockDaysAvailable.Text = _objRelSchemeFidelityProduct.LockDaysAvailable.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components = null;
        private System.Windows.Forms.Label label4;
        private TalnoZa.KurupiText.KurupiTextBox ktbLockDaysAvailable;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.KurupiTextBox ktbParcels;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Bound to the product table, which shows the description and returns the ID as
        /// SelectedValue.
        /// </summary>
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbProduct;
        private System.Windows.Forms.Label label6;

        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.ktbLockDaysAvailable = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ktbParcels = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbProduct = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.ktbProduct);
            this.pnlUserArea.Controls.Add(this.label6);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.ktbLockDaysAvailable);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.ktbParcels);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 60);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 60);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 92);
            this.msgCtrl.Size = new System.Drawing.Size(620, 25);
            this.msgCtrl.TabIndex = 1;
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(620, 117);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(379, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 50;
            this.label4.Text = "dias";
            // 
            // ktbLockDaysAvailable
            // 
            this.ktbLockDaysAvailable.Blocked = false;
            this.ktbLockDaysAvailable.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbLockDaysAvailable.DontProcessValidating = false;
            this.ktbLockDaysAvailable.DontValidate = false;
            this.ktbLockDaysAvailable.EnableAsyncSearch = false;
            this.ktbLockDaysAvailable.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbLockDaysAvailable.IsDigits = false;
            this.ktbLockDaysAvailable.IsDropDown = false;
            this.ktbLockDaysAvailable.IsFloat = false;
            this.ktbLockDaysAvailable.Location = new System.Drawing.Point(299, 25);
            this.ktbLockDaysAvailable.MaxTextLength = 2147483647;
            this.ktbLockDaysAvailable.Name = "ktbLockDaysAvailable";
            this.ktbLockDaysAvailable.PopupTimeout = 1000;
            this.ktbLockDaysAvailable.SelectedItem = null;
            this.ktbLockDaysAvailable.ShowPopDown = false;
            this.ktbLockDaysAvailable.ShowPopupOnEnter = true;
            this.ktbLockDaysAvailable.Size = new System.Drawing.Size(77, 20);
            this.ktbLockDaysAvailable.TabIndex = 49;
            this.ktbLockDaysAvailable.UseItemsAsHeader = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(296, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 13);
            this.label3.TabIndex = 52;
            this.label3.Text = "Trancamento Máximo";
            // 
            // ktbParcels
            // 
            this.ktbParcels.Blocked = false;
            this.ktbParcels.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbParcels.DontProcessValidating = false;
            this.ktbParcels.DontValidate = false;
            this.ktbParcels.EnableAsyncSearch = false;
            this.ktbParcels.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbParcels.IsDigits = false;
            this.ktbParcels.IsDropDown = false;
            this.ktbParcels.IsFloat = false;
            this.ktbParcels.Location = new System.Drawing.Point(234, 25);
            this.ktbParcels.MaxTextLength = 2147483647;
            this.ktbParcels.Name = "ktbParcels";
            this.ktbParcels.PopupTimeout = 1000;
            this.ktbParcels.SelectedItem = null;
            this.ktbParcels.ShowPopDown = false;
            this.ktbParcels.ShowPopupOnEnter = true;
            this.ktbParcels.Size = new System.Drawing.Size(59, 20);
            this.ktbParcels.TabIndex = 48;
            this.ktbParcels.UseItemsAsHeader = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 51;
            this.label2.Text = "Parcelas";
            // 
            // ktbProduct
            // 
            this.ktbProduct.Blocked = true;
            this.ktbProduct.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbProduct.DataFieldText = "description";
            this.ktbProduct.DataFieldValue = "ID";
            this.ktbProduct.DataTable = "product";
            this.ktbProduct.DontProcessValidating = false;
            this.ktbProduct.DontValidate = false;
            this.ktbProduct.EnableAsyncSearch = false;
            this.ktbProduct.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbProduct.IsDigits = false;
            this.ktbProduct.IsDropDown = false;
            this.ktbProduct.IsFloat = false;
            this.ktbProduct.Limit = 10;
            this.ktbProduct.Location = new System.Drawing.Point(6, 25);
            this.ktbProduct.MaxTextLength = 2147483647;
            this.ktbProduct.Name = "ktbProduct";
            this.ktbProduct.PopupTimeout = 1000;
            this.ktbProduct.SelectedItem = null;
            this.ktbProduct.ShowPopDown = true;
            this.ktbProduct.ShowPopupOnEnter = true;
            this.ktbProduct.Size = new System.Drawing.Size(222, 20);
            this.ktbProduct.TabIndex = 55;
            this.ktbProduct.UseItemsAsHeader = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 56;
            this.label6.Text = "Produto:";
            // 
            // RelSchemeFidelityProductInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelSchemeFidelityProductInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 117);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

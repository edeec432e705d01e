/*
 * Edits one scheme fidelity record inside the shared input form. LoadFields reads the record by
 * the ID column of InputDataRow and fills the boxes. The confirm button validates the boxes before
 * inserting or updating through the permission manager. The time box shows the stored time as-is
 * for the months type and multiplied by 100 otherwise, and validation and both save paths divide
 * by 100 for the days type. After a validated confirm, the shared scheme fidelity list is reloaded
 * through SchemeUtil.
 */
#region

using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;

#endregion

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public class SchemeFidelityInputControl : InputControl
    {
        #region Atributos

        /// <summary>
        /// Record loaded by LoadFields; it stays null until a row is loaded, and both the edit-mode
        /// duplicate check and UpdateSchemeFidelity read it, so edit mode needs LoadFields to have
        /// run first.
        /// </summary>
        private Lib.DataObjects.SchemeFidelity _objSchemeFidelity;

        #endregion

        public SchemeFidelityInputControl()
        {
            InitializeComponent();
            // The type list is filled here, before any LoadFields call, so that selecting an entry
            // by its description can find a match.
            ktbSchemeFidelityType.FillWithEnum<EnumSchemeFidelityType>();
        }



        #region Overrides de Input

        protected override void LoadFields()
        {
            base.LoadFields();

            if (InputDataRow != null)
            {
                _objSchemeFidelity =
                    new Lib.DataObjects.SchemeFidelity(DataConvert.ToInt64(InputDataRow["ID"]));

                htbName.Text = _objSchemeFidelity.Description;

                // Non-month types are shown multiplied by 100 and formatted without decimals, the
                // reverse of the division by 100 applied when saving.
                if (_objSchemeFidelity.SchemeFidelityType == (short) EnumSchemeFidelityType.Months)
                    ktbMonths.Text = _objSchemeFidelity.FidelityTime.ToString("n0");

                else
                    ktbMonths.Text = (_objSchemeFidelity.FidelityTime*100).ToString("n0");

                ktbParcels.Text = _objSchemeFidelity.Parcels.ToString();
                ktbSchemeFidelityType.SelectItemByText(((EnumSchemeFidelityType) _objSchemeFidelity.SchemeFidelityType).GetDescription());
                ktbLockDaysAvailable.Text = _objSchemeFidelity.LockDaysAvailable.ToString();

            }
        }

        private bool ValidateFields()
        {
            HideMessage();

            decimal months = DataConvert.ToDecimal(ktbMonths.Text, 0, int.MaxValue);
            short type = DataConvert.ToInt16(ktbSchemeFidelityType.SelectedValue, 0);

            // Brings the typed value to the stored scale for the duplicate lookup: with the days
            // type, a typed 150 becomes 1.5.
            if (type == (Int16)EnumSchemeFidelityType.Days)
            {
                months = (months / 100);
            }

            // A returned record with an Id above zero means a fidelity with this time already
            // exists.
            var verifyMonths = Lib.DataObjects.SchemeFidelity.GetByFidelityTime(months);

            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
                return false;

            if (InputRole == InputRoles.Insert)
            {
                if (ErrorOnCondition(verifyMonths.Id > 0, ktbMonths, true, "Não é possivel cadastrar duas fidelidades com o mesmo tempo."))
                    return false;
            }
            else
            {
                // In edit mode a match is only an error when it belongs to another record, so
                // saving a record with its own unchanged time passes.
                if (ErrorOnCondition(verifyMonths.Id > 0 && verifyMonths.Id != _objSchemeFidelity.Id, ktbMonths, true, "Não é possivel cadastrar duas fidelidades com o mesmo tempo."))
                    return false;
            }

            // This check reads the raw typed text, not the scaled value used in the lookup.
            if (DataConvert.ToInt16(ktbMonths.Text) <= 0)
            {
                ShowMessage(MessageTypes.Warning, "É necessário colocar uma quantidade de meses válida");
                ktbMonths.Focus();
                return false;
            }

            if (DataConvert.ToInt16(ktbParcels.Text) <= 0)
            {
                ShowMessage(MessageTypes.Warning, "É necessário colocar uma quantidade de parcelas válida");
                ktbParcels.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The matching save runs only when every check passes; roles other than insert and edit
        /// save nothing but still reload the list.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    case InputRoles.Insert:

                        PermissionManager.Instance.Evaluate(() => InsertSchemeFidelity());
                        break;
                    case InputRoles.Edit:
                        PermissionManager.Instance.Evaluate(() => UpdateSchemeFidelity());
                        break;
                }

                // Runs after either save path whenever validation passed, so the shared fidelity
                // list reflects the change.
                SchemeUtil.LoadSchemeFidelities();
            }
        }

        /// <summary>
        /// Copies the boxes onto the loaded record, scales the time for the days type, saves it and
        /// refreshes the grid row it came from.
        /// </summary>
        [PermissionRequired("Secretaria\\Planos\\Alterar")]
        public void UpdateSchemeFidelity()
        {
            _objSchemeFidelity.Description = htbName.Text;
            _objSchemeFidelity.FidelityTime = DataConvert.ToInt16(ktbMonths.Text);
            _objSchemeFidelity.Parcels = DataConvert.ToInt16(ktbParcels.Text);
            _objSchemeFidelity.SchemeFidelityType = DataConvert.ToInt16(ktbSchemeFidelityType.SelectedValue);
            _objSchemeFidelity.LockDaysAvailable = DataConvert.ToInt16(ktbLockDaysAvailable.Text);

            if (_objSchemeFidelity.SchemeFidelityType == (short) EnumSchemeFidelityType.Days)
                _objSchemeFidelity.FidelityTime = (_objSchemeFidelity.FidelityTime / 100);

            _objSchemeFidelity.Update();

            RefreshRow(InputDataRow);

            HideMessage();
        }

        /// <summary>
        /// Builds a new record with the same scaling as the update path, inserts it, adds its row
        /// to the grid and empties the form.
        /// </summary>
        [PermissionRequired("Secretaria\\Planos\\Inserir")]
        public void InsertSchemeFidelity()
        {
            var sc = new Lib.DataObjects.SchemeFidelity();

            sc.Description = htbName.Text;
            sc.FidelityTime = DataConvert.ToInt16(ktbMonths.Text);
            sc.Parcels = DataConvert.ToInt16(ktbParcels.Text);
            sc.SchemeFidelityType = DataConvert.ToInt16(ktbSchemeFidelityType.SelectedValue);
            sc.LockDaysAvailable = DataConvert.ToInt16(ktbLockDaysAvailable.Text);


            if (sc.SchemeFidelityType == (short) EnumSchemeFidelityType.Days)
                sc.FidelityTime = (sc.FidelityTime / 100);

            sc.Insert();

            // The row is read back by sc.Id after Insert, so the grid shows the record as the data
            // layer stored it.
            AddNewRow(Lib.DataObjects.SchemeFidelity.SelectRow(sc.Id));
            ClearFields();

            HideMessage();
        }

        protected override void OnCancelClicked()
        {
            ClearFields();
        }


        /// <summary>
        /// Empties only the name, time and parcels; the type selection and the lock days box keep
        /// their values.
        /// </summary>
        private void ClearFields()
        {
            htbName.Clear();
            ktbMonths.Clear();
            ktbParcels.Clear();
        }

        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private KurupiTextBox htbName;
        private System.Windows.Forms.Label lblName;
        private KurupiTextBox ktbParcels;
        private System.Windows.Forms.Label label2;
        private KurupiTextBox ktbMonths;
        private System.Windows.Forms.Label label1;
        private KurupiTextBox ktbSchemeFidelityType;
        private System.Windows.Forms.Label label4;
        private KurupiTextBox ktbLockDaysAvailable;
        private Label label3;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbName = new TalnoZa.KurupiText.KurupiTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.ktbMonths = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbParcels = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbSchemeFidelityType = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ktbLockDaysAvailable = new TalnoZa.KurupiText.KurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.ktbLockDaysAvailable);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.ktbSchemeFidelityType);
            this.pnlUserArea.Controls.Add(this.ktbParcels);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.ktbMonths);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.lblName);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 95);
            this.pnlUserArea.TabIndex = 0;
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
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(625, 152);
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
            this.htbName.Size = new System.Drawing.Size(272, 20);
            this.htbName.TabIndex = 0;
            this.htbName.UseItemsAsHeader = false;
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
            // ktbMonths
            // 
            this.ktbMonths.Blocked = false;
            this.ktbMonths.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbMonths.DontProcessValidating = false;
            this.ktbMonths.DontValidate = false;
            this.ktbMonths.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbMonths.IsDigits = false;
            this.ktbMonths.IsDropDown = false;
            this.ktbMonths.IsFloat = false;
            this.ktbMonths.Location = new System.Drawing.Point(296, 26);
            this.ktbMonths.MaxTextLength = 2147483647;
            this.ktbMonths.Name = "ktbMonths";
            this.ktbMonths.PopupTimeout = 1000;
            this.ktbMonths.SelectedItem = null;
            this.ktbMonths.ShowPopDown = false;
            this.ktbMonths.ShowPopupOnEnter = true;
            this.ktbMonths.Size = new System.Drawing.Size(59, 20);
            this.ktbMonths.TabIndex = 1;
            this.ktbMonths.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(293, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Tempo";
            // 
            // ktbParcels
            // 
            this.ktbParcels.Blocked = false;
            this.ktbParcels.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbParcels.DontProcessValidating = false;
            this.ktbParcels.DontValidate = false;
            this.ktbParcels.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbParcels.IsDigits = false;
            this.ktbParcels.IsDropDown = false;
            this.ktbParcels.IsFloat = false;
            this.ktbParcels.Location = new System.Drawing.Point(424, 26);
            this.ktbParcels.MaxTextLength = 2147483647;
            this.ktbParcels.Name = "ktbParcels";
            this.ktbParcels.PopupTimeout = 1000;
            this.ktbParcels.SelectedItem = null;
            this.ktbParcels.ShowPopDown = false;
            this.ktbParcels.ShowPopupOnEnter = true;
            this.ktbParcels.Size = new System.Drawing.Size(59, 20);
            this.ktbParcels.TabIndex = 3;
            this.ktbParcels.UseItemsAsHeader = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(421, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Parcelas";
            // 
            // ktbSchemeFidelityType
            // 
            this.ktbSchemeFidelityType.Blocked = false;
            this.ktbSchemeFidelityType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbSchemeFidelityType.DontProcessValidating = false;
            this.ktbSchemeFidelityType.DontValidate = false;
            this.ktbSchemeFidelityType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSchemeFidelityType.IsDigits = false;
            this.ktbSchemeFidelityType.IsDropDown = true;
            this.ktbSchemeFidelityType.IsFloat = false;
            this.ktbSchemeFidelityType.Location = new System.Drawing.Point(361, 26);
            this.ktbSchemeFidelityType.MaxTextLength = 2147483647;
            this.ktbSchemeFidelityType.Name = "ktbSchemeFidelityType";
            this.ktbSchemeFidelityType.PopupTimeout = 1000;
            this.ktbSchemeFidelityType.SelectedItem = null;
            this.ktbSchemeFidelityType.ShowPopDown = true;
            this.ktbSchemeFidelityType.ShowPopupOnEnter = false;
            this.ktbSchemeFidelityType.Size = new System.Drawing.Size(59, 20);
            this.ktbSchemeFidelityType.TabIndex = 2;
            this.ktbSchemeFidelityType.UseItemsAsHeader = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(489, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "Trancamento Máximo";
            // 
            // ktbLockDaysAvailable
            // 
            this.ktbLockDaysAvailable.Blocked = false;
            this.ktbLockDaysAvailable.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbLockDaysAvailable.DontProcessValidating = false;
            this.ktbLockDaysAvailable.DontValidate = false;
            this.ktbLockDaysAvailable.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbLockDaysAvailable.IsDigits = false;
            this.ktbLockDaysAvailable.IsDropDown = false;
            this.ktbLockDaysAvailable.IsFloat = false;
            this.ktbLockDaysAvailable.Location = new System.Drawing.Point(492, 26);
            this.ktbLockDaysAvailable.MaxTextLength = 2147483647;
            this.ktbLockDaysAvailable.Name = "ktbLockDaysAvailable";
            this.ktbLockDaysAvailable.PopupTimeout = 1000;
            this.ktbLockDaysAvailable.SelectedItem = null;
            this.ktbLockDaysAvailable.ShowPopDown = false;
            this.ktbLockDaysAvailable.ShowPopupOnEnter = true;
            this.ktbLockDaysAvailable.Size = new System.Drawing.Size(59, 20);
            this.ktbLockDaysAvailable.TabIndex = 4;
            this.ktbLockDaysAvailable.UseItemsAsHeader = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(557, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "dias";
            // 
            // SchemeFidelityInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "SchemeFidelityInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

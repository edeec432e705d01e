using System;
using System.Windows.Forms;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Controle de entrada de dados das formas de pagamento: nome, tipo, prazo de compensação,
    /// pagamento recorrente e a observação pedida no recebimento.
    /// </summary>
    public class PaymentMethodInputControl : InputControl
    {
        private PaymentMethod _paymentMethod;
        private System.ComponentModel.IContainer components;
        private HyperTextBox htbName;
        private Label lblName;
        private KurupiTextBox ktbPaymentType;
        private Label lblPaymentType;
        private HyperTextBox htbDeadline;
        private Label lblDeadline;
        private CheckBox chkRepeating;
        private CheckBox chkUseObs;
        private HyperTextBox htbMaskObs;
        private Label lblMaskObs;

        public PaymentMethodInputControl()
        {
            InitializeComponent();

            // Items show the PaymentTypeConst names and carry their values, so the saved type is
            // the value. Money is preselected so a new entry always starts with a type.
            foreach (object value in Constants.PaymentTypeConst.Values)
            {
                ktbPaymentType.Items.Add(new KurupiTextItem(Constants.PaymentTypeConst.GetNameByValue(value), value));
            }
            ktbPaymentType.SelectItemByText(Constants.PaymentTypeConst.GetNameByValue(Constants.PaymentType.Money));
        }

        /// <summary>
        /// The account the method is added under (the Contas list). Payment methods keep no
        /// account of their own, so it is not saved.
        /// </summary>
        public long AccountId { get; set; }

        protected override void LoadFields()
        {
            base.LoadFields();

            _paymentMethod = new PaymentMethod(Convert.ToInt64(InputDataRow["ID"]));
            htbName.Text = _paymentMethod.Name;
            // The stored type is shown by selecting its display name.
            ktbPaymentType.SelectItemByText(Constants.PaymentTypeConst.GetNameByValue(_paymentMethod.PaymentType));
            htbDeadline.Text = _paymentMethod.Deadline.ToString();
            chkRepeating.Checked = _paymentMethod.Repeating;
            chkUseObs.Checked = _paymentMethod.UseObs;
            htbMaskObs.Text = _paymentMethod.MaskObs;
        }

        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
                return false;

            // Kept as a guard even though Money is preselected. The box is read-only, so only
            // listed types can be chosen.
            if (ktbPaymentType.SelectedItem == null)
            {
                ShowMessage(MessageTypes.Error, "É necessário selecionar o tipo da forma de pagamento.");
                return false;
            }

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            switch (InputRole)
            {
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertPaymentMethod());
                    break;
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdatePaymentMethod());
                    break;
            }
        }

        /// <summary>
        /// Shared by insert and update, so both save exactly the same fields.
        /// </summary>
        private void FillPaymentMethod(PaymentMethod paymentMethod)
        {
            paymentMethod.Name = htbName.Text;
            // An empty or unreadable deadline is saved as 0 days, for example "" → 0. The type
            // falls back to 0 the same way.
            paymentMethod.PaymentType = DataConvert.ToInt32(ktbPaymentType.SelectedValue, 0);
            paymentMethod.Deadline = DataConvert.ToInt32(htbDeadline.Text, 0);
            paymentMethod.Repeating = chkRepeating.Checked;
            paymentMethod.UseObs = chkUseObs.Checked;
            paymentMethod.MaskObs = htbMaskObs.Text;
        }

        [PermissionRequired(@"Secretaria\Formas de Pagamento\Alterar")]
        public void UpdatePaymentMethod()
        {
            FillPaymentMethod(_paymentMethod);
            _paymentMethod.Update();

            // Update refreshes only its row and leaves the fields filled. Insert refreshes the
            // table and clears them.
            RefreshRow(InputDataRow);
            HideMessage();
            htbName.Focus();
        }

        [PermissionRequired(@"Secretaria\Formas de Pagamento\Inserir")]
        public void InsertPaymentMethod()
        {
            var paymentMethod = new PaymentMethod();
            FillPaymentMethod(paymentMethod);
            paymentMethod.Insert();

            RefreshTable();
            ClearFields();
            HideMessage();
            htbName.Focus();
        }

        protected override void OnCancelClicked()
        {
            ClearFields();
        }

        /// <summary>
        /// The payment type is not reset, so the next entry keeps the last chosen type.
        /// </summary>
        private void ClearFields()
        {
            htbName.Clear();
            htbDeadline.Clear();
            htbMaskObs.Clear();
            chkRepeating.Checked = false;
            chkUseObs.Checked = false;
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
            this.ktbPaymentType = new KurupiTextBox();
            this.lblPaymentType = new Label();
            this.htbDeadline = new HyperTextBox();
            this.lblDeadline = new Label();
            this.chkRepeating = new CheckBox();
            this.chkUseObs = new CheckBox();
            this.htbMaskObs = new HyperTextBox();
            this.lblMaskObs = new Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.lblName);
            this.pnlUserArea.Controls.Add(this.ktbPaymentType);
            this.pnlUserArea.Controls.Add(this.lblPaymentType);
            this.pnlUserArea.Controls.Add(this.htbDeadline);
            this.pnlUserArea.Controls.Add(this.lblDeadline);
            this.pnlUserArea.Controls.Add(this.chkRepeating);
            this.pnlUserArea.Controls.Add(this.chkUseObs);
            this.pnlUserArea.Controls.Add(this.htbMaskObs);
            this.pnlUserArea.Controls.Add(this.lblMaskObs);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 192);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 135);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 164);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(17, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 10;
            this.lblName.Text = "Nome";
            // 
            // htbName
            // 
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.Name = "htbName";
            this.htbName.Size = new System.Drawing.Size(330, 20);
            this.htbName.TabIndex = 0;
            // 
            // lblPaymentType
            // 
            this.lblPaymentType.AutoSize = true;
            this.lblPaymentType.Location = new System.Drawing.Point(357, 10);
            this.lblPaymentType.Name = "lblPaymentType";
            this.lblPaymentType.Size = new System.Drawing.Size(28, 13);
            this.lblPaymentType.TabIndex = 11;
            this.lblPaymentType.Text = "Tipo";
            // 
            // ktbPaymentType
            // 
            this.ktbPaymentType.IsDropDown = true;
            this.ktbPaymentType.Location = new System.Drawing.Point(360, 26);
            this.ktbPaymentType.Name = "ktbPaymentType";
            this.ktbPaymentType.ReadOnly = true;
            this.ktbPaymentType.ShowPopDown = true;
            this.ktbPaymentType.Size = new System.Drawing.Size(160, 20);
            this.ktbPaymentType.TabIndex = 1;
            // 
            // lblDeadline
            // 
            this.lblDeadline.AutoSize = true;
            this.lblDeadline.Location = new System.Drawing.Point(527, 10);
            this.lblDeadline.Name = "lblDeadline";
            this.lblDeadline.Size = new System.Drawing.Size(72, 13);
            this.lblDeadline.TabIndex = 12;
            this.lblDeadline.Text = "Prazo (dias)";
            // 
            // htbDeadline
            // 
            this.htbDeadline.IsDigits = true;
            this.htbDeadline.Location = new System.Drawing.Point(530, 26);
            this.htbDeadline.Name = "htbDeadline";
            this.htbDeadline.Size = new System.Drawing.Size(90, 20);
            this.htbDeadline.TabIndex = 2;
            // 
            // chkRepeating
            // 
            this.chkRepeating.AutoSize = true;
            this.chkRepeating.Location = new System.Drawing.Point(20, 54);
            this.chkRepeating.Name = "chkRepeating";
            this.chkRepeating.Size = new System.Drawing.Size(136, 17);
            this.chkRepeating.TabIndex = 3;
            this.chkRepeating.Text = "Pagamento recorrente";
            // 
            // chkUseObs
            // 
            this.chkUseObs.AutoSize = true;
            this.chkUseObs.Location = new System.Drawing.Point(20, 77);
            this.chkUseObs.Name = "chkUseObs";
            this.chkUseObs.Size = new System.Drawing.Size(169, 17);
            this.chkUseObs.TabIndex = 4;
            this.chkUseObs.Text = "Pedir observação no pagamento";
            // 
            // lblMaskObs
            // 
            this.lblMaskObs.AutoSize = true;
            this.lblMaskObs.Location = new System.Drawing.Point(217, 60);
            this.lblMaskObs.Name = "lblMaskObs";
            this.lblMaskObs.Size = new System.Drawing.Size(120, 13);
            this.lblMaskObs.TabIndex = 13;
            this.lblMaskObs.Text = "Máscara da observação";
            // 
            // htbMaskObs
            // 
            this.htbMaskObs.Location = new System.Drawing.Point(220, 76);
            this.htbMaskObs.Name = "htbMaskObs";
            this.htbMaskObs.Size = new System.Drawing.Size(400, 20);
            this.htbMaskObs.TabIndex = 5;
            // 
            // PaymentMethodInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PaymentMethodInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 192);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

#pragma warning disable

namespace Caldazo.Academy.Lib.Sections.Controls
{
    partial class ParcelUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.KurupiTextBox ktbObs;
        private TalnoZa.KurupiText.KurupiTextBox htbStatus;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbPaymentMethod;
        protected System.Windows.Forms.Label lblPaymentMethod;
        private TalnoZa.KurupiText.KurupiTextBox htbDealDate;
        private TalnoZa.KurupiText.KurupiTextBox htbValue;
        private System.Windows.Forms.Label lblParcelNumber;
        private System.Windows.Forms.Label lblPay;
        private System.Windows.Forms.Label lblValue;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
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
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblPaymentMethod = new System.Windows.Forms.Label();
            this.lblParcelNumber = new System.Windows.Forms.Label();
            this.lblPay = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbObs = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.htbDealDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(343, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Situação :";
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.AutoSize = true;
            this.lblPaymentMethod.Location = new System.Drawing.Point(229, 7);
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            this.lblPaymentMethod.Size = new System.Drawing.Size(108, 13);
            this.lblPaymentMethod.TabIndex = 5;
            this.lblPaymentMethod.Text = "Forma de Pagamento";
            // 
            // lblParcelNumber
            // 
            this.lblParcelNumber.AutoSize = true;
            this.lblParcelNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParcelNumber.Location = new System.Drawing.Point(5, 24);
            this.lblParcelNumber.Name = "lblParcelNumber";
            this.lblParcelNumber.Size = new System.Drawing.Size(0, 16);
            this.lblParcelNumber.TabIndex = 0;
            this.lblParcelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPay
            // 
            this.lblPay.AutoSize = true;
            this.lblPay.Location = new System.Drawing.Point(123, 7);
            this.lblPay.Name = "lblPay";
            this.lblPay.Size = new System.Drawing.Size(63, 13);
            this.lblPay.TabIndex = 3;
            this.lblPay.Text = "Vencimento";
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(36, 7);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(31, 13);
            this.lblValue.TabIndex = 1;
            this.lblValue.Text = "Valor";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(483, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Observações da parcela :";
            // 
            // ktbObs
            // 
            this.ktbObs.Blocked = false;
            this.ktbObs.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbObs.DontProcessValidating = false;
            this.ktbObs.DontValidate = false;
            this.ktbObs.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbObs.IsDigits = false;
            this.ktbObs.IsDropDown = false;
            this.ktbObs.IsFloat = false;
            this.ktbObs.Location = new System.Drawing.Point(481, 24);
            this.ktbObs.MaxTextLength = 2147483647;
            this.ktbObs.Name = "ktbObs";
            this.ktbObs.PopupTimeout = 1000;
            this.ktbObs.SelectedItem = null;
            this.ktbObs.ShowPopDown = false;
            this.ktbObs.ShowPopupOnEnter = true;
            this.ktbObs.Size = new System.Drawing.Size(258, 20);
            this.ktbObs.TabIndex = 10;
            this.ktbObs.UseItemsAsHeader = false;
            // 
            // htbStatus
            // 
            this.htbStatus.Blocked = true;
            this.htbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbStatus.DontProcessValidating = false;
            this.htbStatus.DontValidate = false;
            this.htbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbStatus.IsDigits = false;
            this.htbStatus.IsDropDown = true;
            this.htbStatus.IsFloat = false;
            this.htbStatus.Location = new System.Drawing.Point(346, 23);
            this.htbStatus.MaxTextLength = 2147483647;
            this.htbStatus.Name = "htbStatus";
            this.htbStatus.PopupTimeout = 1000;
            this.htbStatus.SelectedItem = null;
            this.htbStatus.ShowPopDown = true;
            this.htbStatus.ShowPopupOnEnter = false;
            this.htbStatus.Size = new System.Drawing.Size(117, 20);
            this.htbStatus.TabIndex = 8;
            this.htbStatus.UseItemsAsHeader = false;
            this.htbStatus.SelectionChanged += new System.EventHandler(this.htbStatus_SelectionChanged);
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
            this.htbPaymentMethod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.IsFloat = false;
            this.htbPaymentMethod.Limit = 20;
            this.htbPaymentMethod.Location = new System.Drawing.Point(232, 23);
            this.htbPaymentMethod.MaxTextLength = 2147483647;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.PopupTimeout = 1000;
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.ShowPopupOnEnter = true;
            this.htbPaymentMethod.Size = new System.Drawing.Size(105, 20);
            this.htbPaymentMethod.TabIndex = 6;
            this.htbPaymentMethod.UseItemsAsHeader = false;
            this.htbPaymentMethod.SelectionChanged += new System.EventHandler(this.htbPaymentMethod_SelectionChanged);
            // 
            // htbDealDate
            // 
            this.htbDealDate.Blocked = false;
            this.htbDealDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDealDate.DontProcessValidating = false;
            this.htbDealDate.DontValidate = false;
            this.htbDealDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDealDate.IsDigits = false;
            this.htbDealDate.IsDropDown = false;
            this.htbDealDate.IsFloat = false;
            this.htbDealDate.Location = new System.Drawing.Point(126, 23);
            this.htbDealDate.Mask = "00/00/0000";
            this.htbDealDate.MaxTextLength = 2147483647;
            this.htbDealDate.Name = "htbDealDate";
            this.htbDealDate.PopupTimeout = 1000;
            this.htbDealDate.SelectedItem = null;
            this.htbDealDate.ShowPopDown = true;
            this.htbDealDate.ShowPopupOnEnter = true;
            this.htbDealDate.Size = new System.Drawing.Size(100, 20);
            this.htbDealDate.TabIndex = 4;
            this.htbDealDate.UseItemsAsHeader = false;
            this.htbDealDate.ValidatingType = typeof(System.DateTime);
            this.htbDealDate.TextChanged += new System.EventHandler(this.OnDealDateTextChanged);
            // 
            // htbValue
            // 
            this.htbValue.Blocked = false;
            this.htbValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbValue.DontProcessValidating = false;
            this.htbValue.DontValidate = false;
            this.htbValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbValue.IsDigits = false;
            this.htbValue.IsDropDown = false;
            this.htbValue.IsFloat = false;
            this.htbValue.Location = new System.Drawing.Point(39, 23);
            this.htbValue.MaxTextLength = 2147483647;
            this.htbValue.Name = "htbValue";
            this.htbValue.PopupTimeout = 1000;
            this.htbValue.SelectedItem = null;
            this.htbValue.ShowPopDown = false;
            this.htbValue.ShowPopupOnEnter = true;
            this.htbValue.Size = new System.Drawing.Size(81, 20);
            this.htbValue.TabIndex = 2;
            this.htbValue.UseItemsAsHeader = false;
            this.htbValue.Validating += new System.ComponentModel.CancelEventHandler(this.OnValueValidating);
            // 
            // ParcelUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ktbObs);
            this.Controls.Add(this.htbStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbPaymentMethod);
            this.Controls.Add(this.lblPaymentMethod);
            this.Controls.Add(this.htbDealDate);
            this.Controls.Add(this.htbValue);
            this.Controls.Add(this.lblParcelNumber);
            this.Controls.Add(this.lblPay);
            this.Controls.Add(this.lblValue);
            this.Name = "ParcelUserControl";
            this.Size = new System.Drawing.Size(759, 50);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

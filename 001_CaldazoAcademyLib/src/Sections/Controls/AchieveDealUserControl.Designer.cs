namespace Caldazo.Academy.Lib.Sections.Controls
{
    partial class AchieveDealUserControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.htbValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.htbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.htbComments = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.htbDiscount = new TalnoZa.KurupiText.KurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.htbValuePaid = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlContent.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // htbValue
            // 
            this.htbValue.Blocked = false;
            this.htbValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbValue.DontProcessValidating = false;
            this.htbValue.DontValidate = false;
            this.htbValue.IsDigits = false;
            this.htbValue.IsDropDown = false;
            this.htbValue.Location = new System.Drawing.Point(400, 53);
            this.htbValue.MaxTextLength = int.MaxValue;
            this.htbValue.Name = "htbValue";
            this.htbValue.ReadOnly = true;
            this.htbValue.SelectedItem = null;
            this.htbValue.ShowPopDown = false;
            this.htbValue.Size = new System.Drawing.Size(215, 20);
            this.htbValue.TabIndex = 1;
            this.htbValue.TextChanged += new System.EventHandler(this.OnValueTextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(397, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 58;
            this.label3.Text = "Valor (R$)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 13);
            this.label2.TabIndex = 57;
            this.label2.Text = "Forma de Pagamento";
            // 
            // htbPaymentMethod
            // 
            this.htbPaymentMethod.Blocked = false;
            this.htbPaymentMethod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPaymentMethod.DataFieldOrderBy = "";
            this.htbPaymentMethod.DataFieldText = "NAME";
            this.htbPaymentMethod.DataFieldValue = "ID";
            this.htbPaymentMethod.DontProcessValidating = false;
            this.htbPaymentMethod.DontValidate = false;
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.Limit = 20;
            this.htbPaymentMethod.Location = new System.Drawing.Point(15, 53);
            this.htbPaymentMethod.MaxTextLength = int.MaxValue;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.QuerySQL = "SELECT * FROM PAYMENT_METHOD pm";
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.Size = new System.Drawing.Size(379, 20);
            this.htbPaymentMethod.TabIndex = 0;
            this.htbPaymentMethod.SelectionChanged += new System.EventHandler(this.htbPaymentMethod_SelectionChanged);
            // 
            // htbComments
            // 
            this.htbComments.Blocked = false;
            this.htbComments.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbComments.DontProcessValidating = false;
            this.htbComments.DontValidate = false;
            this.htbComments.IsDigits = false;
            this.htbComments.IsDropDown = false;
            this.htbComments.Location = new System.Drawing.Point(20, 164);
            this.htbComments.MaxTextLength = int.MaxValue;
            this.htbComments.Name = "htbComments";
            this.htbComments.SelectedItem = null;
            this.htbComments.ShowPopDown = false;
            this.htbComments.Size = new System.Drawing.Size(600, 20);
            this.htbComments.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "Observações";
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.ktbStatus);
            this.pnlContent.Controls.Add(this.label6);
            this.pnlContent.Controls.Add(this.label5);
            this.pnlContent.Controls.Add(this.htbDiscount);
            this.pnlContent.Controls.Add(this.label4);
            this.pnlContent.Controls.Add(this.htbValuePaid);
            this.pnlContent.Controls.Add(this.pnlHeader);
            this.pnlContent.Controls.Add(this.htbValue);
            this.pnlContent.Controls.Add(this.htbComments);
            this.pnlContent.Controls.Add(this.label3);
            this.pnlContent.Controls.Add(this.label1);
            this.pnlContent.Controls.Add(this.label2);
            this.pnlContent.Controls.Add(this.htbPaymentMethod);
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(625, 193);
            this.pnlContent.TabIndex = 59;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(397, 115);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 63;
            this.label5.Text = "Desconto (R$)";
            // 
            // htbDiscount
            // 
            this.htbDiscount.Blocked = false;
            this.htbDiscount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDiscount.DontProcessValidating = false;
            this.htbDiscount.DontValidate = false;
            this.htbDiscount.IsDigits = false;
            this.htbDiscount.IsDropDown = false;
            this.htbDiscount.Location = new System.Drawing.Point(400, 131);
            this.htbDiscount.MaxTextLength = int.MaxValue;
            this.htbDiscount.Name = "htbDiscount";
            this.htbDiscount.SelectedItem = null;
            this.htbDiscount.ShowPopDown = false;
            this.htbDiscount.Size = new System.Drawing.Size(215, 20);
            this.htbDiscount.TabIndex = 62;
            this.htbDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.OnDiscountValidating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(397, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 61;
            this.label4.Text = "Valor Pago (R$)";
            // 
            // htbValuePaid
            // 
            this.htbValuePaid.Blocked = false;
            this.htbValuePaid.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbValuePaid.DontProcessValidating = false;
            this.htbValuePaid.DontValidate = false;
            this.htbValuePaid.IsDigits = false;
            this.htbValuePaid.IsDropDown = false;
            this.htbValuePaid.Location = new System.Drawing.Point(400, 92);
            this.htbValuePaid.MaxTextLength = int.MaxValue;
            this.htbValuePaid.Name = "htbValuePaid";
            this.htbValuePaid.SelectedItem = null;
            this.htbValuePaid.ShowPopDown = false;
            this.htbValuePaid.Size = new System.Drawing.Size(215, 20);
            this.htbValuePaid.TabIndex = 60;
            this.htbValuePaid.Validating += new System.ComponentModel.CancelEventHandler(this.OnValuePaidValidating);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(625, 34);
            this.pnlHeader.TabIndex = 59;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(17, 10);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(220, 16);
            this.lblDescription.TabIndex = 60;
            this.lblDescription.Text = "Informações da Movimentação";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 65;
            this.label6.Text = "Situação :";
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = false;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new System.Drawing.Point(15, 91);
            this.ktbStatus.MaxTextLength = int.MaxValue;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = true;
            this.ktbStatus.Size = new System.Drawing.Size(171, 20);
            this.ktbStatus.TabIndex = 66;
            this.ktbStatus.UseItemsAsHeader = false;
            // 
            // AchieveDealUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Name = "AchieveDealUserControl";
            this.Size = new System.Drawing.Size(625, 193);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        protected TalnoZa.KurupiText.KurupiTextBox htbValue;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbPaymentMethod;
        protected TalnoZa.KurupiText.KurupiTextBox htbComments;
        protected System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Panel pnlHeader;
        protected System.Windows.Forms.Label lblDescription;
        protected System.Windows.Forms.Label label5;
        protected TalnoZa.KurupiText.KurupiTextBox htbDiscount;
        protected System.Windows.Forms.Label label4;
        protected TalnoZa.KurupiText.KurupiTextBox htbValuePaid;
        protected System.Windows.Forms.Label label6;
        private TalnoZa.KurupiText.KurupiTextBox ktbStatus;
    }
}

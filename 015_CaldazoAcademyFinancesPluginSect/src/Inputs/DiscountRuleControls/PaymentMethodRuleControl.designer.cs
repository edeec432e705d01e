namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class PaymentMethodRuleControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbPaymentMethod = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.Limit = 20;
            this.htbPaymentMethod.Location = new System.Drawing.Point(3, 18);
            this.htbPaymentMethod.MaxTextLength = 2147483647;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.Size = new System.Drawing.Size(176, 20);
            this.htbPaymentMethod.TabIndex = 56;
            // 
            // lbPaymentMethod
            // 
            this.lbPaymentMethod.AutoSize = true;
            this.lbPaymentMethod.Location = new System.Drawing.Point( 0, 2 );
            this.lbPaymentMethod.Name = "lbPaymentMethod";
            this.lbPaymentMethod.Size = new System.Drawing.Size( 108, 13 );
            this.lbPaymentMethod.TabIndex = 57;
            this.lbPaymentMethod.Text = "Forma de Pagamento";
            // 
            // PaymentMethodRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.htbPaymentMethod);
            this.Controls.Add(this.lbPaymentMethod);
            this.Name = "PaymentMethodRuleControl";
            this.Size = new System.Drawing.Size(207, 53);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbPaymentMethod;
        private System.Windows.Forms.Label lbPaymentMethod;
    }
}

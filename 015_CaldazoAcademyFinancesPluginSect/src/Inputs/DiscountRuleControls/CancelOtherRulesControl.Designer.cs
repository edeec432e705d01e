namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class CancelOtherRulesControl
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
            this.htbCancelsOther = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbCancelsOther = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // htbCancelsOther
            // 
            this.htbCancelsOther.Blocked = true;
            this.htbCancelsOther.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbCancelsOther.DataFieldText = "DESCRIPTION";
            this.htbCancelsOther.DataFieldValue = "ID";
            this.htbCancelsOther.DataTable = "DISCOUNT";
            this.htbCancelsOther.DontProcessValidating = false;
            this.htbCancelsOther.DontValidate = false;
            this.htbCancelsOther.IsDigits = false;
            this.htbCancelsOther.IsDropDown = true;
            this.htbCancelsOther.Limit = 20;
            this.htbCancelsOther.Location = new System.Drawing.Point(3, 18);
            this.htbCancelsOther.MaxTextLength = 2147483647;
            this.htbCancelsOther.Name = "htbCancelsOther";
            this.htbCancelsOther.SelectedItem = null;
            this.htbCancelsOther.ShowPopDown = true;
            this.htbCancelsOther.Size = new System.Drawing.Size(235, 20);
            this.htbCancelsOther.TabIndex = 53;
            // 
            // lbCancelsOther
            // 
            this.lbCancelsOther.AutoSize = true;
            this.lbCancelsOther.Location = new System.Drawing.Point( 0, 2 );
            this.lbCancelsOther.Name = "lbCancelsOther";
            this.lbCancelsOther.Size = new System.Drawing.Size(99, 13);
            this.lbCancelsOther.TabIndex = 54;
            this.lbCancelsOther.Text = "Anular o desconto :";
            // 
            // CancelOtherRulesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.htbCancelsOther);
            this.Controls.Add(this.lbCancelsOther);
            this.Name = "CancelOtherRulesControl";
            this.Size = new System.Drawing.Size(253, 54);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbCancelsOther;
        private System.Windows.Forms.Label lbCancelsOther;
    }
}

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class ActivityRuleControl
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
            this.htbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbActivity = new System.Windows.Forms.Label();
            this.htbIncludingRule = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.htbQuantity = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // htbActivity
            // 
            this.htbActivity.Blocked = true;
            this.htbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbActivity.DataFieldText = "NAME";
            this.htbActivity.DataFieldValue = "ID";
            this.htbActivity.DataTable = "ACTIVITY";
            this.htbActivity.DontProcessValidating = false;
            this.htbActivity.DontValidate = false;
            this.htbActivity.IsDigits = false;
            this.htbActivity.IsDropDown = true;
            this.htbActivity.Limit = 20;
            this.htbActivity.Location = new System.Drawing.Point(12, 21);
            this.htbActivity.MaxTextLength = 2147483647;
            this.htbActivity.Name = "htbActivity";
            this.htbActivity.SelectedItem = null;
            this.htbActivity.ShowPopDown = true;
            this.htbActivity.Size = new System.Drawing.Size(115, 20);
            this.htbActivity.TabIndex = 63;
            // 
            // lbActivity
            // 
            this.lbActivity.AutoSize = true;
            this.lbActivity.Location = new System.Drawing.Point( 9, 5 );
            this.lbActivity.Name = "lbActivity";
            this.lbActivity.Size = new System.Drawing.Size(57, 13);
            this.lbActivity.TabIndex = 64;
            this.lbActivity.Text = "Atividade :";
            // 
            // htbIncludingRule
            // 
            this.htbIncludingRule.Blocked = false;
            this.htbIncludingRule.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbIncludingRule.DontProcessValidating = false;
            this.htbIncludingRule.DontValidate = false;
            this.htbIncludingRule.IsDigits = false;
            this.htbIncludingRule.IsDropDown = true;
            this.htbIncludingRule.Location = new System.Drawing.Point(133, 21);
            this.htbIncludingRule.MaxTextLength = 2147483647;
            this.htbIncludingRule.Name = "htbIncludingRule";
            this.htbIncludingRule.SelectedItem = null;
            this.htbIncludingRule.ShowPopDown = true;
            this.htbIncludingRule.Size = new System.Drawing.Size(115, 20);
            this.htbIncludingRule.TabIndex = 62;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 253, 5 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 13);
            this.label1.TabIndex = 67;
            this.label1.Text = "Quantidade de produtos :";
            // 
            // htbQuantity
            // 
            this.htbQuantity.Blocked = false;
            this.htbQuantity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbQuantity.DontProcessValidating = false;
            this.htbQuantity.DontValidate = false;
            this.htbQuantity.IsDigits = false;
            this.htbQuantity.IsDropDown = true;
            this.htbQuantity.Location = new System.Drawing.Point(256, 21);
            this.htbQuantity.MaxTextLength = 2147483647;
            this.htbQuantity.Name = "htbQuantity";
            this.htbQuantity.SelectedItem = null;
            this.htbQuantity.ShowPopDown = true;
            this.htbQuantity.Size = new System.Drawing.Size(36, 20);
            this.htbQuantity.TabIndex = 66;
            // 
            // ActivityRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbQuantity);
            this.Controls.Add(this.htbActivity);
            this.Controls.Add(this.lbActivity);
            this.Controls.Add(this.htbIncludingRule);
            this.Name = "ActivityRuleControl";
            this.Size = new System.Drawing.Size(378, 58);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbActivity;
        private System.Windows.Forms.Label lbActivity;
        private TalnoZa.KurupiText.KurupiTextBox htbIncludingRule;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox htbQuantity;
    }
}

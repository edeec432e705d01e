namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class CategoryRuleControl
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
            this.htbCategory = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbCategory = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.htbQuantity = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbIncludingRule = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // htbCategory
            // 
            this.htbCategory.Blocked = true;
            this.htbCategory.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbCategory.DataFieldText = "DESCRIPTION";
            this.htbCategory.DataFieldValue = "ID";
            this.htbCategory.DataTable = "CATEGORY";
            this.htbCategory.DontProcessValidating = false;
            this.htbCategory.DontValidate = false;
            this.htbCategory.IsDigits = false;
            this.htbCategory.IsDropDown = true;
            this.htbCategory.Limit = 20;
            this.htbCategory.Location = new System.Drawing.Point(11, 18);
            this.htbCategory.MaxTextLength = 2147483647;
            this.htbCategory.Name = "htbCategory";
            this.htbCategory.SelectedItem = null;
            this.htbCategory.ShowPopDown = true;
            this.htbCategory.Size = new System.Drawing.Size(115, 20);
            this.htbCategory.TabIndex = 58;
            // 
            // lbCategory
            // 
            this.lbCategory.AutoSize = true;
            this.lbCategory.Location = new System.Drawing.Point( 8, 2 );
            this.lbCategory.Name = "lbCategory";
            this.lbCategory.Size = new System.Drawing.Size(47, 13);
            this.lbCategory.TabIndex = 59;
            this.lbCategory.Text = "Horário :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 252, 2 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 13);
            this.label1.TabIndex = 70;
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
            this.htbQuantity.Location = new System.Drawing.Point(255, 18);
            this.htbQuantity.MaxTextLength = 2147483647;
            this.htbQuantity.Name = "htbQuantity";
            this.htbQuantity.SelectedItem = null;
            this.htbQuantity.ShowPopDown = true;
            this.htbQuantity.Size = new System.Drawing.Size(36, 20);
            this.htbQuantity.TabIndex = 69;
            // 
            // htbIncludingRule
            // 
            this.htbIncludingRule.Blocked = false;
            this.htbIncludingRule.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbIncludingRule.DontProcessValidating = false;
            this.htbIncludingRule.DontValidate = false;
            this.htbIncludingRule.IsDigits = false;
            this.htbIncludingRule.IsDropDown = true;
            this.htbIncludingRule.Location = new System.Drawing.Point(132, 18);
            this.htbIncludingRule.MaxTextLength = 2147483647;
            this.htbIncludingRule.Name = "htbIncludingRule";
            this.htbIncludingRule.SelectedItem = null;
            this.htbIncludingRule.ShowPopDown = true;
            this.htbIncludingRule.Size = new System.Drawing.Size(115, 20);
            this.htbIncludingRule.TabIndex = 68;
            // 
            // CategoryRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbQuantity);
            this.Controls.Add(this.htbIncludingRule);
            this.Controls.Add(this.htbCategory);
            this.Controls.Add(this.lbCategory);
            this.Name = "CategoryRuleControl";
            this.Size = new System.Drawing.Size(409, 52);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbCategory;
        System.Windows.Forms.Label lbCategory;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox htbQuantity;
        private TalnoZa.KurupiText.KurupiTextBox htbIncludingRule;
    }
}

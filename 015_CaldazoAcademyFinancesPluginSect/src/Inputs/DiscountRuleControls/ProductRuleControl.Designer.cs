namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class ProductRuleControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbProduct = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lbProduct = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.htbQuantity = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbIncludingRule = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // htbProduct
            // 
            this.htbProduct.Blocked = true;
            this.htbProduct.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbProduct.DataFieldText = "DESCRIPTION";
            this.htbProduct.DataFieldValue = "ID";
            this.htbProduct.DataTable = "PRODUCT";
            this.htbProduct.DontProcessValidating = false;
            this.htbProduct.DontValidate = false;
            this.htbProduct.IsDigits = false;
            this.htbProduct.IsDropDown = true;
            this.htbProduct.Limit = 20;
            this.htbProduct.Location = new System.Drawing.Point(12, 14);
            this.htbProduct.MaxTextLength = 2147483647;
            this.htbProduct.Name = "htbProduct";
            this.htbProduct.SelectedItem = null;
            this.htbProduct.ShowPopDown = true;
            this.htbProduct.Size = new System.Drawing.Size(236, 20);
            this.htbProduct.TabIndex = 59;
            // 
            // lbProduct
            // 
            this.lbProduct.AutoSize = true;
            this.lbProduct.Location = new System.Drawing.Point(9, -2);
            this.lbProduct.Name = "lbProduct";
            this.lbProduct.Size = new System.Drawing.Size(50, 13);
            this.lbProduct.TabIndex = 60;
            this.lbProduct.Text = "Produto :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(375, -2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 70;
            this.label1.Text = "Quantidade :";
            // 
            // htbQuantity
            // 
            this.htbQuantity.Blocked = false;
            this.htbQuantity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbQuantity.DontProcessValidating = false;
            this.htbQuantity.DontValidate = false;
            this.htbQuantity.IsDigits = false;
            this.htbQuantity.IsDropDown = true;
            this.htbQuantity.Location = new System.Drawing.Point(378, 14);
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
            this.htbIncludingRule.Location = new System.Drawing.Point(254, 14);
            this.htbIncludingRule.MaxTextLength = 2147483647;
            this.htbIncludingRule.Name = "htbIncludingRule";
            this.htbIncludingRule.SelectedItem = null;
            this.htbIncludingRule.ShowPopDown = true;
            this.htbIncludingRule.Size = new System.Drawing.Size(115, 20);
            this.htbIncludingRule.TabIndex = 68;
            // 
            // ProductRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbQuantity);
            this.Controls.Add(this.htbIncludingRule);
            this.Controls.Add(this.htbProduct);
            this.Controls.Add(this.lbProduct);
            this.Name = "ProductRuleControl";
            this.Size = new System.Drawing.Size(459, 48);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbProduct;
        private System.Windows.Forms.Label lbProduct;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox htbQuantity;
        private TalnoZa.KurupiText.KurupiTextBox htbIncludingRule;
    }
}

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class QuantityRuleControl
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
            this.htbQuantity = new TalnoZa.KurupiText.KurupiTextBox();
            this.lbQuantity = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // htbQuantity
            // 
            this.htbQuantity.Blocked = false;
            this.htbQuantity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbQuantity.DontProcessValidating = false;
            this.htbQuantity.DontValidate = false;
            this.htbQuantity.IsDigits = false;
            this.htbQuantity.IsDropDown = true;
            this.htbQuantity.Location = new System.Drawing.Point(6, 16);
            this.htbQuantity.MaxTextLength = 2147483647;
            this.htbQuantity.Name = "htbQuantity";
            this.htbQuantity.SelectedItem = null;
            this.htbQuantity.ShowPopDown = true;
            this.htbQuantity.Size = new System.Drawing.Size(44, 20);
            this.htbQuantity.TabIndex = 42;
            // 
            // lbQuantity
            // 
            this.lbQuantity.AutoSize = true;
            this.lbQuantity.Location = new System.Drawing.Point(3, 0);
            this.lbQuantity.Name = "lbQuantity";
            this.lbQuantity.Size = new System.Drawing.Size(126, 13);
            this.lbQuantity.TabIndex = 43;
            this.lbQuantity.Text = "Qtd mínima de produtos :";
            // 
            // QuantityRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.htbQuantity);
            this.Controls.Add(this.lbQuantity);
            this.Name = "QuantityRuleControl";
            this.Size = new System.Drawing.Size(143, 47);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TalnoZa.KurupiText.KurupiTextBox htbQuantity;
        private System.Windows.Forms.Label lbQuantity;
    }
}

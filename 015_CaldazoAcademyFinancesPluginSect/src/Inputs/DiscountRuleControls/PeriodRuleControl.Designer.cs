namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class PeriodRuleControl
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
            this.lbPeriod = new System.Windows.Forms.Label();
            this.htbPeriod = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbIncludingRule = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbPeriod
            // 
            this.lbPeriod.AutoSize = true;
            this.lbPeriod.Location = new System.Drawing.Point(139, 1);
            this.lbPeriod.Name = "lbPeriod";
            this.lbPeriod.Size = new System.Drawing.Size(46, 13);
            this.lbPeriod.TabIndex = 53;
            this.lbPeriod.Text = "Tempo :";
            // 
            // htbPeriod
            // 
            this.htbPeriod.Blocked = false;
            this.htbPeriod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbPeriod.DontProcessValidating = false;
            this.htbPeriod.DontValidate = false;
            this.htbPeriod.IsDigits = false;
            this.htbPeriod.IsDropDown = true;
            this.htbPeriod.Location = new System.Drawing.Point(140, 17);
            this.htbPeriod.MaxTextLength = 2147483647;
            this.htbPeriod.Name = "htbPeriod";
            this.htbPeriod.SelectedItem = null;
            this.htbPeriod.ShowPopDown = true;
            this.htbPeriod.Size = new System.Drawing.Size(116, 20);
            this.htbPeriod.TabIndex = 52;
            // 
            // htbIncludingRule
            // 
            this.htbIncludingRule.Blocked = false;
            this.htbIncludingRule.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbIncludingRule.DontProcessValidating = false;
            this.htbIncludingRule.DontValidate = false;
            this.htbIncludingRule.IsDigits = false;
            this.htbIncludingRule.IsDropDown = true;
            this.htbIncludingRule.Location = new System.Drawing.Point(3, 17);
            this.htbIncludingRule.MaxTextLength = 2147483647;
            this.htbIncludingRule.Name = "htbIncludingRule";
            this.htbIncludingRule.SelectedItem = null;
            this.htbIncludingRule.ShowPopDown = true;
            this.htbIncludingRule.Size = new System.Drawing.Size(115, 20);
            this.htbIncludingRule.TabIndex = 69;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 70;
            this.label1.Text = "Condição lógica:";
            // 
            // PeriodRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbIncludingRule);
            this.Controls.Add(this.lbPeriod);
            this.Controls.Add(this.htbPeriod);
            this.Name = "PeriodRuleControl";
            this.Size = new System.Drawing.Size(297, 51);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbPeriod;
        private TalnoZa.KurupiText.KurupiTextBox htbPeriod;
        private TalnoZa.KurupiText.KurupiTextBox htbIncludingRule;
        private System.Windows.Forms.Label label1;
    }
}

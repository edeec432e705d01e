namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class ParcelsRuleControl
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
            this.htbParcels = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbIncludingRule = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbPeriod
            // 
            this.lbPeriod.AutoSize = true;
            this.lbPeriod.Location = new System.Drawing.Point(139, 1);
            this.lbPeriod.Name = "lbPeriod";
            this.lbPeriod.Size = new System.Drawing.Size(126, 13);
            this.lbPeriod.TabIndex = 53;
            this.lbPeriod.Text = "Quantidade de parcelas :";
            // 
            // htbParcels
            // 
            this.htbParcels.Blocked = false;
            this.htbParcels.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbParcels.DontProcessValidating = false;
            this.htbParcels.DontValidate = false;
            this.htbParcels.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbParcels.IsDigits = false;
            this.htbParcels.IsDropDown = true;
            this.htbParcels.IsFloat = false;
            this.htbParcels.Location = new System.Drawing.Point(140, 17);
            this.htbParcels.MaxTextLength = 2147483647;
            this.htbParcels.Name = "htbParcels";
            this.htbParcels.PopupTimeout = 1000;
            this.htbParcels.SelectedItem = null;
            this.htbParcels.ShowPopDown = true;
            this.htbParcels.ShowPopupOnEnter = true;
            this.htbParcels.Size = new System.Drawing.Size(116, 20);
            this.htbParcels.TabIndex = 52;
            this.htbParcels.UseItemsAsHeader = false;
            // 
            // htbIncludingRule
            // 
            this.htbIncludingRule.Blocked = false;
            this.htbIncludingRule.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbIncludingRule.DontProcessValidating = false;
            this.htbIncludingRule.DontValidate = false;
            this.htbIncludingRule.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbIncludingRule.IsDigits = false;
            this.htbIncludingRule.IsDropDown = true;
            this.htbIncludingRule.IsFloat = false;
            this.htbIncludingRule.Location = new System.Drawing.Point(3, 17);
            this.htbIncludingRule.MaxTextLength = 2147483647;
            this.htbIncludingRule.Name = "htbIncludingRule";
            this.htbIncludingRule.PopupTimeout = 1000;
            this.htbIncludingRule.SelectedItem = null;
            this.htbIncludingRule.ShowPopDown = true;
            this.htbIncludingRule.ShowPopupOnEnter = true;
            this.htbIncludingRule.Size = new System.Drawing.Size(115, 20);
            this.htbIncludingRule.TabIndex = 69;
            this.htbIncludingRule.UseItemsAsHeader = false;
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
            // ParcelsRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbIncludingRule);
            this.Controls.Add(this.lbPeriod);
            this.Controls.Add(this.htbParcels);
            this.Name = "ParcelsRuleControl";
            this.Size = new System.Drawing.Size(297, 51);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbPeriod;
        private TalnoZa.KurupiText.KurupiTextBox htbParcels;
        private TalnoZa.KurupiText.KurupiTextBox htbIncludingRule;
        private System.Windows.Forms.Label label1;
    }
}

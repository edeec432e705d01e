namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    partial class DiscountRuleInputControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lstRuleType = new System.Windows.Forms.ListBox();
            this.panelRuleControl = new System.Windows.Forms.Panel();
            this.buttonOr = new System.Windows.Forms.Button();
            this.lbRuleStringFriendly = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lbRuleStringFriendly);
            this.pnlUserArea.Controls.Add(this.buttonOr);
            this.pnlUserArea.Controls.Add(this.panelRuleControl);
            this.pnlUserArea.Controls.Add(this.lstRuleType);
            this.pnlUserArea.Size = new System.Drawing.Size(721, 214);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 214);
            this.pnlButtons.Size = new System.Drawing.Size(721, 57);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(597, 3);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(491, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 243);
            this.msgCtrl.Size = new System.Drawing.Size(721, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(721, 271);
            // 
            // lstRuleType
            // 
            this.lstRuleType.FormattingEnabled = true;
            this.lstRuleType.Location = new System.Drawing.Point(26, 18);
            this.lstRuleType.Name = "lstRuleType";
            this.lstRuleType.Size = new System.Drawing.Size(183, 95);
            this.lstRuleType.TabIndex = 6;
            this.lstRuleType.SelectedIndexChanged += new System.EventHandler(this.lstRuleType_SelectedIndexChanged);
            // 
            // panelRuleControl
            // 
            this.panelRuleControl.Location = new System.Drawing.Point(215, 18);
            this.panelRuleControl.Name = "panelRuleControl";
            this.panelRuleControl.Size = new System.Drawing.Size(484, 52);
            this.panelRuleControl.TabIndex = 7;
            // 
            // buttonOr
            // 
            this.buttonOr.Location = new System.Drawing.Point(215, 90);
            this.buttonOr.Name = "buttonOr";
            this.buttonOr.Size = new System.Drawing.Size(484, 23);
            this.buttonOr.TabIndex = 8;
            this.buttonOr.Text = "Adicionar uma alternativa a essa condição ( ou )";
            this.buttonOr.UseVisualStyleBackColor = true;
            this.buttonOr.Click += new System.EventHandler(this.buttonOr_Click);
            // 
            // lbRuleStringFriendly
            // 
            this.lbRuleStringFriendly.Location = new System.Drawing.Point(26, 120);
            this.lbRuleStringFriendly.Name = "lbRuleStringFriendly";
            this.lbRuleStringFriendly.Size = new System.Drawing.Size(673, 80);
            this.lbRuleStringFriendly.TabIndex = 9;
            this.lbRuleStringFriendly.Text = "label1";
            // 
            // DiscountRuleInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "DiscountRuleInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(721, 271);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox lstRuleType;
        private System.Windows.Forms.Panel panelRuleControl;
        private System.Windows.Forms.Button buttonOr;
        private System.Windows.Forms.Label lbRuleStringFriendly;
    }
}

namespace CustomerRelationshipPlugin.Sections.Inputs
{
    partial class ContactNatureInputControl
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
            this.htbName = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 70);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 70);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 99);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(620, 127);
            // 
            // htbName
            // 
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbName.DontProcessValidating = false;
            this.htbName.DontValidate = false;
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.Location = new System.Drawing.Point(23, 29);
            this.htbName.MaxTextLength = int.MaxValue;
            this.htbName.Name = "htbName";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = false;
            this.htbName.Size = new System.Drawing.Size(594, 20);
            this.htbName.TabIndex = 42;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Descrição";
            // 
            // ContactNatureInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ContactNatureInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 127);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TalnoZa.HyperTextBox htbName;
        private System.Windows.Forms.Label label1;
    }
}

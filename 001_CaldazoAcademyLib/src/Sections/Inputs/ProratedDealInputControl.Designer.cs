namespace Caldazo.Academy.Lib.Sections.Inputs
{
    partial class ProratedDealInputControl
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
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.keyboardWatcher = new KeyboardHook.KeyboardWatcher(this.components);
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.pnlContent);
            this.pnlUserArea.Size = new System.Drawing.Size(389, 310);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlContent, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 253);
            this.pnlButtons.Size = new System.Drawing.Size(389, 57);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(283, 4);
            // 
            // btConfirm
            // 
            this.btConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btConfirm.Location = new System.Drawing.Point(177, 4);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 282);
            this.msgCtrl.Size = new System.Drawing.Size(389, 28);
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(389, 253);
            this.pnlContent.TabIndex = 6;
            // 
            // keyboardWatcher
            // 
            this.keyboardWatcher.OnKeyEvent += new KeyboardHook.KeyboardWatcherHandler(this.OnKeyEvent);
            // 
            // ProratedDealInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ProratedDealInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(389, 310);
            this.Load += new System.EventHandler(this.ProratedDealInputControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContent;
        private KeyboardHook.KeyboardWatcher keyboardWatcher;
    }
}

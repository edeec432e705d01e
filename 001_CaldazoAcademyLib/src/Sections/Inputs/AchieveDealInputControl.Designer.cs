namespace Caldazo.Academy.Lib.Sections.Inputs
{
    partial class AchieveDealInputControl
    {
        /// <summary>
        /// Container de componentes.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libera os recursos usados.
        /// </summary>
        /// <param name="disposing"></param>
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
            this.pnlUserArea.Size = new System.Drawing.Size(633, 340);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlContent, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 283);
            this.pnlButtons.Size = new System.Drawing.Size(633, 57);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(372, 3);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(266, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 312);
            this.msgCtrl.Size = new System.Drawing.Size(633, 28);
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(633, 283);
            this.pnlContent.TabIndex = 6;
            // 
            // keyboardWatcher
            // 
            this.keyboardWatcher.OnKeyEvent += new KeyboardHook.KeyboardWatcherHandler(this.keyboardWatcher_OnKeyEvent);
            // 
            // AchieveDealInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AchieveDealInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(633, 340);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlContent;
        private KeyboardHook.KeyboardWatcher keyboardWatcher;
    }
}

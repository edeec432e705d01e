namespace Caldazo.Academy.Lib.Controls
{
    partial class PupilScheduleInnerUserControl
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
            this.pnlContent = new ContentPanel();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(661, 247);
            this.pnlContent.TabIndex = 0;
            this.pnlContent.Paint += new System.Windows.Forms.PaintEventHandler(this.OnContentPaint);
            this.pnlContent.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnContentMouseMove);
            this.pnlContent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnContentMouseClick);
            this.pnlContent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnContentMouseDoubleClick);
            this.pnlContent.MouseLeave += new System.EventHandler(this.OnContentMouseLeave);
            // 
            // PupilScheduleInnerUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlContent);
            this.Name = "PupilScheduleInnerUserControl";
            this.Size = new System.Drawing.Size(661, 247);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlContent;
    }
}

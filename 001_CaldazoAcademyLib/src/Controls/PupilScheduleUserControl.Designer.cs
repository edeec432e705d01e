namespace Caldazo.Academy.Lib.Controls
{
    partial class PupilScheduleUserControl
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
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.innerControl = new PupilScheduleInnerUserControl();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(661, 20);
            this.pnlHeader.TabIndex = 0;
            this.pnlHeader.Visible = false;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHeaderPaint);
            // 
            // innerControl
            // 
            this.innerControl.AutoScroll = true;
            this.innerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.innerControl.Location = new System.Drawing.Point(0, 20);
            this.innerControl.Name = "innerControl";
            this.innerControl.Size = new System.Drawing.Size(661, 247);
            this.innerControl.TabIndex = 1;
            // 
            // PupilScheduleUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.innerControl);
            this.Controls.Add(this.pnlHeader);
            this.Name = "PupilScheduleUserControl";
            this.Size = new System.Drawing.Size(661, 267);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private PupilScheduleInnerUserControl innerControl;
    }
}

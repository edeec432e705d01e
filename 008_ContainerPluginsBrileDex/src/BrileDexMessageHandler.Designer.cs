namespace ContainerPlugins.BrileDex
{
    partial class BrileDexMessageHandler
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
            this.components = new System.ComponentModel.Container();
            this.timerSolicitaTemplates = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerSolicitaTemplates
            // 
            this.timerSolicitaTemplates.Enabled = true;
            this.timerSolicitaTemplates.Interval = 600000;
            this.timerSolicitaTemplates.Tick += new System.EventHandler(this.timerSolicitaTemplates_Tick);
            // 
            // BrileDexMessageHandler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(57, 71);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TeltevelMessageHandler";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TeltevelMessageHandler";
            this.Load += new System.EventHandler(this.TeltevelMessageHandler_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Timer timerSolicitaTemplates;
    }
}

using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Wizard.NetworkConfigWizard
{
    /// <summary>
    /// Wait window shown while the computers of the network are searched; Progress moves its bar.
    /// </summary>
    public class DialogWaitNetworkDiscovery : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pbNetworkDiscovery;
        private Label lblWait;
        private ProgressBar progressBarDiscovery;

        public DialogWaitNetworkDiscovery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Progress of the search, from 0 to 255 (one step per address probed).
        /// </summary>
        public int Progress
        {
            get { return progressBarDiscovery.Value; }
            // Values are clamped because ProgressBar.Value throws outside Minimum..Maximum: 300
            // becomes 255, and -1 becomes 0.
            set { progressBarDiscovery.Value = System.Math.Max(progressBarDiscovery.Minimum, System.Math.Min(value, progressBarDiscovery.Maximum)); }
        }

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
            this.pbNetworkDiscovery = new System.Windows.Forms.PictureBox();
            this.lblWait = new System.Windows.Forms.Label();
            this.progressBarDiscovery = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pbNetworkDiscovery)).BeginInit();
            this.SuspendLayout();
            // 
            // pbNetworkDiscovery
            // 
            this.pbNetworkDiscovery.Image = Caldazo.Academy.Lib.Properties.Resources.NetworkDiscovery;
            this.pbNetworkDiscovery.Location = new System.Drawing.Point(12, 12);
            this.pbNetworkDiscovery.Name = "pbNetworkDiscovery";
            this.pbNetworkDiscovery.Size = new System.Drawing.Size(48, 48);
            this.pbNetworkDiscovery.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbNetworkDiscovery.TabIndex = 0;
            this.pbNetworkDiscovery.TabStop = false;
            // 
            // lblWait
            // 
            this.lblWait.Location = new System.Drawing.Point(72, 12);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(300, 30);
            this.lblWait.TabIndex = 1;
            this.lblWait.Text = "Pesquisando computadores na rede. Aguarde...";
            // 
            // progressBarDiscovery
            // 
            this.progressBarDiscovery.Location = new System.Drawing.Point(72, 45);
            this.progressBarDiscovery.Maximum = 255;
            this.progressBarDiscovery.Name = "progressBarDiscovery";
            this.progressBarDiscovery.Size = new System.Drawing.Size(300, 15);
            this.progressBarDiscovery.TabIndex = 2;
            // 
            // DialogWaitNetworkDiscovery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 74);
            this.ControlBox = false;
            this.Controls.Add(this.progressBarDiscovery);
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.pbNetworkDiscovery);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DialogWaitNetworkDiscovery";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pesquisa na rede";
            ((System.ComponentModel.ISupportInitialize)(this.pbNetworkDiscovery)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Wizard.NetworkConfigWizard
{
    /// <summary>
    /// First page of the network configuration wizard: explains what will be configured.
    /// </summary>
    public class WelcomePage : ModelPage
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pbWelcome;
        private Label lblWelcome;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;

        public WelcomePage()
        {
            InitializeComponent();
        }

        public NetworkConfigData NetworkConfigData { get; set; }

        public override void UpdateData(bool isPrior)
        {
            // First page: there is nothing to go back to or finish yet.
            Context.HasPrior = false;
            Context.HasForward = true;
            Context.HasCancel = true;
            Context.HasFinish = false;
        }

        public override void Cancel()
        {
        }

        public override void Prior()
        {
        }

        public override void Forward()
        {
            // The machine selection page is created once and kept in NetworkConfigData. Coming
            // forward again reuses it with its earlier entries, and NetworkTestPage.Prior returns
            // to the same instance.
            if (NetworkConfigData.MachineSelectionPage == null)
            {
                NetworkConfigData.MachineSelectionPage = new MachineSelectionPage();
                NetworkConfigData.MachineSelectionPage.NetworkConfigData = NetworkConfigData;
            }
            Context.ShowPage(NetworkConfigData.MachineSelectionPage, false);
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
            this.pbWelcome = new System.Windows.Forms.PictureBox();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcome)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lblWelcome);
            this.pnlUserArea.Controls.Add(this.pbWelcome);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.pictureBox4);
            this.pnlHeader.Controls.Add(this.pictureBox3);
            this.pnlHeader.Controls.Add(this.pictureBox2);
            this.pnlHeader.Controls.Add(this.pictureBox1);
            // 
            // lblDescription
            // 
            this.lblDescription.Text = "Este assistente configura o acesso deste computador ao banco de dados da rede.";
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Bem-vindo";
            // 
            // pbWelcome
            // 
            this.pbWelcome.Image = Caldazo.Academy.Lib.Properties.Resources.WelcomePictureNetwork;
            this.pbWelcome.Location = new System.Drawing.Point(13, 14);
            this.pbWelcome.Name = "pbWelcome";
            this.pbWelcome.Size = new System.Drawing.Size(140, 210);
            this.pbWelcome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbWelcome.TabIndex = 0;
            this.pbWelcome.TabStop = false;
            // 
            // lblWelcome
            // 
            this.lblWelcome.Location = new System.Drawing.Point(170, 14);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(369, 210);
            this.lblWelcome.TabIndex = 1;
            this.lblWelcome.Text = "Nas próximas etapas você indicará o computador que hospeda o banco de dados em sua rede " +
                "e a conexão com ele será testada.\r\n\r\nClique em \"Avançar\" para continuar.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Caldazo.Academy.Lib.Properties.Resources.stepchk01;
            this.pictureBox1.Location = new System.Drawing.Point(343, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(47, 47);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Caldazo.Academy.Lib.Properties.Resources.stepnonchk02;
            this.pictureBox2.Location = new System.Drawing.Point(396, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(47, 47);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Caldazo.Academy.Lib.Properties.Resources.stepnonchk03;
            this.pictureBox3.Location = new System.Drawing.Point(449, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(47, 47);
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Caldazo.Academy.Lib.Properties.Resources.stepnonchk04;
            this.pictureBox4.Location = new System.Drawing.Point(502, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(47, 47);
            this.pictureBox4.TabIndex = 7;
            this.pictureBox4.TabStop = false;
            // 
            // WelcomePage
            // 
            this.Name = "WelcomePage";
            this.pnlUserArea.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcome)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

using System.Windows.Forms;
using Caldazo.Academy.Lib.Wizard.NetworkConfigWizard;

namespace Caldazo.Academy.Lib.Wizard.KeyboardConfigWizard
{
    /// <summary>
    /// First page of the keyboard configuration wizard.
    /// </summary>
    public class WelcomePage : ModelPage
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pbWelcome;
        private Label lblWelcome;

        public WelcomePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forward uses this without a null check, so it must be set before the page is shown.
        /// </summary>
        public KeyboardConfigData KeyboardConfigData { get; set; }

        public override void UpdateData(bool isPrior)
        {
            // This is the first page, so there is nothing to go back to.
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
            // The page is created once and kept in the shared data, so returning to the welcome
            // page does not lose what was captured.
            if (KeyboardConfigData.NumericKeyboardPage == null)
                KeyboardConfigData.NumericKeyboardPage = new KeyboardKeyPage(KeyboardConfigData, true);
            Context.ShowPage(KeyboardConfigData.NumericKeyboardPage, false);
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
            this.pnlUserArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcome)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lblWelcome);
            this.pnlUserArea.Controls.Add(this.pbWelcome);
            // 
            // lblDescription
            // 
            this.lblDescription.Text = "Este assistente identifica o teclado numérico usado pelos alunos no auto atendimento.";
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Bem-vindo";
            // 
            // pbWelcome
            // 
            this.pbWelcome.Image = Caldazo.Academy.Lib.Properties.Resources.WelcomePicture;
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
            this.lblWelcome.Text = "Nas próximas etapas você pressionará uma tecla no teclado numérico e outra no teclado " +
                "convencional deste computador, para que o sistema saiba qual teclado é usado pelos alunos.\r\n\r\n" +
                "Clique em \"Avançar\" para continuar.";
            // 
            // WelcomePage
            // 
            this.Name = "WelcomePage";
            this.pnlUserArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcome)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

using System.Windows.Forms;
using Caldazo.Academy.Lib.Wizard.NetworkConfigWizard;

namespace Caldazo.Academy.FinancesPlugin.Wizzard.ReserveVacancies
{
    /// <summary>
    /// First page of the vacancy reservation wizard: says what the wizard does.
    /// </summary>
    public class WelcomePage : ModelPage
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblWelcome;

        public WelcomePage()
        {
            InitializeComponent();
        }

        public ReserveVacanciesData ReserveVacanciesData { get; set; }

        public override void UpdateData(bool isPrior)
        {
            // First page: no way back and nothing to finish until a pupil is chosen on the next
            // page.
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
            // The pupil page is created once and kept in the shared data, so going back and
            // forward keeps the pupil already chosen.
            if (ReserveVacanciesData.PupilInsertPage == null)
            {
                ReserveVacanciesData.PupilInsertPage = new PupilInsertPage { ReserveVacanciesData = ReserveVacanciesData };
            }
            Context.ShowPage(ReserveVacanciesData.PupilInsertPage, false);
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
            this.lblWelcome = new Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lblWelcome);
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Reserva de Vagas";
            // 
            // lblDescription
            // 
            this.lblDescription.Text = "Bem-vindo ao assistente de reserva de vagas.";
            // 
            // lblWelcome
            // 
            this.lblWelcome.Location = new System.Drawing.Point(20, 20);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(440, 120);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "Este assistente reserva vagas nas turmas para um aluno. " +
                "As turmas oferecidas seguem a atividade, o nível, o local, o professor e a regra horária " +
                "escolhidos na seção de turmas.\r\n\r\nClique em Avançar para escolher o aluno.";
            // 
            // WelcomePage
            // 
            this.Name = "WelcomePage";
            this.pnlUserArea.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup.Pages
{
    public class ProgressPage : WizardPage
    {
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(6, 80), Size = new Size(560, 23), Maximum = 1000 };

        public ProgressPage()
        {
            var content = WizardPageLayout.Build(this, "Enviando", "Enviando o backup para o Caldazo Backup.", null);
            WizardPageLayout.AddText(content, "Enviando backup", 9, 14.25F);
            WizardPageLayout.AddText(content, "Aguarde enquanto o backup é criado e enviado...", 40);
            content.Controls.Add(progressBar);
        }

        public WizDoBackupPresenter Presenter { get; set; }

        /// <summary>
        /// From 0 to 1000.
        /// </summary>
        public int Progress
        {
            get { return progressBar.Value; }
            set { progressBar.Value = value; }
        }

        public override void Setup()
        {
            Presenter.ChangeFinishToNextButton();
            Presenter.DisablePriorButton();
            Presenter.DisableNextButton();
            Presenter.DisableCancelButton();
        }
    }
}

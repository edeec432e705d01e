using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Controls;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Pages
{
    public class SendBackupProgressPage : WizardPage
    {
        private readonly FirstStartupStepsControl stepInfo = new FirstStartupStepsControl();
        /// <summary>
        /// Minimum stays 0, so Progress counts thousandths and 1000 means done.
        /// </summary>
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(6, 80), Size = new Size(380, 23), Maximum = 1000 };

        public SendBackupProgressPage()
        {
            var content = WizardPageLayout.Build(this, "Enviando", "Enviando o backup para o Caldazo Backup.", stepInfo);
            WizardPageLayout.AddText(content, "Enviando backup", 9, 14.25F);
            WizardPageLayout.AddText(content, "Aguarde enquanto o backup é criado e enviado...", 40);
            content.Controls.Add(progressBar);
        }

        public WizFirstStartupPresenter Presenter { get; set; }

        /// <summary>
        /// From 0 to 1000.
        /// </summary>
        public int Progress
        {
            get { return progressBar.Value; }
            // ProgressBar throws ArgumentOutOfRangeException for a value outside 0..1000, so
            // callers must keep within it.
            set { progressBar.Value = value; }
        }

        public override void Setup()
        {
            Presenter.ChangeFinishToNextButton();
            // Prior, Next and Cancel are all disabled, so only the presenter can move off this
            // page.
            Presenter.DisablePriorButton();
            Presenter.DisableNextButton();
            Presenter.DisableCancelButton();

            stepInfo.StepIndex = 3;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Controls;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Pages
{
    /// <summary>
    /// Offers to send the first backup now; otherwise the wizard goes to its conclusion.
    /// </summary>
    public class AskSendBackupPage : WizardPage
    {
        private readonly FirstStartupStepsControl stepInfo = new FirstStartupStepsControl();
        /// <summary>
        /// Send now starts checked, so Next without a choice sends the backup.
        /// </summary>
        private readonly RadioButton rbSendNow = new RadioButton { Text = "Sim, enviar o backup agora", Location = new Point(6, 80), AutoSize = true, Checked = true };
        private readonly RadioButton rbSendLater = new RadioButton { Text = "Não, enviar depois", Location = new Point(6, 105), AutoSize = true };

        public AskSendBackupPage()
        {
            var content = WizardPageLayout.Build(this, "Enviar backup", "Login efetuado com sucesso.", stepInfo);
            WizardPageLayout.AddText(content, "Enviar o primeiro backup", 9, 14.25F);
            WizardPageLayout.AddText(content, "Deseja enviar agora uma cópia dos seus dados para o Caldazo Backup?", 40);
            content.Controls.Add(rbSendNow);
            content.Controls.Add(rbSendLater);
        }

        public WizFirstStartupPresenter Presenter { get; set; }

        public override void NextPage()
        {
            // The progress page is shown before SendBackup is called.
            if (rbSendNow.Checked)
            {
                Presenter.GotoProgressPage();
                Presenter.SendBackup();
            }
            else
            {
                Presenter.GotoConclusionPage();
            }
        }

        public override void PriorPage()
        {
            // Back goes straight to login, skipping the check step (index 2).
            Presenter.GotoLoginPage();
        }

        public override void Setup()
        {
            Presenter.ChangeFinishToNextButton();
            Presenter.EnablePriorButton();
            Presenter.EnableNextButton();
            Presenter.EnableCancelButton();

            // This is the same step as SendBackupProgressPage: asking and sending are both "Enviar
            // backup".
            stepInfo.StepIndex = 3;
        }
    }
}

using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Controls;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Pages
{
    /// <summary>
    /// Finish saves the login and closes the wizard.
    /// </summary>
    public class ConclusionPage : WizardPage
    {
        private readonly FirstStartupStepsControl stepInfo = new FirstStartupStepsControl();

        public ConclusionPage()
        {
            var content = WizardPageLayout.Build(this, "Conclusão", "O Caldazo Backup está configurado.", stepInfo);
            WizardPageLayout.AddText(content, "Pronto!", 9, 14.25F);
            WizardPageLayout.AddText(content, "Sua conta no Caldazo Backup está configurada. Clique em Finalizar para sair do assistente.", 40);
        }

        public WizFirstStartupPresenter Presenter { get; set; }

        public override void Finish()
        {
            // FinishWithSuccess runs before CloseWizard, and CloseWizard sets DialogResult to OK
            // and closes the dialog.
            Presenter.FinishWithSuccess();
            Presenter.CloseWizard();
        }

        public override void Setup()
        {
            // Prior and Cancel are disabled, so Finish is the only button left on this page.
            Presenter.ChangeNextToFinishButton();
            Presenter.DisablePriorButton();
            Presenter.DisableCancelButton();

            stepInfo.StepIndex = 4;
        }
    }
}

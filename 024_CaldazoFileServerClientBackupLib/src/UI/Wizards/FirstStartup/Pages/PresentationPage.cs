using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Controls;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Pages
{
    /// <summary>
    /// This is step 0 of the first start-up. No page comes before it, so Prior is disabled and Next
    /// leads to the login page.
    /// </summary>
    public class PresentationPage : WizardPage
    {
        private readonly FirstStartupStepsControl stepInfo = new FirstStartupStepsControl();

        public PresentationPage()
        {
            var content = WizardPageLayout.Build(this, "Bem-vindo", "Configuração inicial do Caldazo Backup.", stepInfo);
            WizardPageLayout.AddText(content, "Bem-vindo ao Caldazo Backup", 9, 14.25F);
            WizardPageLayout.AddText(content, "Este assistente vai configurar a sua conta no Caldazo Backup e enviar a primeira cópia de segurança dos seus dados.", 45);
        }

        public WizFirstStartupPresenter Presenter { get; set; }

        public override void NextPage()
        {
            Presenter.GotoLoginPage();
        }

        public override void Setup()
        {
            Presenter.ChangeFinishToNextButton();
            Presenter.DisablePriorButton();
            Presenter.EnableNextButton();
            Presenter.EnableCancelButton();

            stepInfo.StepIndex = 0;
        }
    }
}

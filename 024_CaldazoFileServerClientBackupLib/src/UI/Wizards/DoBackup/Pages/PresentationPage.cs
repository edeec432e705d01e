using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup.Pages
{
    public class PresentationPage : WizardPage
    {
        public PresentationPage()
        {
            var content = WizardPageLayout.Build(this, "Fazer Backup", "Envio de uma cópia dos seus dados para o Caldazo Backup.", null);
            WizardPageLayout.AddText(content, "Fazer backup agora", 9, 14.25F);
            WizardPageLayout.AddText(content, "Clique em Próximo para criar o backup e enviá-lo para o Caldazo Backup.", 45);
        }

        public WizDoBackupPresenter Presenter { get; set; }

        public override void NextPage()
        {
            Presenter.SendBackup();
        }

        public override void Setup()
        {
            Presenter.ChangeFinishToNextButton();
            Presenter.DisablePriorButton();
            Presenter.EnableNextButton();
            Presenter.EnableCancelButton();
        }
    }
}

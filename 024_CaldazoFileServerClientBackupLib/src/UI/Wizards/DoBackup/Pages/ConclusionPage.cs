using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup.Pages
{
    public class ConclusionPage : WizardPage
    {
        private readonly Label lblResult;

        public ConclusionPage()
        {
            var content = WizardPageLayout.Build(this, "Conclusão", "Fim do envio do backup.", null);
            WizardPageLayout.AddText(content, "Conclusão", 9, 14.25F);
            lblResult = WizardPageLayout.AddText(content, "", 40);
        }

        public WizDoBackupPresenter Presenter { get; set; }

        public WizDoBackupModel Model { get; set; }

        public override void Finish()
        {
            Presenter.CloseWizard();
        }

        public override void Setup()
        {
            Presenter.ChangeNextToFinishButton();
            Presenter.DisablePriorButton();
            Presenter.DisableCancelButton();

            lblResult.Text = Model != null && Model.IsBackupSent
                                 ? "O backup foi enviado com sucesso para o Caldazo Backup."
                                 : "O backup não foi enviado.";
        }
    }
}

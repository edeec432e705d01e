using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.Binder;
using Caldazo.FileServer.Client.Backup.Lib.Extensions;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Controls;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Pages
{
    /// <summary>
    /// Asks for the email and password of the Caldazo Backup account; Next stores them in the
    /// model and starts the check.
    /// </summary>
    public class LoginPage : WizardPage
    {
        private readonly FirstStartupStepsControl stepInfo = new FirstStartupStepsControl();
        private readonly TextBox txtEmail = new TextBox { Location = new Point(90, 50), Width = 280 };
        private readonly TextBox txtPassword = new TextBox { Location = new Point(90, 80), Width = 280, UseSystemPasswordChar = true };
        private readonly Label lblError = new Label { Location = new Point(6, 112), Size = new Size(390, 34), ForeColor = Color.Firebrick };
        private readonly BinderInfo<WizFirstStartupModel> _binderInfo = new BinderInfo<WizFirstStartupModel>();

        public LoginPage()
        {
            var content = WizardPageLayout.Build(this, "Login", "Informe o email e a senha da sua conta no Caldazo Backup.", stepInfo);
            WizardPageLayout.AddText(content, "Sua conta", 9, 14.25F);
            content.Controls.Add(new Label { Text = "Email:", Location = new Point(6, 53), AutoSize = true });
            content.Controls.Add(new Label { Text = "Senha:", Location = new Point(6, 83), AutoSize = true });
            content.Controls.Add(txtEmail);
            content.Controls.Add(txtPassword);
            content.Controls.Add(lblError);

            var lnkNewAccount = new LinkLabel { Text = "Criar uma conta", Location = new Point(6, 160), AutoSize = true };
            var lnkForgotPassword = new LinkLabel { Text = "Esqueci minha senha", Location = new Point(150, 160), AutoSize = true };
            // The handlers read Presenter when a link is clicked, so Presenter may be set after
            // construction.
            lnkNewAccount.LinkClicked += (sender, args) => Presenter.NewAccount();
            lnkForgotPassword.LinkClicked += (sender, args) => Presenter.ForgotPassword();
            content.Controls.Add(lnkNewAccount);
            content.Controls.Add(lnkForgotPassword);

            // The email is trimmed for both the check and the saved value, so whitespace alone
            // counts as empty.
            _binderInfo.BindHandler.Bind(txtEmail)
                .OnLoad((c, m) => c.Text = m.Email)
                .OnSave((c, m) => m.Email = c.Text.Trim())
                .Validate(c => !c.Text.Trim().IsEmpty(), "Informe o email.");
            // The password is not trimmed. Only an empty box fails the check, and spaces are saved
            // as typed.
            _binderInfo.BindHandler.Bind(txtPassword)
                .OnLoad((c, m) => c.Text = m.Password)
                .OnSave((c, m) => m.Password = c.Text)
                .Validate(c => !c.Text.IsEmpty(), "Informe a senha.");
        }

        public WizFirstStartupPresenter Presenter { get; set; }

        public WizFirstStartupModel Model { get; set; }

        public void SetError(string errorMessage)
        {
            lblError.Text = errorMessage;
        }

        public override void NextPage()
        {
            string errorMessage;
            // On a failed check the message is shown, the model is left as it was and the page
            // stays.
            if (!_binderInfo.IsValid(out errorMessage))
            {
                SetError(errorMessage);
                return;
            }
            // The values are saved before VerifyLogin is called, so the model holds the typed
            // values by then.
            _binderInfo.SaveModel(Model);

            Presenter.GotoValidateLoginPage();
            Presenter.VerifyLogin();
        }

        public override void PriorPage()
        {
            Presenter.GotoPresentationPage();
        }

        public override void Setup()
        {
            Presenter.ChangeFinishToNextButton();
            Presenter.EnablePriorButton();
            Presenter.EnableNextButton();
            Presenter.EnableCancelButton();

            stepInfo.StepIndex = 1;
            // Loading on each Setup refills the boxes from the model whenever the page is shown
            // again, e.g. after Back.
            _binderInfo.LoadModel(Model);
        }
    }
}

/*
 * Drives the first-startup wizard. It tells the view which page to show, checks the login on a
 * thread-pool thread, uploads the first backup with progress reports, and finally stores the
 * credentials and clears the first-run flag. The model carries the email and password between the
 * pages. Work runs off the UI thread, and the view marshals every page change back through
 * UiThread. The usual order is presentation, login, validation, ask to send a backup, progress,
 * then conclusion. FinishWithSuccess persists the outcome.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Backup;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;
using Caldazo.FileServer.Client.Backup.Lib.Utils;
using Process=System.Diagnostics.Process;
using Caldazo.FileServer.Client.Backup.Lib.Builder;
using Caldazo.FileServer.Client.Backup.Lib.Registry;
using Caldazo.FileServer.Client.Backup.Lib.Threading;
using Caldazo.FileServer.Client.Backup.Lib.Threading.Ui;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup
{
    public class WizFirstStartupPresenter : BackupWizardPresenterBase
    {
        /// <summary>
        /// Both paths start with a slash, so they replace any path part of APIConstants.BASE_URI
        /// rather than being appended to it.
        /// </summary>
        private static readonly Uri _NEW_ACCOUNT_URI = new Uri(APIConstants.BASE_URI, "/passport/subscribe");
        private static readonly Uri _FORGOT_PASSWORD_URI = new Uri(APIConstants.BASE_URI, "/passport/forgotpassword");

        private readonly GlobalParameters _globalParameters;
        private readonly WizFirstStartupModel _model;
        private readonly WizFirstStartupView _view;

        /// <summary>
        /// The model, the view and the global parameters are required here. Debug.Fail raises an
        /// assertion in debug builds before the ArgumentNullException is thrown. The backend
        /// interface and the builder factory are passed straight to the base class.
        /// </summary>
        public WizFirstStartupPresenter(WizFirstStartupModel model,
                                        WizFirstStartupView view,
                                        CaldazoBackupInterface caldazoBackupInterface,
                                        GlobalParameters globalParameters,
                                        IBackupBuilderFactory backupBuilderFactory)
            : base(view, caldazoBackupInterface, backupBuilderFactory, globalParameters)
        {
            if (model == null)
            {
                Debug.Fail("model == null");
                throw new ArgumentNullException("model");
            }
            if (view == null)
            {
                Debug.Fail("view == null");
                throw new ArgumentNullException("view");
            }
            if (globalParameters == null)
            {
                Debug.Fail("globalParameters == null");
                throw new ArgumentNullException("globalParameters");
            }

            _model = model;
            _view = view;
            _globalParameters = globalParameters;
        }

        /// <summary>
        /// Entry point called when DlgWizard loads. It sends the wizard to the presentation page.
        /// </summary>
        public override void GotoFirstPage()
        {
            GotoPresentationPage();
        }

        public void GotoPresentationPage()
        {
            _view.ShowPresentationPage();
        }

        public void GotoLoginPage()
        {
            _view.ShowLoginPage(_model);
        }

        public void GotoProgressPage()
        {
            _view.ShowProgressPage();
        }

        public void GotoValidateLoginPage()
        {
            _view.ShowValidateLoginPage();
        }

        public void GotoAskSendBackupPage()
        {
            _view.ShowAskSendBackupPage();
        }

        public void GotoConclusionPage()
        {
            _view.ShowConclusionPage();
        }

        /// <summary>
        /// Returns at once and does the check on a pool thread, so the dialog stays responsive
        /// during the network call. A valid login moves to the ask-send-backup page. An invalid one
        /// returns to the login page with the model and an error message. Both paths reach the
        /// controls through the view's UiThread calls.
        /// </summary>
        public void VerifyLogin()
        {
            ThreadPool.QueueUserWorkItem(delegate
                                             {
                                                 bool loginIsValid =
                                                     CaldazoBackupInterface.IsLoginValid(_model.Email,
                                                                                              _model.Password, true);

                                                 if (loginIsValid)
                                                     GotoAskSendBackupPage();
                                                 else
                                                     _view.ShowLoginError(_model,
                                                                          string.Format("Email ou senha inválido."));
                                             });
        }


        /// <summary>
        /// Runs the upload on a pool thread. Each progress value from the base class's UploadBackup
        /// is forwarded to the progress page. The conclusion page is shown only after UploadBackup
        /// returns.
        /// </summary>
        public void SendBackup()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                UploadBackup(delegate(double progress)
                                {
                                    _view.ChangeSendBackupProgress(progress);
                                });
          
                GotoConclusionPage();
            });            
        }

        /// <summary>
        /// Copies the model's credentials into the global parameters and clears IsFirstRun. All
        /// three fields are set before SaveToRegistry so that a single save persists them together.
        /// </summary>
        public void FinishWithSuccess()
        {
            _globalParameters.IsFirstRun = false;
            _globalParameters.Email = _model.Email;
            _globalParameters.Password = _model.Password;
            _globalParameters.SaveToRegistry();
        }

        /// <summary>
        /// Opens the account-creation page through Shell.OpenBrowser. Any failure to launch a
        /// browser is ignored.
        /// </summary>
        public void NewAccount()
        {
            Shell.OpenBrowser(_NEW_ACCOUNT_URI.AbsoluteUri);
        }

        public void ForgotPassword()
        {
            Shell.OpenBrowser(_FORGOT_PASSWORD_URI.AbsoluteUri);
        }
    }
}

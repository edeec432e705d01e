/*
 * Holds the six first-startup pages and swaps them into the shared DlgWizard on request from the
 * presenter. Each method wraps its control access in UiThread.Action because the presenter calls
 * some of them from thread-pool threads. The login page serves both for the first entry and for
 * redisplay with an error. The progress page receives a fraction scaled to an integer.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.Threading.Ui;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Pages;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup
{
    public class WizFirstStartupView : WizardViewBase
    {
        private readonly AskSendBackupPage _askSendBackupPage;
        private readonly ConclusionPage _conclusionPage;
        private readonly LoginPage _loginPage;
        private readonly PresentationPage _presentationPage;
        private readonly SendBackupProgressPage _sendBackupProgressPage;
        private readonly ValidateLoginPage _validateLoginPage;

        /// <summary>
        /// Every argument is required. _dlgWizard is declared in WizardViewBase. It is assigned
        /// again here, after the base constructor has already received the same dialog.
        /// </summary>
        public WizFirstStartupView(DlgWizard dlgWizard, PresentationPage presentationPage,
                                   LoginPage loginPage, SendBackupProgressPage sendBackupProgressPage,
                                   ValidateLoginPage validateLoginPage, AskSendBackupPage askSendBackupPage,
                                   ConclusionPage conclusionPage) : base(dlgWizard)
        {
            if (dlgWizard == null)
            {
                Debug.Fail("dlgWizard == null");
                throw new ArgumentNullException("dlgWizard");
            }
            if (presentationPage == null)
            {
                Debug.Fail("presentationPage == null");
                throw new ArgumentNullException("presentationPage");
            }
            if (loginPage == null)
            {
                Debug.Fail("loginPage == null");
                throw new ArgumentNullException("loginPage");
            }
            if (sendBackupProgressPage == null)
            {
                Debug.Fail("SendBackupProgressPage == null");
                throw new ArgumentNullException("sendBackupProgressPage");
            }
            if (validateLoginPage == null)
            {
                Debug.Fail("validateLoginPage == null");
                throw new ArgumentNullException("validateLoginPage");
            }
            if (askSendBackupPage == null)
            {
                Debug.Fail("askSendBackupPage == null");
                throw new ArgumentNullException("askSendBackupPage");
            }
            if (conclusionPage == null)  
            {
                Debug.Fail("conclusionPage == null");
                throw new ArgumentNullException("conclusionPage");
            }

            _dlgWizard = dlgWizard;
            _presentationPage = presentationPage;
            _loginPage = loginPage;
            _sendBackupProgressPage = sendBackupProgressPage;
            _validateLoginPage = validateLoginPage;
            _askSendBackupPage = askSendBackupPage;
            _conclusionPage = conclusionPage;
        }


        public void ShowPresentationPage()
        {
            UiThread.Action(() => _dlgWizard.ShowControlPage(_presentationPage));
        }

        /// <summary>
        /// The model is assigned and any earlier error is cleared with SetError(null) before the
        /// page is shown. This way a page reached again does not keep stale error text.
        /// </summary>
        public void ShowLoginPage(WizFirstStartupModel model)
        {
            UiThread.Action(delegate
                                {
                                    _loginPage.Model = model;
                                    _loginPage.SetError(null);
                                    _dlgWizard.ShowControlPage(_loginPage);
                                });
        }

        public void ShowProgressPage()
        {
            UiThread.Action(() => _dlgWizard.ShowControlPage(_sendBackupProgressPage));
        }

        public void ShowValidateLoginPage()
        {
            UiThread.Action(() => _dlgWizard.ShowControlPage(_validateLoginPage));
        }

        public void ShowAskSendBackupPage()
        {
            UiThread.Action(()=> _dlgWizard.ShowControlPage(_askSendBackupPage));
        }

        public void ShowConclusionPage()
        {
            UiThread.Action(() => _dlgWizard.ShowControlPage(_conclusionPage));
        }

        /// <summary>
        /// Converts the fraction to thousandths on the caller's thread, truncating toward zero. For
        /// example, 0.4567 becomes 456 and 1.0 becomes 1000. The lambda then captures only that
        /// integer.
        /// </summary>
        public void ChangeSendBackupProgress(double progress)
        {
            int internalProgress = (int) (progress*1000);
            UiThread.Action(() => _sendBackupProgressPage.Progress = internalProgress);
        }

        /// <summary>
        /// Works like ShowLoginPage, except it passes the message to SetError. The user sees the
        /// login page again with the entered values and the error.
        /// </summary>
        public void ShowLoginError(WizFirstStartupModel model, string errorMessage)
        {
            UiThread.Action(delegate
                                {
                                    _loginPage.Model = model;
                                    _loginPage.SetError(errorMessage);
                                    _dlgWizard.ShowControlPage(_loginPage);
                                });
        }
    }
}

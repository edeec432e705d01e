using System;
using Caldazo.FileServer.Client.Backup.Lib.Threading.Ui;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup.Pages;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup
{
    /// <summary>
    /// As WizFirstStartupView: public methods may be called from pool threads and go through
    /// UiThread.Action.
    /// </summary>
    public class WizDoBackupView : WizardViewBase
    {
        private readonly PresentationPage _presentationPage;
        private readonly ProgressPage _progressPage;
        private readonly ConclusionPage _conclusionPage;

        public WizDoBackupView(DlgWizard dlgWizard, PresentationPage presentationPage, ProgressPage progressPage,
                               ConclusionPage conclusionPage) : base(dlgWizard)
        {
            // All three pages are required; a null one fails here rather than at the first page
            // switch.
            if (presentationPage == null)
                throw new ArgumentNullException("presentationPage");
            if (progressPage == null)
                throw new ArgumentNullException("progressPage");
            if (conclusionPage == null)
                throw new ArgumentNullException("conclusionPage");

            _presentationPage = presentationPage;
            _progressPage = progressPage;
            _conclusionPage = conclusionPage;
        }

        public void ShowPresentationPage()
        {
            UiThread.Action(() => _dlgWizard.ShowControlPage(_presentationPage));
        }

        public void ShowProgressPage()
        {
            UiThread.Action(() => _dlgWizard.ShowControlPage(_progressPage));
        }

        public void ShowConclusionPage(WizDoBackupModel model)
        {
            UiThread.Action(delegate
                                {
                                    // The model is assigned before the page is shown, so it is in
                                    // place when the page appears.
                                    _conclusionPage.Model = model;
                                    _dlgWizard.ShowControlPage(_conclusionPage);
                                });
        }

        public void ChangeProgress(double progress)
        {
            // progress is a fraction, scaled to thousandths and truncated: 0.4567 gives 456 and
            // 1.0 gives 1000. It is converted on the calling thread, so the delegate only carries
            // the int.
            var internalProgress = (int) (progress * 1000);
            UiThread.Action(() => _progressPage.Progress = internalProgress);
        }
    }
}

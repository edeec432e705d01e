using System;
using System.Threading;
using Caldazo.FileServer.Client.Backup.Lib.Builder;
using Caldazo.FileServer.Client.Backup.Lib.Registry;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Backup;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup
{
    /// <summary>
    /// Presentation, sending with progress, conclusion.
    /// </summary>
    public class WizDoBackupPresenter : BackupWizardPresenterBase
    {
        private readonly WizDoBackupModel _model;
        private readonly WizDoBackupView _view;

        public WizDoBackupPresenter(WizDoBackupModel model,
                                    WizDoBackupView view,
                                    CaldazoBackupInterface caldazoBackupInterface,
                                    IBackupBuilderFactory backupBuilderFactory,
                                    GlobalParameters globalParameters)
            : base(view, caldazoBackupInterface, backupBuilderFactory, globalParameters)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            _model = model;
            _view = view;
        }

        public override void GotoFirstPage()
        {
            _view.ShowPresentationPage();
        }

        public void SendBackup()
        {
            _view.ShowProgressPage();
            ThreadPool.QueueUserWorkItem(delegate
                                             {
                                                 _model.IsBackupSent = UploadBackup(progress => _view.ChangeProgress(progress));
                                                 _view.ShowConclusionPage(_model);
                                             });
        }
    }
}

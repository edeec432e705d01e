using System;
using Caldazo.FileServer.Client.Backup.Lib.Builder;
using Caldazo.FileServer.Client.Backup.Lib.Registry;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;
using Caldazo.FileServer.Client.Net;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Backup
{
    /// <summary>
    /// Base of the wizards that send a backup: the builder makes the backup file, which is then
    /// appended to the server as a new version.
    /// </summary>
    public abstract class BackupWizardPresenterBase : WizardPresenterBase
    {
        private readonly CaldazoBackupInterface _caldazoBackupInterface;
        private readonly IBackupBuilderFactory _backupBuilderFactory;
        private readonly GlobalParameters _globalParameters;

        protected BackupWizardPresenterBase(WizardViewBase view,
                                            CaldazoBackupInterface caldazoBackupInterface,
                                            IBackupBuilderFactory backupBuilderFactory,
                                            GlobalParameters globalParameters)
            : base(view)
        {
            if (caldazoBackupInterface == null)
                throw new ArgumentNullException("caldazoBackupInterface");
            if (backupBuilderFactory == null)
                throw new ArgumentNullException("backupBuilderFactory");

            _caldazoBackupInterface = caldazoBackupInterface;
            _backupBuilderFactory = backupBuilderFactory;
            _globalParameters = globalParameters;
        }

        public CaldazoBackupInterface CaldazoBackupInterface
        {
            get { return _caldazoBackupInterface; }
        }

        /// <summary>
        /// Runs on the calling (worker) thread. Progress goes from 0 to 1: the first half while the
        /// file is built, the second while it is sent. A failure is shown to the user and gives
        /// false.
        /// </summary>
        protected bool UploadBackup(Action<double> actionProgress)
        {
            try
            {
                using (var builder = _backupBuilderFactory.Create(new BuilderProgress(actionProgress)))
                {
                    _caldazoBackupInterface.Append(builder.FileName, _globalParameters.IsAutoFreeSpaceOn,
                                                   (total, sent) => actionProgress(0.5 + sent / (double) total / 2));
                }
                actionProgress(1);
                return true;
            }
            catch (WebChannelCommunicationException ex)
            {
                WizardView.ShowError(ex.ErrorMessage);
            }
            catch (Exception ex)
            {
                WizardView.ShowError(ex.Message);
            }
            return false;
        }

        private class BuilderProgress : IBackupBuilderProgressable
        {
            private readonly Action<double> _actionProgress;

            public BuilderProgress(Action<double> actionProgress)
            {
                _actionProgress = actionProgress;
            }

            public void SetProgress(decimal total, decimal current)
            {
                if (total > 0)
                    _actionProgress((double) (current / total) / 2);
            }
        }
    }
}

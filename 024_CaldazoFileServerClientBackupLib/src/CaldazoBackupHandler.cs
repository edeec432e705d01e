using System;
using System.IO;
using Caldazo.FileServer.Client.Backup.Lib.Builder;
using Caldazo.FileServer.Client.Backup.Lib.Extensions;
using Caldazo.FileServer.Client.Backup.Lib.Models;
using Caldazo.FileServer.Client.Backup.Lib.Models.Exceptions;
using Caldazo.FileServer.Client.Backup.Lib.Registry;
using Caldazo.FileServer.Client.Backup.Lib.Threading.Ui;
using Caldazo.FileServer.Client.Backup.Lib.UI;
using Caldazo.FileServer.Client.Backup.Lib.UI.Config;
using Caldazo.FileServer.Client.Backup.Lib.UI.Home;
using Caldazo.FileServer.Client.Backup.Lib.UI.Recover;

namespace Caldazo.FileServer.Client.Backup.Lib
{
    /// <summary>
    /// Entry point of a product into Caldazo Backup: its backup file is kept on the server as
    /// /backup/&lt;productNs&gt;/&lt;backupFilename&gt;, one version per Append, under the account
    /// stored in the registry (GlobalParameters). The product says how a backup is built and what
    /// is done with a recovered one.
    /// </summary>
    public abstract class CaldazoBackupHandler : IBackupEvents
    {
        private readonly string _backupFilename;
        private readonly GlobalParameters _globalParameters;
        private readonly CaldazoBackupInterface _backupInterface;

        protected CaldazoBackupHandler(string backupFilename, string productNs)
        {
            if (backupFilename == null)
                throw new ArgumentNullException("backupFilename");

            _backupFilename = backupFilename;
            _globalParameters = new GlobalParameters(productNs);
            _globalParameters.LoadFromRegistry();
            _backupInterface = new CaldazoBackupInterface(productNs, backupFilename);
        }

        /// <summary>
        /// Must be called once from the GUI thread before any screen of the library is shown.
        /// </summary>
        public static void InitializeAPI()
        {
            UiThread.Initialize();
        }

        protected abstract IBackupBuilderFactory CreateBackupBuilderFactory();

        /// <summary>
        /// Receives a backup downloaded from the server.
        /// </summary>
        protected virtual void OnRecoverBackup(Stream stream)
        {
        }

        void IBackupEvents.OnDownloadBackup(Stream stream)
        {
            using (stream)
                OnRecoverBackup(stream);
        }

        public bool HasLogin()
        {
            return !_globalParameters.Email.IsEmpty() && !_globalParameters.Password.IsEmpty();
        }

        /// <summary>
        /// Creates the account on the server with a new password and keeps both in the registry.
        /// Nothing is done when there is a login already.
        /// </summary>
        public void CreateUser(string email)
        {
            if (_globalParameters.HasCreatedLoginAutomatic || HasLogin())
                return;

            var password = Guid.NewGuid().ToString("N").Substring(0, 12);
            _backupInterface.CreateUser(email, password);

            _globalParameters.Email = email;
            _globalParameters.Password = password;
            _globalParameters.HasCreatedLoginAutomatic = true;
            _globalParameters.SaveToRegistry(g => g.Email, g => g.Password, g => g.HasCreatedLoginAutomatic);
        }

        /// <summary>
        /// Sends the file as a new version of the backup. The server keeps versions by name, so
        /// the file goes under the backup's own name.
        /// </summary>
        public void Append(string file)
        {
            Login();

            var tempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tempDir);
            try
            {
                var backupFile = Path.Combine(tempDir, _backupFilename);
                File.Copy(file, backupFile);
                _backupInterface.Append(backupFile, _globalParameters.IsAutoFreeSpaceOn);
            }
            finally
            {
                Directory.Delete(tempDir, true);
            }
        }

        /// <summary>
        /// Null when no backup was ever sent.
        /// </summary>
        public DateTime? GetLastBackupDate()
        {
            Login();

            try
            {
                return _backupInterface.GetLastBackupDate();
            }
            catch (BackupNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens the Caldazo Backup home screen (first run: the initial configuration wizard).
        /// </summary>
        public void ShowHome()
        {
            var dlgHome = new DlgHome();
            var dlgRecover = new DlgRecover();
            var dlgConfig = new DlgConfig();
            var dlgChangeLogin = new DlgChangeLogin();
            var dlgCleanupSpace = new DlgCleanupSpace();
            var backupView = new BackupView(dlgHome, dlgRecover, new DlgRecoverByTime(), dlgConfig, dlgChangeLogin, dlgCleanupSpace);
            var backupModel = new BackupModel(new ConfigModel(_globalParameters, _backupInterface));
            var presenter = new BackupPresenter(backupModel, backupView, this, CreateBackupBuilderFactory(), _backupInterface, _globalParameters);

            dlgHome.Presenter = dlgRecover.Presenter = dlgConfig.Presenter = dlgChangeLogin.Presenter = dlgCleanupSpace.Presenter = presenter;

            presenter.Login();
            presenter.ShowHome();
        }

        private void Login()
        {
            if (!_backupInterface.IsLoggedIn)
                _backupInterface.Login(_globalParameters.Email, _globalParameters.Password);
        }
    }
}

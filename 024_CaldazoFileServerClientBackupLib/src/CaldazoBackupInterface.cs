/*
 * Wraps a FilesAPI client to keep one product's backup file under the fixed "/backup/" tree and to
 * query that file's server history and the disk usage. The constructor works out the directory and
 * file paths once. A successful login saves the returned user hash on this instance and hands it
 * to both the Files and Disks sub-clients, and IsLoggedIn reports whether a hash has been saved.
 * The history lookups first turn the file path into a server file id and throw
 * BackupNotFoundException when there is none.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Caldazo.FileServer.Client.Backup.Lib.Models.Exceptions;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Net;
using Caldazo.FileServer.Client.Net.Models;

namespace Caldazo.FileServer.Client.Backup.Lib
{
    public class CaldazoBackupInterface
    {
        public const string BACKUP_PROVIDER_NS = "caldazo.backup";
        public const string BACKUP_PATH = "/backup/";

        private readonly FilesAPI _api;
        private readonly string _dirPath;
        private readonly string _filePath;
        private readonly string _productNs;

        private string _userHash;

        public CaldazoBackupInterface(string productNs, string backupFilename)
        {
            if (productNs == null)
            {
                Debug.Fail("productNs == null");
                throw new ArgumentNullException("productNs");
            }

            if (backupFilename == null)
            {
                Debug.Fail("backupFilename == null");
                throw new ArgumentNullException("backupFilename");
            }

            _productNs = productNs;
            _dirPath = BACKUP_PATH + _productNs;
            // DirPath reads _dirPath, so the line above must run first; productNs "app" and
            // backupFilename "data.zip" give "/backup/app/data.zip".
            _filePath = DirPath + "/" + backupFilename;
            _api = new FilesAPI();
        }

        public string FilePath
        {
            get { return _filePath; }
        }

        public string DirPath
        {
            get { return _dirPath; }
        }

        public bool IsLoggedIn
        {
            // Becomes true after Login or after IsLoginValid with saveHashIfValid succeeds;
            // nothing in this class resets it.
            get { return _userHash != null; }
        }

        public FileInfoModel Append(string filename,
                                    bool withAutoFreeSpace,
                                    Action<long, long> actionProgress = null)
        {
            // Uploads into DirPath under the provider namespace, passing filename separately;
            // FilePath is not used here.
            return _api.Files.Append(BACKUP_PROVIDER_NS, DirPath, filename, withAutoFreeSpace, actionProgress);
        }

        public Stream DownloadRef(long fileRefId, Action<long, long> actionProgress = null)
        {
            return _api.Files.DownloadFileRef(fileRefId, actionProgress);
        }

        public bool IsLoginValid(string email, string password, bool saveHashIfValid = false)
        {
            var loginResults = _api.Files.Login(email, password);

            // A failed check, or a success without the flag, leaves any earlier hash untouched.
            if (loginResults.Success && saveHashIfValid)
                SaveHash(loginResults.Hash);

            return loginResults.Success;
        }

        public void Login(string email, string password)
        {
            var loginResults = _api.Files.Login(email, password);

            // The hash is read before the success check, but it is saved only after the check
            // passes.
            var newUserHash = loginResults.Hash;

            if (!loginResults.Success)
            {
                Debug.Fail("Email ou senha inválido");
                throw new InvalidOperationException("Email ou senha inválido");
            }

            SaveHash(newUserHash);
        }

        public ICalendarModel GetCalendarModel()
        {
            var serverFileId = _api.Files.GetFileId(_filePath);

            if (serverFileId == null)
                throw new BackupNotFoundException("Arquivo de backup não existe no servidor");

            // GetFileId returns a nullable id, so Value is reached only after the null case has
            // thrown.
            var history = _api.Files.GetHistory(serverFileId.Value);

            return new CalendarModel(history);
        }

        public void CreateUser(string email, string password)
        {
            var createUserResults = _api.Files.CreateUser(email, password);

            if (!createUserResults.Success)
                throw new InvalidOperationException(
                    string.Format("Não foi possível criar o usuário '{0}'.\r\nErro:\r\n{1}", email,
                                  createUserResults.ErrorMessage));
        }

        public DiskUsageModel GetDiskUsage()
        {
            // Usage and cleanup cover the whole BACKUP_PATH tree, not only this product's
            // directory.
            var result = _api.Disks.GetInfo(BACKUP_PATH);
            return new DiskUsageModel() {UsedSize = result.UsedSize, TotalSize = result.TotalSize};
        }

        public void DiskCleanup(DateTime beforeDateTime)
        {
            _api.Disks.CleanUp(BACKUP_PATH, beforeDateTime);
        }

        public DateTime? GetLastBackupDate()
        {
            var serverFileId = _api.Files.GetFileId(_filePath);
            if (serverFileId == null)
                throw new BackupNotFoundException("Arquivo de backup não existe no servidor");

            var history = _api.Files.GetHistory(serverFileId.Value);

            // Takes the date of the newest mark; casting to DateTime? makes an empty Marks list
            // give null instead of the default date.
            return history.Marks.OrderByDescending(model => model.DateTime).Select(model => (DateTime?) model.DateTime).FirstOrDefault();
        }

        /// <summary>
        /// Keeps the local hash and both sub-clients in step, so Files and Disks calls act for the
        /// same user.
        /// </summary>
        private void SaveHash(string userHash)
        {
            _userHash = userHash;
            _api.Files.SetUserHash(userHash);
            _api.Disks.SetUserHash(userHash);
        }
    }
}

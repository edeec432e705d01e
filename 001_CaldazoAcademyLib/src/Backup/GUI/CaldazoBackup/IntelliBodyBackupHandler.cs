/*
 * Saves a recovered backup stream as a uniquely named .ibk file in a folder beside the
 * application's base directory. It then passes that file's path to the callback set through
 * RestoreBackupAction, if one was set. The handler also supplies the builder factory that produces
 * backup archives. The base constructor receives the backup file name and product namespace
 * constants.
 */
using System.IO;
using Caldazo.FileServer.Client.Backup.Lib;
using Caldazo.FileServer.Client.Backup.Lib.Builder;

namespace Caldazo.Academy.Lib.Backup.GUI.CaldazoBackup
{
    using System;

    public class IntelliBodyBackupHandler : CaldazoBackupHandler
    {
        private const String _BACKUP_DIR = "CaldazoBackup";
        private const String _BACKUP_FILENAME = "intellibody.ibk";
        private const String _PRODUCT_NS = "caldazo.intellibody";

        /// <summary>
        /// Optional. When it is left null, recovery still writes the file, but nothing is told its
        /// path.
        /// </summary>
        private Action<String> _restoreBackupAction;
        
        public IntelliBodyBackupHandler()
            : base(_BACKUP_FILENAME, _PRODUCT_NS)
        {
            
        }

        public Action<String> RestoreBackupAction
        {
            set { _restoreBackupAction = value; }
        }

        protected override IBackupBuilderFactory CreateBackupBuilderFactory()
        {
            return new IntellibodyBackupBuilderFactory();
        }

        protected override void OnRecoverBackup(System.IO.Stream stream)
        {
            // BaseDirectory normally ends with a separator. The result is therefore a folder path
            // like ...\CaldazoBackup\ whose trailing backslash lets the file name be appended
            // directly.
            var backupDir = String.Format("{0}{1}\\", AppDomain.CurrentDomain.BaseDirectory, _BACKUP_DIR);

            if (!Directory.Exists(backupDir))
                Directory.CreateDirectory(backupDir);

            // A GUID without dashes keeps successive recoveries from overwriting each other's
            // files in the CaldazoBackup folder.
            var fileName = String.Format("{0}_bkp_{1}.ibk", backupDir, Guid.NewGuid().ToString().Replace("-", ""));


            using (System.IO.Stream outputStream = new FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None))
            {
                // OpenOrCreate does not truncate, so SetLength(0) discards any bytes an existing
                // file had before the copy starts.
                outputStream.SetLength(0);
                // Copies from the incoming stream's current position to its end.
                stream.CopyTo(outputStream);
            }

            if (_restoreBackupAction != null)
                _restoreBackupAction(fileName);
        }
    }
}

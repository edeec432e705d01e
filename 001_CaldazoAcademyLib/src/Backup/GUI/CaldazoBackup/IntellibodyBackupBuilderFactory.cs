/*
 * Produces backup builders that run a synchronous backup as soon as they are constructed. The
 * backup goes through the backup idle process into a fresh temp subfolder for each builder.
 * Progress reports from that process reach the caller's optional progress sink through
 * ProgressableAdapter. FileName exposes the finished archive path, and Dispose removes the archive
 * and its folder.
 */
using System;
using Caldazo.FileServer.Client.Backup.Lib.Builder;
using Caldazo.Academy.Lib.IdleProcesses;

namespace Caldazo.Academy.Lib.Backup.GUI.CaldazoBackup
{
    using TalnoZa.Patterns;
    using System.IO;

    // ReSharper disable once CheckNamespace
    public class IntellibodyBackupBuilderFactory : IBackupBuilderFactory
    {
        private const String _BACKUP_FILENAME = "intellibody.ibk";
        public IBackupBuilder Create(IBackupBuilderProgressable progressable = null)
        {
            return new BackupBuilder(progressable);
        }

        internal class BackupBuilder : IBackupBuilder
        {
            private readonly String _filename;
            private readonly String _tempDir;


            internal class ProgressableAdapter : IBackupProgressable
            {
                private readonly IBackupBuilderProgressable _adaptee;

                public ProgressableAdapter(IBackupBuilderProgressable adaptee)
                {
                    _adaptee = adaptee;
                }

                public void SetProgress(long totalLength, long progressLength)
                {
                    // The caller may pass no progress sink, so reports are silently dropped when
                    // there is none.
                    if (_adaptee != null)
                        _adaptee.SetProgress(totalLength, progressLength);
                }

            }

            public BackupBuilder(IBackupBuilderProgressable progressable)
            {

                // The work directory is concatenated without a separator, so it must already end
                // with one for "temp" to become a subfolder.
                _tempDir = SingletonPattern<AllThingsManager>.Instance.WorkDirectory + "temp";

                if (!Directory.Exists(_tempDir))
                    Directory.CreateDirectory(_tempDir);

                // Dashes become underscores, giving a folder like ...temp\_1a2b_..._9f\ with a
                // trailing backslash. Each builder gets its own folder, so builders never share an
                // archive path.
                _tempDir += String.Format("\\_{0}\\", Guid.NewGuid().ToString().Replace('-', '_'));

                if (!Directory.Exists(_tempDir))
                    Directory.CreateDirectory(_tempDir);

                _filename = _tempDir + _BACKUP_FILENAME;

                // The provider reads its target path from the filename='...' parameter string. A
                // false result aborts construction with InvalidOperationException, so no builder
                // is handed out after a failed backup.
                if (!SingletonPattern<BackupIdleProcess>.Instance.DoBackupNow(SimpleBackupCopyProvider.PROVIDER_NAME, String.Format("filename='{0}'", _filename), new ProgressableAdapter(progressable)))
                    throw new InvalidOperationException("Não foi possível criar o arquivo de backup para ser enviado para o Caldazo Backup");
            }

            public void Dispose()
            {
                File.Delete(_filename);
                // Directory.Delete without recursion needs an empty folder, which is why the
                // archive is deleted first.
                Directory.Delete(_tempDir);
            }

            public String FileName
            {
                get { return _filename; }
            }
        }
    }
}

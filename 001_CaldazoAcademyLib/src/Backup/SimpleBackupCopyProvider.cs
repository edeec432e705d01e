/*
 * Builds and restores zip archives with the .ibk extension using SharpZipLib. Backups stream every
 * given file into a flat zip and report progress as bytes written against the total size of all
 * inputs. BackupNow takes its target path from a filename parameter, while Backup builds a
 * timestamped path in the configured folder. Restore only validates an archive and records it in
 * Properties. Initialize on the next start extracts it, into the database location on a database
 * server and into the application folder otherwise.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Caldazo.Academy.Lib.IdleProcesses;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Backup
{
    using RegistryData;

    public class SimpleBackupCopyProvider : IBackupProvider
    {
        public static readonly String PROVIDER_NAME = "SimpleBackupCopy";
        /// <summary>
        /// Copy buffer size used for both archiving and extraction, so each read moves at most 1024
        /// bytes.
        /// </summary>
        private const int BUFFER_SIZE = 1024;
        /// <summary>
        /// A shared instance. The public constructor still allows separate instances, each with its
        /// own properties and restart flag.
        /// </summary>
        private static readonly SimpleBackupCopyProvider mobjInstance = new SimpleBackupCopyProvider();
        public static SimpleBackupCopyProvider Instance { get { return mobjInstance; } }
        public SimpleBackupCopyProvider() { }
        /// <summary>
        /// Only Restore sets this flag, and nothing in this class clears it.
        /// </summary>
        private bool mblnRestartRequired = false;
        private readonly SimpleBackupCopyProperties mobjProperties = new SimpleBackupCopyProperties();


        public bool BackupNow(string[] fileNames, NameValueCollection parms, IBackupProgressable backupProgressable)
        {
            var filename = parms["filename"];

            // NameValueCollection yields null for a missing key. The backup then stops with an
            // exception instead of writing to an unknown path.
            if(filename == null)
                throw new InvalidOperationException("o parâmetro 'filename' não foi encontrado.");

            DoBackupProcess(fileNames, filename, backupProgressable);
            // Always reports true; failures inside DoBackupProcess surface as exceptions rather
            // than as false.
            return true;
        }

        public virtual bool Initialize()
        {
            bool retval = true;

            // The flag comes from a Restore call in an earlier run. If the recorded file has
            // vanished, the flag stays set and startup still returns true.
            if (Properties.RestoreOnNextExecution)
            {
                string file = Properties.FileToRestore;

                if (File.Exists(file))
                {
                    // RestoreFile returns false when the archive test fails or any extraction step
                    // throws. The dialog asks the user to shut down other networked machines and
                    // then retries the restore.
                    while(!this.RestoreFile(file))
                    {
                        if (MessageBox.Show("Esse computador está tentando restaurar um backup e não está conseguindo.\r\nCaso tenha mais computadores na rede ligados a esse sistema, deligue todos e depois clique em OK", "Backup", MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                        {
                            // Cancelling leaves RestoreOnNextExecution set, so the next start
                            // tries the restore again.
                            retval = false;
                            break;
                        }
                    }
                }
            }

            return retval;
        }

        public void DoUserRestore()
        {
        }

        /// <summary>
        /// Only checks the archive's integrity and schedules it; extraction happens later, in
        /// Initialize. Returns false for a missing file or an archive that fails the test.
        /// </summary>
        public bool Restore(string fileName)
        {
            if (File.Exists(fileName))
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    ZipFile zip = new ZipFile(fs);
                    if (zip.TestArchive(true))
                    {
                        this.Properties.FileToRestore = fileName;
                        this.Properties.RestoreOnNextExecution = true;
                        mblnRestartRequired = true;
                        return true;
                    }
                }
            }

            return false;
        }

        public virtual bool Backup(string[] fileNames, IBackupProgressable backupProgressable)
        {
            // Each guard returns false instead of throwing: when the provider is offline, when no
            // folder is configured or when the folder is missing.
            if (!this.Properties.Online)
                return false;

            string backupDir = this.Properties.BackupDir;

            if (backupDir == null)
                return false;

            if (!Directory.Exists(backupDir))
                return false;

            try
            {
                StringBuilder backupPath = new StringBuilder();
                backupPath.Append(backupDir);
                backupPath.Append("\\");
                backupPath.Append("Backup_");
                // The timestamp has one-second resolution, so two backups in the same second
                // target the same path, and the second overwrites the first.
                backupPath.Append(DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));
                backupPath.Append(".ibk");

                this.DoBackupProcess(fileNames, backupPath.ToString(), backupProgressable);
                return true;
            }
            catch (Exception)
            {
            }

            // An exception while archiving is swallowed and becomes false.
            return false;
        }

        public bool RequireRestart
        {
            get
            {
                return this.mblnRestartRequired;
            }
        }

        public virtual TimeSpan Interval
        {
            get
            {
                return TimeSpan.FromHours(1);
            }
        }

        public virtual bool DoBackupAtStartup
        {
            get { return false; }
        }

        public void Dispose()
        { }

        public virtual DateTime CalcNextExecution(TimeSpan schedTime)
        {
            // Today's date plus the scheduled time of day, moved to tomorrow if that moment has
            // passed. For example, at 15:00 a schedTime of 09:00 gives 09:00 tomorrow, while 18:00
            // gives 18:00 today.
            DateTime result = DateTime.Now.Date + schedTime;

            if (result < DateTime.Now)
                result = result.AddDays(1);

            return result;
        }

        public SimpleBackupCopyProperties Properties
        {
            get
            {
                return mobjProperties;
            }
        }
        private bool RestoreFile(string sBackupFileName)
        {
            using (FileStream fs = new FileStream(sBackupFileName, FileMode.Open, FileAccess.Read))
            {
                ZipFile zip = new ZipFile(fs);
                if (zip.TestArchive(true))
                {
                    try
                    {
                        foreach (ZipEntry zipEntry in zip)
                        {
                            if (zipEntry.IsFile)
                            {
                                // Rooted entries, and entries with a ".." segment, are skipped, so
                                // files are written only beneath the target folder.
                                if (!IsRelativeEntryName(zipEntry.Name))
                                    continue;

                                String dfile = string.Empty;
                                // The folder and the entry name are concatenated directly, so
                                // DatabaseLocation must end with a separator. An entry name
                                // containing folders needs those folders to exist already;
                                // otherwise the write throws and the whole restore returns false.
                                if (SingletonPattern<AllThingsManager>.Instance.IsDatabaseServer(false))
                                {
                                    dfile = SingletonPattern<AppRegistry>.Instance.DatabaseLocation + zipEntry.Name;
                                }
                                else
                                {
                                    dfile = System.AppDomain.CurrentDomain.BaseDirectory + zipEntry.Name;
                                }
                                
                               
                                // Deleting first makes OpenOrCreate start from an empty file, so
                                // no old bytes remain past the end of shorter restored content.
                                if (File.Exists(dfile))
                                    File.Delete(dfile);

                                using (Stream backupStream = zip.GetInputStream(zipEntry))
                                {
                                    using (FileStream backupFile = new FileStream(dfile, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                                    {
                                        byte[] buffer = new byte[BUFFER_SIZE];
                                        int readBytes = 0;

                                        while ((readBytes = backupStream.Read(buffer, 0, buffer.Length)) > 0)
                                            backupFile.Write(buffer, 0, readBytes);
                                    }
                                }
                            }
                        }
                        // Reached only after every entry has been written. An exception from any
                        // entry skips the message and leaves the restore pending.
                        FrmSplash.CloseSplash();
                        MessageBox.Show(string.Format("O arquivo de backup '{0}' foi restaurado com sucesso.", this.Properties.FileToRestore), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // Clearing both properties keeps Initialize from restoring the same
                        // archive again.
                        this.Properties.FileToRestore = string.Empty;
                        this.Properties.RestoreOnNextExecution = false;

                        return true;

                    }
                    catch
                    {
                    }
                }
            }

            return false;
        }
        private static bool IsRelativeEntryName(string entryName)
        {
            if (string.IsNullOrEmpty(entryName) || Path.IsPathRooted(entryName))
                return false;

            // Splits on both separator kinds so mixed paths are checked too. For example,
            // data/../x.db is rejected, while data/x..db is kept because no part equals "..".
            return !entryName.Split('/', '\\').Any(part => part == "..");
        }

        /// <summary>
        /// Keeps only the text after the last backslash or slash (paths under Mono use '/');
        /// entries are stored flat, so two source files with the same name produce duplicate entries.
        /// </summary>
        private string GetFileNameFromFilePath(string filePath)
        {
            // With no separator present, i is -1, so Substring(0) returns the whole path
            // unchanged.
            int i = filePath.LastIndexOfAny(new[] { '\\', '/' });
            string fileName = filePath.Substring(i + 1);
            return fileName;
        }

        public void DoBackupProcess(string[] filenames, string backupFilename, IBackupProgressable backupProgressable)
        {
            long imax = 0;
            long icurr = 0;

            // Sums the input sizes to get the progress total. An empty list leaves it at 0,
            // creates an archive with no entries and makes no progress calls.
            if (filenames.Any())
            {
                imax = filenames.Select(x => new FileInfo(x).Length).Sum();
            }



            // Create truncates any existing file at this path, so no trailing bytes remain
            // after the archive.
            using (FileStream fs = new FileStream(backupFilename, FileMode.Create, FileAccess.ReadWrite))
            {
                using (ZipOutputStream zos = new ZipOutputStream(fs))
                {
                    try
                    {
                        foreach (var filename1 in filenames)
                        {
                            string fileName = this.GetFileNameFromFilePath(filename1);
                            using (Stream fileStream = new FileStream(filename1, FileMode.Open, FileAccess.Read))
                            {
                                ZipEntry zipEntry = new ZipEntry(fileName);
                                zos.PutNextEntry(zipEntry);
                                byte[] buffer = new byte[BUFFER_SIZE];
                                int readBytes = 0;
                                while ((readBytes = fileStream.Read(buffer, 0, BUFFER_SIZE)) > 0)
                                {
                                    zos.Write(buffer, 0, readBytes);
                                    // Counts uncompressed bytes read. For inputs of 1500 and 600
                                    // bytes, imax is 2100 and the reports are 1024, 1500 and then
                                    // 2100.
                                    icurr += readBytes;

                                    if (backupProgressable != null)
                                        backupProgressable.SetProgress(imax, icurr);

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Runs in finally, so the zip is finished and its stream closed even when
                        // reading an input file throws.
                        zos.Finish();
                        zos.Close();
                    }
                }
            }
        }


    }
}

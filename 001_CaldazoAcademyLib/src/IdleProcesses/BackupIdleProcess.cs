using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.Specialized;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.Backup;
using Caldazo.Academy.Lib.RegistryData;
using ControlsLib.Timers;
using System.Text.RegularExpressions;
using System.Threading;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    /// <summary>
    /// IdleProcess that manages the Application's Backup.
    /// </summary>
    public class BackupIdleProcess : SingletonPattern<BackupIdleProcess>, IIdleProcess
    {
        #region BackupTemporaryDir Class

        /// <summary>
        /// Responsible for backup temporary directory.
        /// </summary>
        public class BackupTemporaryDir : IDisposable
        {
            #region Constructors

            /// <summary>
            /// Creates a new folder under baseDir named "_backup_temp_" plus the current tick
            /// count. Dispose deletes it with everything copied into it.
            /// </summary>
            public BackupTemporaryDir(string baseDir)
            {
                if (baseDir == null)
                    throw new ArgumentNullException("baseDir");
                // Trimming spaces and backslashes, then appending one backslash, leaves exactly
                // one trailing separator. For example, "C:\Work\" and "C:\Work" both become
                // "C:\Work\".
                mstrBaseDir = baseDir.Trim(' ', '\\') + "\\";
                mobjTempDirInfo = new DirectoryInfo(mstrBaseDir + "_backup_temp_" + DateTime.Now.Ticks.ToString());
                mobjTempDirInfo.Create();
                // Every construction blocks the calling thread for half a second, so each backup
                // and each AddProvider call pays this delay.
                Thread.Sleep(500); //wait for a half second
            }

            #endregion

            #region Public Methods

            public string BaseDir
            {
                get { return mstrBaseDir.Trim(' ', '\\') + "\\"; }
            }

            public string TempDir
            {
                get { return mobjTempDirInfo.FullName.Trim(' ', '\\') + "\\"; }
            }

            /// <summary>
            /// Gets all files of temp directory.
            /// </summary>
            /// <value>Array of filenames</value>
            public string[] FileNames
            {
                get
                {
                    List<string> files = new List<string>();
                    FileInfo[] fileInfos;

                    fileInfos = mobjTempDirInfo.GetFiles();
                    foreach (var fileInfo in fileInfos)
                    {
                        files.Add(fileInfo.FullName);
                    }
                    return files.ToArray();
                }
            }
			
			/// <summary>
            /// Get name of File with a path of file.
            /// </summary>
            /// <param name="filePath">Path of file</param>
            /// <returns>Name of File</returns>
            public static string GetFileNameFromFilePath(string filePath)
            {
                // Only backslashes count as separators. With none, LastIndexOf returns -1 and
                // Substring(0) returns the whole path.
                int indexSplit = filePath.LastIndexOf("\\");
                string fileName = filePath.Substring(indexSplit + 1);
                return fileName;
            }
			
            public void CopyInto(string originFilePath)
            {
                CopyInto(originFilePath, true);
            }

            /// <summary>
            /// When overwrite is false and the destination already exists, File.Copy throws. A
            /// missing origin file is skipped without any error.
            /// </summary>
            public void CopyInto(string originFilePath, bool overwrite)
            {
                string fileName = GetFileNameFromFilePath(originFilePath);
                string destinationFilePath = mobjTempDirInfo.FullName.Trim(' ', '\\') + "\\" + fileName;
                
                if (overwrite && File.Exists(destinationFilePath))
                    File.Delete(destinationFilePath);

                if (File.Exists(originFilePath))
                    File.Copy(originFilePath, destinationFilePath);
            }

            #endregion

            #region IDisposable Members

            /// <summary>
            /// Files listed by FileNames stop existing here, so providers must finish with them
            /// inside the using block.
            /// </summary>
            public void Dispose()
            {
                mobjTempDirInfo.Delete(true);
            }

            #endregion

            #region Private Data

            private string mstrBaseDir;

            private DirectoryInfo mobjTempDirInfo;

            #endregion
        }

        #endregion

        #region BackupAssociation Class

        /// <summary>
        /// Association of IBackupProvider with the parameters at defaults to the backup.
        /// </summary>
        private class BackupAssociation
        {
            #region Constructors
            public BackupAssociation(IBackupProvider backup)
            {
                if (backup == null)
                    throw new ArgumentNullException("backup");
                mobjBackup = backup;
            }
            #endregion

            #region Properties

            public TimeSpan SchedTime
            {
                get { return mtsSchedTime; }
                set { mtsSchedTime = value; }
            }

            /// <summary>
            /// Kept only in memory, so a startup backup runs again each time this singleton is
            /// created.
            /// </summary>
            public bool BackupOnStartExecuted
            {
                get { return mblnBackupOnStartExecuted; }
                set { mblnBackupOnStartExecuted = value; }
            }

            /// <summary>
            /// Gets the backup.
            /// </summary>
            /// <value>The backup.</value>
            public IBackupProvider Backup
            {
                get { return mobjBackup; }
            }

            #endregion

            #region Private Data

            private IBackupProvider mobjBackup;

            private bool mblnBackupOnStartExecuted = false;

            private TimeSpan mtsSchedTime = TimeSpan.Zero;

            #endregion
        }

        #endregion

        #region Constructor
        public BackupIdleProcess()
        { }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the names of backups.
        /// </summary>
        /// <value>Array of backups's names</value>
        public string[] BackupNames
        {
            get
            {
                List<string> names = new List<string>();
                foreach (var backup in mobjBackups.Keys)
                {
                    names.Add(backup);
                }
                return names.ToArray();
            }
        }

        /// <summary>
        /// Gets the backup key.
        /// </summary>
        /// <value>The backup key.</value>
        public static Microsoft.Win32.RegistryKey BackupKey
        {
            // CreateSubKey opens or creates Backup\CopyBackup under the user key on every access.
            get { return AppRegistry.Instance.UserKey.CreateSubKey("Backup").CreateSubKey("CopyBackup"); }
        }

        /// <summary>
        /// Adds a new provider to the backups.
        /// </summary>
        /// <param name="providerName">Name of the backup provider</param>
        /// <param name="schedTime">Parameter indicates that backup will be executed when start Academy (TimeSpan.FromTicks(0))</param>
        /// <param name="backupProvider">An implementation's instance of IBackupProvider</param>
        public void AddProvider(string providerName, TimeSpan schedTime, IBackupProvider backupProvider)
        {
            // The database is snapshotted before Initialize because a failing Initialize restores
            // the live database from this snapshot. The provider is registered whether or not
            // Initialize succeeds.
            lock (mobjBackups)
            {
                using (var tempDir = new BackupTemporaryDir(AllThingsManager.Instance.WorkDirectory))
                {
                    //Lets backup database to a temporary directory.
                    foreach (var fileName in GetBackupFilenames())
                    {
                        tempDir.CopyInto(fileName);
                    }

                    if (!backupProvider.Initialize())
                    {
                        // copiar o banco novamente para a pasta raiz
                        // este backup adiciona uma copia do banco em algum 
                        // local, ento no final, deve-se apagar este banco
                        // para no termos um backup redundante, ento 
                        // precisamos copiar uma nova vez para que o nosso
                        // banco principal tenha sido preenchido novamente
                        foreach (var fileTemp in tempDir.FileNames)
                        {
                            string fileName = BackupTemporaryDir.GetFileNameFromFilePath(fileTemp);
                            
                            // Clients restore into the application base directory, servers into
                            // DatabaseLocation. DatabaseLocation is concatenated directly, so it
                            // must already end with a separator.
                            if (!AllThingsManager.Instance.IsDatabaseServer(false))
                            {
                                fileName = AppDomain.CurrentDomain.BaseDirectory + fileName;
                            }
                            else
                            {
                                fileName = AppRegistry.Instance.DatabaseLocation + fileName;
                            }

                            // File.Copy without overwrite throws on an existing target, so the old
                            // file is removed first.
                            if (File.Exists(fileName))
                                File.Delete(fileName);

                            File.Copy(fileTemp, fileName);
                        }
                    }

                    var backupAssociation = new BackupAssociation(backupProvider);
                    backupAssociation.SchedTime = schedTime;
                    // Registering an existing name replaces the earlier association.
                    mobjBackups[providerName] = backupAssociation;
                }
            }
        }

        #endregion


        #region Private Methods


        /// <summary>
        /// Gets the backup file names.
        /// </summary>
        /// <returns>Array of files to backup</returns>
        private string[] GetBackupFilenames()
        {
            return new string[] { AllThingsManager.Instance.CreateDatabaseFileToBackup() };
        }

        /// <summary>
        /// Gets a registry key using mark to make subDir of Backup folder
        /// </summary>
        /// <param name="mark">Label to start a backup's action</param>
        /// <returns>RegistryKey</returns>
        private Microsoft.Win32.RegistryKey GetMarkRegistryKey(string mark)
        {
            return BackupKey.CreateSubKey(mark);
        }

        /// <summary>
        /// Sets the next time that Backup will start its action (copy database).
        /// </summary>
        /// <param name="mark">Mark of backup</param>
        /// <param name="time">Date that will be saved</param>
        private void SetNextExecution(string mark, DateTime time)
        {
            // Stored as a long tick count in a subkey named after the mark, under the value name
            // "SetNextExecution".
            GetMarkRegistryKey(mark).SetValue("SetNextExecution", time.Ticks);
        }

        /// <summary>
        /// Gets a date when Backup action will be executed.
        /// </summary>
        /// <param name="mark">Mark of backup</param>
        /// <returns>Date relative of the mark</returns>
        private DateTime GetNextExecution(string mark)
        {
            // A missing value yields DateTime.MinValue, which is always earlier than now, so a
            // mark that has never run is due at once.
            return new DateTime(Convert.ToInt64(GetMarkRegistryKey(mark).GetValue("SetNextExecution", DateTime.MinValue.Ticks)));
        }

        /// <summary>
        /// Names are lower-cased and a repeated name keeps its last value. For example, `Dest="C:\a
        /// b"; MODE=full` gives dest="C:\a b" and mode="full". A null input makes Regex.Matches
        /// throw ArgumentNullException.
        /// </summary>
        private NameValueCollection ExtractParameters(string inputParams)
        {
            NameValueCollection result = new NameValueCollection();
            foreach (Match match in _PARAM_REGEX.Matches(inputParams))
            {
                string name = match.Groups["name"].Value.ToLower();
                string value = match.Groups["value"].Value;
                result[name] = value;
            }
            return result;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Executes a backup instantly (without timeout)
        /// </summary>
        /// <param name="providerName">Name of the backup provider</param>
        /// <param name="backupProgressable">Object that implements IBackupProgressable</param>
        /// <returns>true for backuped or false for not</returns>
        public bool DoBackupNow(string providerName, string parms, IBackupProgressable backupProgressable = null)
        {
            // Unlike DoProcess, this path neither locks mobjBackups nor writes the next execution
            // date.
            if (!mobjBackups.ContainsKey(providerName))
                throw new InvalidOperationException(String.Format("O provedor '{0}' não está cadastrado no backup.", providerName));

            bool ret;
            using (var tempDir = new BackupTemporaryDir(AllThingsManager.Instance.WorkDirectory))
            {
                //Lets backup database to a temporary directory.
                foreach (var fileName in GetBackupFilenames())
                {
                    tempDir.CopyInto(fileName);
                }

                string[] files = tempDir.FileNames;
                IBackupProvider backup = mobjBackups[providerName].Backup;
                var options = ExtractParameters(parms);
                // BackupNow must finish with the files before returning, because leaving the using
                // block deletes the temporary folder.
                ret = backup.BackupNow(files, options, backupProgressable);
            }
            return ret;
        }
        #endregion


        #region IIdleProcess Members

        /// <summary>
        /// Execute a backup if the time is over and time elapsed
        /// </summary>
        public void DoProcess()
        {
            if (!_timeoutChecker.CheckAndReset())
                return;

            if (!AppRegistry.Instance.BackupIdleProcessOn)
                return;

            if (!AllThingsManager.Instance.VerifyBetterWindowForIdleProcess())
                return;

            // Only a database server runs scheduled backups; every other machine returns here.
            if (!AllThingsManager.Instance.IsDatabaseServer(false))
                return;

            // AddProvider takes the same lock, so the dictionary cannot change while its keys are
            // enumerated.
            lock (mobjBackups)
            {
                //Lets iterate for all the associated backups.
                foreach (var mark in mobjBackups.Keys)
                {
                    BackupAssociation backupAssoc = mobjBackups[mark];

                    // recupera o backup provider
                    var backup = backupAssoc.Backup;
                    var execBackupOnStartExecuted = false;

                    // A provider that asks for a startup backup runs once per instance, whatever
                    // date is stored.
                    if (!backupAssoc.BackupOnStartExecuted && backup.DoBackupAtStartup)
                    {
                        execBackupOnStartExecuted = true;
                    }

                    //Reads the next execution date from the registry.
                    //If there's no date written, the getter returns DateTime.MinValue,
                    //so the backup is executed.

                    DateTime currentDateTime = GetNextExecution(mark);

                    //If it's time to execute the backupprocess then lets go!
                    if (currentDateTime < DateTime.Now || execBackupOnStartExecuted)
                    {
                        using (var tempDir = new BackupTemporaryDir(AllThingsManager.Instance.WorkDirectory))
                        {
                            //Lets backup database to a temporary directory.
                            foreach (var fileName in GetBackupFilenames())
                            {
                                tempDir.CopyInto(fileName);
                            }

                            string[] files = tempDir.FileNames;
                            // If Backup throws, neither the next date nor BackupOnStartExecuted is
                            // written, so the backup stays due.
                            backup.Backup(files, null);

                            //Sets the next schedule
                            SetNextExecution(mark, backup.CalcNextExecution(backupAssoc.SchedTime));
                            backupAssoc.BackupOnStartExecuted = true;
                        }
                    }
                }
            }
        }

        #endregion

        #region Private Consts

        /// <summary>
        /// Indicates periodicity time to execute backup process.
        /// </summary>
        private static readonly TimeSpan _BACKUP_TIMEOUT = TimeSpan.FromHours(24);

        /// <summary>
        /// The value may be double-quoted, single-quoted, or bare (no whitespace, '&gt;' or ';').
        /// Each pair must be followed by ';' or end of input, and text that fits no pair is
        /// ignored.
        /// </summary>
        private static readonly Regex _PARAM_REGEX = new Regex(
            @"(?<name>[A-Za-z0-9]+)[\s]*\=[\s]*(?:""(?<value>[^""]*)""|'(?<value>[^']*)'|(?<value>[^\s\>\;]+))\s*($|\;)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        #endregion

        #region Private Data

        private TimeoutChecker _timeoutChecker;

        private DateTime _firstTime;

        private Dictionary<string, BackupAssociation> mobjBackups = new Dictionary<string, BackupAssociation>();

        #endregion


        #region Overrides

        /// <summary>
        /// Each AddProvider call snapshots the database. The periodic provider gets a zero schedule
        /// time.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();

            // Scheduled checks run at most once per 24-hour period.
            _timeoutChecker = new TimeoutChecker(_BACKUP_TIMEOUT, true);
            _firstTime = DateTime.Now;

            AddProvider(SimpleBackupCopyProvider.PROVIDER_NAME, SimpleBackupCopyProvider.Instance.Properties.ScheduleTime, SimpleBackupCopyProvider.Instance);
            PeriodicBackupProvider pbp = new PeriodicBackupProvider();
            AddProvider(PeriodicBackupProvider.PROVIDER_NAME, TimeSpan.FromTicks(0), pbp);
        }

        #endregion
    }
}

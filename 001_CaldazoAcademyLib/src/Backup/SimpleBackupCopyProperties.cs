namespace Caldazo.Academy.Lib.Backup
{
    using Caldazo.Academy.Lib.IdleProcesses;
    using Microsoft.Win32;
    using System;

    /// <summary>
    /// Each property reads or writes the registry directly on every access, with no caching.
    /// </summary>
    public class SimpleBackupCopyProperties
    {
        /// <summary>
        /// Chave da config do diretório onde se grava o arquivo de backup.
        /// </summary>
        private const string BACKUP_DIR_KEY = "BackupDirectory";

        /// <summary>
        /// Chave da config de online ou off-line.
        /// </summary>
        private const string ONLINE_KEY = "Online";

        /// <summary>
        /// Chave da config da hora dos backups.
        /// </summary>
        private const string SCHEDULE_TIME_KEY = "ScheduleTime";

        /// <summary>
        /// Chave da config do nome do arquivo a restaurar (pode ser nulo)
        /// </summary>
        private const string FILE_TO_RESTORE_KEY = "FileToRestore";

        /// <summary>
        /// Chave se a próxima operação que o provider irá fazer é restaurar um backup.
        /// </summary>
        private const string RESTORE_ON_NEXT_EXECUTION_KEY = "RestoreOnNextExecution";

        /// <summary>
        /// Acessa a chave da configuração do provedor.
        /// </summary>
        private RegistryKey SimpleBackupKey
        {
            // CreateSubKey opens the key, creating it if it is missing, and returns a new handle
            // on each access.
            get { return BackupIdleProcess.BackupKey.CreateSubKey("SimpleBackupCopy"); }
        }

        /// <summary>
        /// Diz a hora em que se deve executar os backups diários.
        /// </summary>
        public TimeSpan ScheduleTime
        {
            // Stored as a tick count in string form. The default is 17:00, and a value that is not
            // numeric makes Convert.ToInt64 throw.
            get { return new TimeSpan(Convert.ToInt64(SimpleBackupKey.GetValue(SCHEDULE_TIME_KEY, TimeSpan.FromHours(17).Ticks.ToString()))); }
            set { SimpleBackupKey.SetValue(SCHEDULE_TIME_KEY, value.Ticks.ToString()); }
        }

        /// <summary>
        /// Acessa o diretório onde se deve gravar o arquivo de backup.
        /// </summary>
        public string BackupDir
        {
            // Null when the value is absent or is not a string.
            get { return SimpleBackupKey.GetValue(BACKUP_DIR_KEY) as string; }
            set { SimpleBackupKey.SetValue(BACKUP_DIR_KEY, value); }
        }

        /// <summary>
        /// Acessa a propriedade de online ou off-line.
        /// </summary>
        public bool Online
        {
            // Stored as the text "True" or "False". Absent means false, and any other text makes
            // Convert.ToBoolean throw.
            get { return Convert.ToBoolean(SimpleBackupKey.GetValue(ONLINE_KEY, false.ToString())); }
            set { SimpleBackupKey.SetValue(ONLINE_KEY, value.ToString()); }
        }

        /// <summary>
        /// Nome do arquivo a ser restaurado na próxima execução do provedor.
        /// </summary>
        public string FileToRestore
        {
            get { return SimpleBackupKey.GetValue(FILE_TO_RESTORE_KEY) as string; }
            set { SimpleBackupKey.SetValue(FILE_TO_RESTORE_KEY, value); }
        }

        /// <summary>
        /// Indica no registro que na próxima execução se deve fazer a restauração.
        /// </summary>
        public bool RestoreOnNextExecution
        {
            // Uses the same text encoding as Online: absent means false.
            get { return Convert.ToBoolean(SimpleBackupKey.GetValue(RESTORE_ON_NEXT_EXECUTION_KEY, false.ToString())); }
            set { SimpleBackupKey.SetValue(RESTORE_ON_NEXT_EXECUTION_KEY, value.ToString()); }
        }
    }
}

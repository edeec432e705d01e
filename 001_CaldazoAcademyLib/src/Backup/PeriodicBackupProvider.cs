namespace Caldazo.Academy.Lib.Backup
{
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.IdleProcesses;
    using TalnoZa.Patterns;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Keeps rolling backups in the "UltimosBackups" folder under the work directory, with at most
    /// one file per calendar day (the newest) and an upper bound of MAX_BACKUP_FILES files.
    /// </summary>
    public class PeriodicBackupProvider : SimpleBackupCopyProvider
    {
        public static readonly string PROVIDER_NAME = "PeriodicBackupProvider";
        /// <summary>
        /// Indexed by (int)DayOfWeek, so the order must start at Sunday (index 0) and run to
        /// Saturday (index 6).
        /// </summary>
        private static readonly string[] DAY_OF_WEEK_TEXTS = new string[] { "Domingo", "Segunda", "Terca", "Quarta", "Quinta", "Sexta", "Sabado" };

        public const int MAX_BACKUP_FILES = 30;

        /// <summary>
        /// Realiza a inicialização.
        /// </summary>
        /// <returns>Sempre retorna true.</returns>
        public override bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Indica que o backup periódico deve ser feito a cada três horas.
        /// </summary>
        public override TimeSpan Interval
        {
            get { return TimeSpan.FromHours(3); }
        }

        public override bool DoBackupAtStartup
        {
            get { return true; }
        }

        public override bool Backup(string[] fileNames, IBackupProgressable backupProgressable)
        {
            DateTime now = DateTime.Now;

            // The day name is taken from the first clock reading, while the file name's timestamp
            // is read from a second DateTime.Now call.
            string dayOfWeek = DAY_OF_WEEK_TEXTS[(int)now.DayOfWeek];

            string workingDir = SingletonPattern<AllThingsManager>.Instance.WorkDirectory + "UltimosBackups";

            try
            {
                // Cria o diretório de backup se ele não existir.
                if (!Directory.Exists(workingDir))
                {
                    Directory.CreateDirectory(workingDir);
                }

                // Pegar os arquivos.
                string[] arrFiles = Directory.GetFiles(workingDir, "*.ibk");

                // Organiza os arquivos de acordo com sua criacao
                Array.Sort(arrFiles, new FileDateComparer());

                // Verifica se existem backups do mesmo dia e apaga os antigos, mantendo apenas o mais recente.
                DateTime lastDate = DateTime.MinValue.Date as DateTime? ?? DateTime.MinValue;
                // The list is sorted by creation time, so when two neighbours share a date the
                // earlier one is deleted and the last file of each day survives. Index 0 has no
                // earlier file to compare with.
                for(int i=0; i < arrFiles.Length; i++)
                {
                    var fileName = arrFiles[i];
                    
                    DateTime fileDate = File.GetCreationTime(fileName).Date;
                    
                    if (fileDate == lastDate && i != 0)
                    {
                        // Se a data deste arquivo for igual a data do arquivo anterior, então o arquivo anterior será removido.
                        File.Delete(arrFiles[i - 1]);
                    }

                    // Records this file's date even when the earlier file was deleted, so a run of
                    // three same-day files deletes the first two.
                    lastDate = fileDate.Date as DateTime? ?? DateTime.MinValue;
                }

                // Pegar os arquivos.
                arrFiles = Directory.GetFiles(workingDir, "*.ibk");

                // Organiza os arquivos de acordo com sua criacao
                Array.Sort(arrFiles, new FileDateComparer());

                // Será removido o numero de backups que excede o maximo de arquivos possíveis no diretório dos backups periódicos.
                if (arrFiles.Length >= MAX_BACKUP_FILES)
                {
                    // The directory is listed again after the same-day pass, so this count covers
                    // only the survivors. With 33 files, 3 are deleted (the oldest, since the sort
                    // is ascending), which leaves 30 before the new backup is written.
                    for (int i = 0; i < arrFiles.Length - MAX_BACKUP_FILES; i++)
                    {
                        File.Delete(arrFiles[i]);
                    }
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(workingDir);
                sb.Append("\\");
                sb.Append("Backup_");
                // The second-resolution timestamp gives the name its uniqueness. Two backups
                // within the same second would produce the same path.
                sb.Append(DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_"));
                sb.Append(dayOfWeek);
                sb.Append(".ibk");

                // Realiza o backup completo.
                DoBackupProcess(fileNames, sb.ToString(), backupProgressable);
                return true;
            }
            catch (Exception e)
            {
                // The message is built but never shown or logged. The failure is visible to the
                // caller only as a false return.
                StringBuilder sb = new StringBuilder();

                sb.Append("Erro ao tentar efetuar o backup periódico em '");
                sb.Append(workingDir);
                sb.Append("'. A mensagem de sistema é '");
                sb.Append(e.Message);
                sb.Append("'.");
            }

            return false;
        }

        public override DateTime CalcNextExecution(TimeSpan schedTime)
        {
            // The schedTime argument is ignored, so the next run is always three hours after the
            // current moment.
            return DateTime.Now.Add(this.Interval);
        }

        public class FileDateComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                // Creation time is read from the file system on every comparison, so a sort makes
                // repeated file-system calls per file.
                DateTime fileInfoX = File.GetCreationTime(x);
                DateTime fileInfoY = File.GetCreationTime(y);

                if (fileInfoX > fileInfoY)
                    return 1;
                else if (fileInfoX < fileInfoY)
                    return -1;
                else
                    return 0;
            }
        }

    }
}

/*
 * Runs an Access database through OLE DB against a private working copy in a temp file, and keeps
 * timestamped backup copies next to the assembly. The constructor points the connection string's
 * data source at a new temp file and fills it from the newest file matching "*.mdb.*" in the
 * assembly directory. Once CreateConnection has started the timer, BackupThread copies the temp
 * file back as a new ".cry" backup on each tick and prunes the backups to the newest four. Dispose
 * does one last backup and prune. CreateBackup locks on the shared connection and closes it before
 * copying, so users of the connection may find it closed after a tick.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;

namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// Summary description for AccessOleDbFactory.
    /// </summary>
    public class AccessOleDbFactory: OleDbFactory
    {
        #region Constantes

        /// <summary>
        /// How many of the newest backups CleanBackups keeps; with 6 backups, the ones at indexes 4
        /// and 5 of the newest-first list are deleted.
        /// </summary>
        private const int CINT_DB_MAX_BACKUP = 4;
        /// <summary>
        /// Used as both the first delay and the period of the backup timer, in milliseconds.
        /// </summary>
        private const int CINT_BACKUP_DELAY = 20000; // 20 segundos

        #endregion Constantes

        #region Áreas Estáticas

        /// <summary>
        /// Appended to every backup CreateBackup writes; RestoreBackup checks for it to choose
        /// between a stream copy and File.Copy.
        /// </summary>
        private static readonly string CSTR_BACKUP_EXTENSION=".cry";

        /// <summary>
        /// Orders FileInfo objects by LastWriteTime, oldest first; GetBackups reverses the result
        /// to get newest first.
        /// </summary>
        private class FileInfoComparer: IComparer
        {
            #region IComparer Members

            int IComparer.Compare(object x, object y)
            {
                if ( !(x is FileInfo) ) throw new ArgumentException("object x is not a FileInfo");
                if ( !(y is FileInfo) ) throw new ArgumentException("object y is not a FileInfo");

                // Ties in LastWriteTime give 0, so files with equal times keep no defined order
                // after Array.Sort.
                return ((FileInfo)x).LastWriteTime.CompareTo(((FileInfo)y).LastWriteTime);
            }

            #endregion
        }

        #endregion Áreas Estáticas
        
        #region Atributos

        /// <summary>
        /// Name used as the prefix of every backup file name.
        /// </summary>
        protected string dataSource;
        /// <summary>
        /// Directory of this assembly; backups are searched for and written here.
        /// </summary>
        protected string basePath;
        /// <summary>
        /// The working copy that the rewritten connection string actually opens.
        /// </summary>
        protected string tempFile;
        /// <summary>
        /// Created by CreateConnection and disposed in Dispose.
        /// </summary>
        protected Timer backupTimer;

        #endregion Atributos

        /// <summary>
        /// Both a null and an empty dataSource raise ArgumentNullException.
        /// </summary>
        public AccessOleDbFactory(string connectionString, string dataSource) : base(connectionString)
        {
            if ( dataSource == null )
                throw new ArgumentNullException("dataSource", "Datasource para o banco de dados é um argumento obrigatório");

            if ( dataSource == string.Empty )
                throw new ArgumentNullException("dataSource", "Datasource para o banco de dados é um argumento obrigatório");

            basePath = Path.GetDirectoryName(this.GetType().Assembly.Location);

            this.dataSource = dataSource;
            // GetTempFileName creates an empty file and returns its path; RestoreBackup overwrites
            // it before any connection is opened.
            tempFile = Path.GetTempFileName();
            
            // The value must end with ';' to match, e.g. "Data Source=c:\x.mdb;" becomes data
            // source="<temp path>"; a data source at the very end with no ';' is left as it was.
            Regex r = new Regex("data source=([^;]*);", RegexOptions.IgnoreCase);
            this.connection.ConnectionString = r.Replace(this.connection.ConnectionString, "data source=\"" + tempFile + "\";");
            // Throws DataException when the assembly directory holds no backup, so construction
            // fails.
            RestoreBackup();
        }

        public override IDbConnection CreateConnection()
        {
            base.CreateConnection();
            // Fires BackupThread on a thread pool thread 20 seconds from now and every 20 seconds
            // after.
            this.backupTimer = new Timer(BackupThread, null, CINT_BACKUP_DELAY, CINT_BACKUP_DELAY);

            // Alterado para que fique igual ao MSSQL, já que o mesmo não funciona corretamente para
            // mais que uma conexão
            return this.connection;
        }

        private FileInfo[] GetBackups()
        {
            DirectoryInfo di = new DirectoryInfo(basePath);
            // Only files whose names contain ".mdb." are seen; they come back newest first.
            FileInfo[] files = di.GetFiles("*.mdb.*"); 
            Array.Sort(files, new FileInfoComparer());
            Array.Reverse(files);
            
            return files;
        }

        private void CleanBackups()
        {
            FileInfo[] files = GetBackups();
            // Does nothing when there are four or fewer backups.
            for (int i=CINT_DB_MAX_BACKUP;i<files.Length;i++) File.Delete(files[i].FullName);
            
        }

        private void CreateBackup()
        {
            // Serializes backups from the timer and from Dispose on the same connection object.
            lock (this.connection)
            {
                // Closing first lets the copy see a file the connection is not writing to.
                if ( this.connection.State != ConnectionState.Closed )
                    this.connection.Close();

                FileStream srcf = new FileStream(tempFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // Name is basePath\dataSource.<ticks>.cry; CreateNew throws IOException if that
                // exact name already exists.
                FileStream dstf = new FileStream(basePath+"\\"+this.dataSource+"."+DateTime.Now.Ticks.ToString()+CSTR_BACKUP_EXTENSION, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                srcf.CopyTo(dstf);
                dstf.Close();
                srcf.Close();
            }
        }
        
        private void RestoreBackup()
        {
            FileInfo[] files = GetBackups();
            if ( files.Length == 0 ) throw new DataException("Não foi encontrado o arquivo de banco de dados");
            
            // Newest by LastWriteTime, which may be a plain .mdb file rather than a .cry backup.
            FileInfo backup = files[0];
            // .cry files are copied through streams, any other match with File.Copy, overwriting
            // the temp file either way.
            if ( backup.FullName.EndsWith(CSTR_BACKUP_EXTENSION) )
            {
                FileStream srcf = new FileStream(backup.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                FileStream dstf = new FileStream(tempFile, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                srcf.CopyTo(dstf);
                dstf.Close();
                srcf.Close();
            }
            else File.Copy(backup.FullName, tempFile, true);

        }

        /// <summary>
        /// Example: Like("Nome", "O'Neil", true, false) gives "Nome like  '%" +
        /// ToAccentInsensitive("O''Neil") + "' ".
        /// </summary>
        public string Like(string strField, string strCondition, bool blnStartFree, bool blnEndFree)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();

            str.Append(strField);
            str.Append(" like ");
            str.Append(" '");
            if(blnStartFree)
            {
                str.Append("%");
            }

            // Single quotes are doubled so the condition stays inside the SQL string literal; a
            // null condition is passed on as null.
            str.Append(SQLFormat.ToAccentInsensitive(strCondition == null ? null : strCondition.Replace("'", "''")));

            if(blnEndFree)
            {
                str.Append("%");
            }

            str.Append("' ");

            return str.ToString();
        }

        public override void Dispose()
        {
            // The base is disposed first, then the timer stops so no tick runs during the final
            // backup.
            base.Dispose();
            if (this.backupTimer != null)
                this.backupTimer.Dispose();
            // Unlike BackupThread, exceptions from this final backup are not caught here.
            CreateBackup();
            CleanBackups();
        }

        /// <summary>
        /// Timer callback; only IOException and UnauthorizedAccessException are swallowed, any
        /// other exception leaves this method.
        /// </summary>
        private void BackupThread(object state)
        {
            try
            {
                CreateBackup();
                CleanBackups();
            }
            catch (IOException)
            {
                // The next tick tries again.
            }
            catch (UnauthorizedAccessException)
            {
                // The next tick tries again.
            }
        }
        
    }
}

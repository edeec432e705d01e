/*
 * Applies numbered schema steps to the database and tracks which have run. The single instance is
 * built in the static constructor, which makes sure UPDATE_TABLE and its DATABASE_VERSION column
 * exist and loads the stored version into _mlngVersionField. Callers then pass steps as SQL text,
 * a file, an embedded resource or a delegate. A step runs only when its number is greater than the
 * stored version, and afterwards the stored version becomes that number, so steps must be offered
 * in increasing order. StartUpdate, EndUpdate and CanUpdate use extra columns of the same table as
 * a flag, so that only one client runs the steps at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Npgsql;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Bridevan.Biblioteca.DatabaseLib.Updater
{
    public class DatabaseUpdater
    {
        /// <summary>
        /// Table and column names are put into every statement with String.Format, so changing them
        /// changes every query below, including the one-column table that Initialize creates.
        /// </summary>
        private const string MstrDatabaseUpdateTable = "UPDATE_TABLE";
        private const string MstrVersionField = "DATABASE_VERSION";

        /// <summary>
        /// Highest step number already applied, in memory. Initialize reads it from the database,
        /// and each step that runs raises it. Steps whose number is at or below it are skipped.
        /// </summary>
        private long _mlngVersionField;
        /// <summary>
        /// Goes up by one on every AddSQL, AddSQLFromFile, AddMethod and AddSQLFromRes call,
        /// whether the step runs or is skipped. ResetCount overwrites it.
        /// </summary>
        private long _mlngVersionCount;


        /// <summary>
        /// Signature for code-based steps passed to AddMethod.
        /// </summary>
        public delegate void SQLMethod();

        private static DatabaseUpdater mobjSingleton;

        /// <summary>
        /// Failing to prepare the version table throws here. Because this runs inside the static
        /// constructor, the first use of the type then surfaces it as a
        /// TypeInitializationException.
        /// </summary>
        private DatabaseUpdater()
        {
            if (!Initialize())
            {
                throw new Exception("Não foi possível criar inicializar o sistema de atualizacao do banco de dados");
            }
        }

        static DatabaseUpdater()
        {
            mobjSingleton = new DatabaseUpdater();
        }

        public static DatabaseUpdater Instance
        {
            get
            {
                return mobjSingleton;
            }
        }

        /// <summary>
        /// Runs strSQL with objParams and then stores lngSequenceVersion as the new version. Both
        /// statements share one transaction, so the script and the version number are committed or
        /// rolled back together. Example: stored version 5, AddSQL(5, ...) does nothing and
        /// AddSQL(6, ...) runs and leaves 6 in the table.
        /// </summary>
        public void AddSQL(long lngSequenceVersion, string strSQL, params object[] objParams)
        {
            _mlngVersionCount++;
            if (lngSequenceVersion > _mlngVersionField)
            {
                IntelliConnection objConnection = null;
                IDbTransaction objTransaction = null;
                try
                {
                    objConnection = IntelliConnection.GetFreeConnection();
                    objTransaction = objConnection.Connection.BeginTransaction();

                    DataObjectRow.ExecuteNonQuery(strSQL, objTransaction, objParams);

                    _mlngVersionField = lngSequenceVersion;
                    // The UPDATE has no WHERE clause, so it relies on UPDATE_TABLE holding one
                    // row. GetVersionField seeds that row.
                    string strUpdateVersionSQL = String.Format("UPDATE {0} SET {1} = {2}", MstrDatabaseUpdateTable, MstrVersionField, _mlngVersionField);

                    DataObjectRow.ExecuteNonQuery(strUpdateVersionSQL, objTransaction);
                    objTransaction.Commit();
                }
                catch (Exception objException)
                {
                    objTransaction.Rollback();
                    throw objException;
                }
                finally
                {
                    objConnection.Free();
                }
            }
        }

        /// <summary>
        /// Only sets the call counter. It does not change the stored or in-memory version, so it
        /// has no effect on which steps run.
        /// </summary>
        public void ResetCount(long lngSequenceVersion)
        {
            _mlngVersionCount = lngSequenceVersion;
        }

        public void AddSQLFromFile(long lngSequenceVersion, string strFileName, params object[] objParams)
        {
            _mlngVersionCount++;
            // The file is opened only when the step is due, so a step that was already applied
            // does not need its file on disk.
            if (lngSequenceVersion > _mlngVersionField)
            {
                try
                {
                    // Scripts are read from a DatabaseFiles folder under the application base
                    // directory. The encoding is taken from a byte order mark when the file has
                    // one.
                    var sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + @"\DatabaseFiles\" + strFileName, true);
                    string strCommand = sr.ReadToEnd();
                    sr.Close();

                    IntelliConnection objConnection = null;
                    IDbTransaction objTransaction = null;
                    try
                    {
                        objConnection = IntelliConnection.GetFreeConnection();
                        objTransaction = objConnection.Connection.BeginTransaction();

                        DataObjectRow.ExecuteNonQuery(strCommand, objTransaction, objParams);

                        _mlngVersionField = lngSequenceVersion;
                        string strUpdateVersionSQL = String.Format("UPDATE {0} SET {1} = {2}", MstrDatabaseUpdateTable, MstrVersionField, _mlngVersionField);

                        DataObjectRow.ExecuteNonQuery(strUpdateVersionSQL, objTransaction);

                        objTransaction.Commit();
                    }
                    catch (Exception objException)
                    {
                        objTransaction.Rollback();
                        throw objException;
                    }
                    finally
                    {
                        objConnection.Free();
                    }
                }
                catch (Exception Exception)
                {
                    throw Exception;
                }
            }
        }

        /// <summary>
        /// Creating the table also creates the version column. The separate column check is needed
        /// only when the table already exists without it. Either creation failing makes the
        /// constructor throw.
        /// </summary>
        private bool Initialize()
        {
            if (!HaveDatabaseUpdaterTable())
            {
                if (!CreateDatabaseUpdaterTable())
                {
                    return false;
                }
            }
            else
            {
                if (!HaveDatabaseVersionField())
                {
                    if (!CreateDatabaseVersionField())
                    {
                        return false;
                    }
                }
            }

            // Runs on both paths, and also seeds the row with 0 when the table is empty.
            this._mlngVersionField = GetVersionField();
            return true;
        }

        /// <summary>
        /// Existence is tested by running a SELECT. Any exception, whatever its cause, counts as
        /// the table being missing.
        /// </summary>
        private bool HaveDatabaseUpdaterTable()
        {
            string strSQL = String.Format("SELECT * FROM {0}", MstrDatabaseUpdateTable);
            try
            {
                DataObjectRow.DataSource(strSQL);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private bool HaveDatabaseVersionField()
        {
            string strSQL = String.Format("SELECT {0} FROM {1};", MstrVersionField, MstrDatabaseUpdateTable);
            try
            {
                DataObjectRow.DataSource(strSQL);
            }
            catch
            {
                return false;
            }
            return true;

        }

        private bool CreateDatabaseUpdaterTable()
        {
            // The column is INT, while the version is held as long in memory. GetVersionField
            // converts with Convert.ToInt64.
            string strSQL = String.Format("CREATE TABLE {0}({1} INT);", MstrDatabaseUpdateTable, MstrVersionField);
            try
            {
                DataObjectRow.ExecuteNonQuery(strSQL);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private bool CreateDatabaseVersionField()
        {
            string strSQL = String.Format("ALTER TABLE {0} ADD {1} INT;", MstrDatabaseUpdateTable, MstrVersionField);
            try
            {
                DataObjectRow.ExecuteNonQuery(strSQL);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public long GetVersionField()
        {
            string strSQL = String.Format("SELECT {0} FROM {1};", MstrVersionField, MstrDatabaseUpdateTable);
            object objResult;
            try
            {
                objResult = DataObjectRow.ExecuteScalar(strSQL);
            }
            catch (Exception objException)
            {
                throw objException;
            }

            // A null scalar here means no version value came back. The table is emptied and given
            // exactly one row with version 0, so every step number from 1 upward counts as
            // pending.
            if (objResult == null)
            {
                strSQL = string.Format("DELETE FROM {0};", MstrDatabaseUpdateTable);
                DataObjectRow.ExecuteNonQuery(strSQL);
                strSQL = string.Format("INSERT INTO {0} ({1}) VALUES(0);", MstrDatabaseUpdateTable, MstrVersionField);
                DataObjectRow.ExecuteNonQuery(strSQL);
                return 0;
            }

            return Convert.ToInt64(objResult);
        }

        /// <summary>
        /// Same skip rule and version update as AddSQL, but the step is a delegate, so it can run
        /// any code rather than a single statement.
        /// </summary>
        public void AddMethod(int lngSequenceVersion, SQLMethod SQlMethod)
        {
            _mlngVersionCount++;
            if (lngSequenceVersion > _mlngVersionField)
            {
                try
                {
                    // There is no transaction here; SQlMethod and the version update run
                    // separately. A failing method leaves the version unchanged, and its exception
                    // goes on to the caller, as a failing script's does.
                    SQlMethod();
                    // The in-memory version is raised only after SQlMethod returns without
                    // throwing.
                    _mlngVersionField = lngSequenceVersion;
                    string strSQL = String.Format("UPDATE {0} SET {1} = {2}", MstrDatabaseUpdateTable, MstrVersionField, _mlngVersionField);
                    DataObjectRow.ExecuteNonQuery(strSQL);
                }
                catch (Exception objException)
                {
                    throw objException;
                }
            }
        }

        public void AddSQLFromRes(int lngSequenceVersion, Assembly objAssembly, string resName)
        {
            // The resource is checked before the counter and the version test. A missing resource
            // therefore throws even for a step that was already applied.
            Stream myStream = objAssembly.GetManifestResourceStream(resName);
            if (myStream == null)
            {
                throw new InvalidOperationException(string.Format("O arquivo '{0}' não foi encontrado no Resource.", resName));
            }
            using (StreamReader sr = new StreamReader(myStream))
            {
                _mlngVersionCount++;
                if (lngSequenceVersion > _mlngVersionField)
                {
                    try
                    {
                        string strCommand = sr.ReadToEnd();

                        // The script and the version UPDATE run as two separate calls with no
                        // explicit transaction, unlike AddSQL and AddSQLFromFile.
                        DataObjectRow.ExecuteNonQuery(strCommand);

                        _mlngVersionField = lngSequenceVersion;
                        string strUpdateVersionSQL = String.Format("UPDATE {0} SET {1} = {2}", MstrDatabaseUpdateTable, MstrVersionField, _mlngVersionField);

                        DataObjectRow.ExecuteNonQuery(strUpdateVersionSQL);
                    }
                    catch (Exception Exception)
                    {
                        throw Exception;
                    }
                }
            }
        }

        /// <summary>
        /// Marca no banco para nao deixar outro cliente efetuar o update
        /// </summary>
        /// <remarks>
        /// Se durante esta operacao nao for encontrado a coluna em banco, ela sera criada
        /// Tem que ser usado antes do update das tabelas, o objeto statico dessa classe ja ta iniciado antes do updade das tabelas
        /// </remarks>
        public void StartUpdate()
        {
            // Sets the updating flag to 1 and stamps last_update_date, which CanUpdate reads. Any
            // error, including an empty table making rows[0] throw, is rolled back and swallowed,
            // so the caller is not told whether the flag was set.
            IntelliConnection objConnection = IntelliConnection.GetFreeConnection();
            IDbTransaction objTransaction = objConnection.Connection.BeginTransaction();
            try
            {
                List<DataObjectRow> rows = DataObjectRow.Select("select * from update_table", objTransaction);
                // A first row with a single column means the table still has only
                // DATABASE_VERSION. The three lock and product columns are then added in the same
                // transaction before they are written.
                if (rows[0].Keys.Count() == 1)
                {
                    DataObjectRow.ExecuteNonQuery("alter table update_table add updating smallint", objTransaction);
                    DataObjectRow.ExecuteNonQuery("alter table update_table add product_version  varchar(30)", objTransaction);
                    DataObjectRow.ExecuteNonQuery("alter table update_table add last_update_date timestamp", objTransaction);
                }
                DataObjectRow.ExecuteNonQuery("update update_table set updating = 1", objTransaction);
                DataObjectRow.ExecuteNonQuery("update update_table set last_update_date = ?", objTransaction, DateTime.Now);
                objTransaction.Commit();

            }
            catch
            {
                objTransaction.Rollback();
            }
        }

        /// <summary>
        /// Libera a marca de atualizacao no banco
        /// </summary>
        public void EndUpdate()
        {
            // Sets updating back to 0 so that CanUpdate lets other clients proceed. Errors are
            // rolled back and not rethrown.
            IntelliConnection objConnection = IntelliConnection.GetFreeConnection();
            IDbTransaction objTransaction = objConnection.Connection.BeginTransaction();

            try
            {
                DataObjectRow.ExecuteNonQuery("update update_table set updating = 0", objTransaction);
                objTransaction.Commit();
            }
            catch
            {
                objTransaction.Rollback();
            }
        }

        /// <summary>
        /// Stores productVersion in the product_version column that StartUpdate adds. Errors are
        /// rolled back and swallowed.
        /// </summary>
        public void SetAppVersion(string productVersion)
        {
            IntelliConnection objConnection = IntelliConnection.GetFreeConnection();
            IDbTransaction objTransaction = objConnection.Connection.BeginTransaction();
            try
            {
                DataObjectRow.ExecuteNonQuery("update update_table set product_version = ?", productVersion);
                objTransaction.Commit();
            }
            catch
            {
                objTransaction.Rollback();
            }
        }

        /// <summary>
        /// Caso tenha algum update em rodando e menor que 10 minutos, nao dara o update no banco.
        /// </summary>
        /// <returns></returns>
        public static bool CanUpdate()
        {
            // This is a static call. Using the type still runs the static constructor first, so
            // the table is created or seeded before this SELECT.
            List<DataObjectRow> rows = DataObjectRow.Select("select * from update_table");
            //caso nao encontre nenhuma linha, é a primeira vez q esta atualizando, deixa atualizar
            if(rows.Count == 0)
            {
                return true;
            }

            //se nao esta atualizando podemos atualizar
            if (DataConvert.ToInt16(rows[0]["updating"], 0) == 0)
            {
                return true;
            }

            //caso tenha se passado mais de 10 minutos, deixa atualizar
            if((DateTime.Now - DataConvert.ToDateTime(rows[0]["last_update_date"])).TotalMinutes > 10)
            {
                // A missing or unreadable date becomes DateTime.MinValue through DataConvert,
                // which makes the difference very large and allows the update.
                return true;
            }

            // Reached only when the flag is set and was stamped within ten minutes. Example: a
            // flag set 4 minutes ago returns false, and one set 11 minutes ago returns true.
            return false;
        }
    }
}

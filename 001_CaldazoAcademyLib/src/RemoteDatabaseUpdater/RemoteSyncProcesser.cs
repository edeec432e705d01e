/*
 * Pushes local database changes to a remote SOAP sync service, one table change serialized as XML
 * per SyncDatabase call. The first run only queues a min-to-max id range per table through
 * SyncFullDatabase; later runs walk those ranges in batches, saving progress in each TableChange
 * row and logging failures to LogTableChange, and then send individually queued changes.
 * RepairSyncDatabase resends the ids recorded as failed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using FirebirdSql.Data.FirebirdClient;
using Caldazo.Academy.Lib.SyncDBReference;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Validation;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using ICSharpCode.SharpZipLib.Zip;
namespace Caldazo.Academy.Lib.RemoteDatabaseUpdater
{
    public class RemoteSyncProcesser
    {
        /// <summary>
        /// Returns early when the service says this license cannot synchronize. An exception from
        /// SyncDatabase in the final loop leaves this method, so the caller's backoff applies.
        /// </summary>
        public static void RequestToUpdatRemoteDatabase()
        {
            var licenceId = AppRegistry.Instance.LicenseID;
            var key = licenceId.ToString();
            var service = new SyncDatabaseServiceSoapClient();

            if (!service.CanSyncronize(AppRegistry.Instance.LicenseID.ToString()))
            {
                return;
            }

            var loopTimeout = 0;

            // First run: queue ranges, mark the database synchronized and return; nothing is sent
            // until the next call.
            if (!AppRegistry.Instance.IsDatabaseSyncronized)
            {
                SyncFullDatabase();
                AppRegistry.Instance.IsDatabaseSyncronized = true;
                return;
            }

            var tableChanges = TableChange.SelectAllDataForSync();
            var enumerableTableChanges = tableChanges.Any();
            var firstTableChanges = new List<TableChange>();

            // Individual changes taken per call: 200 when no ranges are pending, 100 alongside
            // range work.
            if (!enumerableTableChanges)
            {
                firstTableChanges = TableChange.SelectFirstTableChanges(200);
            }
            else
            {
                firstTableChanges = TableChange.SelectFirstTableChanges(100);

                var firstTable = tableChanges.FirstOrDefault().TcTableName;

                //processar todos os dados da tabela selecionada
                foreach (TableChange tableChanged in tableChanges)
                {                    
                    var idMin = tableChanged.TableId;

                    // Walks up to 100 ids from the saved TableId. loopTimeout counts attempts
                    // across all tables and ends the call after 101, e.g. a first table using all
                    // 100 ids leaves room for one id of the next.
                    for (var index = idMin; index < idMin + 100; index++)
                    {
                        if (loopTimeout > 100)
                        {
                            break;
                        }

                        try
                        {
                            // Past TableId2 the range is done: its row is deleted and a success
                            // log with OperationResult 1 is written.
                            if (index > tableChanged.TableId2)
                            {
                                tableChanged.Delete();
                                var message = new LogTableChange();
                                message.LtcTableName = tableChanged.TcTableName.ToString().Trim();
                                message.Message = "Sincronização terminada: " + DateTime.Now;
                                message.OperationResult = 1;
                                message.Insert();
                                break;
                            }

                            var model = tableChanged.DecomposeData();
                            var isUpdated = true;

                            // An id with no data yields an empty packet and counts as sent.
                            if (model.DataPacket.Count > 0)
                            {
                                var tableData = StringUtil.GetXmlFromObject(model);
                                isUpdated = service.SyncDatabase(AppRegistry.Instance.LicenseID.ToString(), AppRegistry.Instance.DatabaseKey, tableData);
                            }

                            if (isUpdated)
                            {
                                // Progress is saved after each id, so the next call starts again
                                // from this saved id rather than from the range start.
                                tableChanged.TableId = index;
                                tableChanged.LastExecDate = DateTime.Now;
                                tableChanged.Update();
                            }
                            else
                            {
                                throw new Exception("Erro na transferência.");
                            }
                        }
                        catch (Exception exception)
                        {
                            var currTable = tableChanged.TcTableName.ToString().Trim();
                            // One error log per id and table; an existing log (Id above 0) is not
                            // duplicated. ErrorId keeps the id for RepairSyncDatabase, and the
                            // break leaves TableId at the last success so the next call resumes
                            // there.
                            var logTableChanged = LogTableChange.GetByIdAndTable(index, currTable);

                            if (logTableChanged.Id <= 0)
                            {
                                logTableChanged = new LogTableChange();
                                logTableChanged.LtcTableName = tableChanged.TcTableName.ToString().Trim();
                                logTableChanged.Message = "ID = " + index + "; " + "Erro = " + exception.Message + "; " + "Data = " + DateTime.Now;
                                logTableChanged.OperationResult = 0;
                                logTableChanged.ErrorId = index;
                                logTableChanged.Insert();
                            }

                            break;
                        }
                        finally
                        {
                            loopTimeout++;
                        }
                    }

                    // Stops the remaining ranges once the attempt budget is spent.
                    if (loopTimeout > 100)
                    {
                        break;
                    }
                }
            }

            // Each queued change is sent and its row deleted; a rejected one is first reinserted
            // as a new row with the same operation, id and table so it is tried on a later call.
            foreach (var tableChange in firstTableChanges)
            {
                var model = tableChange.DecomposeData();
                var tableData = StringUtil.GetXmlFromObject(model);
                bool isUpdated = service.SyncDatabase(AppRegistry.Instance.LicenseID.ToString(), AppRegistry.Instance.DatabaseKey, tableData);
                if (!isUpdated)
                {
                    new TableChange() { Operation = tableChange.Operation, TableId = tableChange.TableId, TcTableName = tableChange.TcTableName }.Insert();
                }
                tableChange.Delete();
            }
        }
    

        /// <summary>
        /// Queues one TableChange range per user table that has an ID column, pausing the sync idle
        /// process meanwhile and restoring the previous flag in finally, even when an error
        /// escapes.
        /// </summary>
        public static void SyncFullDatabase()
        {
            var oldStateIdleProcess = AppRegistry.Instance.SyncDatabaseIdleProcessOn;

            try
            {
                AppRegistry.Instance.SyncDatabaseIdleProcessOn = false;
                var service = new SyncDatabaseServiceSoapClient();

                // Firebird catalog query: base tables only (no view BLR), non-system, not
                // TABLE_CHANGE, and having a field named ID.
                const string sql = @"select f.rdb$relation_name
                                from rdb$relation_fields f
                                join rdb$relations r on f.rdb$relation_name = r.rdb$relation_name
                                and r.rdb$view_blr is null
                                and f.rdb$relation_name != 'TABLE_CHANGE'  
                                and (r.rdb$system_flag is null or r.rdb$system_flag = 0 )
                                group by f.rdb$relation_name , f.rdb$field_name 
                                HAVING f.rdb$field_name = 'ID' order by f.rdb$relation_name;";

                var dataObjectRow = DataObjectRow.Select(sql);

                foreach (var row in dataObjectRow)
                {
                    try
                    {
                        List<TableChange> tableChanges = TableChange.SelectAllDataForSync();

                        var tableName = row["rdb$relation_name"].ToString().Trim();
                        // The table name is double-quoted with embedded quotes doubled, so
                        // mixed-case names are matched as stored.
                        var result =
                            DataObjectRow.SelectSingle("select min(id) as minId, max(id) as maxId from \"" +
                                                       tableName.Replace("\"", "\"\"") + "\"");

                        long maxId = DataConvert.ToInt64(result["maxId"]);
                        long minId = DataConvert.ToInt64(result["minId"]);

                        // Equivalent to skipping a table only when min and max both read as 0.
                        if (maxId != minId || (maxId == minId && maxId != 0))
                        {
                            // Tables that already have a pending range are left alone; the list is
                            // re-read per table, so ranges inserted earlier in this loop count
                            // too.
                            if (tableChanges.All(p => p.TcTableName != row["rdb$relation_name"].ToString().Trim()))
                            {
                                new TableChange
                                {
                                    // The range runs from the lowest id to the highest; Operation
                                    // 1 is the same code RepairSyncDatabase uses.
                                    TableId = minId,
                                    TableId2 = maxId,
                                    TcTableName = row["rdb$relation_name"].ToString().Trim(),
                                    Operation = 1,
                                    ComputerName = Dns.GetHostName(),
                                    RegisterDate = DateTime.Now,

                                }.Insert();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing table is skipped and the rest are still queued.
                        continue;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                AppRegistry.Instance.SyncDatabaseIdleProcessOn = oldStateIdleProcess;
            }
        }

        /// <summary>
        /// Resends each id logged with a positive ErrorId using a temporary TableChange with
        /// Operation 1; the log row is deleted when the send succeeds or the id has no data, and
        /// kept otherwise for a later repair.
        /// </summary>
        public static void RepairSyncDatabase()
        {
            var tableLogs = LogTableChange.SelectAll();
            tableLogs = tableLogs.Where(ltc => ltc.ErrorId > 0).ToList();
            if (tableLogs.Any())
            {
                var service = new SyncDatabaseServiceSoapClient();
                foreach (LogTableChange tableLog in tableLogs)
                {
                    TableChange tableChange = new TableChange();
                    tableChange.TcTableName = tableLog.LtcTableName;
                    tableChange.TableId = tableLog.ErrorId;
                    tableChange.Operation = 1;

                    RemoteDatabaseUpdaterModel model = tableChange.DecomposeData();
                    bool isUpdated = true;
                    if (model.DataPacket.Count > 0)
                    {
                        var tableData = StringUtil.GetXmlFromObject(model);
                        isUpdated = service.SyncDatabase(AppRegistry.Instance.LicenseID.ToString(), AppRegistry.Instance.DatabaseKey, tableData);
                    }
                    if (isUpdated)
                    {
                        tableLog.Delete();
                    }
                }
            }
        }
    }
}

/*
 * Maps rows of TABLE_CHANGE, each naming a table, a row ID in it, an operation code, a computer
 * name and two dates, and reads and writes them through the DataObject base. The static selectors
 * fetch change rows in ID order, split by whether TABLE_ID_2 is null, and helpers return raw
 * DataRows for the VW_TABLE_WITH_ID view, for ID gaps in a table or for one ACCOUNT row.
 * DecomposeData turns one change into a RemoteDatabaseUpdaterModel. It reads the named table's
 * column metadata from the Firebird system tables, marks indexed columns using GetIndexesByTable,
 * and then builds one UpdatePacketModel per column. For operation 2 those packets carry only the
 * ID; otherwise they carry the values read from the changed row.
 */
using Caldazo.Academy.Lib.RemoteDatabaseUpdater;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class TableChange : DataObject
    {   
        public TableChange() : base("TABLE_CHANGE", null)
        { }


        /// <summary>
        /// Fills the new instance with the row whose ID matches, through the base SelectInternal.
        /// </summary>
        public TableChange(long lngID)
            : this()
        {
            string sqlSelect = string.Format("SELECT * FROM TABLE_CHANGE WHERE id={0}", lngID);

            SelectInternal(sqlSelect);
        }

        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 takes no default here, unlike the DataConvert getters below.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(true)]
        public long TableId
        {
            get { return Convert.ToInt64(this["TABLE_ID"]); }
            set { this["TABLE_ID"] = value; }
        }

        [DataObjectField(true)]
        public long TableId2
        {
            // Returns -1 when the column holds no convertible value, as for a null TABLE_ID_2, the
            // condition the selectors below filter on.
            get { return DataConvert.ToInt64(this["TABLE_ID_2"], -1); }
            set { this["TABLE_ID_2"] = value; }
        }

        [DataObjectField(true)]
        public string TcTableName
        {
            get { return DataConvert.ToString(this["TABLE_NAME"], ""); }
            set { this["TABLE_NAME"] = value; }
        }

        [DataObjectField(true)]
        public string ComputerName
        {
            get { return DataConvert.ToString(this["COMPUTER_NAME"], ""); }
            set { this["COMPUTER_NAME"] = value; }
        }

        public DateTime RegisterDate
        {
            get { return DataConvert.ToDateTime(this["REGISTER_DATE"]); }
            set { this["REGISTER_DATE"] = value; }
        }

        public DateTime LastExecDate
        {
            get { return DataConvert.ToDateTime(this["LAST_EXEC_DATE"]); }
            set { this["LAST_EXEC_DATE"] = value; }
        }

        [DataObjectField(true)]
        public Int32 Operation
        {
            // Held as Int32 but read through DataConvert.ToInt16 with default 0, so a missing
            // value reads as operation 0.
            get { return DataConvert.ToInt16(this["OPERATION"], 0); }
            set { this["OPERATION"] = value; }
        }

        #region PROPRIEDADES SOMENTE DE LEITURA DA ENTIDADE
        #endregion

        public override DataObject CreateNew()
        {
            return new TableChange();
        }

        /// <summary>
        /// ID is both the only read-only field and the whole primary key.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        /// <summary>
        /// Reads the "id" value of the given row and returns the first ACCOUNT row with that id;
        /// when nothing matches, Rows[0] throws rather than returning null.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string lcSql = string.Format("SELECT * FROM ACCOUNT WHERE id={0}",
                                objOldDataRow["id"]);

            DataSet lobjDataSet = DataObjectRow.DataSource(lcSql);

            return lobjDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Returns every row of the VW_TABLE_WITH_ID view as a list, unfiltered.
        /// </summary>
        public static List<DataRow> GetTablesWithId()
        {
            var listRow = new List<DataRow>();
            var sqlSelect = "select * from VW_TABLE_WITH_ID";

            DataSet dsTables = DataObjectRow.DataSource(sqlSelect);

            listRow = dsTables.Tables[0].Rows.Cast<DataRow>().Select(row => row).ToList();

            return listRow;
        }
        /// <summary>
        /// Lists the runs of missing IDs in the named table, one row per run, ordered by where each
        /// run starts.
        /// </summary>
        public static List<DataRow> GetGapsByTable(string tableName)
        {
            var listRow = new List<DataRow>();

            // The name goes into the SQL text rather than a parameter. An empty name, or one that
            // is not a plain identifier (a letter or underscore, then letters, digits, underscores
            // or $), skips the query and returns an empty list.
            if (!string.IsNullOrEmpty(tableName) && Regex.IsMatch(tableName, @"^[A-Za-z_][A-Za-z0-9_$]*$"))
            {
                // Each id whose successor id+1 is absent starts a gap at id+1, which ends one
                // below the next larger id. For ids 1, 2 and 5 this gives (3, 4) and (6, null):
                // the highest id has no larger id, so MIN yields null.
                var sqlSelect = $@"SELECT(t1.id + 1) as gap_starts_at, 
                (SELECT MIN(t3.id) - 1 FROM {tableName} t3 WHERE t3.id > t1.id) as gap_ends_at
                FROM {tableName} t1
                WHERE NOT EXISTS(SELECT t2.id FROM {tableName} t2 WHERE t2.id = t1.id + 1) order by gap_starts_at";

                DataSet dsTables = DataObjectRow.DataSource(sqlSelect);

                listRow = dsTables.Tables[0].Rows.Cast<DataRow>().Select(row => row).ToList();
            }

            return listRow;
        }

        #region FIREBIRD

        /// <summary>
        /// Each static wrapper runs the base operation on the passed instance; Insert and Update
        /// cast the returned DataObject back to TableChange.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        static public TableChange Insert(TableChange t)
        {
            return (TableChange)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        static public TableChange Update(TableChange t)
        {
            return (TableChange)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        static public void Delete(TableChange t)
        {
            t.Delete();
        }
        #endregion

        /// <summary>
        /// Returns every change row in ascending ID order.
        /// </summary>
        static public List<TableChange> SelectAll()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT T.* FROM TABLE_CHANGE T ORDER BY T.ID ASC");

            List<TableChange> objList = (new TableChange().SelectInternal(new List<TableChange>(), sb.ToString())) as List<TableChange>;
            return objList;
        }
        /// <summary>
        /// Returns at most firstRegisters rows whose TABLE_ID_2 is null, lowest IDs first. FIRST is
        /// Firebird's row limit, and the count is concatenated into the SQL.
        /// </summary>
        static public List<TableChange> SelectFirstTableChanges(int firstRegisters)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT FIRST " + firstRegisters + " T.* FROM TABLE_CHANGE T WHERE TABLE_ID_2 IS NULL ORDER BY T.ID ASC");

            List<TableChange> objList = (new TableChange().SelectInternal(new List<TableChange>(), sb.ToString())) as List<TableChange>;
            return objList;
        }
        /// <summary>
        /// Returns, in ID order, only the rows whose TABLE_ID_2 is set, the complement of the set
        /// SelectFirstTableChanges draws from.
        /// </summary>
        static public List<TableChange> SelectAllDataForSync()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT T.* FROM TABLE_CHANGE T WHERE T.TABLE_ID_2 is not null ORDER BY T.ID ASC");

            List<TableChange> objList = (new TableChange().SelectInternal(new List<TableChange>(), sb.ToString())) as List<TableChange>;
            return objList;
        }

        /// <summary>
        /// Builds the update model for this change; with an empty TcTableName the model comes back
        /// without any of the properties set below.
        /// </summary>
        public RemoteDatabaseUpdaterModel DecomposeData()
        {
            RemoteDatabaseUpdaterModel upd = new RemoteDatabaseUpdaterModel();
            List<UpdatePacketModel> uppList = new List<UpdatePacketModel>();
            List<object> prms = new List<object>();

            if (!string.IsNullOrEmpty(TcTableName))
            {
                StringBuilder sbList = new StringBuilder();
                // Yields one row per column, ordered by column position, with Firebird's negative
                // scale flipped: precision 15 and scale -2 give PRECISION_TREATED 17,
                // SCALE_TREATED 2 and FIELD_TYPE DECIMAL(17,2). A VARYING column of length 40
                // gives VARCHAR(40), and NULLABLE is 'N' only when the null flag is 1.
                sbList.Append(@"SELECT DISTINCT RF.RDB$FIELD_NAME AS COLUMN_NAME, TY.RDB$TYPE_NAME, 
                FI.RDB$FIELD_SUB_TYPE, FI.RDB$SEGMENT_LENGTH, FI.RDB$FIELD_PRECISION,FI.RDB$FIELD_SCALE, 
                FI.RDB$FIELD_PRECISION + ((-1)*FI.RDB$FIELD_SCALE) as PRECISION_TREATED, ((-1)*FI.RDB$FIELD_SCALE) as SCALE_TREATED,
                CASE
                WHEN FI.RDB$FIELD_PRECISION > 0 THEN 'NUMERIC'
                WHEN TY.RDB$TYPE_NAME = 'LONG' THEN 'INTEGER'
                WHEN TY.RDB$TYPE_NAME = 'SHORT' THEN 'SMALLINT'
                WHEN TY.RDB$TYPE_NAME = 'INT64' THEN 'NUMERIC'
                WHEN TY.RDB$TYPE_NAME = 'VARYING' THEN 'VARCHAR'
                WHEN TY.RDB$TYPE_NAME = 'TEXT' THEN 'CHAR'
                WHEN TY.RDB$TYPE_NAME = 'BLOB' THEN 'BLOB SUB_TYPE'
                  ELSE TY.RDB$TYPE_NAME
                END AS FIELD_TYPE_DEFAULT,
                CASE
                WHEN (FI.RDB$FIELD_PRECISION > 0 AND FI.RDB$FIELD_SCALE < 0)
                THEN ('DECIMAL'||'('||(FI.RDB$FIELD_PRECISION + ((-1)*FI.RDB$FIELD_SCALE))||','||((-1)*FI.RDB$FIELD_SCALE)||')')
                WHEN (TY.RDB$TYPE_NAME = 'BLOB')
                THEN 'BLOB SUB_TYPE '|| FI.RDB$FIELD_SUB_TYPE || ' SEGMENT_LENGHT '|| FI.RDB$SEGMENT_LENGTH
                WHEN TY.RDB$TYPE_NAME = 'VARYING' THEN ('VARCHAR'||'('||FI.RDB$FIELD_LENGTH||')')
                  ELSE TY.RDB$TYPE_NAME
                END AS FIELD_TYPE,
                CASE
                WHEN FI.RDB$FIELD_TYPE IN(16, 8) THEN FI.RDB$FIELD_PRECISION
                  ELSE FI.RDB$FIELD_LENGTH
                END AS DATA_LENGTH, FI.RDB$FIELD_SCALE AS DATA_SCALE,
                CASE RF.RDB$NULL_FLAG WHEN 1 THEN 'N' ELSE 'Y' END AS NULLABLE
                FROM
                  RDB$RELATIONS TB, RDB$RELATION_FIELDS RF, RDB$FIELDS
                  FI, RDB$TYPES TY
                WHERE TB.RDB$RELATION_NAME = ?
                  AND TY.RDB$FIELD_NAME = 'RDB$FIELD_TYPE'
                  AND TB.RDB$RELATION_NAME = RF.RDB$RELATION_NAME
                  AND RF.RDB$FIELD_SOURCE = FI.RDB$FIELD_NAME
                  AND FI.RDB$FIELD_TYPE = TY.RDB$TYPE
                  ORDER BY RF.RDB$FIELD_POSITION");

                // The table name is the only parameter, bound to the RDB$RELATION_NAME
                // placeholder.
                prms.Add(TcTableName);
                upd.Operation = Operation;
                upd.TableName = TcTableName;
                // Stores the current culture's name, for example en-US, alongside the data.
                upd.Culture = CultureInfo.CurrentCulture.ToString();

                DataSet dsFields = DataObjectRow.DataSource(sbList.ToString(), prms.ToArray());
                // Index rows are fetched once here and searched per column when setting HasIndex.
                var indexes = GetIndexesByTable(TcTableName);
                if (ObjectExtensions.IsNotNull(Operation))
                {
                    //Caso sejá inserir. O data packet necessário será todos os campos.
                    if (Operation != 2)
                    {
                        // For any operation other than 2, the changed row is read back by TableId
                        // so each packet carries its current value.
                        sbList = new StringBuilder();
                        sbList.Append(@" SELECT ");
                        sbList.Append(@" *");
                        sbList.Append(@" FROM ");
                        sbList.Append(TcTableName);
                        sbList.Append(@" WHERE ID = ").Append(TableId);
                        // The table name is concatenated into the SQL text, and the row is chosen
                        // by ID equal to TableId.
                        DataObjectRow restRow = DataObjectRow.SelectSingle(sbList.ToString());

                        var listAux = dsFields.Tables[0].Rows.Cast<DataRow>().ToList();

                        foreach (var item in listAux)
                        {
                            // A column whose value fails the IsNotNull check gets no packet at
                            // all, rather than an empty one.
                            if (ObjectExtensions.IsNotNull(restRow[DataConvert.ToString(item["COLUMN_NAME"], "").Trim()]))
                            {
                                UpdatePacketModel upPackModel = new UpdatePacketModel();
                                upPackModel.FieldName = DataConvert.ToString(item["COLUMN_NAME"], "").Trim();
                                upPackModel.FieldType = DataConvert.ToString(item["FIELD_TYPE"], "").Trim();
                                // Names are trimmed because Firebird system tables pad them with
                                // spaces; the match ignores case.
                                upPackModel.HasIndex = indexes.Any(i => string.Equals(i["field_name"].ToString().Trim(), upPackModel.FieldName, StringComparison.CurrentCultureIgnoreCase));
                                upPackModel.Precision = DataConvert.ToString(item["PRECISION_TREATED"], "").Trim();
                                upPackModel.Scale = DataConvert.ToString(item["SCALE_TREATED"], "").Trim();
                                // Binary values travel as base64 text and dates as dd/MM/yyyy
                                // HH:mm:ss in the invariant culture, independent of the current
                                // culture; everything else goes through DataConvert.ToString.
                                if (restRow[DataConvert.ToString(item["COLUMN_NAME"], "").Trim()].GetType() == typeof(byte[]))
                                {
                                    upPackModel.FieldValue = Convert.ToBase64String(
                                        (byte[])restRow[DataConvert.ToString(item["COLUMN_NAME"], "").Trim()],
                                        0,
                                        ((byte[])restRow[DataConvert.ToString(item["COLUMN_NAME"], "").Trim()]).Length
                                    );
                                }
                                else if (restRow[DataConvert.ToString(item["COLUMN_NAME"], "").Trim()] is DateTime)
                                {
                                    upPackModel.FieldValue = ((DateTime)restRow[DataConvert.ToString(item["COLUMN_NAME"], "").Trim()]).ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    upPackModel.FieldValue = DataConvert.ToString(restRow[DataConvert.ToString(item["COLUMN_NAME"], "").Trim()], "");
                                }
                                upPackModel.FieldNullable = DataConvert.ToString(item["NULLABLE"], "").Trim();
                                // Runtime CLR type name of the value, for example System.Int64 or
                                // System.Byte[].
                                upPackModel.FieldRowType = restRow[DataConvert.ToString(item["COLUMN_NAME"], "").Trim()].GetType().ToString();
                                uppList.Add(upPackModel);
                            }
                        }
                    }
                    //Caso apagar apesar de o campo está como especificado ser necessário somente o ID do registro.
                    else
                    {
                        // Every column still gets a packet, but only the ID column carries TableId
                        // as its value and System.Int64 as its row type; all other columns have
                        // empty value and row type.
                        uppList.AddRange(
                            dsFields.Tables[0].Rows.Cast<DataRow>().Select(row => new UpdatePacketModel(
                                    DataConvert.ToString(row["COLUMN_NAME"], "").Trim(),
                                    DataConvert.ToString(row["FIELD_TYPE"], "").Trim(),
                                    DataConvert.ToString(row["COLUMN_NAME"], "").Trim() == "ID" ? TableId.ToString() : "",
                                    DataConvert.ToString(row["NULLABLE"], "").Trim(),
                                    DataConvert.ToString(row["COLUMN_NAME"], "").Trim() == "ID" ? TableId.GetType().ToString() : "",
                                    indexes.Any(i => string.Equals(i["field_name"].ToString().Trim(), DataConvert.ToString(row["COLUMN_NAME"], "").Trim(), StringComparison.CurrentCultureIgnoreCase))
                                )
                            )
                        );
                    }
                    upd.DataPacket = uppList;
                }
            }

            return upd;
        }
        /// <summary>
        /// Returns the field name and index name of each index segment on the table. The parameter
        /// is compared with the upper-cased relation name, so only an upper-case table name finds
        /// rows, and an empty name returns an empty list.
        /// </summary>
        private List<DataRow> GetIndexesByTable(string tableName)
        {
            var listRow = new List<DataRow>();
            var prms = new List<object>();

            if (!string.IsNullOrEmpty(tableName))
            {
                var sqlSelect = @"SELECT RDB$INDEX_SEGMENTS.RDB$FIELD_NAME AS field_name, RDB$INDICES.RDB$INDEX_NAME as idx_name
                FROM RDB$INDEX_SEGMENTS
                LEFT JOIN RDB$INDICES ON RDB$INDICES.RDB$INDEX_NAME = RDB$INDEX_SEGMENTS.RDB$INDEX_NAME
                LEFT JOIN RDB$RELATION_CONSTRAINTS ON RDB$RELATION_CONSTRAINTS.RDB$INDEX_NAME = RDB$INDEX_SEGMENTS.RDB$INDEX_NAME
                WHERE UPPER(RDB$INDICES.RDB$RELATION_NAME)= ?";

                prms.Add(tableName);
                DataSet dsFields = DataObjectRow.DataSource(sqlSelect, prms.ToArray());

                listRow = dsFields.Tables[0].Rows.Cast<DataRow>().ToList();
            }

            return listRow;
        }
    }
}

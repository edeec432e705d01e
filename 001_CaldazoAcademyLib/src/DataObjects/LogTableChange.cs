/*
 * Maps rows of LOG_TABLE_CHANGE, each holding a table name, an error id, a message and a short
 * operation result, onto the DataObject base, which stores values by column name behind the typed
 * properties. Static wrappers pass insert, update and delete to the base. Two selectors read
 * either all rows in ID order or one row by error id and table name.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class LogTableChange : DataObject
    {   
        public LogTableChange() : base("LOG_TABLE_CHANGE", null)
        { }


        /// <summary>
        /// Fills the new instance with the row whose ID matches, through the base SelectInternal.
        /// </summary>
        public LogTableChange(long lngID)
            : this()
        {
            string sqlSelect = string.Format("SELECT * FROM LOG_TABLE_CHANGE WHERE id={0}", lngID);

            SelectInternal(sqlSelect);
        }

        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 takes no default, unlike the other getters, which fall back to empty
            // text or 0 when the column holds no convertible value.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(true)]
        public string LtcTableName
        {
            get { return DataConvert.ToString(this["TABLE_NAME"], ""); }
            set { this["TABLE_NAME"] = value; }
        }

        [DataObjectField(true)]
        public long ErrorId
        {
            get { return DataConvert.ToInt64(this["ERROR_ID"], 0); }
            set { this["ERROR_ID"] = value; }
        }

        [DataObjectField(true)]
        public string Message
        {
            get { return DataConvert.ToString(this["MESSAGE"], ""); }
            set { this["MESSAGE"] = value; }
        }

        [DataObjectField(true)]
        public short OperationResult
        {
            get { return DataConvert.ToInt16(this["OPERATION_RESULT"], 0); }
            set { this["OPERATION_RESULT"] = value; }
        }

        #region PROPRIEDADES SOMENTE DE LEITURA DA ENTIDADE
        #endregion

        public override DataObject CreateNew()
        {
            return new LogTableChange();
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
        /// Each static wrapper runs the base operation on the passed instance; Insert and Update
        /// cast the returned DataObject back to LogTableChange.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        static public LogTableChange Insert(LogTableChange t)
        {
            return (LogTableChange)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        static public LogTableChange Update(LogTableChange t)
        {
            return (LogTableChange)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        static public void Delete(LogTableChange t)
        {
            t.Delete();
        }

        /// <summary>
        /// Returns every log row in ascending ID order as a typed list.
        /// </summary>
        static public List<LogTableChange> SelectAll()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM LOG_TABLE_CHANGE ORDER BY ID ASC");

            List<LogTableChange> objList = (new LogTableChange().SelectInternal(new List<LogTableChange>(), sb.ToString())) as List<LogTableChange>;
            return objList;
        }

        /// <summary>
        /// Finds a row by ERROR_ID, written into the SQL text, and TABLE_NAME, bound to the LIKE
        /// parameter, so wildcards such as % in tableName widen the match. A null name is sent as
        /// empty text, and the same new instance is returned whatever the query finds.
        /// </summary>
        static public LogTableChange GetByIdAndTable(long ErrorId, string tableName)
        {
            var item = new LogTableChange();

            var sqlSelect = new StringBuilder();
            sqlSelect.AppendFormat(@"SELECT LTC.* FROM LOG_TABLE_CHANGE LTC
                WHERE LTC.ERROR_ID={0}
                AND LTC.TABLE_NAME LIKE ?", ErrorId);

            item.SelectInternal(sqlSelect.ToString(), tableName ?? "");

            return item;
        }
    }
}

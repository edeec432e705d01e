/*
 * Maps the ACCOUNT table, with ID and NAME columns, onto a DataObject subclass. It carries the
 * same set of static helpers as AcademyInfo: a constructor that loads by id, grid and paging
 * queries built as SQL text, counts, and forwarders for Insert, Update and Delete. The static
 * helpers create a blank Account only to reach the instance query methods. Their results come back
 * as a DataSet, a DataRow, an int or a list cast with as.
 */
using System;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Contas
    /// </summary>
    [DataObject]
    public class Account : DataObject
    {
        /// <summary>
        /// Only binds the instance to the ACCOUNT table and loads no row.
        /// </summary>
        public Account()
            : base("ACCOUNT", null)
        {
        }

        public Account(long lngID)
            : this()
        {
            // The id is formatted into the SQL, so 3 gives "SELECT * FROM ACCOUNT WHERE id=3", and
            // the row is loaded into this instance.
            string strSQL = string.Format("SELECT * FROM ACCOUNT WHERE id={0}", lngID);
            this.SelectInternal(strSQL);
        }

        // Properties
        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 throws on DBNull and returns 0 for null, so reading Id on an
            // unloaded instance depends on what the base holds.
            get { return System.Convert.ToInt64(base["ID"]); }
            set { base["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Name
        {
            // DBNull reads as an empty string. Otherwise ToString is used instead of a cast, so a
            // non-string value still yields text.
            get { return ((base["NAME"] == System.DBNull.Value) ? "" : base["NAME"].ToString()); }
            set { base["NAME"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new Account();
        }

        /// <summary>
        /// Both ReadOnlyFields and PrimaryKeyFields name only ID, here in upper case, and a new
        /// array is built on each access.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder objSQL = new StringBuilder();

            string[] strFields = new string[] { "NAME" };

            objSQL.Append("SELECT acc.* ");
            objSQL.Append("FROM ");
            objSQL.Append("ACCOUNT acc ");
            // Filters the aliased table by the condition SuperLike builds over NAME and strFind
            // with OR logic.
            objSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(objSQL.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSQL = "SELECT * FROM ACCOUNT WHERE id=?";
            // Re-reads by the id taken from the old row. If no row matches, Rows[0] throws
            // IndexOutOfRangeException.
            DataSet objDS = DataObjectRow.DataSource(strSQL, objOldDataRow["id"]);
            return objDS.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            Account objAccount = new Account();

            object objResult = objAccount.InternalExecuteScalar("SELECT COUNT(ID) FROM ACCOUNT");
            return System.Convert.ToInt32(objResult);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            Account objAccount = new Account();

            StringBuilder objSQL = new StringBuilder();

            objSQL.Append("SELECT COUNT(ID) FROM ACCOUNT WHERE ");
            // Counts the rows matching the condition built for a single field with AND logic.
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            object objResult = objAccount.InternalExecuteScalar(objSQL.ToString());
            return System.Convert.ToInt32(objResult);
        }

        public static List<Account> SelectLimited(int offset, int limit)
        {
            Account objAccount = new Account();

            StringBuilder objSQL = new StringBuilder();
            objSQL.Append("SELECT ");
            // Limit and OffSet are placed between SELECT and the column list, ahead of "* FROM
            // ACCOUNT".
            objSQL.Append(SQLFormat.Limit(limit));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append("* FROM ACCOUNT");

            return objAccount.SelectInternal(new List<Account>(), objSQL.ToString()) as List<Account>;
        }

        public static List<Account> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            Account objAccount = new Account();

            StringBuilder objSQL = new StringBuilder();

            objSQL.Append("SELECT ");
            // A space goes before the Limit fragment, and the SuperLike condition with AND logic
            // follows WHERE.
            objSQL.Append(" ").Append(SQLFormat.Limit(limit));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append("* FROM ACCOUNT WHERE ");
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return objAccount.SelectInternal(new List<Account>(), objSQL.ToString()) as List<Account>;
        }

        /// <summary>
        /// Seleciona todos os Accounts
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Account> SelectAll()
        {
            Account objAccount = new Account();
            // Loads every ACCOUNT row. The as cast gives null if SelectInternal returns anything
            // other than a List<Account>.
            return objAccount.SelectInternal(new List<Account>(), "select * from ACCOUNT") as List<Account>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Account> SelectAll(long lngID)
        {
            Account objAccount = new Account();
            // The id is concatenated into the SQL, so the list holds every row with that id.
            return objAccount.SelectInternal(new List<Account>(), "select * from ACCOUNT where id=" + lngID) as List<Account>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Account Insert(Account t)
        {
            // Forwards to the base Insert and casts the result back to Account; Update and Delete
            // follow the same pattern.
            return (Account)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Account Update(Account t)
        {
            return (Account)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Account t)
        {
            t.Delete();
        }

        public static DataObjectRow Select(long lngAccountId)
        {
            StringBuilder objSQL = new StringBuilder();

            objSQL.Append("SELECT * FROM ACCOUNT acc WHERE acc.ID=?");

            DataObjectRow objResultRow = null;

            try
            {

                // The id is bound to the ? in acc.ID=? rather than written into the text, and
                // exceptions propagate to the caller through the catch block.
                objResultRow = DataObjectRow.SelectSingle(objSQL.ToString(), lngAccountId);
            }
            catch (System.Exception e)
            {
                throw e;
            }

            return objResultRow;
        }
    }
}

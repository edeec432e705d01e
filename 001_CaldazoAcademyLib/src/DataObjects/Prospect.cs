/*
 * Maps the PROSPECT table to a Prospect object with an Id and a Description, following the same
 * pattern as Examination but without a page-count cache. Static helpers build SQL text and run it
 * through a throwaway Prospect or through DataObjectRow to search, count, page and fetch single
 * rows. The attributed static Insert, Update and Delete wrappers forward to the inherited instance
 * methods for data-bound controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class Prospect : DataObject
    {
        public Prospect() : base("PROSPECT", null)
        {
        }

        /// <summary>
        /// Sets the table through the parameterless constructor, then loads the row whose ID equals
        /// lngID.
        /// </summary>
        public Prospect(long lngID) : this()
        {
            string strSql = string.Format("SELECT * FROM PROSPECT WHERE ID={0}", lngID);
            SelectInternal(strSql);
        }

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Description
        {
            get
            {
                // NULL reads as an empty string; other values go through ToString, so a non-string
                // column value is converted rather than cast.
                if (this["DESCRIPTION"] == DBNull.Value)
                {
                    return string.Empty;
                }
                return (this["DESCRIPTION"]).ToString();
            }
            set { this["DESCRIPTION"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new Prospect();
        }

        protected override string[] ReadOnlyFields => new[] {"ID"};

        protected override string[] PrimaryKeyFields => new[] {"ID"};

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            var sbSql = new StringBuilder();
            // The grid search covers DESCRIPTION only, and SuperLike joins its parts with AND.
            var searchFields = new[] {"DESCRIPTION"};
            sbSql.Append(" SELECT * ");
            sbSql.Append(" FROM ");
            sbSql.Append(" PROSPECT ");
            sbSql.Append(" WHERE ").Append(SQLFormat.SuperLike(searchFields, strFind, SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(sbSql.ToString());
        }

        /// <summary>
        /// Fetches the current row for the ID held in the passed row; Rows[0] throws
        /// IndexOutOfRangeException when no row has that ID.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSql = string.Format("SELECT * FROM PROSPECT WHERE ID={0}", objOldDataRow["ID"]);
            DataSet objDataSet = DataObjectRow.DataSource(strSql);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Counts all rows and converts the scalar from InternalExecuteScalar with Convert.ToInt32.
        /// </summary>
        public static int GetCount()
        {
            var doc = new Prospect();
            object oItem = doc.InternalExecuteScalar("SELECT COUNT(ID) FROM PROSPECT");
            return Convert.ToInt32(oItem);
        }

        /// <summary>
        /// Counts rows where strField matches strFindExpression, using the single-field SuperLike
        /// overload.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            var sbSql = new StringBuilder();
            sbSql.Append("SELECT COUNT(ID) FROM PROSPECT WHERE ");
            sbSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            var doc = new Prospect();
            object oItem = doc.InternalExecuteScalar(sbSql.ToString());
            return Convert.ToInt32(oItem);
        }

        /// <summary>
        /// The paging text from SQLFormat.Limit and then OffSet comes before the column list.
        /// </summary>
        public static List<Prospect> SelectLimited(int offset, int limit)
        {
            var sbSql = new StringBuilder();
            sbSql.Append("SELECT ");
            sbSql.Append(SQLFormat.Limit(limit));
            sbSql.Append(SQLFormat.OffSet(offset));
            sbSql.Append("* FROM PROSPECT");
            var doc = new Prospect();

            return doc.SelectInternal(new List<Prospect>(), sbSql.ToString()) as List<Prospect>;
        }

        /// <summary>
        /// Works like SelectLimited, with a SuperLike filter on strField added after FROM.
        /// </summary>
        public static List<Prospect> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            var sbSql = new StringBuilder();
            sbSql.Append("SELECT ");
            sbSql.Append(" ").Append(SQLFormat.Limit(limit));
            sbSql.Append(SQLFormat.OffSet(offset));
            sbSql.Append("* FROM PROSPECT WHERE ");
            sbSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            var doc = new Prospect();

            return doc.SelectInternal(new List<Prospect>(), sbSql.ToString()) as List<Prospect>;
        }

        /// <summary>
        /// These wrappers forward to the inherited DataObject instance methods and cast the
        /// returned DataObject back to Prospect.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Prospect Insert(Prospect a)
        {
            return (Prospect) a.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Prospect Update(Prospect a)
        {
            return (Prospect) a.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Prospect a)
        {
            a.Delete();
        }

        /// <summary>
        /// Returns the PROSPECT row whose ID equals lngActivityId as a DataObjectRow; exceptions
        /// from SelectSingle reach the caller.
        /// </summary>
        public static DataObjectRow Select(long lngActivityId)
        {
            var sbSql = new StringBuilder();
            sbSql.Append(" SELECT ");
            sbSql.Append(" * ");
            sbSql.Append(" FROM ");
            sbSql.Append(" PROSPECT ");
            sbSql.Append(" WHERE ID = ").Append(lngActivityId);
            DataObjectRow doc = null;
            try
            {
                doc = DataObjectRow.SelectSingle(sbSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return doc;
        }
    }
}

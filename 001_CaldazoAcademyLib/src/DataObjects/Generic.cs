using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.DataObjects
{
    
    /// <summary>
    /// A class which represents the Generic table.
    /// </summary>
    [DataObject]
    public class Generic : DataObject
    {
        public Generic()
            : base("Generic", null)
        {
        }

        /// <summary>
        ///This constructor compares field ID to Long value and returns a value in case it is found.
        /// </summary>
        public Generic(long lngID)
            : this()
        {
            // A long formats as plain digits, so the id needs no quoting. This constructor uses
            // the parameterless one and then loads the row into this instance.
            string s = String.Format("SELECT * FROM Generic WHERE id={0}", lngID);
            SelectInternal(s);
        }

        /// <summary>
        /// ID field length=8
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Convert.ToInt64 accepts whichever numeric type the provider returns for ID, but
                // it throws InvalidCastException if the column is DBNull.
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }
	
	/// <summary>
	/// Name field length=100
	/// </summary>
	[DataObjectField(true)]
	public string Name
	{
		get
		{
		        // A NULL name comes back as an empty string, so callers cannot tell NULL from an
		        // empty name.
		        if (this["NAME"] == DBNull.Value)
		            return "";
			return (string)this["NAME"];
		}
		set
		{
			this["NAME"] = value;
		}
	}

        public override DataObject CreateNew()
        {
            // Returns an unloaded instance through the parameterless constructor, so no query runs
            // here.
            return new Generic();
        }

        /// <summary>
        /// Both this array and the primary key array are rebuilt on every read.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// id is the only key column, so an object must have its id set before Update or Delete can
        /// target a row.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// Gets a dataset with all lines matching the LIKE find expression is supplied.
        /// </summary>
        /// <param name="strFind">A find expression</param>
        /// <returns>DataSet.</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder stb = new StringBuilder();
            string[] fields = {"NAME"};
            stb.Append(" SELECT * ");
            stb.Append(" FROM ");
            stb.Append(" Generic ");
            // Every field in the array is matched against strFind and the matches are joined with
            // AND. With only NAME listed, this filters on the name alone.
            stb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(stb.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
                string sql = String.Format("SELECT * FROM Generic WHERE id={0}", objOldDataRow["id"]);
                var objNewDataRowCollection = DataObjectRow.DataSource(sql);
                // Rows[0] throws IndexOutOfRangeException when no row has this id, for instance if
                // it was deleted after the old row was read.
                return objNewDataRowCollection.Tables[0].Rows[0];
        }

        /// <summary>
        /// Gets the count of all lines.
        /// </summary>
        /// <returns></returns>
       public static int GetCount()
        {
            var obj = (new Generic()).InternalExecuteScalar("SELECT COUNT(ID) FROM Generic");
            // COUNT(ID) skips rows whose ID is NULL, and an empty table gives 0. Convert.ToInt32
            // throws OverflowException above Int32.MaxValue.
            return Convert.ToInt32(obj);
        }
		
		/// <summary>
        /// Gets the count of all lines matching the find expression based on a single database table field which may match the find expression.
        /// </summary>
        /// <param name="strField">A database table field name</param>
        /// <param name="strFindExpression">A search expression</param>
        /// <returns>Lines count</returns>
       public static int GetCount(string strField, string strFindExpression)
        {
            var stb = new StringBuilder();
            stb.Append("SELECT COUNT(ID) FROM Generic WHERE ");
            stb.Append(SQLFormat.SuperLike(strField, strFindExpression));
            var obj = (new Generic()).InternalExecuteScalar(stb.ToString());
            return Convert.ToInt32(obj);
        }
	

        /// <summary>
        /// Querys the specified database using the limit and offset parameters. The limit parameter sets a limit on the maximum number of lines retrieved and the offset parameter sets the initial line offset of the whole result set.
        /// </summary>
        /// <param name="offset">The database result set line offset</param>
        /// <param name="limit">The maximum number of lines to be retrieved</param>
        /// <returns>List of Generic.</returns>
        public static List<Generic> SelectLimited(int offset, int limit)
        {
            var stb = new StringBuilder();
            stb.Append("SELECT ");
            // The limit and offset fragments sit between SELECT and the column list, limit first.
            // There is no ORDER BY, so which rows a given offset yields is up to the database.
            stb.Append(SQLFormat.Limit(limit));
            stb.Append(SQLFormat.OffSet(offset));
            stb.Append("* FROM Generic");
            // The as cast gives null rather than throwing if the result is not a List<Generic>.
            return new Generic().SelectInternal(new List<Generic>(),stb.ToString()) as List<Generic>;
        }

        /// <summary>
        /// Gets all the lines found after performing a query on a specific table field.
        /// </summary>
        /// <param name="strField">Table field name</param>
        /// <param name="strFindExpression">Searched expression</param>
        /// <param name="offset">Line offset for the searched data</param>
        /// <param name="limit">Maximum number of lines to get</param>
        /// <returns></returns>
        public static List<Generic> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            var stb = new StringBuilder();
            stb.Append("SELECT ");
            // Same paging shape as SelectLimited, with the LIKE filter appended after the WHERE.
            stb.Append(" ").Append(SQLFormat.Limit(limit));
            stb.Append(SQLFormat.OffSet(offset));
            stb.Append("* FROM Generic WHERE ");
            stb.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new Generic().SelectInternal(new List<Generic>(), stb.ToString()) as List<Generic>;
        }

        /// <summary>
        /// Selects the table rows returning them into a List.
        /// </summary>
        /// <returns>List of DataObject</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Generic> SelectAll()
        {
            return new Generic().SelectInternal(new List<Generic>(), "select * from Generic") as List<Generic>;
        }

        /// <summary>
        /// Selects the table rows returning them into a List.
        /// </summary>
        /// <returns>List of DataObject</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Generic> SelectAll(long lngID)
        {
            // Despite the name, this returns at most the rows whose id equals lngID, and an empty
            // list when none match.
            return new Generic().SelectInternal(new List<Generic>(), "select * from Generic where id=" + lngID) as List<Generic>;
        }



        /// <summary>
        /// Saves the object t to database.
        /// </summary>
        /// <param name="t">Object to save to database.</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Generic Insert(Generic t)
        {
            return (Generic)t.Insert();
        }

        /// <summary>
        /// Updates the database with a new version of the specified object t.
        /// </summary>
        /// <param name="t">A record to be updated.</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Generic Update(Generic t)
        {
            return (Generic)t.Update();
        }

        /// <summary>
        /// Deletes from the database the row that matches the provided object t.
        /// 
        /// This object must have defined values for all the fields which match the table's primary key.
        /// </summary>
        /// <param name="t">Object to be deleted from database.</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Generic t)
        {
            t.Delete();
        }

        /// <summary>
        /// Selects the Generic row by id.
        /// </summary>
        /// <returns></returns>
        public static DataObjectRow Select(long lngAccordId)
        {
            StringBuilder sqlConsulta = new StringBuilder();

            sqlConsulta.Append(" SELECT ");
            sqlConsulta.Append(" *");
            sqlConsulta.Append(" FROM");
            sqlConsulta.Append(" Generic");
            sqlConsulta.Append(" WHERE id = ").Append(lngAccordId);
            try
            {
                var registro = DataObjectRow.SelectSingle(sqlConsulta.ToString());
                return registro;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

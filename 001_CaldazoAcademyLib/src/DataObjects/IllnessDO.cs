/*
 * Maps rows of the ILLNESS table, each holding an id and a question text, onto typed properties
 * read and written through the base class indexer. Besides the constructor that loads one row by
 * id, static methods build SQL text for grid searches, counts, paged lists and single-row lookups.
 * They then pass that text to DataObjectRow, InternalExecuteScalar, SelectInternal or
 * DataObjectUtils. Field names supplied by callers go through CheckField before they are put into
 * a query, and ids are written into the text as numbers.
 */
using System;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
	/// <summary>
	/// Summary description for Illness
	/// </summary>
	[DataObject()]
	public partial class Illness : DataObject
	{
		public Illness()
			: base("ILLNESS",null)
		{
		}


        /// <summary>
        /// Chains to the parameterless constructor first so the table name is set, then loads the
        /// matching row into this instance. For lngID 7 the query is SELECT * FROM illness WHERE
        /// id=7.
        /// </summary>
        public Illness(long lngID)
            : this()
        {
            string strSql = String.Format("SELECT * FROM illness WHERE id={0}",lngID);
            SelectInternal(strSql);
        }

		#region Properties
		///<summary>
		///Gets Primary Key 
		///</summary>
		[DataObjectField(true)]
		public long Id
        {
            get
            {
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"]=value;
            }

        }
        ///<summary>
        ///Gets Doença/Lesão 
        ///</summary>
        [DataObjectField(false)]
        public String Question
        {
            get
            {
                // DBNull is mapped to an empty string so callers get text. Any other non-string
                // value makes the cast throw.
                if (this["QUESTION"] == DBNull.Value)
                    return "";
                return (String)this["QUESTION"];
            }
            set
            {
                this["QUESTION"] = value;
            }

        }
		#endregion
        
        #region Inherited methods from base class

		protected override string[] ReadOnlyFields
        {
			get {  return new string[]{"id"}; }
		}

        #region " PrimaryKeyFields Accessor"
        protected override string[] PrimaryKeyFields
		{
			get { return new string[] { "id"}; }
		}

		#endregion


        public override DataObject CreateNew()
		{
			return new Illness();
		}

        #endregion
        #region Auto generated select methods

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{

            StringBuilder sql = new StringBuilder();

            // Only QUESTION is searched, so strFind is never matched against ID.
            string[] LikeFields = {"QUESTION"};
            
            sql.Append(" SELECT * ");
			sql.Append(" FROM ");
			sql.Append(" Illness ");
			sql.Append(" WHERE ").Append(
				SQLFormat.SuperLike(LikeFields, strFind, 
				SQLFormat.EnumSQLLogic.AND, 
				SQLFormat.EnumSQLLogic.AND));

			return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(sql.ToString());
		}


        public static DataRow SelectRow(DataRow objOldDataRow )
        {
                    
            // Re-reads the row using the id of the row passed in. Rows[0] throws
            // IndexOutOfRangeException if no row has that id.
            string sql = string.Format("SELECT * FROM Illness WHERE id={0}", objOldDataRow["id"]);
                
            DataSet tempDataSet = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(sql);
            return tempDataSet.Tables[0].Rows[0];
        }




		public static int GetCount()
		{
			Illness DataObject = new Illness();
			// COUNT(ID) counts rows whose ID is not null, and Convert.ToInt32 turns the returned
			// scalar into the int result.
			object count = DataObject.InternalExecuteScalar("SELECT COUNT(ID) FROM Illness");
			return Convert.ToInt32(count);
		}
		public static int GetCount(string strField, string strFindExpression)
		{
			StringBuilder sql = new StringBuilder();
			sql.Append("SELECT COUNT(ID) FROM Illness WHERE ");
			// The field name is checked against the known columns before it is placed in the SQL.
			// This SuperLike call passes a single logic argument, unlike the grid search.
			sql.Append(SQLFormat.SuperLike(CheckField(strField), strFindExpression, SQLFormat.EnumSQLLogic.AND));

			Illness DataObject = new Illness();
			object count = DataObject.InternalExecuteScalar(sql.ToString());
			return Convert.ToInt32(count);
		}

        public static System.Collections.Generic.List<Illness> SelectLimited(int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();

            // The limit and offset fragments come right after SELECT and before the star, in that
            // order. For offset 20 and limit 10 the text is SELECT, then SQLFormat.Limit(10), then
            // SQLFormat.OffSet(20), then * FROM Illness.
            sql.Append("SELECT ")
                .Append(SQLFormat.Limit(limit))
                .Append(SQLFormat.OffSet(offset))
                .Append("* FROM Illness");

            return new Illness().SelectInternal(new System.Collections.Generic.List<Illness>(), sql.ToString()) as System.Collections.Generic.List<Illness>;
        }

        public static System.Collections.Generic.List<Illness> SelectWhere(
            string strField, string strFindExpression, int offset, int limit
            )
        {
            StringBuilder sql = new StringBuilder();

            // Same layout as SelectLimited, with an extra space before the limit fragment and a
            // checked field condition appended after WHERE.
            sql.Append("SELECT ")
                .Append(" ").Append(SQLFormat.Limit(limit))
                .Append(SQLFormat.OffSet(offset))
                .Append("* FROM Illness WHERE ")
                .Append(SQLFormat.SuperLike(CheckField(strField), strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return new Illness().SelectInternal(new System.Collections.Generic.List<Illness>(), sql.ToString()) as System.Collections.Generic.List<Illness>;
        }

        /// <summary>
        /// Accepts ID or QUESTION in any case after trimming, and returns the trimmed name with its
        /// original casing, so " question " gives "question". A null or any other name throws
        /// ArgumentException for strField.
        /// </summary>
        private static string CheckField(string strField)
        {
            string[] fields = { "ID", "QUESTION" };
            if (strField == null || !fields.Contains(strField.Trim(), StringComparer.OrdinalIgnoreCase))
                throw new ArgumentException("Unknown field: " + strField, "strField");
            return strField.Trim();
        }
		#endregion
		#region Auto generated data methods



		[DataObjectMethod(DataObjectMethodType.Insert)]
        public static Illness Insert(Illness i)
		{
            return i.Insert() as Illness;
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
        public static Illness Update(Illness i)
		{
            return i.Update() as Illness;
		}

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Illness i)
		{
			i.Delete();
		}
		#endregion

        #region more methods

        public static DataObjectRow Select(long lngIllnessId) 
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append(" * ");
            sql.Append(" FROM ");
            sql.Append(" Illness ");
            // The id is appended as a number, so for an id of 5 the condition reads WHERE id = 5.
            sql.Append(" WHERE id = ").Append(lngIllnessId);
            DataObjectRow ret = null;
            try
            {
                ret = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.SelectSingle(sql.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            return ret;
        }
        #endregion






        public static Illness[] SelectAll()
        {


            // Unlike the other selects, this one goes through DataObjectUtils.Select and returns
            // an array rather than a list.
            var noJogo = DataObjectUtils.Select<Illness>("SELECT * FROM ILLNESS");
            return noJogo.ToArray();
        }
    }







    
}

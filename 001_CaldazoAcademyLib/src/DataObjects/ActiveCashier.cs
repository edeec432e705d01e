/*
 * Maps rows of the ACTIVE_CASHIER table to objects whose properties read and write columns through
 * the base class indexer, keyed by column name. Instances are filled by the id constructor or by
 * static helpers that pass parameterised SQL to SelectInternal and get back typed lists. Other
 * helpers return a raw DataSet, DataRow or DataObjectRow, or only the SQL text. FromEmployee and
 * OpenedFor select only rows whose FINAL_DATE is null. Writes go through the base Insert, Update
 * and Delete.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public class ActiveCashier : DataObject
	{
		#region Constructors & Destructors
		
		public ActiveCashier() : base("ACTIVE_CASHIER")
		{				
		}
		
		
		/// <summary>
		/// The transaction is assigned before SelectInternal runs, so it is already set when the
		/// row with this ID is loaded through the ? placeholder.
		/// </summary>
		public ActiveCashier(long lngId, IDbTransaction transaction = null) : base("ACTIVE_CASHIER")
		{
			this.Transaction = transaction;
			this.SelectInternal("SELECT * FROM ACTIVE_CASHIER WHERE ID = ?", lngId);
		}

		#endregion			

		#region Properties
 		[DataObjectField(true)]
		public long Id { 
			// Unlike the date and amount getters, this getter does no DBNull check, so
			// Convert.ToInt64 throws if the column holds DBNull.
			get{ return Convert.ToInt64(this["ID"]); }	
			set{ this["ID"] = value; }	
		}
		[DataObjectField(false)]
		public long EmployeeId { 
			get{ return Convert.ToInt64(this["EMPLOYEE_ID"]); }	
			set{ this["EMPLOYEE_ID"] = value; }	
		}
		[DataObjectField(false)]
		public long CashierId { 
			get{ return Convert.ToInt64(this["CASHIER_ID"]); }	
			set{ this["CASHIER_ID"] = value; }	
		}
		[DataObjectField(false)]
		public DateTime InitialDate { 
			// A null INITIAL_DATE reads back as DateTime.MinValue, so callers must test for
			// MinValue rather than null.
			get {
                    if (this["INITIAL_DATE"] == DBNull.Value)
					{
						return DateTime.MinValue;
					}
					else {
                    		return Convert.ToDateTime(this["INITIAL_DATE"]);
					}
                		}	
			set{ this["INITIAL_DATE"] = value; }	
		}
		[DataObjectField(false)]
		public DateTime FinalDate { 
			// A null FINAL_DATE also reads as DateTime.MinValue. Rows found by FromEmployee and
			// OpenedFor always come back with this value.
			get {
                    if (this["FINAL_DATE"] == DBNull.Value)
					{
						return DateTime.MinValue;
					}
					else {
                    		return Convert.ToDateTime(this["FINAL_DATE"]);
					}
                		}	
			set{ this["FINAL_DATE"] = value; }	
		}
		[DataObjectField(false)]
		public double InitialAmount { 
			// A null amount reads as 0, so a missing amount cannot be told apart from a stored
			// zero.
			get{
                    if (this["INITIAL_AMOUNT"] == DBNull.Value)
					{
						return 0;
					}
					else {
                    		return Convert.ToDouble(this["INITIAL_AMOUNT"]); 
					}
                }	
			set{ this["INITIAL_AMOUNT"] = value; }	
		}
		[DataObjectField(false)]
		public double FinalAmount { 
			get{
                    if (this["FINAL_AMOUNT"] == DBNull.Value)
					{
						return 0;
					}
					else {
                     	return Convert.ToDouble(this["FINAL_AMOUNT"]); 
					}
			}	
			set{ this["FINAL_AMOUNT"] = value; }	
		}

		#endregion

		#region Implementação

		override public DataObject CreateNew() {
			return new ActiveCashier();
		}

		/// <summary>
		/// ID is both the only read-only field and the only primary key field.
		/// </summary>
		protected override string[] ReadOnlyFields
		{
			get
			{	
				return new string[]{"ID"};
			}
		}		
		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new string[]{"ID"};
			}
		}
		
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(string strFind)
		{
			StringBuilder sbl = new StringBuilder();

            // Only the ID column is searched, so the search text is compared against ID values
            // alone.
            string[] fields = new string[] { "ID" };

			sbl.Append("SELECT * ");
			sbl.Append("FROM ");
			sbl.Append("ACTIVE_CASHIER ");
            // SuperLike builds the whole WHERE condition from the field list and the search text,
            // with the two logic arguments given as AND and then OR.
            sbl.Append("WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

			return DataObjectRow.DataSource(sbl.ToString());
		}
		
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<ActiveCashier> SelectAll()
		{
			List<ActiveCashier> rv = new List<ActiveCashier>();
			// Every column is selected, so each returned object holds the full row.
			return new ActiveCashier().SelectInternal(rv, "SELECT * FROM ACTIVE_CASHIER") as List<ActiveCashier>;
		}
		
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static ActiveCashier Insert( ActiveCashier e )
		{		
			return (ActiveCashier)e.Insert();
		}
		
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static ActiveCashier Update( ActiveCashier e )
		{		
			return (ActiveCashier)e.Update();
		}
		
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete( ActiveCashier e )
		{	
			e.Delete();
		}
		
		/// <summary>
		/// Returns the untyped DataObjectRow rather than an ActiveCashier. Any exception from
		/// SelectSingle reaches the caller.
		/// </summary>
		public static DataObjectRow Select( long lngActiveCashierId)
		{
			StringBuilder sql = new StringBuilder();

			sql.Append("SELECT * FROM ACTIVE_CASHIER WHERE ID=?");

			DataObjectRow d = null;
			try
			{
				d = DataObjectRow.SelectSingle(sql.ToString(), lngActiveCashierId);
			}
			catch(Exception f)
			{
				throw f;
			}
			
			return d;
		}
		
		#endregion
	
		
		/// <summary>
		/// Returns the first row for the employee whose FINAL_DATE is null, or null when there is
		/// none. The query has no ORDER BY, so when several rows match, the database decides which
		/// one comes first.
		/// </summary>
		public static ActiveCashier FromEmployee( long lngEmployeeId)
		{
			StringBuilder sql = new StringBuilder();

			sql.Append("SELECT * FROM ACTIVE_CASHIER ac WHERE ac.EMPLOYEE_ID=? AND ac.FINAL_DATE IS NULL");

            List<ActiveCashier> ac = new ActiveCashier().SelectInternal(new List<ActiveCashier>(), sql.ToString(), lngEmployeeId) as List<ActiveCashier>;

			if( ac.Count == 0 ) {
				return null;
			}
			
			return ac[0];
			
		}
		
		/// <summary>
		/// True when any row references the cashier, whether its FINAL_DATE is set or not.
		/// OpenedFor below counts only rows with a null FINAL_DATE.
		/// </summary>
		public static bool ExistsFor( long lngCashierId)
		{
			StringBuilder sql = new StringBuilder();

			sql.Append("SELECT * FROM ACTIVE_CASHIER ac WHERE ac.CASHIER_ID=?");

            List<ActiveCashier> ac = new ActiveCashier().SelectInternal(new List<ActiveCashier>(), sql.ToString(), lngCashierId) as List<ActiveCashier>;

			if( ac.Count == 0 ) {
				return false;
			}
			
			return true;
		}

        public static bool OpenedFor(long lngCashierId)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT * FROM ACTIVE_CASHIER ac WHERE ac.CASHIER_ID=? AND ac.FINAL_DATE IS NULL");

            List<ActiveCashier> ac = new ActiveCashier().SelectInternal(new List<ActiveCashier>(), sql.ToString(), lngCashierId) as List<ActiveCashier>;

            if (ac.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rows[0] throws IndexOutOfRangeException when no row has this id, rather than returning
        /// null.
        /// </summary>
        public static DataRow GetDataRow(long lngActiveCashierId)
        {

            String sql = String.Format("SELECT * FROM ACTIVE_CASHIER WHERE id=?");

            DataSet ds = DataObjectRow.DataSource(sql, lngActiveCashierId);

            return ds.Tables[0].Rows[0];
        }

		
		/// <summary>
		/// Month and year are compared against parts of INITIAL_DATE. For example, month 3 matches
		/// every row whose INITIAL_DATE falls in March of the given year, for that employee only.
		/// </summary>
		public static List<ActiveCashier> SelectByPeriod( long lngEmployeeId, int month, int year )
		{
			string strSql = @"SELECT * 
                              FROM ACTIVE_CASHIER 
                              WHERE  EMPLOYEE_ID=? 
                                     AND EXTRACT( MONTH FROM INITIAL_DATE)=? 
                                     AND EXTRACT(YEAR FROM INITIAL_DATE)=?";
			
			return new ActiveCashier().SelectInternal(new List<ActiveCashier>(), strSql, lngEmployeeId, month, year ) as List<ActiveCashier>;
			
		}
		
		/// <summary>
		/// Runs no query and only returns SQL text with one ? for the employee id, which the caller
		/// must bind. DESCRIPTION joins the cashier description with day/month/year and hour:
		/// minute of INITIAL_DATE. EXTRACT gives unpadded numbers, so the 5th of March at 9:07
		/// shows as 5/3/…  9: 7. Rows come back oldest first.
		/// </summary>
		public static string MountSelectEmployeeCashiers()
		{
			string strSql = @"SELECT AC.ID,C.description  || ' ' ||
                                EXTRACT(DAY FROM AC.INITIAL_DATE )  ||  '/' || EXTRACT(MONTH FROM AC.INITIAL_DATE ) ||'/' || EXTRACT(YEAR FROM AC.INITIAL_DATE )|| '  ' || EXTRACT(HOUR FROM AC.INITIAL_DATE ) || ': ' || EXTRACT(MINUTE FROM AC.INITIAL_DATE )
                                AS DESCRIPTION
                                FROM ACTIVE_CASHIER AC INNER JOIN CASHIER C ON
                               (C.ID = AC.CASHIER_ID)    
                      WHERE  AC.EMPLOYEE_ID=?
                            ORDER BY AC.INITIAL_DATE      ";			
			return strSql;	
		}
		
		public static List<ActiveCashier> GetByEmployee(long EmployeeId)
		{
			return new ActiveCashier().SelectInternal(new List<ActiveCashier>(), "SELECT * FROM ACTIVE_CASHIER WHERE ACTIVE_CASHIER.EMPLOYEE_ID = ?", EmployeeId) as List<ActiveCashier>;
		}

        /// <summary>
        /// SQLFormat.Limit(1) is placed straight after SELECT and before the *. Because rows are
        /// ordered by id descending, the single row kept is the one with the highest ID.
        /// </summary>
        public static List<ActiveCashier> GetLastByEmployee(long EmployeeId)
        {
            String strSql = "SELECT " + SQLFormat.Limit(1) + "* FROM ACTIVE_CASHIER WHERE ACTIVE_CASHIER.EMPLOYEE_ID = ? order by id desc";
            return SelectInternalList<ActiveCashier>(null, strSql, EmployeeId);
        }

        /// <summary>
        /// Reads from the VW_EMPLOYEE_CASHIER view instead of the table, matched on the view's ID
        /// column, and returns the DataSet as it is.
        /// </summary>
        public static DataSet GetFromVwActiveCashier(long Id)
        {

            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT * ");
            sql.Append("FROM ");
            sql.Append("VW_EMPLOYEE_CASHIER VW ");
            sql.Append("WHERE VW.ID = ?");

            return DataObjectRow.DataSource(sql.ToString(), Id);

        }

        /// <summary>
        /// Unlike the other column properties, this one has no DataObjectField attribute and
        /// converts through DataConvert instead of Convert.
        /// </summary>
        public long MultipleCashierId
        {
            get { return DataConvert.ToInt64(this["MULTIPLE_CASHIER_ID"]);}
			set { this["MULTIPLE_CASHIER_ID"] = value; }	
		}

        public static List<ActiveCashier> GetByMultipleCashier(long multipleCashierId, DateTime dateTime)
        {
            // Parameters are gathered in a list and passed as an array. It holds one entry,
            // matching the single ? in the SQL.
            List<object> paramList = new List<object>();
            String sql = @"SELECT ac.*
                            FROM ACTIVE_CASHIER ac 
                                where  ac.MULTIPLE_CASHIER_ID=? 
                                     
                            ";
            paramList.Add(multipleCashierId);
            return new ActiveCashier().SelectInternal(new List<ActiveCashier>(), sql, paramList.ToArray()) as List<ActiveCashier>;
        }


	}
}

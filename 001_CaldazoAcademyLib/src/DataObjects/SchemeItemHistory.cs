/*
 * Maps one SCHEME_ITEM_HISTORY row onto typed properties: an entry on a scheme with its date,
 * optional employee, title, description and pupil status. The getters turn DBNull into sentinel
 * values. Besides the load-by-id constructor, the static members insert rows and run three reads.
 * SelectByScheme lists a scheme's history for display with the employee's name.
 * SelectByPupilAndScheme lists a pupil's items in a scheme with a computed discount. GetLastPayed
 * reads a payment value inside a caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public class SchemeItemHistory : DataObject
	{
		#region Constructors

		public SchemeItemHistory() : base("SCHEME_ITEM_HISTORY", null) { }

		//-------------------------------------------
		/// <summary>
		/// create the object and fill with row information
		/// </summary>
		public SchemeItemHistory(long lngId) : this()
		{
			string strSQL = String.Format("SELECT * FROM SCHEME_ITEM_HISTORY WHERE ID={0}", lngId);
			this.SelectInternal(strSQL);
		}
		#endregion

		#region Public Properties

		[DataObjectField(true)]
		public long Id
		{
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		//-------------------------------------------
		[DataObjectField(false)]
		public long EmployeeId
		{
			// Returns 0 for DBNull, and the setter writes back whatever it gets, so assigning the
			// read value back stores 0 rather than DBNull.
			get { return this["employee_ID"] == DBNull.Value ? 0 : Convert.ToInt64(this["employee_ID"]); }
			set { this["employee_ID"] = value; }
		}
		//-------------------------------------------
		[DataObjectField(false)]
		public long SchemeId
		{
			get { return Convert.ToInt64(this["SCHEME_ID"]); }
			set { this["SCHEME_ID"] = value; }
		}
		//-------------------------------------------
		[DataObjectField(false)]
		public string Description
		{
			get { return this["DESCRIPTION"] == DBNull.Value ? string.Empty : this["DESCRIPTION"].ToString(); }
			set { this["DESCRIPTION"] = value; }
		}

        //-------------------------------------------
        [DataObjectField(false)]
        public string Title
        {
            get { return this["title"] == DBNull.Value ? string.Empty : this["title"].ToString(); }
            set { this["title"] = value; }
        }
		//-------------------------------------------
		[DataObjectField(false)]
		public DateTime StatusDate
		{
			get
			{
				// DateTime.MinValue stands for a missing date; callers compare against it before
				// using the value as a real date.
				return this["STATUS_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["STATUS_DATE"]);
			}
			set
			{
				this["STATUS_DATE"] = value;
			}
		}
		//-------------------------------------------
		[DataObjectField(false)]
		public int PupilStatus
		{
			get
			{
				// -1 stands for a missing status, so it must not be treated as a status code.
				return this["PUPIL_STATUS"] != DBNull.Value ? Convert.ToInt32(this["PUPIL_STATUS"]) : -1;
			}
			set
			{
				this["PUPIL_STATUS"] = value;
			}

		}
		#endregion

		#region Internal Methods

		//-------------------------------------------
		public override DataObject CreateNew()
		{
			return new SchemeItemHistory();
		}

		//-------------------------------------------
		protected override string[] ReadOnlyFields
		{
			get
			{
				return new string[] { "id" };
			}
		}
		//-------------------------------------------
		protected override string[] PrimaryKeyFields
		{
			get
			{
				return new string[] { "id" };
			}
		}

		//-------------------------------------------
		#endregion

		#region public static methods

		//-------------------------------------------
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<SchemeItemHistory> SelectAll()
		{
			return new SchemeItemHistory().SelectInternal(new List<SchemeItemHistory>(), "SELECT * FROM SCHEME_ITEM_HISTORY") as List<SchemeItemHistory>;
		}
		//-------------------------------------------
		/// <summary>
		/// Method to insert new record
		/// </summary>
		/// <param name="r">An instance containing the infomation.</param>
		/// <returns>Returns the inserted instance.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static SchemeItemHistory Insert(SchemeItemHistory r)
		{
			return r.Insert() as SchemeItemHistory;
		}

		//-------------------------------------------
		/// <summary>
		/// Histórico da Matrícula
		/// </summary>
		/// <param name="lngSchemeId"></param>
		/// <returns></returns>
		public static DataSet SelectByScheme(long lngSchemeId)
		{
			// iif shows the title unless it is null or empty, and falls back to DESCRIPTION
			// otherwise. The scheme id binds to the ? inside the inner join condition, which
			// filters like a WHERE. The left joins keep entries with no employee and leave
			// employee_name null. The newest STATUS_DATE comes first, with ties broken by the
			// higher ID.
			string strSQL = @"SELECT p.name as employee_name,S.ID,  S.SCHEME_ID, S.STATUS_DATE,
                                  iif( s.title is null or s.title='',S.DESCRIPTION,s.title ) AS SCHEME_ITEM_HISTORY_DESCRIPTION, SCH.DESCRIPTION, SCH.COST, SCH.MONTH_PERIOD 
            FROM SCHEME_ITEM_HISTORY S INNER JOIN SCHEME SCH ON (S.SCHEME_ID=SCH.ID AND SCH.ID=? )
                                 left join employee e on (e.id=s.employee_id) 
                                                 left join person p on (p.id=e.person_id)

             ORDER BY S.STATUS_DATE desc,s.id desc";

			return DataObjectRow.DataSource(strSQL, lngSchemeId);
		}
		//-------------------------------------------
		public static DataSet SelectByPupilAndScheme(long lngPupilId, long lngSchemeId)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(@"SELECT PRO.DESCRIPTION, SCH.COST AS TOTAL_VALUE, SCI.COST AS PRODUCT_VALUE, RPS.INITIAL_DATE AS INITIAL_DATE,  ");
			// DISCOUNT_BY_RULES acts as a percent of the item cost: cost 250 with 10 gives (250 /
			// 100) * 10 = 25.00. COALESCE yields '0' when the product is null, and the cast fixes
			// the result to DECIMAL(12,2).
			strSQL.Append(@"RPS.PAY AS VENCIMENTO, SCH.MONTH_PERIOD, CAST(COALESCE((SCI.COST / 100) * RPS.DISCOUNT_BY_RULES, '0') AS DECIMAL(12,2)) AS DISCOUNT ");
			// SCHEME and PUPIL are listed with a comma, so only the WHERE conditions below
			// (SCH.ID, PUP.ID and RPS.PUPIL_ID = PUP.ID) tie them together.
			strSQL.Append(@"FROM SCHEME SCH, PUPIL PUP ");
			strSQL.Append(@"INNER JOIN SCHEME_ITEM SCI ON (SCH.ID = SCI.SCHEME_ID) ");
			strSQL.Append(@"INNER JOIN PRODUCT PRO ON (PRO.ID = SCI.PRODUCT_ID) ");
			// REL_PUPIL_SCHEME joins on the scheme only, and the pupil match comes from the last
			// WHERE condition. Each item appears once per matching REL_PUPIL_SCHEME row, with
			// SCH.COST repeated as TOTAL_VALUE.
			strSQL.Append(@"INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID = SCH.ID) ");
			// Both ids are appended as long values, so scheme 5 and pupil 9 give WHERE SCH.ID = 5
			// AND PUP.ID = 9.
			strSQL.Append("WHERE SCH.ID = ").Append(lngSchemeId);
			strSQL.Append(" AND ");
			strSQL.Append(" PUP.ID = ").Append(lngPupilId);
			strSQL.Append(" AND RPS.PUPIL_ID = PUP.ID");

			return DataObjectRow.DataSource(strSQL.ToString());
		}
		//-------------------------------------------

		internal static decimal GetLastPayed(DateTime objDate, long schemeItemId, IDbTransaction transaction)
		{
			// Rows are sorted with the latest PAYED_DATE first, so a scalar read of the first row
			// gives the PAYED_VALUE of the newest payment dated strictly after objDate for that
			// item. objDate and schemeItemId bind to the two ? marks in that order. The caller's
			// transaction is passed through so the read runs within it.
			return DataConvert.ToDecimal(
				DataObjectRow.ExecuteScalar("SELECT PAYED_value FROM SCHEME_ITEM_HISTORY WHERE PAYED_DATE > ? and scheme_item_id=? ORDER BY PAYED_DATE DESC",transaction,objDate,schemeItemId));
		}

		//-------------------------------------------
		#endregion
	}
}

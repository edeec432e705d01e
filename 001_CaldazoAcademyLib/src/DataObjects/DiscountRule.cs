/*
 * Discount rules stored in DISCOUNT_RULE are mapped through the base DataObject indexer, and each
 * rule links to one discount through DISCOUNT_ID. Each rule carries a RULE_STRING and a
 * RULE_STRING_FRIENDLY text. GetRules turns a rule string of semicolon-separated "key:value" pairs
 * into a dictionary of integer values. The static query methods follow the same pattern as
 * Discount, building SQL and filling lists through SelectInternal. The Get*DiscountRules methods
 * pick rules by joining DISCOUNT and filtering on its IMPACT code: 2 for product, 1 for scheme and
 * 3 for payment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.Util;
using DatabaseLib = Bridevan.Biblioteca.DatabaseLib;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public class DiscountRule : DatabaseLib.DataObject.DataObject
	{
		public DiscountRule() : base("DISCOUNT_RULE")
		{
		}
        
		/// <summary>
		/// Loads the rule with the given id into this instance through SelectInternal.
		/// </summary>
		public DiscountRule(long id) : this()
		{
			string strSQL = string.Format("SELECT * FROM DISCOUNT_RULE WHERE ID={0}", id);
			SelectInternal(strSQL);
		}

	#region Properties
		[DataObjectField(true)]
		public long Id
		{
			get
			{
				return Convert.ToInt64(this["ID"]);
			}
			set
			{
				this["ID"] = value;
			}
		}

		[DataObjectField(false)]
		public long DiscountId
		{
			get { return Convert.ToInt64(this["DISCOUNT_ID"]); }
			set { this["DISCOUNT_ID"] = value; }
		}

		[DataObjectField(false)]
		public string RuleString
		{
			get
			{
				// A NULL rule string reads as an empty string, which GetRules turns into an empty
				// dictionary.
				if (this["RULE_STRING"] != DBNull.Value)
					return this["RULE_STRING"].ToString();
				else
					return string.Empty;
			}
			set { this["RULE_STRING"] = value; }
		}

		[DataObjectField(false)]
		public string RuleStringFriendly
		{
			get
			{
				if (this["RULE_STRING_FRIENDLY"] != DBNull.Value)
					return this["RULE_STRING_FRIENDLY"].ToString();
				else
					return string.Empty;
			}
			set { this["RULE_STRING_FRIENDLY"] = value; }
		}
	#endregion

		public override DatabaseLib.DataObject.DataObject CreateNew()
		{
			return new DiscountRule();
		}

		/// <summary>
		/// ID is the only read-only field and the only primary key field declared to the base
		/// class.
		/// </summary>
		protected override string[] ReadOnlyFields
		{
			get
			{ return new string[] { "ID" }; }
		}

		protected override string[] PrimaryKeyFields
		{
			get
			{ return new string[] { "ID" }; }
		}

        /// <summary>
        /// Splits on ';' and then on ':', so "A:3;B:5;" yields {A:3, B:5}, and the trailing empty
        /// piece is skipped. Keys are not trimmed, so "A:1; B:2" stores the key " B". Only the
        /// first two parts of a pair are used, so "A:1:9" stores A:1. A repeated key makes
        /// Dictionary.Add throw ArgumentException. A pair without ':' throws
        /// IndexOutOfRangeException, and a non-integer value throws FormatException. A null rule
        /// throws NullReferenceException.
        /// </summary>
        public static Dictionary<string, int> GetRules(string rule)
        {
            Dictionary<string, int> _dicRules = new Dictionary<string, int>();

            List<string> xy = rule.Split(';').ToList<string>();

            xy.ForEach(delegate(string x)
            {
                // Empty pieces come from leading, trailing or doubled semicolons and are ignored
                // rather than parsed.
                if (x == string.Empty)
                    return;

                var aKeyVal = x.Split(':');
                _dicRules.Add(aKeyVal[0], Convert.ToInt32(aKeyVal[1]));
            });
            return _dicRules;
        }
        
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder objSQL = new StringBuilder();
            string[] arrColumns = new string[] { "RULE_STRING" };
            objSQL.Append(" SELECT * ");
            objSQL.Append(" FROM ");
            objSQL.Append(" DISCOUNT_RULE ");
            objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrColumns, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            return DatabaseLib.DataObject.DataObjectRow.DataSource(objSQL.ToString());
        }

		public static DataSet SelectToGridView(string strFind, long discountId)
        {
            StringBuilder objSQL = new StringBuilder();
            string[] arrColumns = new string[] {"DR.RULE_STRING"};
            // The discount id is part of the INNER JOIN condition as the ? parameter, so only
            // rules of that discount are returned. SELECT * brings back the columns of both
            // tables.
            objSQL.Append(" SELECT * FROM DISCOUNT_RULE DR INNER JOIN DISCOUNT D ON (DR.DISCOUNT_ID=D.ID AND D.ID = ?) ");
          
            // There is no WHERE clause here, so the search condition is joined to the ON clause
            // with AND.
            objSQL.Append(" AND ").Append(SQLFormat.SuperLike(arrColumns, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            return DatabaseLib.DataObject.DataObjectRow.DataSource(objSQL.ToString(), discountId);
        }

        /// <summary>
        /// Re-reads the rule by the ID column of the passed row, using a ? parameter.
        /// </summary>
        public static System.Data.DataRow SelectRow(System.Data.DataRow objOldDataRow)
        {
            string sql = "SELECT * FROM DISCOUNT_RULE WHERE ID=?";
            System.Data.DataSet ds = DatabaseLib.DataObject.DataObjectRow.DataSource(sql, objOldDataRow["ID"]);
            // Rows[0] throws IndexOutOfRangeException if the rule no longer exists.
            return ds.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            object obj = (new DiscountRule()).InternalExecuteScalar("SELECT COUNT(ID) FROM DISCOUNT_RULE");
            return Convert.ToInt32(obj);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT COUNT(ID) FROM DISCOUNT_RULE WHERE ");
            sbSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            object obj = (new DiscountRule()).InternalExecuteScalar(sbSQL.ToString());
            return Convert.ToInt32(obj);
        }

        public static List<DiscountRule> SelectLimited(int offset, int limit)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append(SQLFormat.Limit(limit));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("* FROM DISCOUNT_RULE");

            return new DiscountRule().SelectInternal(new List<DiscountRule>(), strSql.ToString()) as List<DiscountRule>;
        }

        public static List<DiscountRule> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append(" ").Append(SQLFormat.Limit(limit));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("* FROM DISCOUNT_RULE WHERE ");
            strSql.Append(SQLFormat.SuperLike(strField, strFindExpression));


            return new DiscountRule().SelectInternal(new List<DiscountRule>(), strSql.ToString()) as List<DiscountRule>;
        }

        #region CRUD STANDARD

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<DiscountRule> SelectAll()
        {
            return new DiscountRule().SelectInternal(new List<DiscountRule>(), "SELECT * FROM DISCOUNT_RULE") as List<DiscountRule>;
        }
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<DiscountRule> SelectAll(long id)
        {
            // InvariantCulture keeps the id digits free of culture-specific formatting in the SQL
            // text.
            return new DiscountRule().SelectInternal(new List<DiscountRule>(), "SELECT * FROM DISCOUNT_RULE WHERE ID=" + id.ToString(System.Globalization.CultureInfo.InvariantCulture)) as List<DiscountRule>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static DiscountRule Insert(DiscountRule t)
        {
            return (DiscountRule)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static DiscountRule Update(DiscountRule t)
        {
            return (DiscountRule)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(DiscountRule t)
        {
            t.Delete();
        }

        public static DatabaseLib.DataObject.DataObjectRow Select(long lngAccordId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append(" *");
            strSql.Append(" FROM");
            strSql.Append(" DISCOUNT_RULE");
            strSql.Append(" WHERE ID = ").Append(lngAccordId);

            DatabaseLib.DataObject.DataObjectRow db = DatabaseLib.DataObject.DataObjectRow.SelectSingle(strSql.ToString());
            return db;
        }


		#endregion 

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<DiscountRule> GetProductDiscountRules()
        {
            // The inner join keeps only rules whose discount has IMPACT 2. SELECT * includes the
            // DISCOUNT columns as well, alongside the rule columns.
            return new DiscountRule().SelectInternal(new List<DiscountRule>(), "SELECT * FROM DISCOUNT_RULE DR INNER JOIN DISCOUNT D ON (DR.DISCOUNT_ID=D.ID AND D.IMPACT=2)") as List<DiscountRule>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<DiscountRule> GetSchemeDiscountRules()
        {
            // Same join as GetProductDiscountRules, but it keeps only rules whose discount has
            // IMPACT 1.
            return new DiscountRule().SelectInternal(new List<DiscountRule>(), "SELECT * FROM DISCOUNT_RULE DR INNER JOIN DISCOUNT D ON (DR.DISCOUNT_ID=D.ID AND D.IMPACT=1)") as List<DiscountRule>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<DiscountRule> GetPaymentDiscountRules()
        {
            // Same join, but it keeps only rules whose discount has IMPACT 3.
            return new DiscountRule().SelectInternal(new List<DiscountRule>(), "SELECT * FROM DISCOUNT_RULE DR INNER JOIN DISCOUNT D ON (DR.DISCOUNT_ID=D.ID AND D.IMPACT=3)") as List<DiscountRule>;
        }

		#region More Methods

        internal static List<DiscountRule> SelectByDiscount(long lngDiscountId)
        {
            // Returns every rule of one discount, with the discount id passed as the ? parameter.
            // The method is visible only inside this assembly.
            return new DiscountRule().SelectInternal(new List<DiscountRule>(), "SELECT * FROM DISCOUNT_RULE DR WHERE DR.DISCOUNT_ID=?", lngDiscountId) as List<DiscountRule>;
        }
		#endregion

	}
}

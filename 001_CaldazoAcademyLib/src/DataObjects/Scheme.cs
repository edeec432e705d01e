/*
 * Maps rows of the Scheme table onto a DataObject whose typed properties read and write columns
 * through the base indexer, returning fixed defaults when a column holds DBNull. Static helpers
 * build SQL text and pass it either to SelectInternal on a fresh Scheme, which fills a
 * List<Scheme>, or to DataObjectRow, which returns a DataSet or a single row, or runs a statement.
 * Many reports join REL_PUPIL_SCHEME and keep only rows below a status bound. Two bulk updates
 * recompute scheme values from SCHEME_ITEM and move REL_PUPIL_SCHEME pay dates forward from DEAL
 * rows. An optional IDbTransaction given to a constructor is handed to the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject()]
    public class Scheme : DataObject
    {
        public Scheme(IDbTransaction transaction = null)
            : base("Scheme", transaction)
        {
        }
        /// <summary>
        /// Chains to this(transaction) so the table name and transaction are set before
        /// SelectInternal loads the row whose id equals lngID.
        /// </summary>
        public Scheme(long lngID, IDbTransaction transaction = null) : this(transaction)
        {
            string strSql = string.Format("SELECT * FROM Scheme WHERE id={0}", lngID);
            SelectInternal(strSql);
        }

        #region Properties
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set
            {
                this["ID"] = value;
            }
        }
        [DataObjectField(true)]
        public string Description
        {
            get 
            {
                // A NULL description is read as an empty string, so callers never get null or a
                // cast failure from DBNull.
                if (this["DESCRIPTION"] == DBNull.Value)
                    return "";
                return (string)this["DESCRIPTION"];
            }
            set
            {
                this["DESCRIPTION"] = value;
            }
        }
        [DataObjectField(true)]
        public decimal MonthPeriod
        {
            // The column value is converted by DataConvert.ToDecimal with 0 and int.MaxValue
            // passed as its extra arguments.
            get { return DataConvert.ToDecimal(this["MONTH_PERIOD"], 0, int.MaxValue); }
            set
            {
                this["MONTH_PERIOD"] = value;
            }
        }
        [DataObjectField(true)]
        public int FamilyMember
        {
            get
            {
                // A NULL FAMILY_MEMBER is read as 1, not 0.
                if (this["FAMILY_MEMBER"] == DBNull.Value)
                    return 1;
                return Convert.ToInt32(this["FAMILY_MEMBER"]);
            }
            set
            {
                this["FAMILY_MEMBER"] = value;
            }
        }
        [DataObjectField(true)]
        public long AccordId
        {
            get 
            {
                // A NULL ACCORD_ID is read as -1, which callers can tell apart from any stored
                // positive ID.
                if (this["ACCORD_ID"] == DBNull.Value)
                    return -1;
                return Convert.ToInt64(this["ACCORD_ID"]);
            }
            set
            {
                this["ACCORD_ID"] = value;
            }
        }
        public string Obs
        {
            get { return DataConvert.ToString(this["obs"], ""); }
            set
            {
                this["obs"] = value;
            }
        }
        [DataObjectField(true)]
        public long LastPaymentMethodId
        {
            get
            {
                // A NULL last_payment_method_id is read as 1.
                if (this["last_payment_method_id"] == DBNull.Value)
                    return 1;
                return Convert.ToInt64(this["last_payment_method_id"]);
            }
            set
            {
                this["last_payment_method_id"] = value;
            }
        }
        [DataObjectField(true)]
        public decimal Cost
        {
            get 
            {
                // Cost and the value and discount properties below all read NULL as 0, so
                // arithmetic on them needs no DBNull check.
                if (this["COST"] != DBNull.Value)
                    return Convert.ToDecimal(this["COST"]);
                return 0;
            }
            set
            {
                this["COST"] = value;
            }
        }
        [DataObjectField(true)]
        public decimal BruteValue
        {
            get
            {
                if (this["BRUTE_VALUE"] != DBNull.Value)
                    return Convert.ToDecimal(this["BRUTE_VALUE"]);
                return 0;
            }
            set
            {
                this["BRUTE_VALUE"] = value;
            }
        }
        [DataObjectField(true)]
        public decimal Discount
        {
            get
            {
                if (this["DISCOUNT"] != DBNull.Value)
                    return Convert.ToDecimal(this["DISCOUNT"]);
                return 0;
            }
            set
            {
                this["DISCOUNT"] = value;
            }
        }
        [DataObjectField(true)]
        public decimal ExtraDiscount
        {
            get
            {
                if (this["EXTRA_DISCOUNT"] != DBNull.Value)
                    return Convert.ToDecimal(this["EXTRA_DISCOUNT"]);
                return 0;
            }
            set
            {
                this["EXTRA_DISCOUNT"] = value;
            }
        }
        [DataObjectField(true)]
        public decimal SystemDiscount
        {
            get
            {
                if (this["SYSTEM_DISCOUNT"] != DBNull.Value)
                    return Convert.ToDecimal(this["SYSTEM_DISCOUNT"]);
                return 0;
            }
            set
            {
                this["SYSTEM_DISCOUNT"] = value;
            }
        }        
        #endregion

        #region Base implement

        public override DataObject CreateNew()
        {
            // The copy is built with no transaction, whatever transaction this instance was given.
            Scheme objScheme = new Scheme();
            return objScheme;
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }
        #endregion

        #region Implementations

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSql = new StringBuilder();
            // Both DESCRIPTION and COST are passed to SuperLike, so the search text is matched
            // against either column.
            string [] strFileds={"DESCRIPTION","COST"};
            strSql.Append(" SELECT * ");
            strSql.Append(" FROM ");
            strSql.Append(" Scheme ");
            strSql.Append(" WHERE ").Append(SQLFormat.SuperLike(strFileds,strFind));
            
            return DataObjectRow.DataSource(strSql.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Reloads the row by the id of the row passed in and returns the first row of the
            // first table; when no Scheme row has that id, Rows[0] throws
            // IndexOutOfRangeException.
            string strSql = string.Format("SELECT * FROM Scheme WHERE id={0}", objOldDataRow["id"]);
            DataSet ds = DataObjectRow.DataSource(strSql);
            return ds.Tables[0].Rows[0];

        }

        /// <summary>
        /// recupera a quantiade de registros
        /// </summary>
        /// <returns></returns>
        public static int GetCount()
        {
            object objValue = new Scheme().InternalExecuteScalar("SELECT COUNT(ID) FROM Scheme");
            return Convert.ToInt32(objValue);

        }
        /// <summary>
        /// recupera a quantiade de registros
        /// </summary>
        /// <returns></returns>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT COUNT(ID) FROM Scheme WHERE ");
            // Unlike the parameterless overload, this one counts only rows that match SuperLike on
            // the single field given.
            strSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            object objValue = new Scheme().InternalExecuteScalar(strSql.ToString());
            return Convert.ToInt32(objValue);

        }
        /// <summary>
        /// Seleciona informações limitadas
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static List<Scheme> SelectLimited(int offset, int limit)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            // The limit and offset fragments go straight after SELECT and before the column list,
            // so SQLFormat must return text that fits there; offset and limit are not checked
            // here.
            strSql.Append(SQLFormat.Limit(limit));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("* FROM Scheme");
            return new Scheme().SelectInternal(new List<Scheme>(), strSql.ToString()) as List<Scheme>;
        }

        public static List<Scheme> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {


            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            // Same layout as SelectLimited, with the SuperLike filter added after WHERE.
            strSql.Append(" ").Append(SQLFormat.Limit(limit));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append("* FROM Scheme WHERE ");
            strSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new Scheme().SelectInternal(new List<Scheme>(), strSql.ToString()) as List<Scheme>;

        }
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Scheme> SelectAll()
        {

            return new Scheme().SelectInternal(new List<Scheme>(), "select * from Scheme") as List<Scheme>;
        }


        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Scheme> SelectAll(long lngID)
        {

            // Returns a list, not a single object: it holds the matching row for lngID, or is
            // empty when none exists.
            return new Scheme().SelectInternal(new List<Scheme>(), "select * from Scheme where id=" + lngID.ToString()) as List<Scheme>;
        }


        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Scheme Insert(Scheme t)
        {

            return t.Insert() as Scheme;
        }
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Scheme Update(Scheme t)
        {


            return t.Update() as Scheme;
        }
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Scheme t)
        {
            t.Delete();
        }
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectSchemesForPupil(long pupilId)
        {
            // string.Format has no arguments here, so the text goes through unchanged. The ?
            // placeholders are bound in order to pupilId and then 11, so only links with status
            // below 11 are listed, and DEPENDENT is always the constant 0.
            string strSql = string.Format(@"SELECT * FROM (
                SELECT SCH.ID, SCH.DESCRIPTION, SCH.COST, SCH.MONTH_PERIOD, 0 AS DEPENDENT FROM SCHEME SCH INNER JOIN REL_PUPIL_SCHEME RPS 
                ON (RPS.SCHEME_ID = SCH.ID) WHERE RPS.PUPIL_ID = ? AND RPS.STATUS < ?   )");
            return DataObjectRow.DataSource(strSql, pupilId, 11);
        }
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectSchemesForPersonalTrainer(long pupilId)
        {
            // Same query as SelectSchemesForPupil, but against REL_Personal_trainer_SCHEME, with
            // pupilId bound to the personal_trainer_ID placeholder.
            string strSql = string.Format(@"SELECT * FROM (
                SELECT SCH.ID, SCH.DESCRIPTION, SCH.COST, SCH.MONTH_PERIOD, 0 AS DEPENDENT FROM SCHEME SCH INNER JOIN REL_Personal_trainer_SCHEME RPS 
                ON (RPS.SCHEME_ID = SCH.ID) WHERE RPS.personal_trainer_ID = ? AND RPS.STATUS < ?   )");
            return DataObjectRow.DataSource(strSql, pupilId, 11);
        }

        public static DataSet SelectByAccord(long accordId, int status, int days)
        {
            List<object> paramters = new List<object>();

            // The ? placeholders are positional, so every condition appended below must add its
            // value to paramters in the same order as its text. The first value, 12, is excluded
            // from rps.status.
            string strSql = @"SELECT PER.NAME AS PUPIL_NAME,
                               PER.CODE,
                               A.NAME AS ACCORD_NAME
                               
                        FROM   REL_PUPIL_SCHEME RPS 
                            INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                            INNER JOIN PUPIL PUP ON RPS.PUPIL_ID= PUP.ID
                            INNER JOIN PERSON PER ON PUP.PERSON_ID=PER.ID    
                            INNER JOIN ACCORD A  ON A.ID=S.ACCORD_ID   

             where rps.status <> ?   ";
            paramters.Add(12);//co payed end scheme
            
            // Each filter is applied only when its argument passes the check: accordId above 0,
            // status and days at 0 or more. With accordId 0, status -1 and days 30, the SQL ends
            // with rps.status <> ? and rps.pay >= ? and the bound values are 12 and today minus 30
            // days.
            if (accordId > 0)
            {
                strSql += " and A.ID= ? ";
                paramters.Add(accordId);
            }
            if (status >= 0)
            {
                strSql += "and  pup.status = ? ";
                paramters.Add(status);
            }
            if (days >= 0)
            {
                strSql += "and  rps.pay >= ? ";
                // Uses today's date at midnight, so with days 0 only links whose pay date is today
                // or later are kept.
                paramters.Add(DateTime.Now.Date.AddDays(days * -1));//how long end scheme
            }
            // Grouping on the three selected columns collapses duplicate rows for the same pupil
            // name, code and accord into one.
            strSql += " group  by PER.NAME, PER.CODE, A.NAME  order by per.name ";

            return DataObjectRow.DataSource(strSql, paramters.ToArray());
        }

        /// <summary>
        /// Update costs field in table based on in products values
        /// </summary>
        public static void RefreshCostsByProductsValues()
        {
            // For each scheme linked to a REL_PUPIL_SCHEME row with status below 10, the item
            // costs are summed after their own percentage discounts, divided by 100 and multiplied
            // by MONTH_PERIOD to give BRUTE_VALUE. For example, items of cost 100 with discount 10
            // and cost 50 with discount 0 give (100×90 + 50×100)/100 = 140, which becomes 420 for
            // a 3-month period. COST takes that same total and then applies the scheme's own
            // DISCOUNT as the factor (1 − DISCOUNT/100); NULL item values count as 0.
            DataObjectRow.ExecuteNonQuery(@"UPDATE SCHEME SCH SET 
                SCH.BRUTE_VALUE=(SELECT SUM(COALESCE(SI.COST, 0)*(100 - (COALESCE(SI.DISCOUNT, 0))))/100 FROM SCHEME_ITEM SI WHERE SI.SCHEME_ID=SCH.ID)*COALESCE(SCH.MONTH_PERIOD, 0),
                SCH.COST=(SELECT SUM(COALESCE(SI.COST, 0)*(100 - (COALESCE(SI.DISCOUNT, 0))))/100 FROM SCHEME_ITEM SI WHERE SI.SCHEME_ID=SCH.ID)*COALESCE(SCH.MONTH_PERIOD, 0)*(1 - COALESCE(SCH.DISCOUNT, 0)/100)
                WHERE SCH.ID IN 
                (SELECT SC.ID FROM SCHEME SC 
                INNER JOIN REL_PUPIL_SCHEME RPS ON
                (RPS.SCHEME_ID=SC.ID AND RPS.STATUS < 10));  ");
        }
        public static DataObjectRow Select(long lngRepeatId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append(" *");
            strSql.Append(" FROM");
            strSql.Append(" Scheme");
            strSql.Append(" WHERE id = ").Append(lngRepeatId);

            try
            {
                // Returns the single row from DataObjectRow.SelectSingle; any exception it raises
                // is thrown again to the caller.
                return DataObjectRow.SelectSingle(strSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        internal static List<Scheme> SelectActiveStatus()
        {
            // The join returns one Scheme per matching rel_pupil_scheme row, so a scheme linked to
            // several rows with status below 10 appears more than once in the list.
            string strSql = @"select s.* from Scheme s inner join rel_pupil_scheme rps on rps.scheme_id=s.id
                              where rps.status < 10 ";

            return new Scheme().SelectInternal( new List<Scheme>(),strSql) as List<Scheme>;
        }

        public static DataSet SelectExtraDiscount()
        {
            // Each active link's extra_discount is divided by 10, has 0.499 added, is cast to
            // integer and multiplied by 10, so it is counted under a multiple of 10; a discount of
            // 0 becomes 0.499, then 0, and falls in range 0. A NULL discount forms its own group,
            // which coalesce reports as range 0.
            return DataObjectRow.DataSource(@"select  coalesce(cast (s.extra_discount/10+0.499 as integer)*10,0) as range  , 
                        count(s.ID) as total
                        from scheme s inner join rel_pupil_scheme  rps on (RPS.scheme_id=s.id)
                         WHERE rps.status<10
                        group by cast (s.extra_discount/10+0.499  as integer)
                        order by cast (s.extra_discount/10+0.499 as integer)*10");
        }

        public static DataSet SelectSystemDiscount()
        {
            // Same bucketing as SelectExtraDiscount, applied to system_discount.
            return DataObjectRow.DataSource(@"select  coalesce(cast (s.system_discount/10+0.499 as integer)*10,0) as range , 
                        count(s.ID) as total
                        from scheme s inner join rel_pupil_scheme  rps on (RPS.scheme_id=s.id)
                         WHERE rps.status<10
                        group by cast (s.system_discount/10+0.499  as integer)
                        order by cast (s.system_discount/10+0.499 as integer)*10");
        }

        public static DataSet SelectTotalDiscount()
        {
            // Same bucketing applied to the sum of system and extra discount; if either value is
            // NULL the sum is NULL and the row is reported under range 0.
            return DataObjectRow.DataSource(@"select  coalesce(cast ((s.system_discount+s.extra_discount)/10+0.499 as integer)*10,0) as range  , 
                        count(s.ID) as total
                        from scheme s inner join rel_pupil_scheme  rps on (RPS.scheme_id=s.id)
                         WHERE rps.status<10
                        group by cast ((s.system_discount+s.extra_discount)/10+0.499  as integer)
                        order by cast ((s.system_discount+s.extra_discount)/10+0.499 as integer)*10");
        }

        /// <summary>
        /// pegar todos os alunos com problemas na data de renovacao, importa taovez pois eles estao saindo na lista como pessoas em dia qndo deveriam estar em atraso. 
        /// </summary>
        public static void AdjustSchemesMaturity()
        {
            // Only REL_PUPIL_SCHEME rows whose latest DEAL with PAID below 3 is dated after the
            // row's latest pay date are changed. For each of them, pay is set to one month after
            // that latest deal date, found by the inner select that matches the row through
            // RPS.id=rps2.id.
            DataObjectRow.ExecuteNonQuery(@"
                            update REL_PUPIL_SCHEME rps2 set rps2.pay = DATEADD( 1 MONTH to 


                            (select   MAX(d.deal_date)
                            from pupil p  inner join person per on (per.id=p.PERSON_ID)
                            inner join  deal d on ( d.person_id=p.person_id)
                            inner join  rel_pupil_scheme rps on ( rps.pupil_id=p.id and d.rel_pupil_scheme_id=rps.id and RPS.id=rps2.id)
                            inner join scheme s on ( rps.SCHEME_ID = s.id )
                            where d.PAID < 3 
                            group by p.code,per.name,p.status
                            having MAX(d.deal_date)  > MAX(rps.pay)
                            )
                                )
 
                                where rps2.id in 

                            (select    rps3.id
                            from pupil p3  inner join person per3 on (per3.id=p3.PERSON_ID)
                            inner join  deal d3 on ( d3.person_id=p3.person_id)
                            inner join  rel_pupil_scheme rps3 on ( rps3.pupil_id=p3.id and d3.rel_pupil_scheme_id=rps3.id)
                            inner join scheme s3 on ( rps3.SCHEME_ID = s3.id )
                            where d3.PAID < 3 
                            group by p3.code,per3.name,p3.status,rps3.id
                            having MAX(d3.deal_date)  > MAX(rps3.pay)
                            )
                            ");
        }
    }
}

/*
 * Maps one PERSON_CREDIT row onto typed properties through the DataObject base indexer, and offers
 * static queries that return either DataSets for grids or lists of PersonCredit objects. Loading
 * by id fills the same instance through SelectInternal. Most queries bind values to '?'
 * placeholders in the order the placeholders appear in the SQL text, so argument order follows the
 * SQL and not the method signature.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonCredit : DataObject
    {
        /// <summary>
        /// A plain new PersonCredit() binds to the parameterless constructor below, not to this
        /// one, because C# prefers a candidate that needs no omitted optional arguments.
        /// </summary>
        public PersonCredit(IDbTransaction transaction = null) : base("PERSON_CREDIT", transaction)
        {
        }

        /// <summary>
        /// The id is written into the SQL text and SelectInternal fills this instance; ': this()'
        /// runs the parameterless constructor first, so no transaction is involved.
        /// </summary>
        public PersonCredit(long lngId)
            : this()
        {
            var sql = string.Format("SELECT * FROM PERSON_CREDIT WHERE ID={0}", lngId);
            base.SelectInternal(sql);
        }
        public PersonCredit()
            : base("PERSON_CREDIT")
        {
        }
        [DataObjectField(true)]
        public long Id
        {

            get
            {
                // Convert.ToInt64 throws InvalidCastException if the column holds DBNull.
                return Convert.ToInt64(this["ID"]);
            }

            set
            {
                this["ID"] = value;
            }
        }
        
        [DataObjectField(false)]
        public long PersonId
        {
            get { return Convert.ToInt64(this["PERSON_ID"]); }
            set { this["PERSON_ID"] = value; }
        }

        

        [DataObjectField(false)]
        public decimal Amount
        {
            get { return DataConvert.ToDecimal(this["AMOUNT"], 0, int.MaxValue); }
            set { this["AMOUNT"] = value; }
        }
        [DataObjectField(false)]
        public short CreditType
        {
            get { return DataConvert.ToInt16(this["CREDIT_TYPE"], 0); }
            set { this["CREDIT_TYPE"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new PersonCredit();
        }
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }
        /// <summary>
        /// The base class reads both lists, and ID is the only key column and the only read-only
        /// one.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        /// <summary>
        /// Grid source for one person's credits. The LEFT JOINs through EMPLOYEE to PERSON supply
        /// EMPLOYEE_NAME, which stays null when no employee matches. SuperLike builds the search on
        /// PMA.DESCRIPTION and is appended after the AND. Newest OPERATION_DATE comes first, and
        /// personId fills the single placeholder.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind, long personId)
        {
            StringBuilder objSbSQL = new StringBuilder();
            string[] strDesired = { "PMA.DESCRIPTION" };
            objSbSQL.Append(" SELECT PMA.*,P.NAME AS EMPLOYEE_NAME ");
            objSbSQL.Append(" FROM ");
            objSbSQL.Append(" PERSON_CREDIT PMA");
            objSbSQL.Append(" LEFT JOIN EMPLOYEE E ON PMA.EMPLOYEE_ID=E.ID  ");
            objSbSQL.Append(" LEFT JOIN PERSON P ON E.PERSON_ID=P.ID  ");
            objSbSQL.Append(" WHERE PMA.PERSON_ID=? AND " ).Append(SQLFormat.SuperLike(strDesired, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND ));
            objSbSQL.Append(" ORDER by PMA.OPERATION_DATE DESC");
            var data = DataObjectRow.DataSource(objSbSQL.ToString(), personId);
            return data;

        }

        /// <summary>
        /// Re-reads the row for the ID held in an older DataRow; Rows[0] throws
        /// IndexOutOfRangeException when that row no longer exists.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            var sql = string.Format("SELECT * FROM PERSON_CREDIT WHERE ID={0}", objOldDataRow["ID"]);
            var data = DataObjectRow.DataSource(sql);
            return data.Tables[0].Rows[0];
        }
        
        /// <summary>
        /// Arguments are passed in placeholder order (date, person, amount), and the date must
        /// match exactly.
        /// </summary>
        public static List<PersonCredit> SelectBy(long personId, DateTime operationDate, decimal moneyValue)
        {
            var sql = @"select * from PERSON_CREDIT where operation_date = ? and person_id =? and money_value = ? ";
            return (List<PersonCredit>)new PersonCredit().SelectInternal(new List<PersonCredit>(), sql, operationDate, personId, moneyValue);
        }

             
        public static List<PersonCredit> Select(long personId, short creditType, IDbTransaction transaction = null)
        {
            return SelectInternalList<PersonCredit>(transaction, "select * from person_Credit where person_id=? and credit_type=?", personId, creditType);
        }

        /// <summary>
        /// Returns positive credits of the given type for pupils whose status is
        /// Constants.PupilStatus.Off, narrowed to one pupil when pupilId is above zero. The pupil
        /// id goes into the text rather than being bound, so the four placeholders stay in order:
        /// credit type, status, then the cutoff twice.
        /// </summary>
        public static List<PersonCredit> SelectAllAllDisablePupils(int creditType, Int64 pupilId)
        {
            var sql = @"select pc.id,pc.person_id,pc.amount,pc.credit_type  from person_Credit pc
                                 inner join pupil pup on pup.person_id = pc.person_id
                                 left join rel_pupil_scheme rps on rps.pupil_id = pup.id
                                where  pc.credit_type=? and  pc.amount > 0  and pup.status = ?    ";
            if (pupilId > 0)
            {
                sql += string.Format(" and pup.id = {0} ", pupilId);
            }

            // The LEFT JOIN yields a null pay for pupils with no scheme rows, and COALESCE turns
            // that into the cutoff, which then passes the <= test. Example: with the cutoff 30
            // days back, a last pay 35 days back keeps the credit, one 10 days back drops it, and
            // no pay at all keeps it.
            sql += @"  group by  pc.id,pc.person_id,pc.amount,pc.credit_type  
                                having coalesce(max(rps.pay),?) <=  ?";

            var maxLastPaymentUntillMinDay = DateTime.Now.AddDays(-30);
            return SelectInternalList<PersonCredit>(null, sql, 
                creditType,
                Constants.PupilStatus.Off,
                maxLastPaymentUntillMinDay, maxLastPaymentUntillMinDay);
        }

        /// <summary>
        /// Lists pupils holding a positive credit of creditType, with their contact fields.
        /// Grouping includes PUP.ID and AMOUNT, so a person can appear once per pupil row and per
        /// distinct credit amount.
        /// </summary>
        public static DataSet PersonCredits(string order, int creditType)
        {
            var parametersList = new List<object>();

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append(string.Format(@"SELECT 
                            PER.CODE AS PERSON_CODE, PER.NAME AS PUPIL_NAME,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone ,
                            PCREDIT.AMOUNT   "));

            sbSQL.Append("FROM PUPIL PUP ");
            sbSQL.Append("INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID) ");
            sbSQL.Append("INNER JOIN PERSON_CREDIT PCREDIT ON (PER.ID=PCREDIT.PERSON_ID AND PCREDIT.CREDIT_TYPE =? AND PCREDIT.AMOUNT>0) ");
            parametersList.Add(creditType);
            sbSQL.Append(string.Format(@" GROUP BY 
                          
                            PER.CODE,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone,
                            PUP.ID,
                            PER.NAME,PCREDIT.AMOUNT
                       "));
            // Only the literal DESC or ASC reaches the SQL: " desc " gives DESC, while null, empty
            // or any other text gives ASC. Equal amounts then sort by pupil name.
            var direction = string.Equals((order ?? "").Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            sbSQL.Append(string.Format("ORDER BY PCREDIT.AMOUNT {0},PUPIL_NAME ASC ", direction));
            var objData = DataObjectRow.DataSource(sbSQL.ToString(), parametersList.ToArray());

            return objData;
        }
    }
}

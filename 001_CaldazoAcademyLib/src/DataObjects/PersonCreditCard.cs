/*
 * Maps rows of the person_credit_card table to PersonCreditCard objects through the DataObject
 * base class, which reads and writes columns through the string indexer. Static methods load cards
 * by id, by person (ordered by PRIORITY) or by card number, and return DataSets for grids.
 * SelectToGridView and GetGridViewCount build the same joins and filters over deals paid with a
 * repeating payment method, so a grid page and its page count agree. Any change to the joins or
 * filters of one must be made in the other as well. MaskCardNumber shortens a card number for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonCreditCard : DataObject
    {
        /// <summary>
        /// Binds the object to the person_credit_card table. The id constructor and CreateNew both
        /// start from this one.
        /// </summary>
        public PersonCreditCard()
            : base("person_credit_card", null)
        {

        }

        public PersonCreditCard(long lngID)
            : this()
        {
            string sSQL = string.Format("SELECT * FROM person_credit_card WHERE id={0}", lngID);
            SelectInternal(sSQL);
        }

        public static List<PersonCreditCard> SelectAll()
        {
            StringBuilder sSQL = new StringBuilder();
            sSQL.Append("SELECT * FROM PERSON_CREDIT_CARD");
            return new PersonCreditCard().SelectInternal(new List<PersonCreditCard>(), sSQL.ToString()) as List<PersonCreditCard>;
        }

        /// <summary>
        /// EXPIRATION_DATE is built in SQL by joining month and year with '/', with no zero
        /// padding. For example, month 7 yields '7/' followed by the year.
        /// </summary>
        public static DataSet SelectToGridViewByPersonId(long personId)
        {
            string sSQL = String.Format(@"SELECT pcc.*, (pcc.EXPIRATION_MONTH || '/' || pcc.EXPIRATION_YEAR) as EXPIRATION_DATE FROM person_credit_card pcc WHERE pcc.person_id={0} order by PRIORITY", personId);

            return DataSource(sSQL);
        }

        public static List<PersonCreditCard> SelectByPersonId(long personId)
        {
            // Cards come back in PRIORITY order. The grid queries below join only the card with
            // PRIORITY = 1 for a person.
            return new PersonCreditCard().SelectInternal(new List<PersonCreditCard>(), "SELECT * FROM PERSON_CREDIT_CARD WHERE PERSON_ID=" + personId.ToString() + " ORDER BY PRIORITY") as List<PersonCreditCard>;
        }

        [DataObjectField(true)]
        public long Id { get { return System.Convert.ToInt64(this["ID"]); } set { this["ID"] = value; } }

        [DataObjectField(true)]
        public long PersonId { get { return System.Convert.ToInt64(this["PERSON_ID"]); } set { this["PERSON_ID"] = value; } }

        [DataObjectField(true)]
        public long CreditCardBrand { get { return System.Convert.ToInt64(this["CREDIT_CARD_BRAND"]); } set { this["CREDIT_CARD_BRAND"] = value; } }

        [DataObjectField(true)]
        public int ExpirationMonth { get { return System.Convert.ToInt32(this["EXPIRATION_MONTH"]); } set { this["EXPIRATION_MONTH"] = value; } }

        [DataObjectField(true)]
        public int ExpirationYear { get { return System.Convert.ToInt32(this["EXPIRATION_YEAR"]); } set { this["EXPIRATION_YEAR"] = value; } }

        /// <summary>
        /// Priority falls back to 0 when the column cannot be converted. The other numeric fields
        /// use System.Convert and have no such fallback.
        /// </summary>
        [DataObjectField(true)]
        public int Priority { get { return DataConvert.ToInt32(this["PRIORITY"], 0); } set { this["PRIORITY"] = value; } }
        
        public string PersonName { get { return DataConvert.ToString(this["PERSON_NAME"], ""); } set { this["PERSON_NAME"] = value; } }

        [DataObjectField(false)]
        public string CardNumber { get { return DataConvert.ToString(this["CARD_NUMBER"], ""); } set { this["CARD_NUMBER"] = value; } }

        /// <summary>A decrypted card number as the card lists show it: only its last four digits.</summary>
        public static string MaskCardNumber(string cardNumber)
        {
            // A null number becomes empty and then yields '****'. A number longer than four
            // characters keeps only its last four, so '1234567890123456' gives '**** 3456'. A
            // number of four characters or fewer gives '****' with no digits shown.
            string digits = cardNumber ?? string.Empty;
            return digits.Length > 4 ? "**** " + digits.Substring(digits.Length - 4) : "****";
        }

        [DataObjectField(false)]
        public string SecurityCode { get { return DataConvert.ToString(this["SECURITY_CODE"], ""); } set { this["SECURITY_CODE"] = value; } }

        /// <summary>
        /// Returns a new empty instance bound to the same table.
        /// </summary>
        public override DataObject CreateNew() { return new PersonCreditCard(); }

        /// <summary>
        /// The id column is listed both as read-only and as the primary key.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }
        #region "Métodos acrescentados manualmente"

        /// <summary>
        /// Re-reads the database row for the id found in an existing DataRow. A missing or
        /// unconvertible id becomes 0.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            return SelectRow(DataConvert.ToInt64(objOldDataRow["id"], 0));
        }

        public static DataRow SelectRow(long id)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT * from person_credit_card pcc");
            sb.Append(" WHERE  pcc.id=?");

            DataSet objDataSet = DataSource(sb.ToString(), id);
            // Rows[0] throws when no row has this id, so callers must pass an existing id.
            DataRow objDataRow = objDataSet.Tables[0].Rows[0];

            return objDataRow;
        }

        /// <summary>
        /// Lists deals paid with a repeating payment method, together with the paying person, the
        /// cashier's employee, the person's priority-1 card and any linked TEF transaction. Paging
        /// applies only when offset and length are both zero or more; a negative value in either
        /// returns all rows.
        /// </summary>
        public static DataSet SelectToGridView(int offset, int length, string strFind, DateTime? startDate, DateTime? finalDate, int intStatus)
        {
            StringBuilder sSQL = new StringBuilder();
            List<object> parameters = new List<object>();
            String[] str = { "PER.CODE", "PER.NAME", "D.DESCRIPTION" };
            sSQL.Append("SELECT ");
            if (offset >= 0 && length >= 0)
            {
                // The limit and offset clauses go right after SELECT, before the column list.
                sSQL.Append(SQLFormat.Limit(length));
                sSQL.Append(SQLFormat.OffSet(offset));
            }
            sSQL.Append(@"D.ID as DEAL_ID,per.code, per.NAME as PERSON_NAME, D.DEAL_DATE as D_DATE,tt.tid,tt.status,D.PERSON_ID,
                                    D.PAY_DATE as P_DATE, PM.NAME as PM_METHOD, d.PAID, rccd.ID as REL_ID, 
                                    d.DESCRIPTION, d.AMOUNT, tt.order_date,PCC.CARD_NUMBER,tt.error_description, ");

            sSQL.Append(
                @"perEmp.NAME as EMPLOYEE_NAME, perConf.NAME as CONFIRMATION_PERSON, iif(rccd.ID is not null, 'Baixado','Aguardando') as SITUATION  ");

            sSQL.Append(@"from DEAL d inner join PERSON per on d.PERSON_ID = per.ID  ");
            sSQL.Append(@"inner join PAYMENT_METHOD pm on d.PAYMENT_METHOD_ID = pm.ID ");

            sSQL.Append(@"inner join active_cashier ac ON (ac.id=d.active_cashier_paid_id) ");
            sSQL.Append(@"inner join employee e ON (e.id=ac.employee_id) ");
            sSQL.Append(@"inner join person perEmp ON (perEmp.id=e.person_id) ");

            // These left joins keep deals that have no priority-1 card or no TEF transaction; the
            // card and transaction columns of such deals come back null. A deal with several link
            // rows appears once per link.
            sSQL.Append(@"left join PERSON_CREDIT_CARD PCC on (PCC.PERSON_ID = d.person_id AND PCC.PRIORITY = 1) ");
            sSQL.Append(@"left join REL_DEAL_TEF_TRANSACTION rccd on d.ID = rccd.DEAL_ID ");
            sSQL.Append(@"left join TEF_TRANSACTION tt on tt.ID = rccd.tef_transaction_id ");

           
            sSQL.Append(@"left join employee  etransaction on etransaction.ID = tt.employee_id ");
            sSQL.Append(@"left join person perConf on etransaction.person_id = perConf.ID ");

            // The search text is matched against person code, person name and deal description
            // through SQLFormat.SuperLike.
            sSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(str, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            // Only deals with paid equal to 1 or 2 and a repeating payment method are listed.
            sSQL.Append(" AND pm.REPEATING = 1 and (d.paid = 1 or d.paid = 2) ");


            // A negative intStatus applies no status filter. A value above zero keeps rows whose
            // transaction status equals 100. Zero keeps rows with no transaction or with any other
            // status. Every positive value is handled in the same way.
            if (intStatus >= 0)
            {
                if (intStatus > 0)
                {
                    sSQL.Append(" AND tt.status = ? ");
                    parameters.Add(100);

                }

                else
                {
                    sSQL.Append(" AND ( (tt.status is null ) or  (tt.status <> ? )) ");
                    parameters.Add(100);
                }
            }

            // Each date parameter is added just before its placeholder, which keeps the list in
            // the same order as the '?' marks. Both bounds are inclusive.
            if (startDate.HasValue)
            {
                parameters.Add(startDate);
                sSQL.Append(" AND d.PAY_DATE >= ? ");
            }
            if (finalDate.HasValue)
            {
                parameters.Add(finalDate);
                sSQL.Append(" AND d.PAY_DATE <= ? ");
            }
            // Rows are ordered by pay day, with the time part cut off by the cast to DATE, and
            // then by card number within each day.
            sSQL.Append(" ORDER BY  CAST(  d.PAY_DATE AS DATE ),CARD_NUMBER");
            return DataSource(sSQL.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Returns a page count, not a row count. The status filter tests tt.status and the dates
        /// compare PAY_DATE, as SelectToGridView does.
        /// </summary>
        public static int GetGridViewCount(int rowsPerPage, string strFind, DateTime? startDate, DateTime? finalDate, int intStatus)
        {
            StringBuilder sSQL = new StringBuilder();
            List<object> parameters = new List<object>();
            String[] str = { "PER.CODE", "PER.NAME", "D.DESCRIPTION" };
            sSQL.Append("SELECT ");
            // COUNT(D.ID) runs over the same joins as the grid, so a deal with several TEF link
            // rows is counted once per link, just as it appears that many times in the grid.
            sSQL.Append("COUNT(D.ID) ");

            sSQL.Append(@"from DEAL d inner join PERSON per on d.PERSON_ID = per.ID  ");
            sSQL.Append(@"inner join PAYMENT_METHOD pm on d.PAYMENT_METHOD_ID = pm.ID ");

            sSQL.Append(@"inner join active_cashier ac ON (ac.id=d.active_cashier_paid_id) ");
            sSQL.Append(@"inner join employee e ON (e.id=ac.employee_id) ");
            sSQL.Append(@"inner join person perEmp ON (perEmp.id=e.person_id) ");

            sSQL.Append(@"left join PERSON_CREDIT_CARD PCC on (PCC.PERSON_ID = d.person_id AND PCC.PRIORITY = 1) ");
            sSQL.Append(@"left join REL_DEAL_TEF_TRANSACTION rccd on d.ID = rccd.DEAL_ID ");
            sSQL.Append(@"left join TEF_TRANSACTION tt on tt.ID = rccd.tef_transaction_id ");


            sSQL.Append(@"left join employee  etransaction on etransaction.ID = tt.employee_id ");
            sSQL.Append(@"left join person perConf on etransaction.person_id = perConf.ID ");

            sSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(str, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            
            sSQL.Append(" AND pm.REPEATING = 1 and (d.paid = 1 or d.paid = 2)");

            if (intStatus >= 0)
            {
                if (intStatus > 0)
                {
                    sSQL.Append(" AND tt.status = ? ");
                    parameters.Add(100);
                }
                else
                {
                    sSQL.Append(" AND ( (tt.status is null ) or  (tt.status <> ? )) ");
                    parameters.Add(100);
                }
            }

            if (startDate.HasValue)
            {
                parameters.Add(startDate);
                sSQL.Append(" AND d.PAY_DATE >= ? ");
            }
            if (finalDate.HasValue)
            {
                parameters.Add(finalDate);
                sSQL.Append(" AND d.PAY_DATE <= ? ");
            }


            string sSQLCount = sSQL.ToString();
            PersonCreditCard dealHistory = new PersonCreditCard();
            // A null or unconvertible scalar becomes 0.
            int intCount = DataConvert.ToInt32(dealHistory.InternalExecuteScalar(sSQLCount, parameters.ToArray()) , 0);
            // CalculatePagesCount turns the row count and rowsPerPage into a number of pages.
            // DataConvert falls back to 0 if that result cannot be converted.
            int intPages = DataConvert.ToInt32(DataObjectUtils.CalculatePagesCount(intCount, rowsPerPage), 0);

            return intPages;
        }

        public static List<PersonCreditCard> SelectByNumber(String cardNumber)
        {
            // Matches the stored card number exactly as given, unlike the masked form that
            // MaskCardNumber returns.
            return SelectInternalList<PersonCreditCard>(null, "SELECT * FROM PERSON_CREDIT_CARD WHERE CARD_NUMBER = ?", cardNumber);
        }
        #endregion
    }
}

/*
 * Maps one PERSON_CREDIT_OPERATION row onto typed properties: an amount, a date, a description and
 * an employee, recorded against a PERSON_CREDIT through PersonCreditId. Static helpers list one
 * credit's operations for a grid, re-read a row, find operations by exact date, credit and amount,
 * and load all operations.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonCreditOperation : DataObject
    {
       
        public PersonCreditOperation()
            : base("PERSON_CREDIT_OPERATION")
        {
        }
        /// <summary>
        /// The id is written into the SQL text, and SelectInternal fills this instance after the
        /// parameterless constructor has bound the table name.
        /// </summary>
        public PersonCreditOperation(long lngId)
            : this()
        {
            var sql = string.Format("SELECT * FROM PERSON_CREDIT_OPERATION WHERE ID={0}", lngId);
            base.SelectInternal(sql);
        }

        [DataObjectField(true)]
        public long Id
        {

            get
            {
                // Convert.ToInt64 throws InvalidCastException if ID holds DBNull.
                return Convert.ToInt64(this["ID"]);
            }

            set
            {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long PersonCreditId
        {
            get { return Convert.ToInt64(this["PERSON_CREDIT_ID"]); }
            set { this["PERSON_CREDIT_ID"] = value; }
        }

        [DataObjectField(false)]
        public long EmployeeId
        {
            get { return DataConvert.ToInt64(this["employee_id"], 0); }
            set { this["employee_id"] = value; }
        }


        [DataObjectField(false)]
        public decimal OperationAmount
        {
            get { return DataConvert.ToDecimal(this["Operation_Amount"], 0, int.MaxValue); }
            set { this["Operation_Amount"] = value; }
        }


        [DataObjectField(false)]
        public string Description
        {
            get { return DataConvert.ToString(this["description"], ""); }
            set { this["description"] = value; }
        }
        [DataObjectField(false)]
        public DateTime OperationDate
        {
            get { return DataConvert.ToDateTime(this["operation_date"]); }
            set { this["operation_date"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new PersonCreditOperation();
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
        /// Same shape as the PersonCredit grid query but keyed on PERSON_CREDIT_ID. The LEFT JOINs
        /// supply EMPLOYEE_NAME, which is null when no employee matches. The SuperLike description
        /// search follows the AND, and rows come newest first.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind, long personCreditId)
        {
            StringBuilder objSbSQL = new StringBuilder();
            string[] strDesired = { "PMA.DESCRIPTION" };
            objSbSQL.Append(" SELECT PMA.*,P.NAME AS EMPLOYEE_NAME ");
            objSbSQL.Append(" FROM ");
            objSbSQL.Append(" PERSON_CREDIT_OPERATION PMA");
            objSbSQL.Append(" LEFT JOIN EMPLOYEE E ON PMA.EMPLOYEE_ID=E.ID  ");
            objSbSQL.Append(" LEFT JOIN PERSON P ON E.PERSON_ID=P.ID  ");
            objSbSQL.Append(" WHERE PMA.PERSON_CREDIT_ID=? AND ").Append(SQLFormat.SuperLike(strDesired, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            objSbSQL.Append(" ORDER by PMA.OPERATION_DATE DESC");
            var data = DataObjectRow.DataSource(objSbSQL.ToString(), personCreditId);
            return data;

        }

        /// <summary>
        /// Rows[0] throws IndexOutOfRangeException when no row has that ID.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            var sql = string.Format("SELECT * FROM PERSON_CREDIT_OPERATION WHERE ID={0}", objOldDataRow["ID"]);
            var data = DataObjectRow.DataSource(sql);
            return data.Tables[0].Rows[0];
        }

        /// <summary>
        /// Placeholders are bound in SQL order (date, credit id, amount), so the arguments are
        /// passed in that order rather than as declared. All three must match exactly.
        /// </summary>
        public static List<PersonCreditOperation> SelectBy(long personCreditId, DateTime operationDate, decimal moneyValue)
        {
            var sql = @"select * from PERSON_CREDIT_OPERATION where operation_date = ? and person_credit_id =? and operation_amount = ? ";
            return (List<PersonCreditOperation>)new PersonCreditOperation().SelectInternal(new List<PersonCreditOperation>(), sql, operationDate, personCreditId, moneyValue);
        }

        /// <summary>
        /// Loads every operation in the table, with no filter, order or paging.
        /// </summary>
        public static List<PersonCreditOperation> SelectAll()
        {
            var sql = @"select * from PERSON_CREDIT_OPERATION ";
            return (List<PersonCreditOperation>)new PersonCreditOperation().SelectInternal(new List<PersonCreditOperation>(), sql);
        }
    }
}

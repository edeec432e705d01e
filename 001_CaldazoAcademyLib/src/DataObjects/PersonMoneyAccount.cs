/*
 * Maps PERSON_MONEY_ACCOUNT rows, each holding an amount, a description and an operation date tied
 * to a person and optionally to an employee. It offers a per-person grid query and an exact-match
 * lookup. Properties read columns by name through the base indexer; nullable columns go through
 * DataConvert, while ID and PERSON_ID use Convert and need stored values. ID is the read-only
 * primary key the base class works with.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonMoneyAccount : DataObject
    {
        #region Construct

        public PersonMoneyAccount()
            : base("PERSON_MONEY_ACCOUNT", null)
        {
        }

        /// <summary>
        /// Loads the row with the given id, formatted into the SQL as a number.
        /// </summary>
        public PersonMoneyAccount(long lngId)
            : this()
        {
            string strSQL = string.Format("SELECT * FROM PERSON_MONEY_ACCOUNT WHERE ID={0}", lngId);
            SelectInternal(strSQL);
        }

        #endregion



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
        public long PersonId
        {
            get
            {
                return Convert.ToInt64(this["PERSON_ID"]);
            }
            set
            {
                this["PERSON_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long EmployeeId
        {
            get
            {
                // When no employee is stored, this reads 0, the fallback passed to DataConvert.
                return DataConvert.ToInt64(this["employee_id"], 0);
            }
            set
            {
                this["employee_id"] = value;
            }
        }

        [DataObjectField(false)]
        public decimal MoneyValue
        {
            get
            {
                // A null amount reads as 0.0.
                return DataConvert.ToDecimal(this["money_value"], 0.0M);
            }
            set
            {
                this["money_value"] = value;
            }
        }


        [DataObjectField(false)]
        public string Description
        {
            get
            {
                return DataConvert.ToString(this["description"]);
            }
            set
            {
                this["description"] = value;
            }
        }


        [DataObjectField(false)]
        public DateTime OperationDate
        {
            get
            {
                return DataConvert.ToDateTime(this["operation_date"]);
            }
            set
            {
                this["operation_date"] = value;
            }
        }


        #endregion

        #region Overridden methods

        public override DataObject CreateNew()
        {
            return new PersonMoneyAccount();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                string[] strFlds = { "ID" };
                return strFlds;
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                string[] strFlds = { "ID" };
                return strFlds;
            }
        }



        #endregion Overridden methods

        #region Static methods
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind, long personId)
        {
            StringBuilder strSQL = new StringBuilder();

            // Only the description is searched, with SuperLike building the condition from
            // strFind.
            string[] strPesquisa = { "PMA.DESCRIPTION" };

            strSQL.Append(" SELECT PMA.*,P.NAME AS EMPLOYEE_NAME ");
            strSQL.Append(" FROM ");
            strSQL.Append(" PERSON_MONEY_ACCOUNT PMA");
            // Left joins keep records that have no employee, returning EMPLOYEE_NAME as null.
            // EMPLOYEE_ID refers to EMPLOYEE.ID, and the name comes from that employee's PERSON
            // row.
            strSQL.Append(" LEFT JOIN EMPLOYEE E ON PMA.EMPLOYEE_ID=E.ID  ");
            strSQL.Append(" LEFT JOIN PERSON P ON E.PERSON_ID=P.ID  ");
            // PERSON_ID is the only ? in the query and is bound from personId below, so the grid
            // shows one person's records.
            strSQL.Append(" WHERE PMA.PERSON_ID=? AND ").Append(SQLFormat.SuperLike(strPesquisa,
                                        strFind, SQLFormat.EnumSQLLogic.OR,
                                        SQLFormat.EnumSQLLogic.AND));
            
            // Newest operations come first.
            strSQL.Append(" ORDER by PMA.OPERATION_DATE DESC");

            DataSet dtsDataSource = DataObjectRow.DataSource(strSQL.ToString(),personId);

            return dtsDataSource;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // If the row no longer exists, Rows[0] throws IndexOutOfRangeException.
            string strSQL = string.Format("SELECT * FROM PERSON_MONEY_ACCOUNT WHERE ID={0}", objOldDataRow["ID"]);
            DataSet dtsDataSource = DataObjectRow.DataSource(strSQL);
            return dtsDataSource.Tables[0].Rows[0];
        }

		public static System.Collections.Generic.List<PersonMoneyAccount> SelectBy(long personId, DateTime operationDate, decimal moneyValue)
        {
            string strSQL = "select * from person_money_account where operation_date = ? and person_id =? and money_value = ? ";
            // Arguments follow the placeholder order (date, person, amount), not the method's
            // parameter order; all three must match exactly.
            return new PersonMoneyAccount().SelectInternal(new System.Collections.Generic.List<PersonMoneyAccount>(), strSQL, operationDate, personId, moneyValue) as System.Collections.Generic.List<PersonMoneyAccount>;
        }

        #endregion Static methods
    }
}

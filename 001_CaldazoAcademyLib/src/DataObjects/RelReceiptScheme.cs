/*
 * Maps REL_RECEIPT_SCHEME, a row that ties a receipt to a scheme with a numeric period, and adds a
 * yearly report over paid receipts. Properties read columns by name through the base indexer, and
 * the id constructor loads that row into the new instance. The static Insert, Update and Delete
 * forward to the base instance methods. SelectRow, SelectAll and SelectForMonthPeriod run their
 * SQL through DataObjectRow or through a throwaway instance's SelectInternal.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelReceiptScheme : DataObject
    {
        public RelReceiptScheme()
            : base("REL_RECEIPT_SCHEME")
        {

        }

       

        public RelReceiptScheme(long id)
            : this()
        {
            StringBuilder objSQL = new StringBuilder();
            // The id is formatted into the SQL text, and SelectInternal fills this instance from
            // the result.
            objSQL.AppendFormat("SELECT * FROM REL_RECEIPT_SCHEME WHERE id={0}", id);

            this.SelectInternal(objSQL.ToString());
        }

        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // These long getters use Convert.ToInt64, which throws on DBNull, so ID,
                // RECEIPT_ID and SCHEME_ID must hold values when they are read.
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this ["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long ReceiptId
        {
            get
            {
                return Convert.ToInt64(this["RECEIPT_ID"]);
            }
            set
            {
                this["RECEIPT_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long SchemeId
        {
            get
            {
                return Convert.ToInt64(this["SCHEME_ID"]);
            }
            set
            {
                this["SCHEME_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public decimal Period
        {
            get
            {
                // SelectForMonthPeriod groups on PERIOD and matches it against
                // SCHEME_FIDELITY.MONTHS.
                return DataConvert.ToDecimal(this["PERIOD"], 0, Int32.MaxValue);
            }
            set
            {
                this ["PERIOD"] = value;
            }
        }

        #region Metodos sobrescritos

        public override DataObject CreateNew()
        {
            return new RelReceiptScheme();
        }

        #endregion

        #region Campos somente leitura

        protected override string[] ReadOnlyFields
        {
            get
            {
                // id is the only read-only column.
                return new string[] { "id" };
            }
        }

        #endregion

        #region Campos chave primaria

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[1] { "id" };
            }
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Método que seleciona um registro
        /// </summary>
        /// <param name="objOldDataRow">Registro</param>
        /// <returns>Retorna o registro</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads a row by the id taken from an existing row through the ? placeholder; if no
            // row matches, Rows[0] throws.
            StringBuilder objSQL = new StringBuilder();
            objSQL.Append("SELECT * FROM REL_RECEIPT_SCHEME WHERE id=?");

            DataSet objDataSet = DataObjectRow.DataSource(objSQL.ToString(), objOldDataRow["id"]);

            return objDataSet.Tables [0].Rows [0];
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelReceiptScheme> SelectAll()
        {
            return new RelReceiptScheme().SelectInternal(new List<RelReceiptScheme>(), "SELECT * FROM REL_RECEIPT_SCHEME") as List<RelReceiptScheme>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelReceiptScheme Insert(RelReceiptScheme t)
        {
            // These wrappers only forward to the base instance methods and cast the result; the
            // DataObjectMethod tags let data-source controls bind to them.
            return (RelReceiptScheme)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static RelReceiptScheme Update(RelReceiptScheme t)
        {
            return (RelReceiptScheme)t.Update();
            
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelReceiptScheme t)
        {
            t.Delete();
        }

        #endregion

        public static DataSet SelectForMonthPeriod (int year) {
            // Counts receipt-scheme links per period, fidelity description and pay month for one
            // year's paid deals. The path runs from INCOME to DEAL for the pay date and status,
            // then to REL_RECEIPT_SCHEME by receipt. The LEFT JOIN keeps periods that have no
            // SCHEME_FIDELITY row with equal MONTHS and gives them a NULL description. COUNT runs
            // over joined rows, so a receipt with two INCOME rows counts twice; two paid links
            // with period 3 in the same month give one row with PERIOD 3 and TOTAL 2.
            string sql = @"SELECT   RRS.PERIOD,SF.DESCRIPTION AS SCHEME_FIDELITY_NAME,
                                    COUNT(RRS.ID) AS TOTAL,
                                    EXTRACT(year FROM D.PAY_DATE) AS RECEIPT_YEAR,
                                    EXTRACT(month FROM D.PAY_DATE) AS RECEIPT_MONTH
                           FROM INCOME I 
                                INNER JOIN DEAL D ON (D.ID=I.DEAL_ID)
                                INNER JOIN REL_RECEIPT_SCHEME RRS ON RRS.RECEIPT_ID=I.RECEIPT_ID 
                                LEFT JOIN SCHEME_FIDELITY SF ON (RRS.PERIOD = SF.MONTHS )
                            WHERE EXTRACT(year FROM D.PAY_DATE) = ? AND D.PAID = ? 
                            GROUP BY RRS.PERIOD,SF.DESCRIPTION,
                                    EXTRACT(year FROM D.PAY_DATE),
                                    EXTRACT(month FROM D.PAY_DATE)
                            ORDER BY RECEIPT_YEAR,RECEIPT_MONTH,PERIOD";

           // year and Constants.PayStatus.Paid fill the two ? marks in that order, so only deals
           // whose PAID column equals that status are counted.
           return DataObjectRow.DataSource(sql, year, Constants.PayStatus.Paid);
        }
    }
}

/*
 * Maps rows of the SCHEME_STATUS table onto a DataObject subclass, exposing each column as a typed
 * property read and written through the base indexer. Nullable columns fall back to defaults when
 * they hold DBNull. The constructors either bind an empty row to the table name or load one row by
 * ID through SelectInternal. Static helpers return a typed list of all rows, insert a row through
 * the instance Insert, or run report queries that return raw DataSets joining status rows with
 * scheme, employee, person, pupil, item and product data.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Tabela de situações do plano
    /// </summary>
    [DataObject]
    public class SchemeStatus : DataObject
    {
        public SchemeStatus()
            : base("SCHEME_STATUS")
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the table name is bound before loading;
        /// the numeric id is formatted straight into the SQL text.
        /// </summary>
        public SchemeStatus(long lngId)
            : this()
        {
            string strSQL = string.Format("SELECT * FROM SCHEME_STATUS WHERE ID={0}", lngId);
            SelectInternal(strSQL);
        }

        /// <summary>
        /// ID 
        /// </summary> 
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Unlike the nullable columns below, ID is converted without a DBNull check.
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        /// <summary>
        /// Employee_ID 
        /// </summary> 
        [DataObjectField(false)]
        public long EmployeeId
        {
            get
            {
                // A missing employee reads as 0, so 0 means no employee is linked.
                if (this["employee_ID"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt64(this["employee_ID"]);
            }
            set
            {
                this["employee_ID"] = value;
            }
        }

        /// <summary>
        /// Scheme_ID 
        /// </summary> 
        [DataObjectField(false)]
        public long SchemeId
        {
            get
            {
                // Read without a DBNull check, like ID.
                return Convert.ToInt64(this["SCHEME_ID"]);
            }
            set
            {
                this["SCHEME_ID"] = value;
            }
        }

        /// <summary>
        /// DESCRIPTION 
        /// </summary> 
        [DataObjectField(false)]
        public string Description
        {
            get
            {
                // Missing text columns read as an empty string, so callers never see null from
                // this getter.
                if (this["DESCRIPTION"] == DBNull.Value)
                {
                    return string.Empty;
                }
                return this["DESCRIPTION"].ToString();
            }
            set
            {
                this["DESCRIPTION"] = value;
            }
        }

        /// <summary>
        /// TITLE 
        /// </summary> 
        [DataObjectField(false)]
        public string Title
        {
            get
            {
                // The column name is lowercase here; the indexer is given it exactly as written.
                if (this["title"] == DBNull.Value)
                {
                    return string.Empty;
                }
                return this["title"].ToString();
            }
            set
            {
                this["title"] = value;
            }
        }

        /// <summary>
        /// STATUS_DATE 
        /// </summary> 
        [DataObjectField(false)]
        public DateTime StatusDate
        {
            get
            {
                if (this["STATUS_DATE"] == DBNull.Value)
                {
                    // A missing date reads as DateTime.MinValue, which callers can test for in
                    // place of null.
                    return DateTime.MinValue;
                }
                return Convert.ToDateTime(this["STATUS_DATE"]);
            }
            set
            {
                this["STATUS_DATE"] = value;
            }
        }

        /// <summary>
        /// PUPIL_STATUS 
        /// </summary> 
        [DataObjectField(false)]
        public int PupilStatus
        {
            get
            {
                // A missing status reads as -1 rather than 0, so a stored status of 0 stays
                // distinguishable from no value.
                if (this["PUPIL_STATUS"] != DBNull.Value)
                {
                    return Convert.ToInt32(this["PUPIL_STATUS"]);
                }
                return -1;
            }
            set
            {
                this["PUPIL_STATUS"] = value;
            }
        }

        public override DataObject CreateNew()
        {
            // Returns an empty SchemeStatus bound to the same table.
            return new SchemeStatus();
        }

        /// <summary>
        /// Campos que são somente leitura
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                // The key and read-only lists use lowercase "id" while the properties use "ID".
                return new string[] { "id" };
            }
        }

        /// <summary>
        /// Chave unica do objeto
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        /// <summary>
        /// Método que seleciona todos os registros
        /// </summary>
        /// <returns>Lista do Objeto</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SchemeStatus> SelectAll()
        {
            // Passes an empty typed list for SelectInternal to fill; the as cast yields null if
            // the base returns another collection type.
            return new SchemeStatus().SelectInternal(new List<SchemeStatus>(), "SELECT * FROM SCHEME_STATUS") as List<SchemeStatus>;
        }

        /// <summary>
        /// Insere um Registro na tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static SchemeStatus Insert(SchemeStatus r)
        {
            // The as cast yields null if the instance Insert returns an object that is not a
            // SchemeStatus.
            return r.Insert() as SchemeStatus;
        }
 
        public static DataSet SelectByScheme(long lngSchemeId)
        {
            // The ? placeholder is bound to lngSchemeId by DataSource. The shown description is
            // the title when it is non-empty, else the status description. Left joins keep
            // statuses with no employee, whose employee_name is then null. Rows come newest date
            // first, and ties on date go to the higher id first.
            string strQuery =
                @"SELECT p.name as employee_name,S.ID,  S.SCHEME_ID, S.STATUS_DATE, S.EMPLOYEE_ID, 
                                  iif( s.title is null or s.title='',S.DESCRIPTION,s.title ) AS SCHEME_STATUS_DESCRIPTION, SCH.DESCRIPTION, SCH.COST, SCH.MONTH_PERIOD 
            FROM SCHEME_STATUS S INNER JOIN SCHEME SCH ON (S.SCHEME_ID=SCH.ID AND SCH.ID=? )
                                 left join employee e on (e.id=s.employee_id) 
                                                 left join person p on (p.id=e.person_id)

             ORDER BY S.STATUS_DATE desc,s.id desc";
            return DataObjectRow.DataSource(strQuery, lngSchemeId);
        }
 
        /// <summary>
        /// Método que seleciona todos os registros relacionados a uma matricula e um plano
        /// </summary>
        /// <returns>Lista do Objeto</returns>
        public static DataSet SelectByPupilAndScheme(long lngPupilId, long lngSchemeId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT PRO.DESCRIPTION, ");
            strSQL.Append("SCH.COST AS TOTAL_VALUE, ");
            strSQL.Append("SCI.COST AS PRODUCT_VALUE, ");
            strSQL.Append("RPS.INITIAL_DATE AS INITIAL_DATE, ");
            strSQL.Append("RPS.PAY AS VENCIMENTO, ");
            strSQL.Append("SCH.MONTH_PERIOD, ");
            // Treats DISCOUNT_BY_RULES as a percentage of the item cost: a cost of 250 and a rule
            // of 10 give 2.5 × 10 = 25.00. A null rule makes the product null, which COALESCE
            // turns into 0.00.
            strSQL.Append("CAST(COALESCE((SCI.COST / 100) * RPS.DISCOUNT_BY_RULES, '0') AS DECIMAL(12,2)) AS DISCOUNT ");
            // PUPIL is cross-joined with SCHEME and narrowed to one pupil by the WHERE clause.
            strSQL.Append("FROM SCHEME SCH, PUPIL PUP ");
            strSQL.Append("INNER JOIN SCHEME_ITEM SCI ON (SCH.ID = SCI.SCHEME_ID) ");
            strSQL.Append("INNER JOIN PRODUCT PRO ON (PRO.ID = SCI.PRODUCT_ID) ");
            strSQL.Append("INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID = SCH.ID) ");
            // Both ids are appended as numbers into the SQL text rather than bound as parameters.
            strSQL.Append("WHERE SCH.ID = ").Append(lngSchemeId);
            strSQL.Append(" AND ");
            strSQL.Append(" PUP.ID = ").Append(lngPupilId);
            // Keeps only enrollment links for this pupil, giving one row per scheme item for each
            // matching link.
            strSQL.Append(" AND RPS.PUPIL_ID = PUP.ID");
            return DataObjectRow.DataSource(strSQL.ToString());
        }
    }
}

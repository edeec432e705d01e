/*
 * Maps rows of REL_ACCESS_TICKET_RASON, which link an access ticket to an access reason row and
 * carry an observation and an employee id. It builds on the base DataObject's select, insert,
 * update and delete. Static methods assemble SQL with StringBuilder. They hand it either to the
 * base SelectInternal, to fill typed lists, or to DataObjectRow, for DataSets and single rows.
 * Search text goes through SQLFormat helpers. Numeric ids are either formatted into the text or
 * passed as positional "?" parameters, and in the second case the arguments must follow the order
 * of the placeholders. Several queries join ACCESS_RASON, ACCESS_TICKET, EMPLOYEE and PERSON to
 * return display columns beside the link columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelAccessTicketRason : DataObject
    {
        public RelAccessTicketRason()
            :
            base("REL_ACCESS_TICKET_RASON")
        {}

        public RelAccessTicketRason(long lngID)
            : this()
        {
            String strSQL = String.Format("SELECT * FROM REL_ACCESS_TICKET_RASON WHERE id={0}", lngID);

            SelectInternal(strSQL);
        }

        #region Propriedades Do Banco

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long AccessTicketId
        {
            // Unlike Id, this getter and the ones below pass a fallback value to DataConvert: 0
            // for ids, an empty string for the observation.
            get { return DataConvert.ToInt64(this["ACCESS_TICKET_ID"], 0); }
            set { this["ACCESS_TICKET_ID"] = value; }
        }

        [DataObjectField(false)]
        public long AccessRasonId
        {
            get { return DataConvert.ToInt64(this["ACCESS_RASON_ID"], 0); }
            set { this["ACCESS_RASON_ID"] = value; }
        }

        public string Observation
        {
            get { return DataConvert.ToString(this["observation"], ""); }
            set { this["observation"] = value; }
        }

        public long EmployeeId
        {
            get { return DataConvert.ToInt64(this["employee_id"], 0); }
            set { this["employee_id"] = value; }
        }
        #endregion

        public override DataObject CreateNew()
        {
            return new RelAccessTicketRason();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        #region Method Them

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();
            string[] strFindFields = new string[] { "DESCRIPTION" };

            // The inner join keeps only link rows whose ACCESS_RASON_ID has a matching
            // ACCESS_RASON row. The strFind text is matched by SuperLike against the DESCRIPTION
            // column.
            strSQL.Append(" SELECT AR.DESCRIPTION, RAU.* FROM REL_ACCESS_TICKET_RASON RAU INNER JOIN ACCESS_RASON AR ON (RAU.ACCESS_RASON_ID=AR.ID) ");

            strSQL
                .Append(" WHERE ")
                .Append(SQLFormat
                .SuperLike(strFindFields, strFind,
                SQLFormat.EnumSQLLogic.OR,
                SQLFormat.EnumSQLLogic.AND));

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        /// <summary>
        /// Lists access tickets that have a reason link, for ticket dates from startDate through
        /// finalDate inclusive. Each row holds the person on the ticket, the employee's person
        /// name, the observation, the reason text and the access error.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static System.Data.DataSet SelectAccessesManuallyLiberated(long employeeId, int accessErrorId,
            DateTime startDate, DateTime finalDate)
        {
            StringBuilder strSQL = new StringBuilder();
            var prm = new List<object>();

            strSQL.Append("select p1.NAME as LIBERATED_NAME, p2.NAME as EMPLOYEE_NAME, a.TICKET_DATE, ratr.OBSERVATION, ar.DESCRIPTION, a.ACCESS_ERROR ");
            strSQL.Append("from ACCESS_TICKET a inner join ");
            strSQL.Append("REL_ACCESS_TICKET_RASON ratr on a.ID = ratr.ACCESS_TICKET_ID ");
            strSQL.Append("left join PERSON p1 on p1.id = a.PERSON_ID ");
            strSQL.Append("left join EMPLOYEE e on ratr.EMPLOYEE_ID = e.ID ");
            strSQL.Append("inner join PERSON p2 on e.PERSON_ID = p2.ID ");
            strSQL.Append("left join ACCESS_RASON ar on ratr.ACCESS_RASON_ID = ar.ID ");
            // Each "?" is paired with the value added to prm right after it. Conditions and
            // parameters must be appended together so their order stays aligned.
            strSQL.Append("WHERE a.TICKET_DATE >= ? ");
            prm.Add(startDate);
            strSQL.Append("and a.TICKET_DATE <= ? ");
            prm.Add(finalDate);
            // A value of -1 or less drops that filter. Example: employeeId -1 and accessErrorId 3
            // give the parameters startDate, finalDate, 3, and only the ACCESS_ERROR condition is
            // added.
            if (employeeId > -1)
            {
                strSQL.Append("and e.ID = ? ");
                prm.Add(employeeId);
            }
            if (accessErrorId > -1)
            {
                strSQL.Append("and a.ACCESS_ERROR = ? ");
                prm.Add(accessErrorId);
            }

            return DataObjectRow.DataSource(strSQL.ToString(), prm.ToArray());
        }

        /// <summary>
        /// Reloads a row by the id held in another DataRow. When no row matches, Rows[0] throws
        /// instead of returning null.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSQL = "SELECT * FROM REL_ACCESS_TICKET_RASON WHERE id=?";

            DataSet dsData = DataObjectRow.DataSource(strSQL, objOldDataRow["id"]);

            return dsData.Tables[0].Rows[0];
        }

        /// <summary>
        /// COUNT(ID) counts rows with a non-null ID, and Convert.ToInt32 turns the returned scalar
        /// into an int.
        /// </summary>
        public static int GetCount()
        {
            object objCount = new RelAccessTicketRason().InternalExecuteScalar("SELECT COUNT(ID) FROM REL_ACCESS_TICKET_RASON");

            return Convert.ToInt32(objCount);
        }

        /// <summary>
        /// The WHERE clause is whatever SQLFormat.SuperLike builds for the single field and
        /// expression.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT COUNT(ID) FROM REL_ACCESS_TICKET_RASON WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            object objCount = new RelAccessTicketRason().InternalExecuteScalar(strSQL.ToString());

            return Convert.ToInt32(objCount);
        }

        /// <summary>
        /// The limit and offset text from SQLFormat is placed between SELECT and the column list,
        /// so both come before the "*".
        /// </summary>
        public static List<RelAccessTicketRason> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM REL_ACCESS_TICKET_RASON");

            return new RelAccessTicketRason().SelectInternal(new List<RelAccessTicketRason>(), strSQL.ToString()) as List<RelAccessTicketRason>;
        }

        /// <summary>
        /// Uses the same paging layout as SelectLimited, with a SuperLike filter on one field
        /// appended after WHERE.
        /// </summary>
        public static List<RelAccessTicketRason> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM REL_ACCESS_TICKET_RASON WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return new RelAccessTicketRason().SelectInternal(new List<RelAccessTicketRason>(), strSQL.ToString()) as List<RelAccessTicketRason>;
        }
        #endregion

        #region Metodos statics comuns DataObject
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelAccessTicketRason> SelectAll()
        {
            return new RelAccessTicketRason().SelectInternal(new List<RelAccessTicketRason>(), "SELECT * FROM REL_ACCESS_TICKET_RASON") as List<RelAccessTicketRason>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelAccessTicketRason> SelectAll(long lngID)
        {
            // The id is concatenated into the text, and the matches are returned as a list rather
            // than a single object.
            return new RelAccessTicketRason().SelectInternal(new List<RelAccessTicketRason>(), "SELECT * FROM REL_ACCESS_TICKET_RASON WHERE ID=" + lngID) as List<RelAccessTicketRason>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelAccessTicketRason Insert(RelAccessTicketRason t)
        {
            return (RelAccessTicketRason)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static RelAccessTicketRason Update(RelAccessTicketRason t)
        {
            return (RelAccessTicketRason)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelAccessTicketRason t)
        {
            t.Delete();
        }

        #endregion

        public static DataObjectRow Select(long lngId)
        {
            StringBuilder strSQL = new StringBuilder();

            // The reason's description comes back under the column name ACCESS_RASON_DESCRIPTION.
            // The inner join returns nothing when the link has no matching reason row.
            strSQL.Append(" SELECT RAU.ID, RAU.ACCESS_TICKET_ID, RAU.ACCESS_RASON_ID, AR.DESCRIPTION AS ACCESS_RASON_DESCRIPTION ");
            strSQL.Append(" FROM REL_ACCESS_TICKET_RASON RAU INNER JOIN ACCESS_RASON AR ON (RAU.ACCESS_RASON_ID=AR.ID) ");
            strSQL.Append(" WHERE RAU.ID=").Append(lngId);

            DataObjectRow objData = null;

            try
            {
                objData = DataObjectRow.SelectSingle(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objData;
        }

        /// <summary>
        /// Builds one condition per profile id, joined by OR inside a parenthesised group. Example:
        /// ids {4, 7} and use case 2 give WHERE RAU.USE_CASE_ID=2 AND ( RAU.ACCESS_PROFILE_ID=4 OR
        /// RAU.ACCESS_PROFILE_ID=7 ).
        /// </summary>
        public static RelAccessTicketRason SelectByAccessProfileAndUseCase(long[] lngAccessProfileId, long lngUseCaseId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT RAU.* ");
            strSQL.Append(" FROM REL_ACCESS_TICKET_RASON RAU ");

            strSQL.Append(string.Format(" WHERE  RAU.USE_CASE_ID={0}  ", lngUseCaseId));
            strSQL.Append(string.Format(" AND  ("));

            // The lambda captures count, and count++ > 0 is false only for the first id, so only
            // later ids get the OR prefix. The array needs at least one id, or the parenthesised
            // group is left empty.
            int count = 0;
            lngAccessProfileId.ToList().ForEach(accessProfileId => 
                { strSQL.Append(string.Format(" {0} RAU.ACCESS_PROFILE_ID={1}  ", (count++ > 0) ? " OR " : string.Empty, accessProfileId)); });

            strSQL.Append(string.Format(" ) "));

            return new RelAccessTicketRason().SelectInternal(strSQL.ToString()) as RelAccessTicketRason;
        }

        public static List<RelAccessTicketRason> SelectByUseCase(long lngUseCaseId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT RAU.* ");
            strSQL.Append(" FROM REL_ACCESS_TICKET_RASON RAU ");

            // The use case id is passed to SelectInternalList as its single positional parameter.
            strSQL.Append(string.Format(" WHERE  RAU.USE_CASE_ID=?  "));

            return SelectInternalList<RelAccessTicketRason>(null, strSQL.ToString(), lngUseCaseId);
        }

        /// <summary>
        /// Returns every USE_CASE row matching the search and prefix. Each row carries the id of
        /// its link row for the given access profile.
        /// </summary>
        public static DataSet SelectByAccessProfile(long lngAccessProfileId, string strFind, string prefixWord)
        {
            StringBuilder strSQL = new StringBuilder();
            string[] strFindFields = new string[] { "DESCRIPTION" };

            strSQL.Append(" SELECT UC.*,RAPUC.ID AS REL_ACCESS_TICKET_RASON_ID ");
            strSQL.Append(" FROM ");
            // The profile id sits in the join condition, not the WHERE clause, so use cases with
            // no link for that profile still appear, with REL_ACCESS_TICKET_RASON_ID null. It is
            // the only "?", so it is the only parameter passed below.
            strSQL.Append(" USE_CASE UC LEFT JOIN REL_ACCESS_TICKET_RASON RAPUC ON (RAPUC.USE_CASE_ID = UC.ID AND RAPUC.ACCESS_PROFILE_ID= ? ) ");
            strSQL
                .Append(" WHERE ")
                .Append(SQLFormat
                .SuperLike(strFindFields, strFind,
                SQLFormat.EnumSQLLogic.OR,
                SQLFormat.EnumSQLLogic.AND));
            // prefixWord filters uc.description through SQLFormat.Like, in addition to the
            // SuperLike search above.
            strSQL.Append(" AND ").Append(SQLFormat.Like("uc.description", prefixWord, false, true));
            strSQL.Append(" ORDER BY UC.DESCRIPTION ASC");

            return DataObjectRow.DataSource(strSQL.ToString(), lngAccessProfileId);
        }
    } //Fim da Classe
} //Fim do Escopo

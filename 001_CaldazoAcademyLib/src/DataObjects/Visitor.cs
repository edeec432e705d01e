/*
 * Maps the VISITOR table to a DataObject row and collects the SQL queries the program runs about
 * visitors: single-row loads, paged grid searches with matching page counts, birthday, expiration
 * and inactivity lists, and aggregated reports. Instance members read and write columns through
 * the base indexer. The static methods build SQL text and pass it to DataObjectRow helpers, or to
 * a throwaway Visitor's SelectInternal or InternalExecuteScalar, together with the values for its
 * positional '?' placeholders. Many queries join VISITOR to PERSON on PERSON_ID to reach name,
 * code and dates. Placeholders are filled by position, so each argument list must follow the order
 * in which '?' appears in the finished text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Util;
using System.Security.Cryptography;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class Visitor : DataObject
    {
        private static readonly Object SyncObject = new Object();
        private static readonly Dictionary<string,int> GetPagesCountCache = new Dictionary<string, int>();

        #region DataObject members

        /// <summary>
        /// Binds the instance to the VISITOR table through the base constructor; every other
        /// constructor and factory in this class starts here.
        /// </summary>
        public Visitor()
            : base("VISITOR")
        {
        
        }

        /// <summary>
        /// Builds an instance bound to VISITOR, then loads the row whose ID equals the argument
        /// into it through SelectInternal.
        /// </summary>
        public Visitor(long id)
            : this()
        {
            String query = String.Format("SELECT * FROM VISITOR WHERE ID={0}", id);
            SelectInternal(query);
        }

        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 turns the boxed column value into a long; a DBNull value would make
            // it throw, unlike the DataConvert calls used for VisitorType and ExpirationDate.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public int VisitorType
        {
            // Reads through DataConvert with 0 as its second argument, unlike Id and PersonId,
            // which use Convert directly.
            get { return DataConvert.ToInt32(this["VISITOR_TYPE"], 0); }
            set { this["VISITOR_TYPE"] = value; }
        }

        [DataObjectField(false)]
        public long PersonId
        {
            get { return Convert.ToInt64(this["PERSON_ID"]); }
            set { this["PERSON_ID"] = value; }
        }

        [DataObjectField(false)]
        public DateTime ExpirationDate
        {
            get { return DataConvert.ToDateTime(this["EXPIRATION_DATE"]); }
            set { this["EXPIRATION_DATE"] = value; }
        }
        
        /// <summary>
        /// Returns a new, empty instance bound to the VISITOR table, with no row loaded.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Visitor();
        }

        /// <summary>
        /// Lists "id" as the only read-only field; the same key is declared in PrimaryKeyFields.
        /// </summary>
        protected override String[] ReadOnlyFields
        {
            get { return new String[] {"id"}; }
        }

        protected override String[] PrimaryKeyFields
        {
            get { return new String[] {"id"}; }
        }
        #endregion

        /// <summary>
        /// Uses a separate Visitor only to run the scalar query. It matches on this instance's
        /// PersonId, so PersonId must be set first, and the result is the STATUS of the VISITOR row
        /// joined to that person.
        /// </summary>
        public int GetStatus()
        {
            Visitor visitor = new Visitor();
            Object retval = visitor.InternalExecuteScalar("SELECT pup.status FROM PERSON PER INNER JOIN VISITOR PUP ON (PUP.PERSON_ID=PER.ID AND PER.ID=?)", this.PersonId);
            return Convert.ToInt32(retval);
        }

        /// <summary>
        /// Throws a general Exception whenever it is called and does no other work.
        /// </summary>
        public static void ResolveAllVisitorsSituation()
        {
            throw new Exception("Não deveria estar usando esse código");
        }

        /// <summary>
        /// The DataObjectMethod attributes from System.ComponentModel mark these static methods as
        /// the select, insert, update and delete entry points that data-source designers offer for
        /// this class.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind)
        {
            // Builds one page of visitor rows for a grid, filtered by strFind over NAME, CODE and
            // MAIL and ordered by NAME. GetPagesCount repeats the same join and filter, so its
            // count matches the rows paged here.
            StringBuilder subQuery = new StringBuilder();
            String[] queryFields = { "NAME", "CODE", "MAIL" };

            subQuery.Append(" SELECT ");
            // The paging text from SQLFormat.Limit and SQLFormat.OffSet goes right after SELECT,
            // ahead of the column list, and the same placement is used by every paged query in
            // this class.
            subQuery.Append(SQLFormat.Limit(length));
            subQuery.Append(SQLFormat.OffSet(offset));
            // COALESCE turns a NULL PERSON.COMMENTS into an empty string, so the grid column never
            // holds NULL.
            subQuery.Append(" pup.person_id,PUP.ID, PER.NAME, PER.code,  COALESCE(PER.COMMENTS, '') AS COMMENTS ");
            subQuery.Append(" FROM ");
            subQuery.Append(" VISITOR PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            subQuery.Append(" WHERE ").Append(SQLFormat.SuperLike(queryFields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            subQuery.Append(" ORDER BY NAME");

            return DataObjectRow.DataSource(subQuery.ToString());
        }

        //Seleciona Visitors por data da última alteração na Pessoa
        public static DataSet SelectByLastUpdate(int offset, int length, DateTime lastUpdate, int status)
        {
            // Pages visitors whose person was last updated before lastUpdate or was never updated;
            // a status of -1 leaves out the status condition.
            StringBuilder subQuery = new StringBuilder();

            subQuery.Append(" SELECT ");
            subQuery.Append(SQLFormat.Limit(length));
            subQuery.Append(SQLFormat.OffSet(offset));
            subQuery.Append(" PUP.ID, PER.NAME, PER.code,pup.status, PUP.TEACHER_EMP_ID, COALESCE(PER.COMMENTS, '') AS COMMENTS ");
            subQuery.Append(" FROM ");
            subQuery.Append(" VISITOR PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");

            if (status != -1)
            {
                // The status is appended to the SQL as literal text; it is the only value here not
                // passed as a parameter, so lastUpdate stays the single argument passed for the
                // one '?'.
                subQuery.Append(" AND pup.status = " + status);
            }
            subQuery.Append(" AND ( per.last_update_date < ? or per.last_update_date is null)  ");
            subQuery.Append(" ORDER BY NAME");

            return DataObjectRow.DataSource(subQuery.ToString(),lastUpdate);
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Takes the "id" column of an existing row and reads that visitor again from the
            // database, returning a fresh DataRow.
            return SelectRow(Convert.ToInt64(objOldDataRow["id"]));
        }

        public static DataRow SelectRow(Int64 lngVisitorID)
        {
            // Selects every column of both VISITOR and PERSON for one visitor id; a zero-row
            // result makes the method return null instead of throwing on Rows[0].
            String strQuery = String.Format("SELECT P.*, PER.* FROM VISITOR P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID AND P.ID={0})", lngVisitorID);
            DataSet dsDataSet = DataObjectRow.DataSource(strQuery);
            if (dsDataSet.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return dsDataSet.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // Counts every VISITOR row with no filter.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT COUNT(ID) FROM VISITOR");

            Visitor visitor = new Visitor();
            Object retval = visitor.InternalExecuteScalar(query.ToString());
            return Convert.ToInt32(retval);
        }

        public static int GetPagesCount(int rowsPerPage, string strFind)
        {
            // Counts visitors over the same join and filter as SelectToGridView, then turns the
            // count into a page count with DataObjectUtils.CalculatePagesCount for the given
            // rowsPerPage.
            Visitor visitor = new Visitor();
            StringBuilder subQuery = new StringBuilder();
            String[] queryFields = { "NAME", "CODE", "MAIL" };

            subQuery.Append(" SELECT ");
            subQuery.Append(" COUNT(PUP.ID)");
            subQuery.Append(" FROM ");
            subQuery.Append(" VISITOR PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            subQuery.Append(" WHERE ").Append(SQLFormat.SuperLike(queryFields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            String query = subQuery.ToString();

            Int32 find = Convert.ToInt32(visitor.InternalExecuteScalar(query));
            int Result = (int)DataObjectUtils.CalculatePagesCount(find, rowsPerPage);
            return Result;
        }

        public static int GetCount(String strField, String strFindExpression)
        {
            // Counts VISITOR rows whose strField matches strFindExpression through
            // SQLFormat.SuperLike; the matching rule is that method's.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT COUNT(ID) FROM VISITOR WHERE ");
            query.Append(SQLFormat.SuperLike(strField, strFindExpression));

            Visitor Visitor = new Visitor();
            Object retval = Visitor.InternalExecuteScalar(query.ToString());
            return Convert.ToInt32(retval);
        }

        public static List<Visitor> SelectLimited(int offset, int limit)
        {
            // Returns one page of VISITOR rows as Visitor objects. No ORDER BY is added, so the
            // database picks the order of rows within the page.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT ");
            query.Append(SQLFormat.Limit(limit));
            query.Append(SQLFormat.OffSet(offset));
            query.Append("* FROM VISITOR");
            // SelectInternal fills the list passed to it, and the result is cast back to
            // List<Visitor>; the same pattern is used by every list-returning select in this
            // class.
            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(),query.ToString());
        }

        public static List<Visitor> SelectWhere(String strField, String strFindExpression, int offset, int limit)
        {
            // Same paging as SelectLimited, with a SuperLike condition on a single field added
            // after WHERE.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT ");
            query.Append(" ").Append(SQLFormat.Limit(limit));
            query.Append(SQLFormat.OffSet(offset));
            query.Append("* FROM VISITOR WHERE ");
            query.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(), query.ToString());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Visitor> SelectAll()
        {
            // Loads the whole VISITOR table into Visitor objects with no paging.
            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(),"select * from VISITOR");
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Visitor> SelectAll(long lngID)
        {
            // Id is the declared primary key, so the list holds at most one visitor.
            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(), "select * from VISITOR where id=" + lngID.ToString());
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Visitor Insert(Visitor p)
        {
            // Thin static wrappers let a data-source control call the base Insert, Update and
            // Delete; Insert and Update cast the returned DataObject back to Visitor.
            return (Visitor)p.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Visitor Update(Visitor p)
        {
            return (Visitor)p.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Visitor p)
        {
            p.Delete();
        }

        public static DataObjectRow Select(long lngVisitorId)
        {
            // Returns a single row for one visitor id with the visitor's columns, the person's
            // NAME as name, and the teacher's name as teacher_name.
            StringBuilder query = new StringBuilder();
            query.Append(" SELECT ");
            query.Append(" p.*, ");
            query.Append(" teacher_person.NAME as teacher_name, per.NAME as name");
            query.Append(" FROM ");
            query.Append(" VISITOR p INNER JOIN PERSON per ON (per.ID=p.PERSON_ID AND p.ID = ?)");
            // LEFT JOINs keep a visitor with no TEACHER_EMP_ID, or with no matching employee or
            // person, in the result; teacher_name is then NULL.
            query.Append(" LEFT JOIN EMPLOYEE e ON (p.teacher_emp_id = e.id)");
            query.Append(" LEFT JOIN PERSON teacher_person ON (teacher_person.ID=e.PERSON_ID)");
            return DataObjectRow.SelectSingle(query.ToString(), lngVisitorId);
        }

        public static long GetFromCode(long code)
        {
            // Finds the visitor whose person has the given CODE and returns the Id of the loaded
            // row.
            Visitor visitor = new Visitor();
            string query = string.Format("SELECT PUP.* FROM VISITOR PUP INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID) WHERE PER.CODE={0}", code);
            visitor.SelectInternal(query);
            return visitor.Id;
        }

        public static long GetFromBithday(DateTime date)
        {
            // Finds a visitor through the person's BIRTH_DATE, passed as a parameter, and returns
            // the Id of the row loaded; the query selects the columns of both VISITOR and PERSON.
            Visitor visitor = new Visitor();
            string query = string.Format(@"SELECT * 
                                      FROM VISITOR PUP INNER JOIN PERSON P ON (P.ID=PUP.PERSON_ID)
                                      WHERE P.BIRTH_DATE=?");
           visitor.SelectInternal(query,date);
           return visitor.Id;
        }

        public static Visitor GetByCode(long lngVisitorCode)
        {
            // Same lookup by person CODE as GetFromCode, but returns the filled Visitor instance
            // instead of only its Id.
            Visitor visitor = new Visitor();
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("SELECT PUP.* FROM VISITOR PUP INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID)");
            strQuery.Append(" WHERE PER.CODE=" + lngVisitorCode);
            visitor.SelectInternal(strQuery.ToString());
            return visitor;
        }

        public static Visitor GetByPersonId(long lngPersonId)
        {
            // The person id is put into the join condition, so only the visitor row of that person
            // is loaded into the returned instance.
            Visitor visitor = new Visitor();
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("select pup.* from visitor pup");
            strQuery.Append(" inner join person p");
            strQuery.Append(" on (pup.person_id = p.id and p.id=" + lngPersonId + ")");
            visitor.SelectInternal(strQuery.ToString());
            return visitor;
        }

        #region Relatório Alunos não realizaram check-in

        public static DataSet GetMissingVisitorsReportTotals(int days, long activityId)
        {
            List<object> parameters = new List<object>();
            StringBuilder query = new StringBuilder();

            // The cutoff date is placed before the activity id because the join placeholder
            // comes before the WHERE placeholder. When activityId is zero or less,
            // neither the filter nor its parameter is added.
            if (activityId > 0)
            {
                // activityId is added first, so that the cutoff date inserted later at index 0
                // ends up ahead of it.
                parameters.Add(activityId);
            }

            // COUNT(DISTINCT PUP.ID) counts a visitor once per activity, even when enrolled in
            // several classes of that activity.
            query.Append("SELECT ACT.NAME AS ACTIVITY_NAME, COUNT (DISTINCT PUP.ID) AS MISSING_VISITORS ");
            query.Append("FROM VISITOR PUP ");
            query.Append("INNER JOIN REL_VISITOR_CLASS RPC ON (RPC.VISITOR_ID=PUP.ID) ");
            query.Append("INNER JOIN VISITOR_CLASS PC ON (PC.ID=RPC.VISITOR_CLASS_ID) ");
            query.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID=PC.ACTIVITY_ID");
            query.Append(") ");
            // The derived table keeps each visitor's latest TICKET_DATE, and the inner join drops
            // visitors with no ticket at all. Example: with days = 30 the cutoff is today minus 30
            // days, and a latest ticket dated exactly on the cutoff is not counted, because the
            // comparison is strict.
            query.Append("INNER JOIN (SELECT VISITOR_ID, MAX(TICKET_DATE) AS LAST_DATE FROM ACCESS_TICKET GROUP BY VISITOR_ID) ACC ON (ACC.VISITOR_ID=PUP.ID AND ACC.LAST_DATE < ?) ");
            query.Append(activityId > 0 ? " WHERE ACT.ID=?" : string.Empty);

            query.Append("GROUP BY ACT.NAME ");
            // Each visitor's latest ticket is compared with the cutoff in the join, so every
            // activity counts only those of its visitors who have not checked in since then.
            parameters.Insert(0, DateTime.Today.AddDays(-days));

            return DataObjectRow.DataSource(query.ToString(), parameters.ToArray());
        }
        #endregion

        #region Get Aniversariantes
        public static List<Visitor> GetVisitorBirthday()
        {
            StringBuilder query = new StringBuilder();

            // Matches persons whose birthday falls in the current month on a day from 7 days
            // before today up to today. Example: on day 10, birth days 3 through 10 match. The
            // window does not cross into the previous month, so on day 2 only days 1 and 2 match.
            query.AppendFormat(@"SELECT PUP.* FROM VISITOR PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        WHERE ( ( ? - EXTRACT(DAY FROM PER.BIRTH_DATE)) <= 7  AND ( ? - EXTRACT(DAY FROM PER.BIRTH_DATE)) >=0
                        AND EXTRACT(MONTH FROM PER.BIRTH_DATE) = ?) 

");
            // The current day is passed twice, once for each of the two day comparisons, then the
            // month, in placeholder order.
            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(),query.ToString(),System.DateTime.Now.Day,System.DateTime.Now.Day,System.DateTime.Now.Month);
           
        }
        #endregion
        #region Get novos visitors
        public static List<Visitor> GetNewVisitors()
        {
            StringBuilder query = new StringBuilder();

            // Lists visitors whose person INITIAL_DATE is within the last seven days.
            query.AppendFormat(@"SELECT PUP.* FROM VISITOR PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        WHERE PER.INITIAL_DATE >= ?  ");
            // DateTime.Now keeps the time of day, so the cutoff is this exact moment seven days
            // ago, not midnight.
            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(), query.ToString(), System.DateTime.Now.AddDays(-7));

        }
        #endregion
        #region Get Visitor Aviso Vencimento
        public static List<Visitor> GetExpirationNoticeMail()
        {
            StringBuilder query = new StringBuilder();

            // (RPS.PAY - current_date) is the number of days until the payment date. The
            // conditions keep scheme relations due from 1 day up to the configured number of days
            // ahead with EXPIRATION_NOTICE set to 1; a payment due today gives 0 and is excluded.
            query.AppendFormat(@"SELECT PUP.* FROM VISITOR PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        INNER JOIN REL_VISITOR_SCHEME RPS ON (RPS.VISITOR_ID = PUP.ID)
                        WHERE (RPS.PAY - current_date) <= ? AND (RPS.PAY - current_date) > 0 AND RPS.EXPIRATION_NOTICE = 1  ");
            // The limit for the '?' comes from AppRegistry's
            // MissingDaysExpirationNoticeToSendEmail setting. Example: a setting of 5 keeps
            // payments due in 1 to 5 days.
            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(), query.ToString(), Caldazo.Academy.Lib.RegistryData.AppRegistry.Instance.MissingDaysExpirationNoticeToSendEmail);

        }
        #endregion
        #region SelectDataForControl
        ///<summary>
        ///Puxa os dados do Visitor para preencher o controle de Visitors
        ///</summary>
        public static DataObjectRow SelectVisitorToControl(long lngVisitorId)
        {
            // Selects in one row the person fields and all visitor columns that the visitor form
            // shows. PER.ID is also returned as PERSON_ID, and the LEFT JOIN keeps a person with
            // no district, with DISTRICT_DESCRIPTION NULL.
            return DataObjectRow.SelectSingle(@"SELECT PER.NAME,PER.BIRTH_DATE,PER.FINGER_PRINTS_COUNT,
                                  pup.*,
                                  PER.GENDER,PER.RG,PER.CPF,MARITAL_STATUS,
                                  PER.ADDRESS,PER.CITY,PER.STATE,PER.PHONE,
                                  PER.CEP,PER.MAIL,PER.CELLPHONE,PER.BUSINESS_PHONE,
                                  PER.MOTHER_NAME,PER.MOTHER_PHONE,PER.FATHER_NAME,
                                  PER.FATHER_PHONE,PER.INITIAL_DATE,
                                  PER.CODE,
                                  PER.DISTRICT_ID,
                                  D.DESCRIPTION AS DISTRICT_DESCRIPTION,
                                  PER.COMMENTS,
                                  PER.OBS_INDICATION, PER.ID AS PERSON_ID, PER.PASS_CARD 
                                FROM PERSON PER INNER JOIN VISITOR PUP ON ( PUP.PERSON_ID=PER.ID )
                                                LEFT JOIN DISTRICT D ON (D.ID = PER.DISTRICT_ID)
                                WHERE PUP.ID = ?",lngVisitorId);
        }
        #endregion

        #region Localiza aniversariantes do send
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectVisitorBirthdayToDlvTableView(int offset, int length, int month)
        {
            // Pages names and birthdays of visitors with STATUS below 10 born in the given month,
            // ordered by name.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT ");
            query.Append(SQLFormat.Limit(length));
            query.Append(SQLFormat.OffSet(offset));

            query.Append("P.NAME, ");
            // Joins the extracted day, month and year with '/', so the text carries no zero
            // padding; 5 March 1990 becomes 5/3/1990.
            query.Append("EXTRACT(DAY FROM P.BIRTH_DATE) || '/' || EXTRACT(MONTH FROM P.BIRTH_DATE) || '/' || EXTRACT(YEAR FROM P.BIRTH_DATE) AS BIRTHDAY ");
            query.Append("FROM  PERSON P  INNER JOIN VISITOR PUP  ON (PUP.PERSON_ID=P.ID) ");

            query.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            query.Append("ORDER BY P.NAME ");

            return DataObjectRow.DataSource(query.ToString(), month);
        }
        #endregion

        #region Relatório cadastro por sexo

        public static DataSet GetVisitorByGenderReport(long activityId)
        {
            StringBuilder query = new StringBuilder();
            query.Append("SELECT COUNT(DISTINCT(per.ID)), UPPER(per.GENDER) AS GENDER ");
            query.Append("FROM PERSON PER ");
            query.Append("INNER JOIN VISITOR P ON (P.PERSON_ID=PER.ID) ");
            query.Append("INNER JOIN REL_VISITOR_SCHEME RPS ON (RPS.VISITOR_ID = P.ID) ");
            query.Append("LEFT JOIN SCHEME SC ON (RPS.SCHEME_ID = SC.ID) ");
            query.Append("LEFT JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID = SC.ID) ");
            query.Append("LEFT JOIN PRODUCT PRO ON (PRO.ID = SI.PRODUCT_ID) ");
            query.Append("WHERE PER.GENDER <> '' AND RPS.STATUS <= 10 ");
            if (activityId > 0)
            {
                query.Append("AND PRO.ACTIVITY_ID = ? ");
            }
            query.Append("GROUP BY UPPER(PER.GENDER) ");

            DataSet dsRetVal = DataObjectRow.DataSource(query.ToString(), activityId);
            return dsRetVal;
        }
        #endregion

        #region Relatório Visitors Aniversariantes do mes

        public static DataSet GetVisitorBirthdayReport(int month, bool orderByDay)
        {
            // Lists visitors with STATUS below 10 born in the given month, with each one's class
            // code, level, activity, start time and room. COALESCE fills in '' or 'Nenhuma' where
            // a visitor has no class.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT P.NAME, P.CODE AS PERSON_CODE, P.BIRTH_DATE AS BIRTHDAY, COALESCE(PC.CODE, '') AS CODE, COALESCE(CL.DESCRIPTION, '') AS LEVELNAME, ");
            query.Append("COALESCE(A.NAME, '') AS ACTIVITYNAME, COALESCE(PC.INITIAL_TIMETABLE, '') AS STARTTIME, COALESCE(R.DESCRIPTION, 'Nenhuma') AS ROOMNAME, ");
            // LIST gathers the DAY_OF_WEEK values of the grouped class rows into one text value,
            // each raised by one.
            query.Append("COALESCE(LIST(PC.DAY_OF_WEEK+1), '') AS DAYS ");
            query.Append("FROM  PERSON P  INNER JOIN VISITOR PUP  ON (PUP.PERSON_ID=P.ID) ");
            query.Append("LEFT JOIN REL_VISITOR_CLASS RPC ON (RPC.VISITOR_ID=PUP.ID) ");
            query.Append("LEFT JOIN VISITOR_CLASS PC ON (RPC.VISITOR_CLASS_ID=PC.ID) ");
            query.Append("LEFT JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");
            query.Append("LEFT JOIN ACTIVITY A ON (A.ID=PC.ACTIVITY_ID) ");
            query.Append("LEFT JOIN CLASS_LEVEL CL ON (CL.ID=PC.LEVEL_ID) ");
            query.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            query.Append("GROUP  BY P.NAME, P.BIRTH_DATE, PC.INITIAL_TIMETABLE, PC.CODE, CL.DESCRIPTION, A.NAME, R.DESCRIPTION,P.CODE ");
            // When orderByDay is true, the birth day becomes the first sort key, ahead of room,
            // start time, class code and name.
            query.Append("ORDER BY ").Append(orderByDay ? "EXTRACT(DAY FROM P.BIRTH_DATE)," : string.Empty);
            query.Append("R.DESCRIPTION,PC.INITIAL_TIMETABLE,PC.CODE,P.NAME ");

          
            DataSet dsRetVal = DataObjectRow.DataSource(query.ToString(), month);
            return dsRetVal;
        }

        public static DataSet GetVisitorBirthdayLabels(int month)
        {
            
            // Returns the same name and D/M/YYYY birthday columns as
            // SelectVisitorBirthdayToDlvTableView, for the whole month and without paging.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT P.NAME, ");
            query.Append("EXTRACT(DAY FROM P.BIRTH_DATE) || '/' || EXTRACT(MONTH FROM P.BIRTH_DATE) || '/' || EXTRACT(YEAR FROM P.BIRTH_DATE) AS BIRTHDAY ");
            query.Append("FROM  PERSON P  INNER JOIN VISITOR PUP  ON (PUP.PERSON_ID=P.ID) ");

            query.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            query.Append("ORDER BY P.NAME ");

            DataSet dsRetVal = DataObjectRow.DataSource(query.ToString(), month);
            return dsRetVal;
        }
        #endregion

        #region Relatório pagamentos visitors
        public static DataSet GetVisitorPaymentReport(int year, int month, long pupilId)
        {
            // Lists the visitors' deals paid in the given month and year, optionally for one
            // visitor, ordered by payment date.
            List<object> parameters = new List<object>();

            StringBuilder query = new StringBuilder();
            query.Append("SELECT p.name,P.CODE,");
            query.Append(@"D.DESCRIPTION AS DESCRIPTION,
                            D.OPERATION_TYPE AS OPERATION_TYPE, D.AMOUNT AS AMOUNT, D.DEAL_DATE AS DEAL_DATE, 
                            d.pay_date,
                            D.PAID AS PAID ");
            query.Append("FROM DEAL D ");
            query.Append("INNER JOIN PERSON P ON (P.ID = D.PERSON_ID) ");
            query.Append("INNER JOIN VISITOR PUP ON (P.ID = PUP.PERSON_ID) ");
            query.Append("WHERE extract(month from D.PAY_DATE) = ? AND extract(year  from D.PAY_DATE) = ? ");
            // The argument list is built in step with the appended conditions: month, year, the
            // optional visitor id, then the paid status, which is the order of the '?' marks.
            parameters.Add(month);
            parameters.Add(year);
           
            if (pupilId > 0)
            {
                query.Append(" AND PUP.ID = ? ");
                parameters.Add(pupilId);
            }
            
            query.Append(" and d.paid =  ? ");
            // The paid flag is compared with the value of Constants.PayStatus.Paid, passed as a
            // parameter.
            parameters.Add(Constants.PayStatus.Paid);

            query.Append("ORDER BY D.PAY_DATE ");

            DataSet dsRetVal = DataObjectRow.DataSource(query.ToString(),parameters.ToArray());
            return dsRetVal;
        }
        #endregion

        public static void SetStatus(long lngVisitorId, int intStatus)
        {
            // Argument order follows the placeholders: the new status first, then the visitor id.
            DataObjectRow.ExecuteNonQuery("UPDATE VISITOR SET STATUS=? WHERE id=?", intStatus, lngVisitorId);
        }

        public static List<Visitor> GetAllVisitorWithoutActiveRelations()
        {
            // Keeps visitors with no scheme relation of STATUS at most 10, started over 30 days
            // ago or with no start date, with STATUS below 10 or NULL, and not in any class
            // relation whose SCHEME_ITEM_ID is at most 0. It also drops visitors with a frequency
            // record older than the cutoff, or with a fiche that expired before the cutoff or
            // whose session count passes session_max + 20 when session_max is over 1.
            String query = @"SELECT * 
                              FROM VISITOR P WHERE ( P.ID NOT IN
                                                    (SELECT RPS.VISITOR_ID FROM REL_VISITOR_SCHEME RPS WHERE RPS.STATUS <= 10) and 
                                                   ( P.DATE_INITIAL  IS NULL  OR P.DATE_INITIAL < ? ) and  ( p.status < 10 or p.status is null) 
                                                  AND P.ID NOT IN (SELECT RPC.VISITOR_ID FROM  REL_VISITOR_CLASS RPC WHERE RPC.SCHEME_ITEM_ID<=0 ))
                                              AND
                                                 ( P.ID NOT IN (select f.pupil_id from frequency f where f.frequency_date <  ? and f.pupil_id=p.id ) ) 
                                               AND
                                                 ( P.ID NOT IN (select fc.pupil_id from fiche fc where
                                                               (fc.expiration_date <  ?  OR ( fc.session_max >1 and fc.session_count>(fc.session_max+20) ))
                                                                and fc.pupil_id=p.id ) ) ";
            // The three '?' marks all take the same cutoff, today minus 30 days.
            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(), query, System.DateTime.Today.AddDays(-30),System.DateTime.Today.AddDays(-30),System.DateTime.Today.AddDays(-30));
        }
        #region Relatório nível participação alunos

        public static DataSet GetVisitorTicketReport(DateTime initialDate, DateTime finalDate, long pupilId)
        {
            // Lists access tickets between initialDate and finalDate inclusive, with the visitor's
            // name, in ascending ticket date; pupilId 0 adds no visitor condition.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT ");
            query.Append("ACCESS_TICKET.ID AS ID, ");
            query.Append("PER.NAME AS VISITOR_NAME, ");
            query.Append("ACCESS_TICKET.TICKET_DATE AS TICKET_DATE, ");
            query.Append("ACCESS_TICKET.TICKET_SITUATION AS TICKET_SITUATION, ");
            query.Append("ACCESS_TICKET.TRANSPASSED AS TRANSPASSED ");
            query.Append("FROM ACCESS_TICKET ");
            query.Append("INNER JOIN VISITOR PUP ON (ACCESS_TICKET.VISITOR_ID=PUP.ID) ");
            query.Append("INNER JOIN PERSON PER ON (PUP.PERSON_ID=PER.ID) ");
            query.Append("WHERE ACCESS_TICKET.TICKET_DATE >= ? AND ACCESS_TICKET.TICKET_DATE <= ? ");
            if (pupilId != 0)
            {
                query.Append("AND PUP.ID=? ");
            }
            query.Append("ORDER BY TICKET_DATE ASC ");

            DataSet dsRetVal = DataObjectRow.DataSource(query.ToString(),initialDate,finalDate,pupilId);
                                   
            return dsRetVal;
        }

        public static DataSet GetInactiveVisitorsReport(DateTime initialDate)
        {
            StringBuilder query = new StringBuilder();
            // Groups frequency records by visitor name and keeps names whose latest FREQUENCY_DATE
            // is on or before initialDate; visitors with no frequency at all are dropped by the
            // inner join.
            query.Append("SELECT PER.NAME AS VISITOR_NAME, MAX(F.FREQUENCY_DATE) AS LAST_DATE ");
            query.Append("FROM PERSON PER INNER JOIN VISITOR P ON (P.PERSON_ID=PER.ID) ");
            query.Append("INNER JOIN FREQUENCY F ON (F.VISITOR_ID=P.ID) GROUP BY VISITOR_NAME ");
            query.Append("HAVING MAX(F.FREQUENCY_DATE) <= ? ");

            DataSet dsRetVal = DataObjectRow.DataSource(query.ToString(), initialDate);

            return dsRetVal;
        }
        #endregion

        #region Relatório Visitors Por horário
        public static DataSet GetFrequencyReport(long teacherId)
        {
            // Returns one visitor's frequency dates, newest first; the teacherId argument is
            // compared with VISITOR.ID.
            StringBuilder query = new StringBuilder();
            query.Append("SELECT PER.NAME AS VISITOR_NAME, F.FREQUENCY_DATE AS FREQ_DATE ");
            query.Append("FROM PERSON PER INNER JOIN VISITOR P ON (PER.ID=P.PERSON_ID) ");
            query.Append("INNER JOIN FREQUENCY F ON (P.ID=F.VISITOR_ID) ");
            query.Append("WHERE P.ID=? ORDER BY F.FREQUENCY_DATE DESC ");


            DataSet dsRetVal = DataObjectRow.DataSource(query.ToString(),teacherId);

            return dsRetVal;
        }

        public static DataSet GetVisitorsPerScheduleReport(string strTeacherName, DateTime dtStart, DateTime dtEnd, DateTime dtStartHour, DateTime dtEndHour)
        {
            List<object> parameters = new List<object>();
            StringBuilder query = new StringBuilder();
            query.Append(@"SELECT * FROM 
                            (SELECT 
                            LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':00 -> ' || 
                            LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':30 ' AS FREQ_HOUR, 
                            COUNT(P.ID) AS TOTAL_VISITORS ");
            if (strTeacherName != "Todos")
            {
                query.Append(" FROM VISITOR P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=?) ");
                parameters.Add(strTeacherName);
            }
            else
            {
                query.Append("FROM VISITOR P ");
            }
            // Each half adds, in order, the optional teacher name, the start date, the end date
            // plus one day, the start hour and the end hour minus one. The second date is compared
            // with '<', so the whole of dtEnd's day is included when dtEnd is at midnight.
            parameters.AddRange(new object[] { dtStart, dtEnd.AddDays(1), dtStartHour.ToString("HH"), dtEndHour.AddHours(-1).ToString("HH") });
            // In the first half, a start or end time on the half hour adds '+1' to that hour
            // bound. Example: 08:30 to 10:30 gives the hour parameters 08 and 09, so hours 9 to 10
            // are counted for minutes 0-30 and hours 8 to 9 for minutes 31-59, which covers 08:31
            // to 10:30.
            query.AppendFormat(@" INNER JOIN FREQUENCY F ON (F.VISITOR_ID = P.ID) 
                              WHERE F.FREQUENCY_DATE >= ? AND 
                              F.FREQUENCY_DATE < ? AND 
                              EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN ? {0} AND ? {1} AND 
                              EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN 0 AND 30 
                              GROUP BY FREQ_HOUR 
                              UNION ALL 
    
                              SELECT 
                              LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':31 -> ' || 
                              LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':59 ' AS FREQ_HOUR,
                              COUNT(P.ID) AS TOTAL_VISITORS ", dtStartHour.Minute == 30 ? "+1" : string.Empty, dtEndHour.Minute == 30 ? "+1" : string.Empty);
             
            if (strTeacherName != "Todos")
            {
                query.Append(" FROM VISITOR P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=?)");
                parameters.Add(strTeacherName);
            }
            else
            {
                query.Append(" FROM VISITOR P");
            }
            parameters.AddRange(new object[] { dtStart, dtEnd.AddDays(1), dtStartHour.ToString("HH"), dtEndHour.AddHours(-1).ToString("HH") });
            // The second half's bounds are the raw start hour and end hour minus one. Example:
            // 08:00 to 10:00 gives hours 8 to 9 in both halves, covering 08:00 to 09:59.
            query.AppendFormat(@" INNER JOIN FREQUENCY F ON (F.VISITOR_ID = P.ID) 
                              WHERE F.FREQUENCY_DATE >= ? 
                              AND F.FREQUENCY_DATE < ? AND 
                              EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN ? AND ? {0} AND 
                              EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN 31 AND 59
                              GROUP BY FREQ_HOUR)
                            ORDER BY FREQ_HOUR ASC ", dtEndHour.Minute == 30 ? "-0" : string.Empty);
          

            DataSet dsRetVal = DataObjectRow.DataSource(query.ToString(), parameters.ToArray());

            return dsRetVal;
        }
        #endregion

        #region Select Duplicates

        internal static DataSet SelectDuplicates()
        {
            // Returns a row for each name and birth date pair shared by more than one visitor,
            // with the count of visitors in that group.
            string query = @"SELECT  COUNT(P.ID), PER.NAME,per.birth_date
                               FROM VISITOR P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID)
                               GROUP BY PER.NAME ,per.birth_date
                               HAVING COUNT(P.ID)>1";

            return DataObjectRow.DataSource(query);
        }

        #endregion

        #region Primary Key

        public static List<Visitor> SelectByName(String name,DateTime birthDate)
        {
            // The birth date is matched exactly through the parameter, and the name through the
            // condition text SQLFormat.Like builds.
            string query = "SELECT P.* FROM VISITOR P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID) \r\n                             where  per.birth_date=? and " + SQLFormat.Like("per.name", name);
            return (List<Visitor>)(new Visitor()).SelectInternal(new List<Visitor>(),query,birthDate);
        }

        #endregion

        #region Segunda chave

        public static List<Visitor> SelectListByPerson(long personId, IDbTransaction transaction)
        {
            // Runs on the caller's transaction, so it sees that transaction's uncommitted changes
            // and shares its commit or rollback.
            return SelectInternalList<Visitor>(transaction,"select * from Visitor where person_id=?",personId);
        }

        #endregion

        internal static System.Data.DataSet SelectToHistory()
        {
            // Sums visitors and value per product, teacher, level and room over scheme relations
            // of STATUS at most 10. Each joined row is weighted by 1 over the number of class
            // relations that point to its scheme item, or 1 when there are none. Example: an item
            // with LAST_PAYED_VALUE 90 linked to 3 class relations adds 0.3333 visitors and 30
            // value per row. 1.0000 keeps the division decimal, and the class teacher is used when
            // there is one, otherwise the visitor's TEACHER_EMP_ID.
            string query = @"SELECT 	 
		                            SI.PRODUCT_ID,
      	                            IIF(PC.teacher_ID IS NOT NULL,PC.teacher_ID,P.TEACHER_EMP_ID) as EMPLOYEE_ID, 
                                    PC.LEVEL_ID AS CLASS_LEVEL_ID,
                                    PC.ROOM_ID,
                                    sum(1.0000/IIF(
                                    (select count(RPC1.id) FROM REL_VISITOR_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ) > 0  
                                    ,(select count(RPC1.id) FROM REL_VISITOR_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ),
                                    1))  AS TOTAL_VISITORS,
                                    sum(SI.LAST_PAYED_VALUE/IIF(
                                    (select count(RPC1.id) FROM REL_VISITOR_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ) > 0
                                     ,(select count(RPC1.id) FROM REL_VISITOR_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ),
                                    1))  AS TOTAL_VALUE
                            FROM VISITOR P INNER JOIN REL_VISITOR_SCHEME RPS ON (P.ID=RPS.VISITOR_ID AND RPS.STATUS <= 10)
                                         INNER JOIN SCHEME S ON (RPS.SCHEME_ID=S.ID )
                                         INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                         LEFT  JOIN REL_VISITOR_CLASS RPC ON (RPC.VISITOR_ID=P.ID AND RPC.SCHEME_ITEM_ID=SI.ID)
                                         LEFT  JOIN VISITOR_CLASS  PC ON (RPC.VISITOR_CLASS_ID=PC.ID)
                                         LEFT  JOIN EMPLOYEE E ON (E.ID=PC.teacher_ID)
                            GROUP BY SI.PRODUCT_ID,
      	                            IIF(PC.teacher_ID IS NOT NULL,PC.teacher_ID,P.TEACHER_EMP_ID), 
                                    PC.LEVEL_ID,
                                    PC.ROOM_ID
                            ORDER BY SI.PRODUCT_ID
                            ";
            return DataObjectRow.DataSource(query);
        }

        public static int GetRealActiveVisitorsCount()
        {
            // Counts visitors that have at least one scheme relation with STATUS at most 10.
            string squery = @"SELECT 	COUNT(P.ID)
                                FROM VISITOR P 
                                where p.id in ( select rps.VISITOR_ID from 
                                 REL_VISITOR_SCHEME RPS where  (P.ID=RPS.VISITOR_ID AND RPS.STATUS <= 10))";
            object result = DataObjectRow.ExecuteScalar(squery);
            // A null or DBNull scalar is returned as 0 rather than passed to Convert.ToInt32.
            if (result == null || result == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(result);
        }

        public static List<long> GetVisitorClassesSuggestions(long pupilId, long activityId)
        {
            // Suggests classes of the given activity that the visitor has a record in
            // ENROLLED_HISTORY for, that still have free places and status 1, and that the visitor
            // is not enrolled in now. They are ordered by the latest history event, newest first.
            string query = @"SELECT eh.pupil_class_id,max(eh.event_date) as event_date FROM ENROLLED_HISTORY eh 
                                        INNER JOIN pupil_class pc ON (eh.pupil_class_id=pc.id)
                        WHERE eh.VISITOR_ID = ? and pc.activity_id=? and (pc.vacancies-pc.occupancy)>0 and pc.status = 1
                        and eh.pupil_class_id NOT IN
                            (SELECT rpc.pupil_class_id FROM rel_pupil_class rpc WHERE rpc.pupil_id=eh.pupil_id)
                        GROUP BY eh.pupil_class_id
                        ORDER BY event_date desc";
                List<DataObjectRow> retval = DataObjectRow.Select(query, pupilId,activityId);
                // Cast<long> unboxes each pupil_class_id, so the column must come back as a 64-bit
                // integer; another numeric type would throw InvalidCastException while the list is
                // built.
                return retval.Select(x => x["pupil_class_id"]).Cast<long>().ToList();
        }

        public static void Union(long visitorId1, long visitorId2, IDbTransaction transaction)
        {
            // Removes the VISITOR row of visitorId2 inside the caller's transaction, so the delete
            // commits or rolls back with the rest of that transaction.
            DataObjectRow.ExecuteNonQuery("DELETE FROM VISITOR WHERE ID = ?", transaction, visitorId2);
        }

        public static DataSet Select(DateTime startDateTime, DateTime endDateTime, long visitorType = -1 )
        {
            List<object> parans = new List<object>();
            // Selects visitors whose expiration_date falls between the two bounds inclusive, with
            // contact fields of their person. The LEFT JOIN to pupil keeps a visitor with no pupil
            // row, whose pupil_id and date_initial are then NULL.
            String selectVisitorExpirationDateSQL1 = @"SELECT  v.*,P.CODE, P.NAME AS NAME, p.comments,
                                pup.id as pupil_id,P.PHONE,p.cellphone,pup.date_initial,
                                p.BUSINESS_PHONE,p.mother_phone,p.father_phone, P.MAIL 
                        FROM visitor v inner join person p on p.id=v.person_id
                                        left join pupil pup on pup.person_id = p.id 
                        WHERE v.expiration_date >= ? and v.expiration_date <= ? ";
            parans.Add(startDateTime);
            parans.Add(endDateTime);
            
            // The default visitorType of -1, or any negative value, leaves out the type filter and
            // its parameter, so the argument list always matches the '?' count.
            if (visitorType >= 0)
            {
                selectVisitorExpirationDateSQL1 += " and v.visitor_type = ?";
                parans.Add(visitorType);
            }
            return DataObjectRow.DataSource(selectVisitorExpirationDateSQL1, parans.ToArray());
        }
    }
}

/*
 * Maps rows of the PERSONAL_TRAINER table onto a DataObject whose typed properties read and write
 * columns through the base indexer, and gathers the static queries that the rest of the program
 * uses for trainers. Most statements are built as SQL text with "?" placeholders, and the values
 * are passed to DataObjectRow or to the base SelectInternal helpers in the same order as the
 * placeholders. List and lookup methods create a throwaway instance only to reach the protected
 * select and scalar helpers. Paged queries place SQLFormat.Limit and OffSet right after SELECT.
 * SelectToGridView and GetPagesCount build the same join and SuperLike filter, so a grid can page
 * through the rows that the count describes. Report methods return raw DataSets whose column
 * aliases callers read by name. Union and SelectListByPerson run on a transaction that the caller
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.DataObjects {
    /// <summary>
    /// CLASSE PRINCIPAL DO CADASTRO DE PERSONAL TRAINERS
    /// </summary>
    [DataObject]
    public class PersonalTrainer : DataObject {
        /// <summary>
        /// Binds the object to the PERSONAL_TRAINER table, and every instance-level select and
        /// write goes through that table name.
        /// </summary>
        public PersonalTrainer()
            : base("PERSONAL_TRAINER", null) {
        }

        /// <summary>
        /// Loads one row straight into this instance; because id is a long, the formatted SQL text
        /// can only hold a number.
        /// </summary>
        public PersonalTrainer(long id)
            : this() {
            string sql = string.Format("SELECT * FROM PERSONAL_TRAINER WHERE ID={0}", id);
            SelectInternal(sql);
        }

        
        #region Propriedades

        /// <summary>
        /// Marked as the key field for data-binding designers. Unlike the getters below that use
        /// DataConvert, this getter applies Convert.ToInt64 directly to the column value.
        /// </summary>
        [DataObjectField(true)]
        public long Id {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// Status codes below 10 are treated as active by the birthday and relation queries further
        /// down, which filter on STATUS &lt; 10.
        /// </summary>
        [DataObjectField(false)]
        public short Status {
            get { return DataConvert.ToInt16(this["STATUS"]); }
            set { this["STATUS"] = value; }
        }

        /// <summary>
        /// Links this trainer to its PERSON row. The name, code, birth date and mail used
        /// throughout the queries live on that PERSON row.
        /// </summary>
        [DataObjectField(false)]
        public long PersonId {
            get { return Convert.ToInt64(this["PERSON_ID"]); }
            set { this["PERSON_ID"] = value; }
        }

        [DataObjectField(false)]
        public DateTime ExpirationDate {
            get { return DataConvert.ToDateTime(this["EXPIRATION_DATE"]); }
            set { this["EXPIRATION_DATE"] = value; }
        }

        [DataObjectField(false)]
        public string Cref {
            get { return DataConvert.ToString(this["CREF"]); }
            set { this["CREF"] = value; }
        }

        #endregion

        /// <summary>
        /// Lets the base class produce fresh instances of this type, such as when it fills the
        /// lists passed to SelectInternal.
        /// </summary>
        public override DataObject CreateNew() {
            return new PersonalTrainer();
        }

        /// <summary>
        /// Both this override and PrimaryKeyFields name the same single column, so the key column
        /// is also the one the base class treats as read-only.
        /// </summary>
        protected override string[] ReadOnlyFields {
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields {
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// The scalar query runs on a new instance, but its parameter is this instance's PersonId.
        /// The result is therefore the status stored on the trainer row that is joined to this
        /// object's person, not necessarily this object's own Status field.
        /// </summary>
        public int GetStatus() {
            var dobj = new PersonalTrainer();
            var retObj = dobj.InternalExecuteScalar("SELECT pup.status FROM PERSON PER INNER JOIN PERSONAL_TRAINER PUP ON (PUP.PERSON_ID=PER.ID AND PER.ID=?)",
                                                 PersonId);
            return Convert.ToInt32(retObj);
        }

        public static void ResolveAllPersonalTrainersSituation() {
            throw new Exception("Não deveria estar usando esse código");
        }

        #region metodos estaticos

        private static readonly object SyncObject = new object();
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        /// <summary>
        /// Fills a paged grid. offset and length are turned into SQLFormat's row-limiting
        /// fragments, and strFind is matched by SuperLike over the NAME, CODE and MAIL columns of
        /// the joined PERSON row.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind) {
            StringBuilder sb = new StringBuilder();
            string[] ls = new string[] {
                                           "NAME", "CODE", "MAIL"
                                       };
            sb.Append(" SELECT ");
            sb.Append(SQLFormat.Limit(length));
            sb.Append(SQLFormat.OffSet(offset));
            // person_id and the trainer ID are both returned so that grid rows can lead to either
            // record. COMMENTS is coalesced to '' so the grid never receives DBNull for that
            // column.
            sb.Append(" pup.person_id,PUP.ID, PER.NAME, PER.code,  COALESCE(PER.COMMENTS, '') AS COMMENTS ");
            sb.Append(" FROM ");
            sb.Append(" PERSONAL_TRAINER PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            // SuperLike receives both logic modes; how it splits strFind into terms and how it
            // combines them is decided inside SQLFormat.
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(ls, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            sb.Append(" ORDER BY NAME");

            return DataObjectRow.DataSource(sb.ToString());
        }

        /// <summary>
        /// Lists trainers whose person record was last updated before lastUpdate, or never. A
        /// status of -1 turns off the status filter.
        /// </summary>
        public static DataSet SelectByLastUpdate(int offset, int length, DateTime lastUpdate, int status) {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append(SQLFormat.Limit(length));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append(" PUP.ID, PER.NAME, PER.code,pup.status, PUP.TEACHER_EMP_ID, COALESCE(PER.COMMENTS, '') AS COMMENTS ");
            sb.Append(" FROM ");
            sb.Append(" PERSONAL_TRAINER PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            // The status test and the date test are appended after the ON clause, so they become
            // part of the inner join condition; for an inner join this filters the rows just as a
            // WHERE clause would. status is an int, so the concatenated text is only a number.
            if (status != -1) {
                sb.Append(" AND pup.status = " + status);
            }
            sb.Append(" AND ( per.last_update_date < ? or per.last_update_date is null)  ");

            sb.Append(" ORDER BY NAME");

            // lastUpdate is the only parameter, and it fills the single "?" in the
            // last_update_date test.
            return DataObjectRow.DataSource(sb.ToString(), lastUpdate);
        }

        /// <summary>
        /// Re-reads the row from the database using the "id" column of a row the caller already
        /// holds, so the result reflects the current stored values.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow) {
            return SelectRow(Convert.ToInt64(objOldDataRow["id"]));
        }

        /// <summary>
        /// Returns null when no trainer has that id. Otherwise it returns the first row, which
        /// carries both the trainer columns and the PERSON columns.
        /// </summary>
        public static DataRow SelectRow(long lngPersonalTrainerID) {
            string strSql = string.Format("SELECT P.*, PER.* FROM PERSONAL_TRAINER P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID AND P.ID={0})",
                                          lngPersonalTrainerID);
            DataSet ds = DataObjectRow.DataSource(strSql);
            if (ds.Tables[0].Rows.Count == 0) {
                return null;
            }
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Counts every trainer row, whatever its status.
        /// </summary>
        public static int GetCount() {
            var dobj = new PersonalTrainer();
            var ret = dobj.InternalExecuteScalar("SELECT COUNT(ID) FROM PERSONAL_TRAINER");
            return Convert.ToInt32(ret);
        }

        /// <summary>
        /// Runs the same join and SuperLike filter as SelectToGridView, but as a COUNT. It then
        /// converts the row total into a page total with DataObjectUtils.CalculatePagesCount and
        /// rowsPerPage.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string strFind) {
            var p = new PersonalTrainer();
            var sb = new StringBuilder();
            String[] ls = new String[] {
                                           "NAME", "CODE", "MAil"
                                       };
            sb.Append(" SELECT ");
            sb.Append(" COUNT(PUP.ID)");
            sb.Append(" FROM ");
            sb.Append(" PERSONAL_TRAINER PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(ls, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            var strSql = sb.ToString();
            int intCount = Convert.ToInt32(p.InternalExecuteScalar(strSql));
            var pages = (int) DataObjectUtils.CalculatePagesCount(intCount, rowsPerPage);
            return pages;
        }

        /// <summary>
        /// Counts rows of PERSONAL_TRAINER alone, with no PERSON join. strField must therefore name
        /// a column of the trainer table itself.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression) {
            var sb = new StringBuilder();
            sb.Append("SELECT COUNT(ID) FROM PERSONAL_TRAINER WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            var dobj = new PersonalTrainer();
            var ret = dobj.InternalExecuteScalar(sb.ToString());
            return Convert.ToInt32(ret);
        }

        /// <summary>
        /// No ORDER BY is applied, so which rows fall into a given offset window is left to the
        /// database.
        /// </summary>
        public static List<PersonalTrainer> SelectLimited(int offset, int limit) {
            var sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM PERSONAL_TRAINER");
            return new PersonalTrainer().SelectInternal(new List<PersonalTrainer>(), sb.ToString()) as List<PersonalTrainer>;
        }

        /// <summary>
        /// Paged counterpart of GetCount(string, string): it uses the same single-table SuperLike
        /// filter, so the count and the pages cover the same rows.
        /// </summary>
        public static List<PersonalTrainer> SelectWhere(string strField, string strFindExpression, int offset, int limit) {
            var sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM PERSONAL_TRAINER WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            return new PersonalTrainer().SelectInternal(new List<PersonalTrainer>(), sb.ToString()) as List<PersonalTrainer>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PersonalTrainer> SelectAll() {
            return new PersonalTrainer().SelectInternal(new List<PersonalTrainer>(), "select * from PERSONAL_TRAINER") as List<PersonalTrainer>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PersonalTrainer> SelectAll(long lngID) {
            return new PersonalTrainer().SelectInternal(new List<PersonalTrainer>(), "select * from PERSONAL_TRAINER where id=" + lngID) as List<PersonalTrainer>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PersonalTrainer Insert(PersonalTrainer p) {
            return p.Insert() as PersonalTrainer;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static PersonalTrainer Update(PersonalTrainer p) {
            return p.Update() as PersonalTrainer;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(PersonalTrainer p) {
            p.Delete();
        }


        /// <summary>
        /// Método principal de seleção de personal trainer. Busca os dados do personal trainer e o nome do professor.
        /// </summary>
        /// <param name="lngPersonalTrainerId">Id do personal trainer</param>
        /// <returns></returns>
        public static DataObjectRow Select(long lngPersonalTrainerId) {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append(" p.*, ");
            // The trainer's own name is aliased as name so that it does not clash with the
            // teacher's NAME column, which comes from a second PERSON join.
            sb.Append(" teacher_person.NAME as teacher_name, per.NAME as name");
            sb.Append(" FROM ");
            // The id test sits in the inner join's ON clause, so only that trainer's row survives.
            // The two LEFT joins keep the row even when there is no teacher, in which case
            // teacher_name is null.
            sb.Append(" PERSONAL_TRAINER p INNER JOIN PERSON per ON (per.ID=p.PERSON_ID AND p.ID = ?)");
            sb.Append(" LEFT JOIN EMPLOYEE e ON (p.teacher_emp_id = e.id)");
            sb.Append(" LEFT JOIN PERSON teacher_person ON (teacher_person.ID=e.PERSON_ID)");


            return DataObjectRow.SelectSingle(sb.ToString(), lngPersonalTrainerId);
        }

        /// <summary>
        /// Loads the trainer whose PERSON row has the given code into a new instance and returns
        /// that instance's Id. Only PUP.* is selected, so PERSON columns never land on the object.
        /// </summary>
        public static long GetFromCode(long code) {
            var tm = new PersonalTrainer();
            string sql = string.Format("SELECT PUP.* FROM PERSONAL_TRAINER PUP INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID) WHERE PER.CODE={0}", code);
            tm.SelectInternal(sql);
            return tm.Id;
        }

        /// <summary>
        /// The birth date goes in as a parameter and must equal P.BIRTH_DATE exactly. SELECT * over
        /// the join also brings the PERSON columns into the load, and only the resulting Id is
        /// returned.
        /// </summary>
        public static long GetFromBithday(DateTime date) {
            var tm = new PersonalTrainer();
            string sql = string.Format(@"SELECT * 
                                      FROM PERSONAL_TRAINER PUP INNER JOIN PERSON P ON (P.ID=PUP.PERSON_ID)
                                      WHERE P.BIRTH_DATE=?");
            tm.SelectInternal(sql, date);
            return tm.Id;
        }

        /// <summary>
        /// Same lookup by person code as GetFromCode, but it returns the whole loaded object
        /// instead of just its Id.
        /// </summary>
        public static PersonalTrainer GetByCode(long lngPersonalTrainerCode) {
            var tm = new PersonalTrainer();
            var sb = new StringBuilder();
            sb.Append("SELECT PUP.* FROM PERSONAL_TRAINER PUP INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID)");
            sb.Append(" WHERE PER.CODE=" + lngPersonalTrainerCode);

            tm.SelectInternal(sb.ToString());
            return tm;
        }

        /// <summary>
        /// The person id filter is placed in the join's ON clause; because the join is inner, only
        /// trainer rows for that person are loaded.
        /// </summary>
        public static PersonalTrainer GetByPersonId(long lngPersonId) {
            var tm = new PersonalTrainer();
            var sb = new StringBuilder();
            sb.Append("select pup.* from personal_trainer pup");
            sb.Append(" inner join person p");
            sb.Append(" on (pup.person_id = p.id and p.id=" + lngPersonId + ")");

            tm.SelectInternal(sb.ToString());
            return tm;
        }


        /// <summary>
        /// Counts, per activity, the distinct trainers who are linked to a class of that activity
        /// and who have at least one access ticket, but none dated on or after the cutoff. The
        /// cutoff is today minus days, so with days = 15 it is the date fifteen days ago.
        /// </summary>
        public static DataSet GetMissingPersonalTrainersReportTotals(int days, long activityId) {
            var paramList = new List<Object>();
            var sb = new StringBuilder();

            // The activity id goes into the list first because its "?" appears before the date's
            // "?" in the text. When activityId is 0 or less, neither the filter nor its parameter
            // is added.
            if (activityId > 0) {
                paramList.Add(activityId);
            }

            sb.Append("SELECT ACT.NAME AS ACTIVITY_NAME, COUNT (DISTINCT PUP.ID) AS MISSING_PERSONAL_TRAINERS ");
            sb.Append("FROM PERSONAL_TRAINER PUP ");
            sb.Append("INNER JOIN REL_PERSONAL_TRAINER_CLASS RPC ON (RPC.PERSONAL_TRAINER_ID=PUP.ID) ");
            sb.Append("INNER JOIN PERSONAL_TRAINER_CLASS PC ON (PC.ID=RPC.PERSONAL_TRAINER_CLASS_ID) ");
            sb.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID=PC.ACTIVITY_ID").Append(") ");
            // This inner join keeps only trainers who have at least one access ticket, so trainers
            // who never had a ticket are not counted as missing.
            sb.Append("INNER JOIN ACCESS_TICKET ACC ON (ACC.PERSONAL_TRAINER_ID=PUP.ID) ");
            sb.Append(activityId > 0 ? " WHERE ACT.ID=? AND " : " WHERE ");
            sb.Append("NOT EXISTS (SELECT 1 FROM ACCESS_TICKET A2 WHERE A2.PERSONAL_TRAINER_ID=PUP.ID AND A2.TICKET_DATE >= ?) ");
            sb.Append("GROUP BY ACT.NAME ");

            // The cutoff is added last, which matches the placeholder inside the NOT EXISTS
            // subquery.
            paramList.Add(DateTime.Today.AddDays(-days));

            return DataObjectRow.DataSource(sb.ToString(), paramList.ToArray());
        }


        /// <summary>
        /// Aniversariantes da semana
        /// </summary>
        public static List<PersonalTrainer> GetPersonalTrainerBirthday() {
            var sb = new StringBuilder();

            // The two day placeholders keep birth days in the range from today minus 7 up to
            // today, inside the current month. For example, on day 10 the query matches birth days
            // 3 through 10. On day 2 it matches only days 1 and 2, because birthdays at the end of
            // the previous month fail the month test.
            sb.AppendFormat(@"SELECT PUP.* FROM PERSONAL_TRAINER PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        WHERE ( ( ? - EXTRACT(DAY FROM PER.BIRTH_DATE)) <= 7  AND ( ? - EXTRACT(DAY FROM PER.BIRTH_DATE)) >=0
                        AND EXTRACT(MONTH FROM PER.BIRTH_DATE) = ?) 

");


            // The arguments follow placeholder order: today's day twice, then the current month.
            return new PersonalTrainer().SelectInternal(new List<PersonalTrainer>(), sb.ToString(), DateTime.Now.Day, DateTime.Now.Day, DateTime.Now.Month) as List<PersonalTrainer>;
        }

        /// <summary>
        /// Personal Trainer que se matricularam nos últimos 7 dias.
        /// </summary>
        /// <returns></returns>
        public static List<PersonalTrainer> GetNewPersonalTrainers() {
            var sb = new StringBuilder();
            sb.AppendFormat(@"SELECT PUP.* FROM PERSONAL_TRAINER PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        WHERE PER.INITIAL_DATE >= ?  ");

            // DateTime.Now keeps the current time of day, so the cutoff is exactly seven days
            // before this moment rather than the start of a day.
            return new PersonalTrainer().SelectInternal(new List<PersonalTrainer>(), sb.ToString(), DateTime.Now.AddDays(-7)) as List<PersonalTrainer>;
        }

        /// <summary>
        /// Returns trainers who have a scheme relation with EXPIRATION_NOTICE = 1 and a difference
        /// (RPS.PAY - current_date) greater than 0 and at most N. N is read from the AppRegistry
        /// singleton. With N = 5, differences of 1 to 5 are returned, while 0 and 6 are not.
        /// </summary>
        public static List<PersonalTrainer> GetExpirationNoticeMail() {
            var sb = new StringBuilder();
            sb.AppendFormat(@"SELECT PUP.* FROM PERSONAL_TRAINER PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        INNER JOIN REL_PERSONAL_TRAINER_SCHEME RPS ON (RPS.PERSONAL_TRAINER_ID = PUP.ID)
                        WHERE (RPS.PAY - current_date) <= ? AND (RPS.PAY - current_date) > 0 AND RPS.EXPIRATION_NOTICE = 1  ");

            // There is no DISTINCT, so a trainer with two qualifying scheme relations appears
            // twice in the list.
            return new PersonalTrainer().SelectInternal(
                new List<PersonalTrainer>(), sb.ToString(),
                SingletonPattern<AppRegistry>.Instance.MissingDaysExpirationNoticeToSendEmail
                ) as List<PersonalTrainer>;
        }

        /// <summary>
        /// Loads the full control record for one trainer by trainer id. The district is LEFT
        /// joined, so a person with no district still returns a row, with DISTRICT_DESCRIPTION
        /// null.
        /// </summary>
        public static DataObjectRow SelectPersonalTrainerToControl(long lngPersonalTrainerId) {
            return DataObjectRow.SelectSingle(
                @"SELECT PER.NAME,PER.BIRTH_DATE,PER.FINGER_PRINTS_COUNT,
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
                                  PER.PASS_CARD, 
                                  PER.OBS_INDICATION, PER.ID AS PERSON_ID, PER.ACCESS_CONTROL_MODE 
                                FROM PERSON PER INNER JOIN PERSONAL_TRAINER PUP ON ( PUP.PERSON_ID=PER.ID )
                                                LEFT JOIN DISTRICT D ON (D.ID = PER.DISTRICT_ID)
                                WHERE PUP.ID = ?", lngPersonalTrainerId);
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectPersonalTrainerBirthdayToDlvTableView(int offset, int length, int month) {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(SQLFormat.Limit(length));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("P.NAME, ");
            // Builds the birthday as day, month and year joined by slashes. Single-digit day and
            // month values are not zero-padded.
            sb.Append("EXTRACT(DAY FROM P.BIRTH_DATE) || '/' || EXTRACT(MONTH FROM P.BIRTH_DATE) || '/' || EXTRACT(YEAR FROM P.BIRTH_DATE) AS BIRTHDAY ");
            sb.Append("FROM  PERSON P  INNER JOIN PERSONAL_TRAINER PUP  ON (PUP.PERSON_ID=P.ID) ");
            // Only trainers with status below 10 whose birth month equals the month parameter are
            // listed, and they are paged by offset and length.
            sb.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            sb.Append("ORDER BY P.NAME ");

            var ret = DataObjectRow.DataSource(sb.ToString(), month);
            return ret;
        }

        /// <summary>
        /// Counts distinct persons per upper-cased gender among trainers who have a scheme relation
        /// with status 10 or less. Blank genders are excluded, and upper-casing merges case
        /// variants of the same letter into one group.
        /// </summary>
        public static DataSet GetPersonalTrainerByGenderReport(long activityId) {
            var sb = new StringBuilder();
            sb.Append("SELECT COUNT(DISTINCT(per.ID)), UPPER(per.GENDER) AS GENDER ");
            sb.Append("FROM PERSON PER ");
            sb.Append("INNER JOIN PERSONAL_TRAINER P ON (P.PERSON_ID=PER.ID) ");
            sb.Append("INNER JOIN REL_PERSONAL_TRAINER_SCHEME RPS ON (RPS.PERSONAL_TRAINER_ID = P.ID) ");
            sb.Append("LEFT JOIN SCHEME SC ON (RPS.SCHEME_ID = SC.ID) ");
            sb.Append("LEFT JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID = SC.ID) ");
            sb.Append("LEFT JOIN PRODUCT PRO ON (PRO.ID = SI.PRODUCT_ID) ");
            sb.Append("WHERE PER.GENDER <> '' AND RPS.STATUS <= 10 ");
            // When an activity is given, the filter on PRO.ACTIVITY_ID drops the rows where the
            // LEFT joins found no product, so only schemes with an item for that activity count.
            if (activityId > 0) {
                sb.Append("AND PRO.ACTIVITY_ID = ? ");
            }
            sb.Append("GROUP BY UPPER(PER.GENDER) ");
            var ret = DataObjectRow.DataSource(sb.ToString(), activityId);
            return ret;
        }

        public static DataSet GetPersonalTrainerBirthdayReport(int month, Boolean orderByDay) {
            var sb = new StringBuilder();
            // Missing class data is coalesced to empty text, and a missing room to 'Nenhuma', so
            // trainers with no class still print a complete line.
            sb.Append("SELECT P.NAME, P.CODE AS PERSON_CODE, P.BIRTH_DATE AS BIRTHDAY, COALESCE(PC.CODE, '') AS CODE, COALESCE(CL.DESCRIPTION, '') AS LEVELNAME, ");
            sb.Append("COALESCE(A.NAME, '') AS ACTIVITYNAME, COALESCE(PC.INITIAL_TIMETABLE, '') AS STARTTIME, COALESCE(R.DESCRIPTION, 'Nenhuma') AS ROOMNAME, ");
            // LIST aggregates the class weekdays into one text value. Each stored DAY_OF_WEEK is
            // shifted by one before it is listed.
            sb.Append("COALESCE(LIST(PC.DAY_OF_WEEK+1), '') AS DAYS ");
            sb.Append("FROM  PERSON P  INNER JOIN PERSONAL_TRAINER PUP  ON (PUP.PERSON_ID=P.ID) ");
            sb.Append("LEFT JOIN REL_PERSONAL_TRAINER_CLASS RPC ON (RPC.PERSONAL_TRAINER_ID=PUP.ID) ");
            sb.Append("LEFT JOIN PERSONAL_TRAINER_CLASS PC ON (RPC.PERSONAL_TRAINER_CLASS_ID=PC.ID) ");
            sb.Append("LEFT JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");
            sb.Append("LEFT JOIN ACTIVITY A ON (A.ID=PC.ACTIVITY_ID) ");
            sb.Append("LEFT JOIN CLASS_LEVEL CL ON (CL.ID=PC.LEVEL_ID) ");
            sb.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            // Class code, timetable, level, activity and room are all in the GROUP BY, so a
            // trainer enrolled in several distinct classes gets one row per class.
            sb.Append("GROUP  BY P.NAME, P.BIRTH_DATE, PC.INITIAL_TIMETABLE, PC.CODE, CL.DESCRIPTION, A.NAME, R.DESCRIPTION,P.CODE ");
            // When orderByDay is true, the birth day becomes the first sort key and the room,
            // time, class and name keys follow it. When it is false, the report sorts by room
            // first.
            sb.Append("ORDER BY ").Append(orderByDay ? "EXTRACT(DAY FROM P.BIRTH_DATE)," : String.Empty);
            sb.Append("R.DESCRIPTION,PC.INITIAL_TIMETABLE,PC.CODE,P.NAME ");

            var ret = DataObjectRow.DataSource(sb.ToString(), month);
            return ret;
        }

        /// <summary>
        /// Same month filter and date text as SelectPersonalTrainerBirthdayToDlvTableView, without
        /// paging, which makes it suited to printing labels for the whole month.
        /// </summary>
        public static DataSet GetPersonalTrainerBirthdayLabels(int month) {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT P.NAME, ");
            sb.Append("EXTRACT(DAY FROM P.BIRTH_DATE) || '/' || EXTRACT(MONTH FROM P.BIRTH_DATE) || '/' || EXTRACT(YEAR FROM P.BIRTH_DATE) AS BIRTHDAY ");
            sb.Append("FROM  PERSON P  INNER JOIN PERSONAL_TRAINER PUP  ON (PUP.PERSON_ID=P.ID) ");
            sb.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            sb.Append("ORDER BY P.NAME ");

            var ret = DataObjectRow.DataSource(sb.ToString(), month);
            return ret;
        }

        /// <summary>
        /// Lists the paid deals of persons who are trainers, with a pay date in the given month and
        /// year, ordered by pay date. pupilId is compared to the trainer id, and only when it is
        /// greater than 0.
        /// </summary>
        public static DataSet GetPersonalTrainerPaymentReport(int year, int month, long pupilId) {
            var paramList = new List<object>();
            var sb = new StringBuilder();
            sb.Append("SELECT p.name,P.CODE,");
            sb.Append(@"D.DESCRIPTION AS DESCRIPTION,
                            D.OPERATION_TYPE AS OPERATION_TYPE, D.AMOUNT AS AMOUNT, D.DEAL_DATE AS DEAL_DATE, 
                            d.pay_date,
                            D.PAID AS PAID ");
            sb.Append("FROM DEAL D ");
            sb.Append("INNER JOIN PERSON P ON (P.ID = D.PERSON_ID) ");
            sb.Append("INNER JOIN PERSONAL_TRAINER PUP ON (P.ID = PUP.PERSON_ID) ");
            sb.Append("WHERE extract(month from D.PAY_DATE) = ? AND extract(year  from D.PAY_DATE) = ? ");
            // Month is added before year because the month "?" comes first in the WHERE text.
            // Changing either order would swap the two values.
            paramList.Add(month);
            paramList.Add(year);
            if (pupilId > 0) {
                sb.Append(" AND PUP.ID = ? ");
                paramList.Add(pupilId);
            }
            sb.Append(" and d.paid =  ? ");
            // The paid flag is bound as a parameter from Constants.PayStatus.Paid and is added
            // after the optional trainer id, so the list order keeps matching the placeholders.
            paramList.Add(Constants.PayStatus.Paid);
            sb.Append("ORDER BY D.PAY_DATE ");

            var ret = DataObjectRow.DataSource(sb.ToString(), paramList.ToArray());
            return ret;
        }

        /// <summary>
        /// Writes the status straight to the table without loading an object, so any instance
        /// already in memory keeps its old Status value.
        /// </summary>
        public static void SetStatus(long lngPersonalTrainerId, int intStatus) {
            DataObjectRow.ExecuteNonQuery("UPDATE PERSONAL_TRAINER SET STATUS=? WHERE id=?",
                                          intStatus,
                                          lngPersonalTrainerId);
        }


        /// <summary>
        /// Retorna todos os personals que não tem nenhuma relação ativa
        /// </summary>        
        public static List<PersonalTrainer> GetAllPersonalTrainerWithoutActiveRelations() {
            // All three placeholders receive the same cutoff, today minus 30 days. A trainer is
            // kept only if every one of these holds: no scheme relation with status 10 or less;
            // DATE_INITIAL is null or before the cutoff; status is below 10 or null; no class
            // relation with SCHEME_ITEM_ID of 0 or less; no frequency before the cutoff; and no
            // fiche that expired before the cutoff or that has run over its session limit. The
            // session test applies only when session_max is above 1: with session_max 8, a
            // session_count of 29 exceeds 28 and excludes the trainer.
            string sql = @"SELECT * 
                              FROM PERSONAL_TRAINER P WHERE ( P.ID NOT IN
                                                    (SELECT RPS.PERSONAL_TRAINER_ID FROM REL_PERSONAL_TRAINER_SCHEME RPS WHERE RPS.STATUS <= 10) and 
                                                   ( P.DATE_INITIAL  IS NULL  OR P.DATE_INITIAL < ? ) and  ( p.status < 10 or p.status is null) 
                                                  AND P.ID NOT IN (SELECT RPC.PERSONAL_TRAINER_ID FROM  REL_PERSONAL_TRAINER_CLASS RPC WHERE RPC.SCHEME_ITEM_ID<=0 ))
                                              AND
                                                 ( P.ID NOT IN (select f.personal_trainer_id from frequency f where f.frequency_date <  ? and f.personal_trainer_id=p.id ) ) 
                                               AND
                                                 ( P.ID NOT IN (select fc.pupil_id from fiche fc where
                                                               (fc.expiration_date <  ?  OR ( fc.session_max >1 and fc.session_count>(fc.session_max+20) ))
                                                                and fc.pupil_id=p.id ) ) ";

            return new PersonalTrainer().SelectInternal(new List<PersonalTrainer>(), sql, DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-30)) as List<PersonalTrainer>;
        }

        /// <summary>
        /// Both date bounds are inclusive. If finalDate carries a midnight time, tickets later on
        /// that same day fall outside the range. The trainer filter is added only when pupilId is
        /// nonzero.
        /// </summary>
        public static DataSet GetPersonalTrainerTicketReport(DateTime initialDate, DateTime finalDate, long pupilId) {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT ");
            sb.Append("ACCESS_TICKET.ID AS ID, ");
            sb.Append("PER.NAME AS PERSONAL_TRAINER_NAME, ");
            sb.Append("ACCESS_TICKET.TICKET_DATE AS TICKET_DATE, ");
            sb.Append("ACCESS_TICKET.TICKET_SITUATION AS TICKET_SITUATION, ");
            sb.Append("ACCESS_TICKET.TRANSPASSED AS TRANSPASSED ");
            sb.Append("FROM ACCESS_TICKET ");
            sb.Append("INNER JOIN PERSONAL_TRAINER PUP ON (ACCESS_TICKET.PERSONAL_TRAINER_ID=PUP.ID) ");
            sb.Append("INNER JOIN PERSON PER ON (PUP.PERSON_ID=PER.ID) ");
            sb.Append("WHERE ACCESS_TICKET.TICKET_DATE >= ? AND ACCESS_TICKET.TICKET_DATE <= ? ");

            if (pupilId != 0) {
                sb.Append("AND PUP.ID=? ");
            }
            sb.Append("ORDER BY TICKET_DATE ASC ");

            var ret = DataObjectRow.DataSource(sb.ToString(), initialDate, finalDate, pupilId);
            return ret;
        }

        /// <summary>
        /// Lists trainers whose most recent frequency is on or before initialDate. The join is
        /// inner, so trainers with no frequency at all are not listed. Grouping is by name, so two
        /// trainers who share a name are merged into one row holding the later of their dates.
        /// </summary>
        public static DataSet GetInactivePersonalTrainersReport(DateTime initialDate) {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT PER.NAME AS PERSONAL_TRAINER_NAME, MAX(F.FREQUENCY_DATE) AS LAST_DATE ");
            sb.Append("FROM PERSON PER INNER JOIN PERSONAL_TRAINER P ON (P.PERSON_ID=PER.ID) ");
            sb.Append("INNER JOIN FREQUENCY F ON (F.PERSONAL_TRAINER_ID=P.ID) GROUP BY PERSONAL_TRAINER_NAME ");
            sb.Append("HAVING MAX(F.FREQUENCY_DATE) <= ? ");

            var ret = DataObjectRow.DataSource(sb.ToString(), initialDate);
            return ret;
        }

        /// <summary>
        /// The argument is matched against the trainer's own id, P.ID. The trainer's frequencies
        /// are returned newest first.
        /// </summary>
        public static DataSet GetFrequencyReport(long teacherId) {
            var sb = new StringBuilder();

            sb.Append("SELECT PER.NAME AS PERSONAL_TRAINER_NAME, F.FREQUENCY_DATE AS FREQ_DATE ");
            sb.Append("FROM PERSON PER INNER JOIN PERSONAL_TRAINER P ON (PER.ID=P.PERSON_ID) ");
            sb.Append("INNER JOIN FREQUENCY F ON (P.ID=F.PERSONAL_TRAINER_ID) ");
            sb.Append("WHERE P.ID=? ORDER BY F.FREQUENCY_DATE DESC ");
            var ret = DataObjectRow.DataSource(sb.ToString(), teacherId);
            return ret;
        }

        public static DataSet GetPersonalTrainersPerScheduleReport(string strTeacherName, DateTime dtStart, DateTime dtEnd, DateTime dtStartHour, DateTime dtEndHour) {
            var sb = new StringBuilder();
            var paramList = new List<object>();
            sb.Append(@"SELECT * FROM 
                            (SELECT 
                            LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':00 -> ' || 
                            LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':30 ' AS FREQ_HOUR, 
                            COUNT(P.ID) AS TOTAL_PERSONAL_TRAINERS ");

            // The teacher is selected by exact PERSON.NAME equality on the employee's person, so
            // two employees with the same name are both included.
            if (strTeacherName != "Todos") {
                sb.Append(@" FROM PERSONAL_TRAINER P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=?) ");
                paramList.Add(strTeacherName);
            } else {
                sb.Append("FROM PERSONAL_TRAINER P ");
            }
            // Parameters must mirror the placeholders in order: the optional teacher name, then
            // the start date, then the end date plus one day. Because the test is < on the day
            // after the end, the whole end day is included. Next come the start hour and the end
            // hour minus one, both formatted with "HH" as two digits.
            paramList.Add(dtStart);
            paramList.Add(dtEnd.AddDays(1));
            paramList.Add(dtStartHour.ToString("HH"));
            paramList.Add(dtEndHour.AddHours(-1).ToString("HH"));
            // When the start time is on the half hour, "+1" follows the first hour placeholder, so
            // the 0–30 bucket of the start hour is skipped. For example, with a start of 08:30 and
            // an end of 12:00, this half covers hours 9 through 11, while the second half covers
            // the 31–59 minutes of hours 8 through 11.
            sb.AppendFormat(@" INNER JOIN FREQUENCY F ON (F.PERSONAL_TRAINER_ID = P.ID) 
                              WHERE F.FREQUENCY_DATE >= ? AND 
                              F.FREQUENCY_DATE < ? AND 
                              EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN ? {0} AND ? {1} AND 
                              EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN 0 AND 30 
                              GROUP BY FREQ_HOUR 
                              UNION ALL 
    
                              SELECT 
                              LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':31 -> ' || 
                              LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':59 ' AS FREQ_HOUR,
                              COUNT(P.ID) AS TOTAL_PERSONAL_TRAINERS ", dtStartHour.Minute == 30 ? "+1" : String.Empty, dtEndHour.Minute == 30 ? "+1" : String.Empty);

            // The second half repeats the teacher join, so the teacher name has to be added to the
            // parameter list a second time.
            sb.Append(strTeacherName != "Todos" ? @" FROM PERSONAL_TRAINER P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=?)" :
                                                                          " FROM PERSONAL_TRAINER P");
            if (strTeacherName != "Todos") {
                paramList.Add(strTeacherName);
            }
            paramList.Add(dtStart);
            paramList.Add(dtEnd.AddDays(1));
            paramList.Add(dtStartHour.ToString("HH"));
            paramList.Add(dtEndHour.AddHours(-1).ToString("HH"));
            // For an end time of 12:30, the end hour parameter is "11". The first half's "+1" then
            // raises its upper bound to 12 to include 12:00–12:30, while this half stops at hour
            // 11 because "-0" leaves the bound unchanged.
            sb.AppendFormat(@" INNER JOIN FREQUENCY F ON (F.PERSONAL_TRAINER_ID = P.ID) 
                              WHERE F.FREQUENCY_DATE >= ? 
                              AND F.FREQUENCY_DATE < ? AND 
                              EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN ? AND ? {0} AND 
                              EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN 31 AND 59
                              GROUP BY FREQ_HOUR)
                            ORDER BY FREQ_HOUR ASC ", dtEndHour.Minute == 30 ? "-0" : String.Empty);


            var ret = DataObjectRow.DataSource(sb.ToString(), paramList.ToArray());
            return ret;
        }

        /// <summary>
        /// Finds name and birth date pairs shared by more than one trainer, with the number of
        /// trainers for each pair. SelectByName takes the same two values and lists the trainers
        /// behind one such pair.
        /// </summary>
        internal static DataSet SelectDuplicates() {
            var sql = @"SELECT  COUNT(P.ID), PER.NAME,per.birth_date
                               FROM PERSONAL_TRAINER P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID)
                               GROUP BY PER.NAME ,per.birth_date
                               HAVING COUNT(P.ID)>1";
            return DataObjectRow.DataSource(sql);
        }

        /// <summary>
        /// The birth date must match exactly and goes in as a parameter. The name condition is
        /// produced by SQLFormat.Like with both of its flags set to false.
        /// </summary>
        public static List<PersonalTrainer> SelectByName(string name, DateTime birthDate) {
            var sql = @"SELECT P.* FROM PERSONAL_TRAINER P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID) 
                             where  per.birth_date=? and " + SQLFormat.Like("per.name", name, false, false);
            return new PersonalTrainer().SelectInternal(new List<PersonalTrainer>(), sql, birthDate) as List<PersonalTrainer>;
        }

        /// <summary>
        /// Runs on the caller's transaction, so it sees trainer rows that this transaction has
        /// written but not yet committed.
        /// </summary>
        public static List<PersonalTrainer> SelectListByPerson(long personId, IDbTransaction transaction) {
            return SelectInternalList<PersonalTrainer>(transaction, "select * from Personal_Trainer where person_id=?",
                                                   personId);
        }


        internal static DataSet SelectToHistory() {
            // Summarises active scheme relations (status 10 or less) by product, employee, level
            // and room. The employee is the class teacher when there is one, otherwise the
            // trainer's own teacher. Each joined row adds 1/n to TOTAL_PERSONAL_TRAINERS and
            // LAST_PAYED_VALUE/n to TOTAL_VALUE, where n is the number of class relations on that
            // scheme item, or 1 when there are none. For example, an item with 4 relations and a
            // last paid value of 200 adds 0.25 and 50 per row. The 1.0000 literal keeps the
            // division from being done on integers.
            string sql = @"SELECT 	 
		                            SI.PRODUCT_ID,
      	                            IIF(PC.teacher_ID IS NOT NULL,PC.teacher_ID,P.TEACHER_EMP_ID) as EMPLOYEE_ID, 
                                    PC.LEVEL_ID AS CLASS_LEVEL_ID,
                                    PC.ROOM_ID,
                                    sum(1.0000/IIF(
                                    (select count(RPC1.id) FROM REL_PERSONAL_TRAINER_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ) > 0  
                                    ,(select count(RPC1.id) FROM REL_PERSONAL_TRAINER_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ),
                                    1))  AS TOTAL_PERSONAL_TRAINERS,
                                    sum(SI.LAST_PAYED_VALUE/IIF(
                                    (select count(RPC1.id) FROM REL_PERSONAL_TRAINER_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ) > 0
                                     ,(select count(RPC1.id) FROM REL_PERSONAL_TRAINER_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ),
                                    1))  AS TOTAL_VALUE
                            FROM PERSONAL_TRAINER P INNER JOIN REL_PERSONAL_TRAINER_SCHEME RPS ON (P.ID=RPS.PERSONAL_TRAINER_ID AND RPS.STATUS <= 10)
                                         INNER JOIN SCHEME S ON (RPS.SCHEME_ID=S.ID )
                                         INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                         LEFT  JOIN REL_PERSONAL_TRAINER_CLASS RPC ON (RPC.PERSONAL_TRAINER_ID=P.ID AND RPC.SCHEME_ITEM_ID=SI.ID)
                                         LEFT  JOIN PERSONAL_TRAINER_CLASS  PC ON (RPC.PERSONAL_TRAINER_CLASS_ID=PC.ID)
                                         LEFT  JOIN EMPLOYEE E ON (E.ID=PC.teacher_ID)
                            GROUP BY SI.PRODUCT_ID,
      	                            IIF(PC.teacher_ID IS NOT NULL,PC.teacher_ID,P.TEACHER_EMP_ID), 
                                    PC.LEVEL_ID,
                                    PC.ROOM_ID
                            ORDER BY SI.PRODUCT_ID
                            ";

            var ret = DataObjectRow.DataSource(sql);
            return ret;
        }


        /// <summary>
        /// Counts trainers that have at least one scheme relation with status 10 or less. A null or
        /// DBNull scalar becomes 0 instead of reaching Convert.ToInt32.
        /// </summary>
        public static int GetRealActivePersonalTrainersCount() {
            var sql = @"SELECT 	COUNT(P.ID)
                                FROM PERSONAL_TRAINER P 
                                where p.id in ( select rps.PERSONAL_TRAINER_ID from 
                                 REL_PERSONAL_TRAINER_SCHEME RPS where  (P.ID=RPS.PERSONAL_TRAINER_ID AND RPS.STATUS <= 10))";

            var ret = DataObjectRow.ExecuteScalar(sql);
            if (ret == null || ret == DBNull.Value)
                return 0;
            return Convert.ToInt32(ret);
        }


        /// <summary>
        /// Returns the ids of classes from the enrolment history for the given PERSONAL_TRAINER_ID
        /// and activity. A class is kept only if it is open (status 1), still has free places, and
        /// does not already hold the pupil recorded in that history row. The most recently seen
        /// class comes first.
        /// </summary>
        public static List<long> GetPersonalTrainerClassesSuggestions(long pupilId, long activityId) {
            var sql = @"SELECT eh.pupil_class_id,max(eh.event_date) as event_date FROM ENROLLED_HISTORY eh 
                                        INNER JOIN pupil_class pc ON (eh.pupil_class_id=pc.id)
                        WHERE eh.PERSONAL_TRAINER_ID = ? and pc.activity_id=? and (pc.vacancies-pc.occupancy)>0 and pc.status = 1
                        and eh.pupil_class_id NOT IN
                            (SELECT rpc.pupil_class_id FROM rel_pupil_class rpc WHERE rpc.pupil_id=eh.pupil_id)
                        GROUP BY eh.pupil_class_id
                        ORDER BY event_date desc";

            var ret = DataObjectRow.Select(sql, pupilId, activityId);
            // The ids are unboxed with Cast<long>, so the column values must arrive as Int64.
            return ret.Select(x => x["pupil_class_id"]).Cast<long>().ToList();
        }

        /// <summary>
        /// Merges the second record into the first. Lessons, tickets, accesses, frequencies,
        /// enrolment history and the pupil, class and scheme relations are moved to the first id
        /// before the second is deleted, so no row is left pointing at a removed trainer. All the
        /// statements run on the caller's transaction, which must commit or roll back them
        /// together.
        /// </summary>
        public static void Union(long personal_trainerId1, long personal_trainerId2, IDbTransaction transaction) {
            // Every UPDATE binds the surviving id first and the removed id second, matching the
            // SET placeholder and then the WHERE placeholder.
            DataObjectRow.ExecuteNonQuery("UPDATE PERSONAL_LESSON SET PERSONAL_TRAINER_ID=? WHERE PERSONAL_TRAINER_ID=?", transaction, personal_trainerId1, personal_trainerId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PERSONAL_TRAINER_TICKET SET PERSONAL_TRAINER_ID=? WHERE PERSONAL_TRAINER_ID=?", transaction, personal_trainerId1, personal_trainerId2);
            DataObjectRow.ExecuteNonQuery("UPDATE ACCESS_TICKET SET PERSONAL_TRAINER_ID=? WHERE PERSONAL_TRAINER_ID=?", transaction, personal_trainerId1, personal_trainerId2);
            DataObjectRow.ExecuteNonQuery("UPDATE FREQUENCY SET PERSONAL_TRAINER_ID=? WHERE PERSONAL_TRAINER_ID=?", transaction, personal_trainerId1, personal_trainerId2);
            DataObjectRow.ExecuteNonQuery("UPDATE ENROLLED_HISTORY SET PERSONAL_TRAINER_ID=? WHERE PERSONAL_TRAINER_ID=?", transaction, personal_trainerId1, personal_trainerId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PERSONAL_TRAINER_PUPIL SET PERSONAL_TRAINER_ID=? WHERE PERSONAL_TRAINER_ID=?", transaction, personal_trainerId1, personal_trainerId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PERSONAL_TRAINER_CLASS SET PERSONAL_TRAINER_ID=? WHERE PERSONAL_TRAINER_ID=?", transaction, personal_trainerId1, personal_trainerId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PERSONAL_TRAINER_SCHEME SET PERSONAL_TRAINER_ID=? WHERE PERSONAL_TRAINER_ID=?", transaction, personal_trainerId1, personal_trainerId2);
            DataObjectRow.ExecuteNonQuery("DELETE FROM PERSONAL_TRAINER WHERE ID = ?", transaction, personal_trainerId2);
        }


        #endregion

    }
}

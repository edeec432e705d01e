/*
 * Maps rows of the ACCESS_TICKET table to an object and offers static queries that read, count,
 * page and update those rows. The instance properties read and write columns through the base
 * indexer, and several getters turn DBNull into 0, DateTime.MinValue or an empty string. The grid,
 * report and single-row queries build SQL text that joins PERSON, and sometimes PUPIL,
 * PERSONAL_TRAINER or turnstile, and they return DataSets or DataRows. The list queries fill new
 * AccessTicket objects through SelectInternal. Most report queries keep only one ticket situation
 * and sort by TICKET_DATE, newest first unless the caller asks for another order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.ComponentModel;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The DataObject attribute, together with the DataObjectMethod attributes on the static
    /// members, lets designer-driven data source controls find this class and its Select, Insert,
    /// Update and Delete methods.
    /// </summary>
    [System.ComponentModel.DataObject]
    public sealed class AccessTicket : DataObject
    {
        #region Construtores

        /// <summary>
        /// Construtor da classe AccessTicket
        /// </summary>
        public AccessTicket()
            : base("ACCESS_TICKET")
        {
        }

        /// <summary>
        /// Seleciona uma AccessTicket com base em sua chave primária
        /// </summary>
        /// <param name="lngId">Chave primária da AccessTicket </param>
        public AccessTicket(long lngId) : this()
        {

            // The parameterless constructor has already run here, so the table name is set before
            // this key lookup fills the instance.
            string strSQL = string.Format("SELECT * FROM ACCESS_TICKET WHERE id={0}", lngId);
            
           
            // This overload of SelectInternal fills this object's own columns, unlike the list
            // overload used by SelectLimited and SelectAll.
            this.SelectInternal(strSQL);
        }

        #endregion

        #region Propriedades
        /// <summary>
        /// Id has no null default: Convert.ToInt64 throws InvalidCastException on DBNull, so
        /// reading Id on a row without an ID fails instead of returning 0.
        /// </summary>
        [System.ComponentModel.DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }
        
        
        /// <summary>
        /// ProductId, PersonType, Transpassed and AccessError read through DataConvert with 0 as
        /// the second argument, unlike Id and PersonId, which use Convert directly.
        /// </summary>
        public long ProductId
        {
            get { return DataConvert.ToInt64(this["product_ID"],0); }
            set { this["product_ID"] = value; }
        }

        
        
          public short PersonType
        {
            get { return DataConvert.ToInt16(this["person_type"],0); }
            set { this["person_type"] = value; }
        }



        /// <summary>
        /// Every joined query below matches this column against PERSON.ID. Like Id, it throws on
        /// DBNull.
        /// </summary>
        [System.ComponentModel.DataObjectField(false)]
        public long PersonId
        {
            get { return Convert.ToInt64(this["PERSON_ID"]); }
            set { this["PERSON_ID"] = value; }
        }

        /// <summary>
        /// Tickets without a turnstile read as 0 here. Select and SelectPersonalTrainer use a LEFT
        /// JOIN on turnstile, so such tickets still appear there with a null provider_name.
        /// </summary>
        public long TurnstileId
        {
            get {
                if (this["TURNSTILE_ID"] == null || this["TURNSTILE_ID"] == DBNull.Value)
                {
                    return 0;
                }

                return Convert.ToInt64(this["TURNSTILE_ID"]);
            
            }
            set { this["TURNSTILE_ID"] = value; }
        }
        

        /// <summary>
        /// A DBNull date returns DateTime.MinValue. A null value ends the same way, because
        /// Convert.ToDateTime(null) also returns DateTime.MinValue.
        /// </summary>
        [System.ComponentModel.DataObjectField(false)]
        public DateTime TicketDate
        {
            
            get { 
                if(this["TICKET_DATE"] == DBNull.Value)
                    return DateTime.MinValue;
                return Convert.ToDateTime(this["TICKET_DATE"]);
           
            }
            set { this["TICKET_DATE"] = value; }
        }

        /// <summary>
        /// TICKET_SITUATION of a presence entered by hand: a granted access, as the presence
        /// lists (Select) read them.
        /// </summary>
        public static class SituationType
        {
            /// <summary>
            /// The value is the same one that Select and SelectPersonalTrainer bind to their first
            /// ? parameter, so a ticket saved with it appears in both lists. It is read once, when
            /// the type is initialised.
            /// </summary>
            public static readonly int FollowingLesson = Constants.TurnstileAccess.AccessGranted;
        }

        /// <summary>
        /// DBNull reads as 0, and Convert.ToInt32(null) also gives 0. The situation filters below
        /// therefore never match such a ticket unless a filter asks for 0.
        /// </summary>
        [System.ComponentModel.DataObjectField(false)]
        public int TicketSituation
        {
            
            get {
                if (this["TICKET_SITUATION"] == DBNull.Value)
                    return 0;
                return Convert.ToInt32(this["TICKET_SITUATION"]); 
            }
            set { this["TICKET_SITUATION"] = value; }
        }



        /// <summary>
        /// SetTranspassed writes this column directly in the database. The one-argument
        /// GetLastFromPerson only accepts tickets where it equals 1.
        /// </summary>
        [System.ComponentModel.DataObjectField(false)]
        public short Transpassed
        {

            get { return DataConvert.ToInt16(this["TRANSPASSED"], 0); }
            set { this["TRANSPASSED"] = value; }
        }

        /// <summary>
        /// Both null and DBNull become an empty string, so callers always get a non-null string
        /// back.
        /// </summary>
        [System.ComponentModel.DataObjectField(false)]
        public string TurnstileProviderName
        {
            get
            {
                return this["TURNSTILE_PROVIDER_NAME"] != null && this["TURNSTILE_PROVIDER_NAME"] != DBNull.Value ? this["TURNSTILE_PROVIDER_NAME"].ToString() : "";
            }
            set { this["TURNSTILE_PROVIDER_NAME"] = value; }
        }
        
        #endregion

        #region Métodos 

        /// <summary>
        /// Returns a blank ticket whose table name comes from the parameterless constructor.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new AccessTicket();
        }

        /// <summary>
        /// ID is the only read-only field and also the only primary key field. Both lists name the
        /// same column.
        /// </summary>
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

        /// <summary>
        /// This is the paged grid query. Limit(length) and OffSet(offset) are placed right after
        /// SELECT, before the column list, so the paging clause is part of the select head and not
        /// a trailing LIMIT clause. GetPagesCount uses the same join and the same filter switch to
        /// count the rows.
        /// </summary>
        public static DataSet SelectToGridView(int offset, int length, Constants.FilterType udtFilterType, string strFind)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            string[] strFields = { "PER.NAME" };

            objSQL.Append("SELECT ");
            objSQL.Append(SQLFormat.Limit(length));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append(@" ACT.*, PER.NAME AS PUPIL_NAME, ACT.TURNSTILE_PROVIDER_NAME, PER.CODE AS PERSON_CODE,per.birth_date 
                            FROM ACCESS_TICKET ACT
                            INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                            ");

            // A FilterType value with no case here adds no WHERE clause, so every ticket is paged
            // through unfiltered. Name uses SuperLike, while Code uses the plain Like helper.
            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));
                    break;
                case Constants.FilterType.Name:
                    objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike("NAME", strFind));
                    break;
                case Constants.FilterType.Code:
                    objSQL.Append(" WHERE ").Append(SQLFormat.Like("CODE", strFind));
                    break;
            }

            // ORDER BY is appended after the optional WHERE, so it is valid whether or not a
            // filter was added.
            objSQL.Append(" ORDER BY ACT.TICKET_DATE DESC");

            return DataObjectRow.DataSource(objSQL.ToString());
        }


        /// <summary>
        /// This version does not page. The inner join with PUPIL drops tickets whose person has no
        /// PUPIL row, unlike the paged version, which joins PERSON only.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {            
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            string[] strFields = { "PER.NAME" };

            objSQL.Append(@"SELECT ACT.*, PER.NAME AS PUPIL_NAME, ACT.TURNSTILE_PROVIDER_NAME FROM ACCESS_TICKET ACT
                             INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                             INNER JOIN PUPIL PUP ON (pup.person_id=PER.ID)
                           ");
            objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));
            objSQL.Append(" ORDER BY ACT.TICKET_DATE DESC");

            return DataObjectRow.DataSource(objSQL.ToString());
        }


        /// <summary>
        /// Returns the presence list for the granted situation. A value of -1 turns a filter off.
        /// For example, Select(42, -1, 5) keeps person 42 and month 5 but skips the day and year
        /// filters, and it binds the parameters [AccessGranted, 42, 5].
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet Select(long personId, int day = -1, int month =-1, int year =-1,int order = -1)
        {
            List<object> prms = new List<object>();
            string sql = @"SELECT ACT.*, PER.NAME AS PUPIL_NAME, ACT.TURNSTILE_PROVIDER_NAME,t.provider_name
                        FROM ACCESS_TICKET ACT
                            INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                            INNER JOIN PUPIL PUP ON (PER.ID=PUP.PERSON_ID )
                            left JOIN turnstile t ON (t.ID=act.turnstile_id )
                        WHERE ACT.TICKET_SITUATION=? ";
            // The parameters are positional, so each prms.Add must come in the same order as its ?
            // in the text. The situation is always first because its ? is in the base WHERE.
            prms.Add(Constants.TurnstileAccess.AccessGranted); 

            
            // The check is > -1, so personId 0 filters on PER.ID = 0. Only negative values return
            // every person.
            if (personId > -1)
            {
                sql += " AND PER.ID = ? ";
                prms.Add(personId);
            }

            // The date parts are only used when positive, so 0 and -1 both skip a filter. The
            // three parts combine with AND, so day and month without a year match that day in
            // every year.
            if (day > 0)
            {
                sql += " AND extract(day from ACT.TICKET_DATE) = ? ";
                prms.Add(day);
            }

            if (month > 0)
            {
                sql += " AND extract(month from ACT.TICKET_DATE) = ? ";
                prms.Add(month);
            }

            if (year > 0)
            {
                sql += " AND extract(year from ACT.TICKET_DATE) = ? ";
                prms.Add(year);
            }




            // Only -1 gives newest first. Any other value, including 0, sorts by ascending date.
            if (order == -1)
            {

                sql += " ORDER BY ACT.TICKET_DATE DESC ";
            }
            else
            {
                sql += " ORDER BY ACT.TICKET_DATE  ";
            }

            // The list is turned into an array so that the values bind to the ? markers in the
            // order they were added.
            DataSet dataSet = DataObjectRow.DataSource(sql, prms.ToArray());
            return dataSet;
        }
        
        /// <summary>
        /// Works the same as Select, including the -1 rules and the parameter order. The difference
        /// is that it inner-joins PERSONAL_TRAINER instead of PUPIL, so only persons with a
        /// personal trainer row are listed.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectPersonalTrainer(long personId, int day = -1, int month = -1, int year = -1, int order = -1)
        {
            List<object> prms = new List<object>();
            string sql = @"SELECT ACT.*, PER.NAME AS PUPIL_NAME, ACT.TURNSTILE_PROVIDER_NAME,t.provider_name
                        FROM ACCESS_TICKET ACT
                            INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                            INNER JOIN PERSONAL_TRAINER PERT ON (PER.ID=PERT.PERSON_ID )
                            left JOIN turnstile t ON (t.ID=act.turnstile_id )
                        WHERE ACT.TICKET_SITUATION=? ";
            prms.Add(Constants.TurnstileAccess.AccessGranted);


            if (personId > -1)
            {
                sql += " AND PER.ID = ? ";
                prms.Add(personId);
            }

            if (day > 0)
            {
                sql += " AND extract(day from ACT.TICKET_DATE) = ? ";
                prms.Add(day);
            }

            if (month > 0)
            {
                sql += " AND extract(month from ACT.TICKET_DATE) = ? ";
                prms.Add(month);
            }

            if (year > 0)
            {
                sql += " AND extract(year from ACT.TICKET_DATE) = ? ";
                prms.Add(year);
            }




            if (order == -1)
            {

                sql += " ORDER BY ACT.TICKET_DATE DESC ";
            }
            else
            {
                sql += " ORDER BY ACT.TICKET_DATE  ";
            }

            DataSet dataSet = DataObjectRow.DataSource(sql, prms.ToArray());
            return dataSet;
        }

        /// <summary>
        /// Reloads one ticket row using the "id" of an existing row, with the same columns as the
        /// paged grid, to refresh a single grid line. If the ticket no longer exists, Rows[0]
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();
            objSQL.Append(@"SELECT ACT.*, PER.NAME AS PUPIL_NAME, ACT.TURNSTILE_PROVIDER_NAME, PER.CODE AS PERSON_CODE ,per.birth_date
                            FROM ACCESS_TICKET ACT
                            INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)");
            objSQL.Append(" WHERE  act.id=?");
            objSQL.Append(" ORDER BY ACT.TICKET_DATE DESC");

            DataSet set = DataObjectRow.DataSource(objSQL.ToString(),objOldDataRow["id"]);
            return set.Tables[0].Rows[0];
        }

        /// <summary>
        /// Same columns as the other SelectRow overload, but it returns null when no ticket has
        /// this id instead of throwing.
        /// </summary>
        public static DataRow SelectRow(long accessTicketId)
        {
            string sql = string.Format(@"SELECT ACT.*, PER.NAME AS PUPIL_NAME, ACT.TURNSTILE_PROVIDER_NAME , PER.CODE AS PERSON_CODE,per.birth_date
                                        FROM ACCESS_TICKET ACT
                                         INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                                           

WHERE ACT.ID={0}", accessTicketId);

            DataSet set = DataObjectRow.DataSource(sql);
            return (set.Tables[0].Rows.Count > 0) ? set.Tables[0].Rows[0] : null;
        }

        /// <summary>
        /// Counts the pupil tickets for one calendar day, grouped by gender. For example, 14:30 on
        /// some day becomes the range from that day's midnight up to, but not including, the next
        /// midnight.
        /// </summary>
        public static DataSet GetTotalPupilsInDay(DateTime date)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            // COUNT(P.ID) counts joined ticket rows, so a pupil with two tickets that day is
            // counted twice. UPPER makes lower-case and upper-case gender codes fall into one
            // group.
            objSQL.Append("SELECT COUNT(P.ID) AS TOTAL_PUPIL, UPPER(PER.GENDER) AS GENDER FROM ACCESS_TICKET AC ");
            objSQL.Append("INNER JOIN PERSON PER ON (PER.ID = AC.PERSON_ID) ");            
            objSQL.Append("INNER JOIN PUPIL P ON (P.PERSON_ID = PER.ID) ");
            objSQL.Append(string.Format("WHERE AC.TICKET_DATE < ? AND AC.TICKET_DATE >= ? "
                , date.Date.AddDays(1)
                                        , date.Date));
            objSQL.Append("GROUP BY UPPER(PER.GENDER) ");

            // The values are bound in placeholder order: the next midnight goes to the "<" bound
            // and the day's midnight goes to the ">=" bound.
            return DataObjectRow.DataSource(objSQL.ToString(), date.Date.AddDays(1), date.Date);
        }

        /// <summary>
        /// Retorna a quantidade de AccessTickets existentes no banco
        /// </summary>
        /// <returns>Quantidade de AccessTickets existentes no banco</returns>
        public static int GetCount()
        {
            // Counts every ticket, without any filter or join.
            object objResult = new AccessTicket().InternalExecuteScalar("SELECT COUNT(ID) FROM ACCESS_TICKET");
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// Retorna a quantidade de AccessTickets existente no banco 
        /// onde o campo passado contenha o(s) valor que foi passado como
        /// parâmetro.
        /// </summary>
        /// <param name="strField">String, nome do campo</param>
        /// <param name="strFindExpression">String, expressão a ser buscada</param>
        /// <returns>Inteiro, Quantidade de AccessTickets existentes</returns>
        public static int GetCount(string strField, string strFindExpression)
        {
            // The condition comes from SuperLike applied to the single given column of
            // ACCESS_TICKET. The text is built directly and there is no join with PERSON.
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append("SELECT COUNT(ID) FROM ACCESS_TICKET WHERE ");
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            object objResult = new AccessTicket().InternalExecuteScalar(objSQL.ToString());
            return Convert.ToInt32(objResult);
        }
        
        /// <summary>
        /// "PAger"! Retorna a quantidade de páginas que terá um grid paginado.   
        /// </summary>
        /// <param name="rowsPerPage">Quantidade de linhas por página</param>
        /// <param name="udtFilterType">Tipo de filtro</param>
        /// <param name="strFind">String de filtro</param>
        /// <returns>Integer, Quantidade de Páginas</returns>
        public static int GetPagesCount(int rowsPerPage, Constants.FilterType udtFilterType, string strFind)
        {
            // Counts the rows with the same PERSON join and FilterType switch as the paged
            // SelectToGridView. CalculatePagesCount then turns the row count and the rows per page
            // into a page count.
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();
            string[] strFields = { "NAME", "CODE" };

            objSQL.Append(" SELECT ");
            objSQL.Append(" COUNT(ACT.ID)");
            objSQL.Append(" FROM ");
            objSQL.Append(@" ACCESS_TICKET ACT
                            INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                            ");

            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    objSQL.Append(" WHERE ").Append(
                    SQLFormat.SuperLike(strFields, strFind));
                    break;
                case Constants.FilterType.Name:
                    objSQL.Append(" WHERE ").Append(
                    SQLFormat.SuperLike("NAME", strFind));
                    break;
                case Constants.FilterType.Code:
                    objSQL.Append(" WHERE ").Append(SQLFormat.Like("CODE", strFind));
                    break;
            }

            string strSQL = objSQL.ToString();
            // The scalar goes through DataConvert with 0 as the second argument before it is split
            // into pages.
            int intRowCount = DataConvert.ToInt32(DataObjectRow.ExecuteScalar(strSQL), 0);
            int intPageCount = (int)DataObjectUtils.CalculatePagesCount(intRowCount, rowsPerPage);

            return intPageCount;
        }
        
        /// <summary>
        /// Seleciona AccessTickets de forma limitada com base em um offset
        /// </summary>
        /// <param name="offset">É a partir de onde os dados serão retornados</param>
        /// <param name="limit">É a quantidade de dados a serem retornados</param>
        public static List<AccessTicket> SelectLimited(int offset, int limit)
        {
            // Pages over the whole table in its stored order, since no ORDER BY is added.
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append("SELECT ");
            objSQL.Append(SQLFormat.Limit(limit));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append("* FROM ACCESS_TICKET");

            // SelectInternal fills the list it is given. If the result is not a
            // List<AccessTicket>, the "as" cast yields null instead of throwing.
            return new AccessTicket().SelectInternal(new List<AccessTicket>(), objSQL.ToString()) as List<AccessTicket>;
        }

        /// <summary>
        /// Seleciona AccessTickets onde o campo passado contenha o valor a ser buscado
        /// de forma limitada com base em um offset.
        /// </summary>
        public static List<AccessTicket> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            // Unlike SelectLimited, this version adds a space before the Limit text and filters
            // with SuperLike on one column.
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append("SELECT ");
            objSQL.Append(" ").Append(SQLFormat.Limit(limit));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append("* FROM ACCESS_TICKET WHERE ");
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return new AccessTicket().SelectInternal(new List<AccessTicket>(), objSQL.ToString()) as List<AccessTicket>;
        }

        /// <summary>
        /// Seleciona todas as AccessTickets 
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static List<AccessTicket> SelectAll()
        {
            // Loads every ticket, unfiltered and unordered.
            return new AccessTicket().SelectInternal(new List<AccessTicket>(), "SELECT * FROM ACCESS_TICKET") as List<AccessTicket>;
        }

        /// <summary>
        /// Seleciona uma AccessTicket com base em sua chave primária
        /// </summary>
        /// <param name="lngId">Chave primária da AccessTicket </param>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static List<AccessTicket> SelectAll(long lngId)
        {            
            // Same key lookup as the id constructor, but the result goes into a new list instead
            // of this instance.
            return new AccessTicket().SelectInternal(new List<AccessTicket>(), "SELECT * FROM ACCESS_TICKET WHERE ID=" + lngId) as List<AccessTicket>;
        }

        /// <summary>
        /// Insere uma nova AccessTicket
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert)]
        public static AccessTicket Insert(AccessTicket t)
        {
            // Calls the instance Insert and casts its result back to AccessTicket.
            return t.Insert() as AccessTicket;
        }

        /// <summary>
        /// Altera uma AccessTicket com base em sua chave primária
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update)]
        public static AccessTicket Update(AccessTicket t)
        {
            // Calls the instance Update and casts its result back to AccessTicket.
            return t.Update() as AccessTicket;
        }

        /// <summary>
        /// Exclui uma AccessTicket com base em sua chave primária.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete)]
        public static void Delete(AccessTicket t)
        {
            // The row to remove is chosen by the primary key fields, which contain only ID.
            t.Delete();
        }

        /// <summary>
        /// SetTranspassed
        /// </summary>
        /// <param name="accessTicketId">Chave primária</param>
        public static void SetTranspassed(long accessTicketId, short transpassed)
        {
            // Changes only the TRANSPASSED column, without loading the ticket. Any instance
            // already in memory keeps its old value until it is reloaded.
            DataObjectRow.ExecuteNonQuery("UPDATE ACCESS_TICKET SET TRANSPASSED=? WHERE ID=? ", transpassed , accessTicketId);
        }
        
        /// <summary>
        /// Obtém o Access, referente ao pupilo informado.
        /// </summary>
        /// <param name="pupilId"></param>
        public static AccessTicket GetLastFromPupil(long pupilId)
        {
            // Takes a PUPIL.ID, not a person id. The subquery finds the pupil's latest
            // TICKET_DATE, and the outer query keeps that pupil's tickets at exactly that time, so
            // tickets sharing the latest time all match.
            AccessTicket objAccessTicket = new AccessTicket();
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.AppendFormat(@"SELECT ACT.* FROM ACCESS_TICKET ACT
                                INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                             INNER JOIN PUPIL PUP ON (pup.person_id=PER.ID)
                WHERE PUP.ID={0}
                AND ACT.TICKET_DATE=(SELECT MAX(ACT.TICKET_DATE)
                FROM ACCESS_TICKET ACT
                INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                             INNER JOIN PUPIL PUP ON (pup.person_id=PER.ID)
                WHERE PUP.id={0}
                GROUP BY PUP.id)",pupilId);
            objAccessTicket.SelectInternal(objSQL.ToString());

            return objAccessTicket;
        }


        public static AccessTicket GetLastFromPerson(long personId)
        {
            // The most recent ticket by highest id, not by date, among this person's tickets where
            // transpassed is 1. "first 1" limits the result to a single row.
            AccessTicket objAccessTicket = new AccessTicket();
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();
            
            objSQL.AppendFormat(
                @"SELECT first 1 ACT.* FROM ACCESS_TICKET ACT 
                                WHERE act.person_id=? and transpassed = 1
                                ORDER by id desc");
            objAccessTicket.SelectInternal(objSQL.ToString(), personId);

            return objAccessTicket;
        }

        public static AccessTicket GetLastFromPerson(long personId,int turnstileAccess)
        {
            // Same as the previous overload, but it filters on the given ticket_situation value
            // instead of on transpassed.
            AccessTicket objAccessTicket = new AccessTicket();
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.AppendFormat(
                @"SELECT first 1 ACT.* FROM ACCESS_TICKET ACT 
                                WHERE act.person_id=? and ticket_situation = ? 
                                ORDER by id desc");
            objAccessTicket.SelectInternal(objSQL.ToString(), personId, turnstileAccess);

            return objAccessTicket;
        }

        #endregion

        #region Propriedades Complementares

        /// <summary>
        /// Read with a 0 fallback argument, like the other DataConvert-based properties.
        /// </summary>
        public short AccessError
        {
            get { return DataConvert.ToInt16(this["access_error"], 0); }
            set { this["access_error"] = value; }
        }
        #endregion

        #region Static

        /// <summary>
        /// Selects the specified person id.
        /// </summary>
        /// <param name="personId">The person id.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        internal static List<AccessTicket> Select(long personId,long productId,DateTime startDate,DateTime endDate)
        {
            // The date range is half-open, from startDate up to but not including endDate, and it
            // keeps situation 3 only. A value of -1 for personId or productId turns that filter
            // off. The parameters are added in the same order as their ? markers.
            List<object> prms = new List<object>();

            string sql = @"SELECT ACT.*
                        FROM ACCESS_TICKET ACT
                        WHERE ACT.TICKET_SITUATION=3 and ACT.TICKET_DATE >= ? and ACT.TICKET_DATE < ?";
            prms.Add(startDate);
            prms.Add(endDate);

            if (personId > -1)
            {
                sql += " AND act.person_ID = ? ";
                prms.Add(personId);
            }

            if (productId > -1)
            {
                sql += " AND act.product_ID = ? ";
                prms.Add(productId);
            }
            return SelectInternalList<AccessTicket>(null,sql, prms.ToArray());
        }

        /// <summary>
        /// Unlike the internal Select, the range includes endDate. An endDate at midnight therefore
        /// keeps tickets at exactly midnight but drops the rest of that day.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectByPeriod(long personId, DateTime startDate, DateTime endDate, int order = -1)
        {
            List<object> prms = new List<object>();
            string sql = @"SELECT ACT.*, PER.NAME , ACT.TURNSTILE_PROVIDER_NAME 
                        FROM ACCESS_TICKET ACT
                            INNER JOIN PERSON PER ON (ACT.PERSON_ID = PER.ID)
                        WHERE ACT.TICKET_SITUATION=3 ";

            if (personId > -1)
            {
                // The person condition comes before the date condition in the text, so personId is
                // added to prms before the two dates.
                sql += " AND PER.ID = ? ";
                prms.Add(personId);
            }

            

            sql += " AND  ACT.TICKET_DATE  >= ?  and  ACT.TICKET_DATE  <= ?  ";
            prms.Add(startDate);
            prms.Add(endDate);

            // As in Select, only -1 sorts newest first, and any other value sorts by ascending
            // date.
            if (order == -1)
            {

                sql += " ORDER BY ACT.TICKET_DATE DESC ";
            }
            else
            {
                sql += " ORDER BY ACT.TICKET_DATE  ";
            }

            DataSet dataSet = DataObjectRow.DataSource(sql, prms.ToArray());
            return dataSet;
        }

        /// <summary>
        /// Returns the newest tickets by id, up to length of them. It has no offset and no filter.
        /// </summary>
        public static List<AccessTicket> SelectLast(int length)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append("SELECT ");
            objSQL.Append(SQLFormat.Limit(length));
            objSQL.Append("* FROM ACCESS_TICKET order by id desc");

            return new AccessTicket().SelectInternal(new List<AccessTicket>(), objSQL.ToString()) as List<AccessTicket>;
        }

        #endregion
    }
}

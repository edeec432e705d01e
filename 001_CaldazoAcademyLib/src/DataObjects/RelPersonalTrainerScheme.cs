/*
 * Maps rows of REL_PERSONAL_TRAINER_SCHEME, which tie a personal trainer to a scheme, onto typed
 * properties over the base DataObject indexer. Column values go through the string indexer, with
 * NULL read back as DateTime.MinValue, 0 or false depending on the property type. The static
 * methods build SQL text and hand it to SelectInternal or DataObjectRow. They return this type as
 * single instances or lists, or return DataSets for grids and reports that join SCHEME, PERSON,
 * items, classes and rooms. The last region supplies the IRelPersonScheme members. Multiply is the
 * one member there that runs its own query.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System;
using System.Text;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Interfaces;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Summary description for RelPersonalTrainerScheme.
    /// </summary>
    [DataObject]
    public class RelPersonalTrainerScheme : DataObject , IRelPersonScheme
    {
        /// <summary>
        /// Binds the instance to the REL_PERSONAL_TRAINER_SCHEME table. CreateNew and each static
        /// query helper start from an instance built here before calling SelectInternal.
        /// </summary>
        public RelPersonalTrainerScheme(IDbTransaction transaction = null) : base("REL_PERSONAL_TRAINER_SCHEME", null) { }

        public RelPersonalTrainerScheme(long lngID, IDbTransaction transaction = null)
            : this(null)
        {
            // Chains to the table-binding constructor first, so the table name is set before the
            // ID lookup runs on this same instance.
            string sql = String.Format("select * from REL_PERSONAL_TRAINER_SCHEME where id={0}", lngID);
            SelectInternal(sql);
        }

        [DataObjectField(true)]
        public long Id
        {
            // This property has no DBNull guard, unlike the date and decimal properties.
            // Convert.ToInt64 throws InvalidCastException when handed DBNull.Value, and
            // PersonalTrainerId and SchemeId below behave the same way.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long PersonalTrainerId
        {
            get { return Convert.ToInt64(this["PERSONAL_TRAINER_ID"]); }
            set { this["PERSONAL_TRAINER_ID"] = value; }
        }

        [DataObjectField(false)]
        public long SchemeId
        {
            get { return Convert.ToInt64(this["SCHEME_ID"]); }
            set { this["SCHEME_ID"] = value; }
        }

        /// <summary>
        /// Alerta sobre expiração do plano.
        /// </summary>
        /// <value>Códigos 0 a 3</value>
        [DataObjectField(false)]
        public int ExpirationNotice
        {
            // The second argument, 0, is the fallback handed to DataConvert for a value it cannot
            // convert.
            get { return DataConvert.ToInt32(this["EXPIRATION_NOTICE"], 0); }
            set { this["EXPIRATION_NOTICE"] = value; }
        }
        /// <summary>
        /// Data de pagamento. Note que esse campo servirá de indicador de atraso nos pagamentos. Quando o primeiro vencimento é vencido, o sistema automaticamente
        /// cria um novo vencimento para o contrato. Esse vencimento é tão nulo quanto o criado na promessa do plano para facilitar o controle.
        /// </summary>
        /// <value>DateTime do pagamento. Caso o plano esteja em aberto, retorna DateTime.Min</value>
        [DataObjectField(false)]
        public DateTime Pay
        {
            get
            {
                // NULL comes back as DateTime.MinValue, so callers test against MinValue to find
                // an open payment. The setter stores whatever it is given, so assigning MinValue
                // writes that date rather than NULL.
                if (this["PAY"] == DBNull.Value)
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime(this["PAY"]);
            }
            set { this["PAY"] = value; }
        }
        /// <summary>
        /// Quando um plano é feito um Scheduling ou uma venda no produto do tipo Plano, registra a data inicial e a data final. Isso serviráta para calcular as próximas vendas.
        /// </summary>
        [DataObjectField(false)]
        public DateTime InitialDate
        {
            get
            {
                // Same NULL-to-MinValue rule as Pay. The date ranges built from this column depend
                // on callers telling an unset date apart by comparing with MinValue.
                if (this["INITIAL_DATE"] == DBNull.Value)
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime(this["INITIAL_DATE"]);
            }
            set { this["INITIAL_DATE"] = value; }
        }
        /// <summary>
        /// Data de término do plano. Informa quando um plano vence.
        /// </summary>
        /// <value>DateTime do término do plano. Caso o plano seja indefinido, retorna DateTime.Min</value>
        [DataObjectField(false)]
        public DateTime LockDate
        {
            get
            {
                // A LOCK_DATE of NULL reads as MinValue. SelectAllPersonalTrainersExpired and
                // LockAllPersonalTrainersSchedul filter on the raw column, so NULL rows drop out
                // of their comparisons there.
                if (this["LOCK_DATE"] == DBNull.Value)
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime(this["LOCK_DATE"]);
            }
            set { this["LOCK_DATE"] = value; }
        }
        /// <summary>
        /// Data de cancelamento do plano, caso o cliente desista de pagar.
        /// </summary>
        [DataObjectField(false)]
        public DateTime CancelDate
        {
            get
            {
                // CANCEL_DATE is the column CancellationOfPlansReport groups by year and month,
                // and it reads as MinValue when unset.
                if (this["CANCEL_DATE"] == DBNull.Value)
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime(this["CANCEL_DATE"]);
            }
            set { this["CANCEL_DATE"] = value; }
        }
        /// <summary>
        /// Data combinada para liberar o cliente depois de um bloqueio do plano.
        /// </summary>
        [DataObjectField(false)]
        public DateTime ReleaseDate
        {
            get
            {
                // RELEASE_DATE is compared with LOCK_DATE and the current time in
                // SelectAllPersonalTrainersExpired.
                if (this["RELEASE_DATE"] == DBNull.Value)
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime(this["RELEASE_DATE"]);
            }
            set { this["RELEASE_DATE"] = value; }
        }
        /// <summary>
        /// Indicativo de travamento do plano. Um plano travado por ficar livre de cobrança, mensalidade, comissionamento e todas as possibilidades que existam para cobrar do cliente. Existem Status que indicam o bloqueio do Plano.
        /// </summary>
        [DataObjectField(false)]
        public bool Locked
        {
            get
            {
                // Any non-zero stored value reads as true, so a stored 2 gives true. Writes only
                // ever store 1 or 0.
                if (this["LOCKED"] == DBNull.Value || Convert.ToInt32(this["LOCKED"]) == 0)
                    return false;
                else
                    return true;
            }
            set { this["LOCKED"] = value ? 1 : 0; }
        }
 

        [DataObjectField(false)]
        public decimal DiscountByRules
        {
            get
            {
                // NULL reads as 0, so a missing discount and a zero discount look the same to
                // callers.
                if (this["DISCOUNT_BY_RULES"] != DBNull.Value)
                    return Convert.ToDecimal(this["DISCOUNT_BY_RULES"]);
                else
                    return 0;
            }
            set { this["DISCOUNT_BY_RULES"] = value; }
        }

        [DataObjectField(false)]
        public decimal LastTotalDiscount
        {
            get
            {
                // Same NULL-to-zero rule as DiscountByRules.
                if (this["LAST_TOTAL_DISCOUNT"] != DBNull.Value)
                    return Convert.ToDecimal(this["LAST_TOTAL_DISCOUNT"]);
                else
                    return 0;
            }
            set { this["LAST_TOTAL_DISCOUNT"] = value; }
        }

        [DataObjectField(false)]
        public int Status
        {
            // NULL reads as 0. Several queries below filter on the raw column instead, where a
            // NULL STATUS behaves differently.
            get { return this["STATUS"] == DBNull.Value ? 0: Convert.ToInt32(this["STATUS"]); }
            set { this["STATUS"] = value; }
        }

        #region Mapping

        public override DataObject CreateNew()
        {
            // Gives the base class a fresh instance of the same table-bound type for each row it
            // materialises.
            return new RelPersonalTrainerScheme(null);
        }
        protected override string[] ReadOnlyFields
        {
            // ID is excluded from writes, which leaves its value to the database on insert.
            get { return new string[] { "id" }; }
        }
        protected override string[] PrimaryKeyFields
        {
            // Rows are keyed only by the ID column.
            get { return new string[] { "id" }; }
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static List<RelPersonalTrainerScheme> SelectAll()
        {
            // SelectInternal fills the supplied list and returns it, and the cast recovers the
            // typed list.
            return (List<RelPersonalTrainerScheme>)new RelPersonalTrainerScheme().SelectInternal(new List<RelPersonalTrainerScheme>(), "SELECT * FROM REL_PERSONAL_TRAINER_SCHEME");
        }

        [DataObjectMethod(DataObjectMethodType.Insert, false)]
        public static RelPersonalTrainerScheme Insert(RelPersonalTrainerScheme r)
        {
            // Delegates to the instance Insert on r and casts the returned DataObject back to this
            // type.
            return ((RelPersonalTrainerScheme)r.Insert());
        }

        #endregion

        public static DataSet SelectToGridView(string strFilter,long lngPersonalTrainerID)
        {
            StringBuilder sb = new StringBuilder();
            // The columns come from both the relation row (RPS) and the joined scheme (S), so a
            // grid gets cost, period and discounts without a second query.
            sb.Append(" SELECT RPS.STATUS,\r\n                            RPS.LOCK_DATE,\r\n                            RPS.RELEASE_DATE,\r\n                            RPS.ID,RPS.PERSONAL_TRAINER_ID,\r\n                            RPS.SCHEME_ID, \r\n                            RPS.INITIAL_DATE, \r\n                            RPS.LOCKED, \r\n                            S.DESCRIPTION,\r\n                            S.COST,\r\n                            S.MONTH_PERIOD,\r\n                            RPS.PAY,\r\n                            S.SYSTEM_DISCOUNT,\r\n                            S.EXTRA_DISCOUNT,\r\n                            RPS.CANCEL_DATE");
            // The INNER JOIN drops any relation row whose SCHEME_ID has no matching SCHEME.
            sb.Append(" FROM REL_PERSONAL_TRAINER_SCHEME RPS INNER JOIN SCHEME S ON (RPS.SCHEME_ID=S.ID) ");
            sb.Append(" WHERE RPS.PERSONAL_TRAINER_ID=").Append(lngPersonalTrainerID);
            // SQLFormat.SuperLike builds the text-match condition on the scheme description from
            // strFilter.
            sb.Append(" AND  ").Append(SQLFormat.SuperLike("S.DESCRIPTION", strFilter));
            // Rows sort by STATUS first. Within the same status the newest INITIAL_DATE comes
            // first, so a status 0 row always precedes a status 1 row whatever its date.
            sb.Append(" ORDER BY  RPS.STATUS, RPS.INITIAL_DATE DESC ");


            DataSet ds = DataObjectRow.DataSource(sb.ToString());
            
            return ds;
        }

        public static DataObjectRow Select(long lngID)
        {
            StringBuilder sb = new StringBuilder();
            // Returns only ids plus the scheme description, aliased as SCHEME_DESCRIPTION so it
            // does not clash with other DESCRIPTION columns.
            sb.Append(" SELECT RPS.ID,RPS.PERSONAL_TRAINER_ID,RPS.SCHEME_ID,S.DESCRIPTION AS SCHEME_DESCRIPTION ");
            sb.Append(" FROM REL_PERSONAL_TRAINER_SCHEME RPS INNER JOIN SCHEME S ON (RPS.SCHEME_ID=S.ID) ");
            sb.Append(" WHERE RPS.ID=").Append(lngID);
            try
            {
                // SelectSingle returns one DataObjectRow for the given ID.
                DataObjectRow r = DataObjectRow.SelectSingle(sb.ToString());
                return r;
            }
            catch (Exception ex) { throw ex; }
        }

        public static DataSet Select(DateTime startDate, DateTime endDate, long activityId, long levelId, long roomId, long teacherId)
        {
            StringBuilder sb = new StringBuilder();
            List<object> parameters = new List<object>();
            // Builds a report with one row per person, payment date and scheme between startDate
            // and endDate. Contact phones and the class schedule are folded into that row.
            sb.Append("SELECT P.CODE, P.NAME AS NAME, RPS.PAY AS DEAL_DATE, S.DESCRIPTION,s.cost,pup.status, ");
            // IIF maps DAY_OF_WEEK 1–6 and 0 to short day labels, and any other value gives ''.
            // LIST then joins every class of the group with a newline.
            sb.Append("LIST(COALESCE(IIF( PC.DAY_OF_WEEK = 1, 'Seg', IIF(PC.DAY_OF_WEEK = 2, 'Ter', IIF(PC.DAY_OF_WEEK = 3, 'Qua', IIF(PC.DAY_OF_WEEK = 4, 'Qui', IIF(PC.DAY_OF_WEEK = 5, 'Sex', IIF(PC.DAY_OF_WEEK = 6, 'Sáb', IIF(PC.DAY_OF_WEEK = 0, 'Dom', ''))))))) ");
            // LPAD zero-fills hour and minute, so a class on day 1 starting at 7:05 renders as
            // 'Seg - 07:05'. COALESCE turns the NULL produced by a missing left-joined class into
            // ''.
            sb.Append("|| ' - ' || LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0'), ''), '\n') AS DETAILS, ");
            sb.Append("P.PHONE,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone, P.MAIL ");
            sb.Append("FROM PERSON P ");
            sb.Append("INNER JOIN PERSONAL_TRAINER PUP ON (PUP.PERSON_ID = P.ID) ");
            sb.Append("INNER JOIN REL_PERSONAL_TRAINER_SCHEME RPS ON (RPS.PERSONAL_TRAINER_ID = pup.ID) ");
            sb.Append("INNER JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) ");

            // These are inner joins, so a scheme without items or products produces no report row
            // at all.
            sb.Append("inner JOIN scheme_item  si  ON (S.ID = si.SCHEME_ID) ");
            sb.Append("inner JOIN product   prod  ON (prod.ID = si.product_id) ");
            if (teacherId > 0)
            {
                // The view join is added only when a teacher filter is requested, because the
                // teacher condition further down refers to the vwlpt alias.
                sb.Append("inner JOIN VW_LAST_PERSONAL_TRAINER_TEACHER  vwlpt  ON (vwlpt.personal_trainer_id = pup.id) ");
            }

            // The class and room joins are LEFT joins so that trainers with no class still appear.
            // A level or room filter, however, needs PC values and removes those rows.
            sb.Append("LEFT JOIN REL_PERSONAL_TRAINER_CLASS RPC ON (RPC.scheme_item_id = si.ID) ");
            sb.Append("LEFT JOIN PERSONAL_TRAINER_CLASS PC ON (PC.ID = RPC.PERSONAL_TRAINER_CLASS_ID) ");
            sb.Append("LEFT JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");

            // The two placeholders are bound in list order, so startDate must be added before
            // endDate. Both bounds are inclusive.
            sb.Append(string.Format("WHERE  RPS.pay >= ? and rps.pay <= ? "));
            parameters.Add(startDate);
            parameters.Add(endDate);

            // Each optional filter is applied only for ids above zero, so passing 0 or a negative
            // id disables it.
            if (activityId > 0)
            {
                sb.Append(string.Format(" AND prod.ACTIVITY_ID = {0} ", activityId));
            }
            if (levelId > 0)
            {
                sb.Append(string.Format(" AND PC.LEVEL_ID = {0} ", levelId));
            }
            if (roomId > 0)
            {
                sb.Append(string.Format(" AND PC.ROOM_ID = {0} ", roomId));
            }
            if (teacherId > 0)
            {
                sb.Append(string.Format(" AND vwlpt.TEACHER_EMPLOYEE_ID = {0} ", teacherId));
            }

            // Every non-aggregated selected column must appear here. S.ID is included so that two
            // schemes with the same description stay separate rows.
            sb.Append("GROUP BY P.CODE, P.NAME, RPS.PAY, S.DESCRIPTION,p.mail, S.ID, P.PHONE, P.MAIL,s.cost,pup.status,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone ");
            sb.Append("ORDER BY RPS.PAY ");
            // The parameter array carries only the two dates. The numeric filters are written into
            // the SQL text.
            DataSet ds = DataObjectRow.DataSource(sb.ToString(), parameters.ToArray());

            return ds;
        }

        public static bool HaveRelation(long schemeId, long personal_trainerId)
        {
            // The placeholders are filled trainer first, then scheme, which is the reverse of the
            // method's parameter order.
            string sql = string.Format("SELECT * FROM REL_PERSONAL_TRAINER_SCHEME where PERSONAL_TRAINER_ID={0} and SCHEME_ID={1}", personal_trainerId, schemeId);
            RelPersonalTrainerScheme r = new RelPersonalTrainerScheme();
            r.SelectInternal(sql);
            // A relation exists when the lookup leaves a positive Id on the instance.
            return r.Id > 0;
        }

        public static List<RelPersonalTrainerScheme> GetByPersonalTrainer(long lngPersonalTrainerId)
        {
            // Defaults to returning relations of every status.
            return GetByPersonalTrainer(lngPersonalTrainerId, false);
        }
        public static List<RelPersonalTrainerScheme> GetByPersonalTrainer(long lngPersonalTrainerId, bool blnOnlyEnabled)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT RPS.* ");
            sb.Append(" FROM REL_PERSONAL_TRAINER_SCHEME RPS ");
            sb.Append(string.Format(" WHERE RPS.PERSONAL_TRAINER_ID={0} ", lngPersonalTrainerId));
            // When blnOnlyEnabled is true, only rows whose STATUS equals the Enabled enum value
            // are kept.
            if (blnOnlyEnabled)
            {
                sb.Append(string.Format(" AND RPS.STATUS={0} ", (int)EnumPersonalTrainerSchemeStatus.Enabled));
            }
            return (List<RelPersonalTrainerScheme>)new RelPersonalTrainerScheme().SelectInternal(new List<RelPersonalTrainerScheme>(), sb.ToString());
        }

        public static RelPersonalTrainerScheme GetByScheme(long schemeId, IDbTransaction transaction = null)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT RPS.* ");
            sb.Append(" FROM REL_PERSONAL_TRAINER_SCHEME RPS ");
            sb.Append(string.Format(" WHERE RPS.SCHEME_ID={0};  ", schemeId));
            // The "as" cast yields null if SelectInternal returns anything other than this type.
            RelPersonalTrainerScheme r = (new RelPersonalTrainerScheme(transaction)).SelectInternal(sb.ToString()) as RelPersonalTrainerScheme;
            return r;
        }

        public static RelPersonalTrainerScheme GetBySchemeAndPersonalTrainer(long schemeId, long personal_trainerId)
        {
            // Same query as HaveRelation, but the loaded instance is returned so callers can read
            // its fields or test Id themselves.
            string sql = string.Format("SELECT * FROM REL_PERSONAL_TRAINER_SCHEME where PERSONAL_TRAINER_ID={0} and SCHEME_ID={1}", personal_trainerId, schemeId);
            RelPersonalTrainerScheme r = new RelPersonalTrainerScheme();
            r.SelectInternal(sql);
            return r;
        }

        public static List<RelPersonalTrainerScheme> SelectAllPersonalTrainersExpired()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT RPS.* ");
            sb.Append(" FROM REL_PERSONAL_TRAINER_SCHEME RPS ");
            // Both comparisons are unknown when LOCK_DATE or RELEASE_DATE is NULL, so rows with
            // either date unset are not returned.
            sb.Append(" WHERE RPS.LOCK_DATE<>RPS.RELEASE_DATE AND  RPS.RELEASE_DATE<? ");
            // The single placeholder is bound to DateTime.Now, including the time of day.
            var lst = (List<RelPersonalTrainerScheme>)new RelPersonalTrainerScheme().SelectInternal(new List<RelPersonalTrainerScheme>(), sb.ToString(), DateTime.Now);
            return lst;
        }

        public static List<RelPersonalTrainerScheme> SelectAllNotMatureSchemes(DateTime matureDate)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT RPS.* ");
            sb.Append(" FROM REL_PERSONAL_TRAINER_SCHEME RPS ");
            // Keeps rows paid on or after matureDate. A NULL PAY fails the comparison and is left
            // out.
            sb.Append(" WHERE RPS.PAY >= ?");
            return (List<RelPersonalTrainerScheme>)new RelPersonalTrainerScheme().SelectInternal(new List<RelPersonalTrainerScheme>(), sb.ToString(), matureDate);

        }

        public static DataSet GetAllPersonalTrainerPaymentVeryArrears(bool specificInactivationThreshold, int inactivationThreshold)
        {
            int intInactivationThreshold;
            // The caller's threshold is used only when specificInactivationThreshold is true.
            // Otherwise the registry's InactivationThreshold applies.
            if (specificInactivationThreshold)
            {
                intInactivationThreshold = inactivationThreshold;
            }
            else
            {
                intInactivationThreshold = AppRegistry.Instance.InactivationThreshold;
            }

            var sql = new StringBuilder();
            sql.Append("SELECT P.NAME, RPS.PAY, RPS.ID FROM  REL_PERSONAL_TRAINER_SCHEME RPS ");
            sql.Append("INNER JOIN PERSONAL_TRAINER PUP ON (PUP.ID = RPS.PERSONAL_TRAINER_ID) ");
            sql.Append("INNER JOIN PERSON P ON (P.ID = PUP.PERSON_ID) ");
            // A row counts when its payment is older than the cutoff or missing, and its STATUS is
            // below 10 or NULL.
            sql.Append(" WHERE( RPS.PAY < ? or rps.pay is null ) and (rps.status < 10  or rps.status is null)  ");
              
            sql.Append("ORDER BY P.NAME ");
             
            // The cutoff is today at midnight minus the threshold. With a threshold of 30, any PAY
            // earlier than 30 days before today, or a NULL PAY, qualifies.
            var ds=DataObjectRow.DataSource(sql.ToString(), DateTime.Today.AddDays(-intInactivationThreshold));
            return ds;
        }

         /// <returns>campos associados: code, name, description, cost, initial_date, cancel_date</returns>
        public static DataSet CancellationOfPlansReport(int year , int month)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT PER.CODE, PER.NAME, SCH.DESCRIPTION, SCH.COST, RPS.INITIAL_DATE, RPS.CANCEL_DATE ");
            sbSql.Append("FROM REL_PERSONAL_TRAINER_SCHEME RPS ");
            sbSql.Append("INNER JOIN PERSONAL_TRAINER PUP ON (PUP.ID = RPS.PERSONAL_TRAINER_ID) ");
            sbSql.Append("INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)  ");
            sbSql.Append("INNER JOIN SCHEME SCH ON (SCH.ID = RPS.SCHEME_ID) ");
            // The two placeholders are bound in order, year then month. Passing month 3 returns
            // STATUS 11 rows whose CANCEL_DATE falls in March of the given year.
            sbSql.Append("WHERE RPS.STATUS = 11 AND extract(year from RPS.CANCEL_DATE ) = ? AND extract(month from RPS.CANCEL_DATE)= ? ");
            sbSql.Append("ORDER BY RPS.CANCEL_DATE ");
            return DataObjectRow.DataSource(sbSql.ToString(), year, month);
        }

        /// <summary>
        /// Retorna os personais com as datas de pagamentos e atividades caso isPerforming = true, ou os personais sem as datas de pagamentos caso contrário.
        /// </summary>
        /// <param name="isPerforming"></param>
        /// <returns>campos associados: id, pay, status, activity_name, product_description, teacher_name, room_description</returns>
        public static DataSet PersonalTrainerPerformingNonperforming(bool isPerforming, int days)
        {
            StringBuilder sb;
            // The cutoff keeps the current time of day. With days = 30 it is exactly 30 days
            // before now.
            DateTime dtmInitial = DateTime.Now.AddDays(-days);
            sb = new StringBuilder();
            // Everything up to the closing parenthesis becomes a derived table. That lets the
            // status and PAY filters apply once to the union of both branches.
            sb.Append("SELECT * from (");
            sb.Append(@"SELECT pup.ID, rps.pay,rps.status,
                                act.name as activity_name, 
                                pro.description as product_description,
                                per.name as teacher_name,
                                r.description as room_description
                                ");
            // The derived table x keeps, for each trainer, the highest relation id among rows with
            // STATUS up to 10. Each trainer is therefore represented by that single relation.
            sb.Append(@" FROM  ( select max(rps2.id) as id,rps2.personal_trainer_id from 
                          rel_personal_trainer_scheme rps2 where ( rps2.status <=10 )
                          group by rps2.personal_trainer_id
                          ) x ");
            sb.Append(@"INNER JOIN  REL_PERSONAL_TRAINER_SCHEME RPS ON ( RPS.ID=X.ID ) ");
            // Only trainers whose own status is 0 take part in this branch.
            sb.Append("INNER JOIN PERSONAL_TRAINER PUP ON (PUP.ID = RPS.PERSONAL_TRAINER_ID and pup.status=0) ");
            sb.Append("INNER JOIN SCHEME SCH ON (SCH.ID = RPS.SCHEME_ID) ");
            // These left joins let a trainer appear even when the scheme has no item, product,
            // activity, class, room or teacher, in which case those columns are NULL.
            sb.Append("left JOIN SCHEME_ITEM SCI ON (SCI.SCHEME_ID = SCH.ID) ");
            sb.Append("left JOIN PRODUCT PRO ON (PRO.ID = SCI.PRODUCT_ID) ");
            sb.Append("left JOIN ACTIVITY ACT ON (ACT.ID = PRO.ACTIVITY_ID) ");
            sb.Append("left JOIN REL_PERSONAL_TRAINER_CLASS RPC ON (RPC.SCHEME_ITEM_ID = SCI.ID) ");
            sb.Append("left JOIN PERSONAL_TRAINER_CLASS PC ON (PC.ID = RPC.PERSONAL_TRAINER_CLASS_ID) ");
            sb.Append("left JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");
            sb.Append("left JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sb.Append("left JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");
            sb.Append("where RPS.STATUS <= 10 ");

            // The activity used by the second branch is resolved first from the registry's
            // BodyBuilderMainActivityId.
            var activity = new Activity(AppRegistry.Instance.BodyBuilderMainActivityId);
            if (activity.Id <= 0)
            {
                // When the registry id gives no record (Id at or below zero), the first activity
                // found by this name is used instead.
                var activities =  Activity.SelectByName("Musculação");
                if(activities.Count>0)
                {
                    activity = activities[0];
                }
                // If the name lookup also finds nothing, only the Name is set on the empty object,
                // so the label still reads correctly while its Id stays at or below zero.
                if(activity.Id <=0)
                {
                    activity.Name = "Musculação";
                }
            }

            //Acrescenta os personais que não tem personalsPersonalTrainer
            sb.Append(" UNION ");
            // The activity name is written into the SQL as a literal, with single quotes doubled
            // so the string stays valid. This branch takes the teacher from the trainer's own
            // assigned employee, and room_description is empty.
            sb.Append(String.Format(@"SELECT pup.ID, rps.pay,rps.status,
                                    '{0}' as activity_name,
                                    pro.description as product_description,
                                   TEACHER.name as teacher_name,
                                   '' as room_description", (activity.Name ?? string.Empty).Replace("'", "''")));
            
            sb.Append(" FROM  ( select max(rps2.id) as id,rps2.personal_trainer_id from \r\n                          rel_personal_trainer_scheme rps2 where ( rps2.status <=10 )\r\n                          group by rps2.personal_trainer_id\r\n                          ) x ");
            sb.Append(@"INNER JOIN  REL_PERSONAL_TRAINER_SCHEME RPS ON ( RPS.ID=X.ID ) ");
            sb.Append(" INNER JOIN PERSONAL_TRAINER PUP ON (PUP.ID = RPS.PERSONAL_TRAINER_ID and pup.status=0) ");
            sb.Append(" INNER JOIN SCHEME SCH ON (SCH.ID = RPS.SCHEME_ID) ");
            // Unlike the first branch these are inner joins, so a trainer appears here only when
            // the scheme has a product of the resolved activity and the trainer has a linked
            // employee and person.
            sb.Append("INNER JOIN SCHEME_ITEM SCI ON (SCI.SCHEME_ID = SCH.ID) ");
            sb.Append("INNER JOIN PRODUCT PRO ON (PRO.ID = SCI.PRODUCT_ID) ");
            // The first placeholder in the statement, bound to activity.Id.
            sb.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID = PRO.ACTIVITY_ID and act.id = ? ) ");
            sb.Append("INNER JOIN EMPLOYEE E ON ( E.ID = pup.TEACHER_EMP_ID AND Pup.STATUS<=10 ) ");
            sb.Append("INNER JOIN PERSON TEACHER ON TEACHER.ID = E.PERSON_ID ");
            
            // The outer filters apply to the combined rows. UNION also removes rows that are
            // identical in both branches.
            sb.Append(" ) where status <= 10 ");
            
            // isPerforming selects trainers paid on or after the cutoff, and otherwise those paid
            // before it. A NULL PAY matches neither.
            if (isPerforming)
            { 
                sb.Append(" AND cast(PAY as timestamp)  >= ? ");
            } else{
                sb.Append(" AND cast(PAY as timestamp) < ? ");
            }

            
            // Arguments must follow placeholder order: the activity id used in the second branch,
            // then the PAY cutoff in the outer filter.
            return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(sb.ToString(), activity.Id, dtmInitial);
        }

        internal static void LockAllPersonalTrainersSchedul(DateTime dateTime)
        {
            // Sets STATUS to the Locked enum value for rows whose LOCK_DATE lies after one year
            // before now and on or before midnight of dateTime. Lock dates later on that same day,
            // or older than a year, are left unchanged.
            Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery(@"UPDATE REL_PERSONAL_TRAINER_SCHEME SET STATUS= ?  
                                            WHERE  ( NOT LOCK_DATE IS NULL )
                                                    AND LOCK_DATE >   ?
                                                    AND LOCK_DATE <= ? ", 
                                                    (int)EnumPersonalTrainerSchemeStatus.Locked,
                                                    DateTime.Now.AddYears(-1),
                                                    dateTime.Date);
        }

        public static DataSet SelectItems(long lngSchemeId)
        {
            // Lists a scheme's items with each product's description, and binds lngSchemeId as a
            // parameter.
            string strSql = @"SELECT p.description, si.* 
                                FROM scheme_item si inner join product p ON (si.product_id=p.id )
                                WHERE si.scheme_id=?";
            return DataObjectRow.DataSource(strSql, lngSchemeId);
        }



        #region interface IRelPersonScheme


        public bool IsPupilScheme
        {
            get
            {
                // This type always reports false here, and the setter-less property cannot change
                // it.
                return false;
            }
        }

        public short PersonalTrainerMode
        {
            // Reads the lowercase personal_trainer_mode column, with 0 as the fallback handed to
            // DataConvert.
            get { return DataConvert.ToInt16(this["personal_trainer_mode"], (short)0); }
            set { this["personal_trainer_mode"] = value; }
        }
        public int Multiply
        {
            get
            {
                // Mode 0 gives a multiplier of 1 without touching the database.
                if (PersonalTrainerMode == 0)
                {
                    return 1;
                }
                else
                {
                    // Any other mode counts the rows returned for this trainer with the true flag,
                    // so a trainer with none gives 0. Every read in a non-zero mode runs that
                    // lookup again.
                    return RelPersonalTrainerPupil.SelectByPersonal(PersonalTrainerId, true).ToList().Count;
                }
            }
        }

        public EnumSchemeType SchemeType
        {
            // The type is fixed for this class, and the setter ignores any value assigned.
            get { return EnumSchemeType.PersonalTrainerScheme; }
            set {}
        }
        #endregion
    }
}

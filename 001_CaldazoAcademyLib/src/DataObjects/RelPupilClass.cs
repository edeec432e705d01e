using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects 
{

	//<summary>
	//Classe que relaciona os alunos com as turmas da secretaria
	//</summary>
	[DataObject]
    public class RelPupilClass : DataObject 
	{

		#region Constructors

        /// <summary>
        /// The transaction is passed to the base and also set on the property, so queries built
        /// from this instance run inside it; null means no transaction.
        /// </summary>
        public RelPupilClass(IDbTransaction transaction = null) : base("REL_PUPIL_CLASS", transaction) { Transaction = transaction; }

        public RelPupilClass() : base("REL_PUPIL_CLASS", null) { }

        public RelPupilClass(long lngId) : this()
		{
			string sql = string.Format("SELECT * FROM REL_PUPIL_CLASS WHERE ID={0}", lngId);				
			SelectInternal(sql);
		}


        #endregion Constructors

		#region Properties
        
        
		[DataObjectField(true)]
		/// <summary>
		/// ID
		/// </summary>
		public long Id
        {
			get { return DataConvert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}
        

		[DataObjectField(false)]
		/// <summary>
		/// PUPIL_ID
		/// </summary>
		public long PupilId
        {
			get { return DataConvert.ToInt64(this["PUPIL_ID"]); }
			set { this["PUPIL_ID"] = value; }
		}
        

		[DataObjectField(false)]
		/// <summary>
		/// PUPIL_CLASS_ID
		/// </summary>
		public long PupilClassId
        {
			get { return DataConvert.ToInt64(this["PUPIL_CLASS_ID"]); }
			set { this["PUPIL_CLASS_ID"] = value; }
		}
        

		[DataObjectField(false)]
		/// <summary>
		/// SCHEME_ITEM_ID
		/// </summary>
		public long SchemeItemId
        {
            get { return DataConvert.ToInt64(this["SCHEME_ITEM_ID"]); }
            set { this["SCHEME_ITEM_ID"] = value; }
        }
        

		[DataObjectField(false)]
        public DateTime ReserveDate
        {
            get { return DataConvert.ToDateTime(this["reserve_date"]); }
            set { this["reserve_date"] = value; }
        }

        #endregion Properties

		public override DataObject CreateNew() { return new RelPupilClass(); }

	#region Overrides of DataObject base class

		protected override string[] ReadOnlyFields
		{ 
			get { return new string[] { "ID" }; }
		}

		protected override string[] PrimaryKeyFields
		{
			get { return new string[] { "ID" }; }
		}

	#endregion

	#region Static methods

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<RelPupilClass> SelectAll()
		{
			return new RelPupilClass().SelectInternal(new List<RelPupilClass>(), "SELECT * FROM REL_PUPIL_CLASS") as List<RelPupilClass>;

		}

        [DataObjectMethod(DataObjectMethodType.Insert)]
		public static RelPupilClass Insert(RelPupilClass r)
		{
				return (RelPupilClass)r.Insert();
		}

        /// <summary>
        /// Verifica se já existe um relacionamento aluno e turma
        /// </summary>
        /// <param name="lngPupilId"></param>
        /// <param name="lngPupilClassId"></param>
        /// <returns></returns>
        public static bool HaveRelation(long lngPupilId, long lngPupilClassId)
        {
            string sql = string.Format("SELECT * FROM REL_PUPIL_CLASS WHERE PUPIL_ID={0} AND PUPIL_CLASS_ID={1}", lngPupilId, lngPupilClassId);
            RelPupilClass objRel = new RelPupilClass();
            objRel.SelectInternal(sql);
            // When no row matches, Id is read from an empty record and is expected to be zero,
            // which reports no relation.
            return objRel.Id > 0;
        }

        public static DataSet SelectToGridView(string strFilter, long lngPupilId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT RPC.ID, PC.DESCRIPTION ");
            sb.Append(" FROM REL_PUPIL_CLASS RPC INNER JOIN PUPIL_CLASS PC ON (RPC.PUPIL_CLASS_ID=PC.ID) ");
            sb.Append(" WHERE RPC.PUPIL_ID=").Append(lngPupilId);
            sb.Append(" AND  ").Append(SQLFormat.SuperLike("PC.DESCRIPTION", strFilter));
            sb.Append(" ORDER BY RPC.ID ASC");
            return DataObjectRow.DataSource(sb.ToString());
        }

        /// <summary>
        /// Retorna uma lista com todas as turmas do aluno
        /// </summary>
        /// <param name="PupilId">Id do aluno</param>
        public static List<RelPupilClass> SelectByPupil(long lngPupilId)
        {
            return new RelPupilClass().SelectInternal(new List<RelPupilClass>(), "SELECT * FROM REL_PUPIL_CLASS RPC WHERE RPC.PUPIL_ID=?", lngPupilId) as List<RelPupilClass>;
        }

        
        /// <summary>
        /// Retorna uma lista com todas as turmas do aluno para os dias que a agenda possui
        /// </summary>
        /// <param name="lngPupilId">Id do aluno</param>
        /// <param name="scheduleClassesId">Id da agenda</param>
        /// <returns></returns>
        public static List<RelPupilClass> SelectByPupilAndScheduleClasses(long lngPupilId, long scheduleClassesId)
        {
            // Parameters are positional: the schedule id goes first because its placeholder sits
            // in the join, ahead of the pupil id in the WHERE clause.
            return new RelPupilClass().SelectInternal(new List<RelPupilClass>(),
                            @"SELECT RPC.* FROM REL_PUPIL_CLASS RPC
                                                        INNER JOIN REL_CLASSES_SCHEDULE RCS ON (RCS.PUPIL_CLASS_ID=RPC.PUPIL_CLASS_ID AND RCS.classes_schedule_id=? )              
                                                       WHERE RPC.PUPIL_ID=?", scheduleClassesId, lngPupilId) as List<RelPupilClass>;
        }

        /// <summary>
        /// Retorna os dados de uma relação entre aluno e turma
        /// </summary>
        /// <param name="pupilId">Id do aluno</param>
        /// <param name="classId">Id da turma</param>
        /// <param name="schemeItemId">Id do item do cronograma. Caso seja menor que -1000 não será selecionado</param>
        /// <returns></returns>
        public static RelPupilClass SelectByPupilAndClass(long pupilId, long classId, long schemeItemId=-1000, IDbTransaction transaction = null)
        {
            string strSQL = "SELECT * FROM REL_PUPIL_CLASS RPC WHERE RPC.PUPIL_ID=? AND RPC.PUPIL_CLASS_ID=?";
            List<object> filter = new List<object>();
            filter.Add(pupilId);
            filter.Add(classId);
            // Any value above -1000 adds the scheme item filter, so -1 or 0 still filter; only
            // -1000 and below leave it out.
            if (schemeItemId > -1000)
            {
                strSQL += " and rpc.scheme_item_id= ? ";
                filter.Add(schemeItemId);
            }
            return new RelPupilClass(transaction).SelectInternal(strSQL, filter.ToArray()) as RelPupilClass;
        }

        /// <summary>
        /// Retorna os dados de uma relação entre aluno e turma
        /// </summary>
        /// <param name="pupilId">Id do aluno</param>
        /// <param name="schemeId">Id do cronograma</param>
        /// <returns></returns>
        public static List<RelPupilClass> SelectByPupilAndScheme(long pupilId, long schemeId, IDbTransaction transaction = null)
        {
            return SelectInternalList<RelPupilClass>(transaction, @"SELECT RPC.* 
                      FROM REL_PUPIL_CLASS RPC INNER JOIN SCHEME_ITEM SI ON (SI.ID=RPC.SCHEME_ITEM_ID)
                      WHERE RPC.PUPIL_ID=? AND SI.SCHEME_ID=?", pupilId, schemeId);
        }

        /// <summary>
        /// Retorna uma lista com todos os aluno ligados a turma
        /// </summary>
        /// <param name="PupilClassId">Id da turma</param>
        public static List<RelPupilClass> SelectByPupilClass(long pupilClassId)
        {
            return new RelPupilClass().SelectInternal(new List<RelPupilClass>(), "SELECT * FROM REL_PUPIL_CLASS RPC WHERE RPC.PUPIL_CLASS_ID=?", pupilClassId) as List<RelPupilClass>;
        }

        /// <summary>
        /// Retorna uma lista com todas as turmas associadas a determinado item do cronograma
        /// </summary>
        /// <param name="schemeItemId">Id do item do cronograma</param>
        public static List<RelPupilClass> SelectBySchemeItem(long schemeItemId, IDbTransaction transaction=null)
        {
            return DataObject.SelectInternalList<RelPupilClass>(transaction, "SELECT * FROM REL_PUPIL_CLASS RPC WHERE RPC.SCHEME_ITEM_ID=?", schemeItemId);
        }
        
        /// <summary>
        /// Retorna as turmas do se aluno associadas ao item do cronograma
        /// </summary>
        /// <param name="pupilId">ID do aluno</param>
        /// <param name="schemeItemId">ID do item do cronograma</param>
        /// <param name="PupilClassStatus">Status da turma (PupilClass.Status) menor que 0 para todos os tipos</param>
        public static List<RelPupilClass> SelectByPupilAndSchemeItem(long pupilId, long schemeItemId, int pupilClassStatus=1)
        {
            List<object> paramters = new List<object>();
            string strSQL = @"SELECT RPC.* FROM REL_PUPIL_CLASS RPC INNER JOIN PUPIL_CLASS PC ON (PC.ID=RPC.PUPIL_CLASS_ID)
                        WHERE RPC.PUPIL_ID = ? AND RPC.SCHEME_ITEM_ID = ?";
            paramters.Add(pupilId);
            paramters.Add(schemeItemId);
            
            // The default filters on status 1; pass a negative value to get classes of every
            // status.
            if (pupilClassStatus > -1)
            {
                strSQL += " AND PC.STATUS=?";
                paramters.Add(pupilClassStatus);
            }

            return new RelPupilClass().SelectInternal(new List<RelPupilClass>(), 
                        strSQL, 
                        paramters.ToArray()) as List<RelPupilClass>;
        }

        /// <summary>
        /// Retorna as turmas do aluno que tenham SchemeItemId e que não esteja associadas a nenhum item do ciclo.
        /// </summary>
        /// <param name="pupilId">ID do aluno</param>
        public static List<RelPupilClass> SelectByPupilWhereSchemeItemNotExists(long pupilId)
        {
            // The pupil id is bound twice, once for the outer filter and once for the scheme join,
            // so both parameters must stay in this order. Rows with no scheme item (zero or less)
            // are excluded.
            return new RelPupilClass().SelectInternal(new List<RelPupilClass>(), @"SELECT * FROM REL_PUPIL_CLASS RPC 
                        WHERE RPC.PUPIL_ID = ? AND rpc.scheme_item_id>0 
                        and rpc.scheme_item_id not in
                        (select si.id from scheme_item si 
                            inner join rel_pupil_scheme rps on (rps.scheme_id=si.scheme_id and rps.pupil_id=?))", pupilId, pupilId) as List<RelPupilClass>;
        }

        /// <summary>
        /// Retorna os relacionamentos entre pupil_class e pupils onde a turma esta marcada com dia da semana para repor faltas
        /// </summary>
        /// <param name="dayOfWeek"></param>
        /// <returns></returns>
        internal static List<RelPupilClass> SelectClassesInWeekDay(DayOfWeek dayOfWeek)
        {
            string strSQL = @"SELECT rpc.* 
                              FROM rel_pupil_class rpc 
                                    INNER JOIN pupil_class pc ON (rpc.pupil_class_id=pc.id)
                              WHERE pc.day_of_week=?";
            return new RelPupilClass().SelectInternal(new List<RelPupilClass>(), strSQL, (int)dayOfWeek) as List<RelPupilClass>;
        }

        internal static List<RelPupilClass> GetAbsensesInDay(DateTime date)
        {
            // Time of day is dropped so the class start is added to midnight; a date with 14:00
            // would shift the window by fourteen hours.
            date = date.Date;
            List<object> param = new List<object>();
            // A pupil counts as absent when no granted turnstile ticket falls between 30 minutes
            // before and 180 minutes after the class start on this date. Example: class at 19:10
            // on a Monday accepts tickets from 18:40 up to 22:10. Only classes with
            // automatic_absences set are checked.
            string strSQL = @"SELECT rpc.*  
                              FROM rel_pupil_class rpc 
                                    INNER JOIN pupil_class pc ON (rpc.pupil_class_id=pc.id)
                              WHERE pc.day_of_week=? AND pc.automatic_absences <> 0 AND rpc.pupil_id not in 
                                    (
                                        SELECT pup.id
                                        FROM access_ticket act inner join pupil pup on (pup.person_id = act.person_id) 
                                        WHERE  datediff(minute,act.ticket_date,
                                                dateadd(extract(minute from pc.initial_timetable) minute to 
                                                 dateadd (extract(hour from pc.initial_timetable) hour to cast( ? as timestamp)))) < 30
                                        AND    datediff(minute,act.ticket_date,
                                                dateadd(extract(minute from pc.initial_timetable) minute to 
                                                 dateadd (extract(hour from pc.initial_timetable) hour to cast( ? as timestamp)))) > -180
                                        AND act.ticket_situation=?
                                        
                                    )";
            // The day of week comes from the same date, so a class only matches on its own
            // weekday; Sunday is 0.
            param.Add((int)date.DayOfWeek);
            param.Add(date);
            // The same date fills both timestamp placeholders, so parameter order here must match
            // the two casts in the subquery.
            param.Add(date);
            param.Add(Caldazo.Academy.Lib.Util.Constants.TurnstileAccess.AccessGranted);

            return new RelPupilClass().SelectInternal(new List<RelPupilClass>(), strSQL, param.ToArray()) as List<RelPupilClass>;
        }

        /// <summary>
        /// Retorna uma lista com o histórico de matriculas, trancamentos e destrancamentos de uma determina data
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DataSet MakeTotalEnrollHistory(DateTime date)
        {
            // Lock rows are fanned out to every class of every item of the locked scheme, so one
            // lock yields one 'trancamento' row and one 'destrancamento' row per class. Operation
            // 2 marks a lock and 3 an unlock; history rows keep their stored status. The date
            // filter applies to all three parts after the union, and rows come back oldest first.
            string strSQL = @"select * from (
select 'historico' as nature,eh.status as operation,eh.event_date,eh.pupil_class_id,eh.pupil_id,rpc.SCHEME_ITEM_ID from ENROLLED_HISTORY eh
															inner join rel_pupil_class rpc on (rpc.PUPIL_CLASS_ID=eh.PUPIL_CLASS_ID and rpc.PUPIL_ID=eh.PUPIL_ID)
union all
select 'trancamento' as nature, 2 as operation,plh.initial_date as event_date, RPC.PUPIL_CLASS_ID,rpc.PUPIL_ID,rpc.SCHEME_ITEM_ID      from PUPIL_LOCK_HISTORY plh
														inner join rel_pupil_scheme rps on  rps.id=plh.REL_PUPIL_SCHEME_ID
                                                inner join scheme_item si  on si.SCHEME_ID = rps.SCHEME_ID
                                                inner join REL_PUPIL_CLASS rpc on RPC.SCHEME_ITEM_ID = si.id
union all
select 'destrancamento' as nature, 3 as operation,plh.final_date as event_date, RPC.PUPIL_CLASS_ID,rpc.PUPIL_ID,rpc.scheme_item_id      from PUPIL_LOCK_HISTORY plh
														inner join rel_pupil_scheme rps on  rps.id=plh.REL_PUPIL_SCHEME_ID
                                                inner join scheme_item si  on si.SCHEME_ID = rps.SCHEME_ID
                                                inner join REL_PUPIL_CLASS rpc on RPC.SCHEME_ITEM_ID = si.id
                                                )
                                        where event_date >= ?
                                                order by event_date

";
            return DataObjectRow.DataSource(strSQL, date);            
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
	/// <summary>
	/// Summary description for Pupil.
	/// </summary>
	[DataObject(true)]
	public sealed class Pupil : DataObject
    {
        public Pupil()
            : base("PUPIL")
        {
        }

        public Pupil(long id)
            : this()
        {
            // Loads the row with this id into the new instance. If no row matches, the fields stay
            // unset.
            var query = String.Format(@"SELECT * FROM PUPIL WHERE ID={0}", id);
            // Fills this object from the query result.
            SelectInternal(query);
        }

        /// <summary>
        /// Id
        /// </summary>
        [DataObjectField(true, false)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// Id do contrato
        /// </summary>
        [DataObjectField(false, false)]
        public long AccordId
        {
            get
            {
                // A null ACCORD_ID reads as 0, so callers see 0 for "no contract".
                if (this["ACCORD_ID"] != DBNull.Value)
                    return Convert.ToInt64(this["ACCORD_ID"]);
                return 0;
            }
            set { this["ACCORD_ID"] = value; }
        }

        /// <summary>
        /// Id da pessoa
        /// </summary>
        [DataObjectField(false, false)]
        public long PersonId
        {
            get { return Convert.ToInt64(this["PERSON_ID"]); }
            set { this["PERSON_ID"] = value; }
        }

        /// <summary>
        /// Data de cadastro
        /// </summary>
        public DateTime RegistrationDate
        {
            get { return DataConvert.ToDateTime(this["REGISTRATION_DATE"]); }
            set { this["REGISTRATION_DATE"] = value; }
        }

        /// <summary>
        /// Data de Inicio do aluno!
        /// </summary>
        public DateTime DateInitial
        {
            get { return DataConvert.ToDateTime(this["date_initial"]); }
            set { this["date_initial"] = value; }
        }

        /// <summary>
        /// Id do professor
        /// </summary>
        [DataObjectField(false, false)]
        public long TeacherEmployeeId
        {
            get
            {
                // A null teacher reads as 0. Filters elsewhere treat ids at or below 0 as "none".
                if (this["TEACHER_EMP_ID"] != DBNull.Value)
                    return Convert.ToInt64(this["TEACHER_EMP_ID"]);
                return 0;
            }
            set { this["TEACHER_EMP_ID"] = value; }
        }

        /// <summary>
        /// Profissão
        /// </summary>
        [DataObjectField(false, false)]
        public long OccupationId
        {
            get
            {
                // A null occupation reads as 0.
                if (this["OCCUPATION_ID"] != DBNull.Value)
                    return Convert.ToInt64(this["OCCUPATION_ID"]);
                return 0;
            }
            set { this["OCCUPATION_ID"] = value; }
        }

        /// <summary>
        /// Id da indicação
        /// </summary>
        [DataObjectField(false, false)]
        public long IndicationId
        {
            get
            {
                // A null indication reads as 0. The setter below writes null for 0, so the two
                // directions agree.
                if (this["INDICATION_ID"] != DBNull.Value)
                    return Convert.ToInt64(this["INDICATION_ID"]);
                return 0;
            }
            // 0 is stored as NULL and not as 0, so no indication row with id 0 is ever referenced.
            set { this["INDICATION_ID"] = value == 0 ? null : (object) value; }
        }

        /// <summary>
        /// Peso
        /// </summary>
        [DataObjectField(false, false)]
        public decimal Weight
        {
            get { return Convert.ToDecimal(this["WEIGHT"]); }
            set { this["WEIGHT"] = value; }
        }

        /// <summary>
        /// Nao esta sendo usado
        /// </summary>
        [DataObjectField(false, false)]
        public decimal Height
        {
            get { return Convert.ToDecimal(this["HEIGHT"]); }
            set { this["HEIGHT"] = value; }
        }

        /// <summary>
        /// Nao esta sendo usado
        /// </summary>
        [DataObjectField(false, false)]
        public decimal Fat
        {
            get { return Convert.ToDecimal(this["FAT"]); }
            set { this["FAT"] = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        public int Status
        {
            // A null STATUS reads as 0, the same value used for normal pupils in the queries
            // below.
            get { return Convert.ToInt32(this["STATUS"] == DBNull.Value ? 0 : this["STATUS"]); }
            set { this["STATUS"] = value; }
        }

        public int SubStatus
        {
            // A null SUB_STATUS falls back to 0.
            get { return DataConvert.ToInt32(this["SUB_STATUS"], 0); }
            set { this["SUB_STATUS"] = value; }
        }

        /// <summary>
        /// Próxima avaliação física
        /// </summary>
        public DateTime NextExamination
        {
            get { return DataConvert.ToDateTime(this["NEXT_EXAMINATION"]); }
            set { this["NEXT_EXAMINATION"] = value; }
        }

        /// <summary>
        /// Grau de visibilidade
        /// </summary>
        public decimal VisibilityFactor
        {
            // Falls back to 100 when the column is null or does not convert. Int32.MaxValue is
            // passed as the upper bound.
            get { return DataConvert.ToDecimal(this["VISIBILITY_FACTOR"], (decimal) 100.0M, Int32.MaxValue); }
            set { this["VISIBILITY_FACTOR"] = value; }
        }

        /// <summary>
        /// Campos apenas de leitura
        /// </summary>
        protected override string[] ReadOnlyFields => new[]{ "id" };

        /// <summary>
        /// Chave primária
        /// </summary>
        protected override string[] PrimaryKeyFields => new[]{ "id" };

        public override DataObject CreateNew()
		{
			return new Pupil();
		}

        /// <summary>
        /// Looks the status up in the database by PersonId. It does not read the STATUS value
        /// already loaded in this instance.
        /// </summary>
        public int GetStatus()
        {
            var pupil = new Pupil();
            // A throwaway instance is used only to reach the protected scalar executor.
            var value = pupil.InternalExecuteScalar(@"SELECT pup.status FROM PERSON PER INNER JOIN PUPIL PUP ON (PUP.PERSON_ID=PER.ID AND PER.ID=?)",
                                    PersonId);
            // With no matching person the scalar is null, and Convert.ToInt32 turns that into 0.
            return Convert.ToInt32(value);
        }
        public static void ResolveAllPupilsSituation()
        {
            throw new Exception("Não deveria estar usando esse código");
        }

        /// <summary>
        /// Obtém o número de páginas do relacionamento
        /// </summary>
        /// <param name="rowsPerPage">Quantidade de linhas por página</param>
        /// <param name="udtFilterType">Tipo de filtro</param>
        /// <param name="strFind">Elemento a ser buscado</param>
        /// <param name="status">Estado do aluno</param>
        /// <param name="subStatus">Sub-estado do aluno</param>
        /// <param name="employeeID">ID do professor ou promotor</param>
        /// <param name="days">Número de dias</param>
        /// <param name="udtFilterEmployee">Tipo de filtro de funcionário</param>
        /// <returns>Número de páginas</returns>
        public static int GetPagesRelationshipCount(int rowsPerPage, Constants.FilterType udtFilterType, string strFind, int status, int subStatus, long employeeID, int days, EnumEmployeeFilterType udtFilterEmployee, EnumPersonContactStatusSearch contactStaus)
        {
            // These are the columns searched when the filter type is All.
            // SelectToRelationshipGridView uses the same list, so the page count matches the rows
            // returned.
            var arrFields = new[] { "PER.NAME", "PER.CODE", "PER.MAIL", "PER.PHONE", "PER.CELLPHONE", "PER.BUSINESS_PHONE", "PER.CPF", "PER.RG", "PER.MOTHER_PHONE", "PER.FATHER_PHONE", "PER.MOTHER_NAME", "PER.FATHER_NAME" };
            var strSQL = new StringBuilder();
        
            var objParams = new List<object>();
            // Counts the grouped rows of the inner query. Each pupil is one group, so joins to
            // several employees or contacts are not counted twice.
            strSQL.Append(@"Select COUNT(ID)
                      from ( ");
            // The pc2 subquery yields one row per person contact. An open contact (status 0) uses
            // the latest return, trial or interaction date. With none of those it uses
            // contact_date plus the configured default days. A closed contact gets a null date.
            strSQL.Append(string.Format(@"select   pup.ID from pupil pup 
                     inner join person per on per.id=pup.person_id
                     left join rel_pupil_employee  rpe on pup.id = rpe.pupil_id
                     left join employee e on e.id=rpe.employee_id
                     left join person employee_person on employee_person.id = e.person_id  
                     left join   
            (
            
            select  
            iif(pc.CONTACT_STATUS = 0,  coalesce( MAX(pci.contact_date),pc.contact_date + {0} ),null) as contact_date, 
            pc.id as person_contact_id ,pc.CONTACT_STATUS ,
            pc.person_id,pc.employee_id
            from person_contact pc  left join 
            (
            select return_date as contact_date, person_contact_id  from CONTACT_RETURN 
            union
            select trial_date as contact_date, person_contact_id from CONTACT_TRIAL 
            union
            select contact_date , person_contact_id  from CONTACT_INTERACTION 
            )  pci on ( PCI.person_contact_id = pc.id)
            
            group  by pc.id,pc.contact_date,pc.CONTACT_STATUS,pc.person_id,pc.employee_id
            
            ) as pc2  on pc2.person_id = per.id

            ", TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.RelationShipDefaultDaysToReturn));

            // Only this switch emits WHERE. The filters below start with "and" and rely on one of
            // these branches having run.
            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrFields, strFind, SQLFormat.EnumSQLLogic.OR));
                    break;
                case Constants.FilterType.Name:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike("PER.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSQL.Append(" WHERE ").Append(SQLFormat.Like("PER.CODE", strFind));
                    break;
                case Constants.FilterType.CodeError:
                    // CodeError selects codes above 100000.
                    strSQL.Append(" WHERE PER.CODE > 100000 ");
                    break;
            }

            // Zero or negative means no employee filter. ProspectPromoter matches the employee on
            // the contact; any other type matches the promoter linked to the pupil.
            if (employeeID > 0)
            {
                if (udtFilterEmployee == EnumEmployeeFilterType.Promotor)
                {
                    strSQL.Append(" and pc2.employee_id = ? ");
                    objParams.Add(employeeID);
                }
                else
                {
                    strSQL.Append(" and e.id = ? ");
                    objParams.Add(employeeID);
                }
            }

            // -1 means any status. The same holds for subStatus below.
            if (status > -1)
            {
                strSQL.Append(" and pup.status = ? ");
                objParams.Add(status);
            }

            if (subStatus > -1)
            {
                strSQL.Append(" and pup.sub_status = ? ");
                objParams.Add(subStatus);
            }

            // Closed keeps closed contacts only. Open filters by the computed next contact date.
            // Any other value adds no contact filter.
            switch (contactStaus)
            {
                case EnumPersonContactStatusSearch.Closed:
                    strSQL.Append(" and  Pc2.contact_status = 1 ");
                    break;
                case EnumPersonContactStatusSearch.Open:
                    // 1000 days or more means every open contact, with no date bound.
                    if (days >= 1000)
                    {
                        strSQL.Append(" and Pc2.contact_status = 0 ");
                    }
                    else if (days < 0)
                    {
                        // A negative days value keeps overdue contacts. For example, days = -3
                        // keeps contacts dated three or more days before today.
                        strSQL.Append(" and Pc2.contact_status = 0   and  (CAST(pc2.contact_date AS DATE) <= ? ) ");
                        objParams.Add(DateTime.Now.AddDays(days).Date);
                    }
                    else
                    {
                        // From 0 to 999 days the window runs from today to today plus days. For
                        // days = 7 that is today through a week ahead. Parameters are added in
                        // placeholder order: upper bound first, then lower.
                        strSQL.Append(" and Pc2.contact_status = 0   and  (CAST(pc2.contact_date AS DATE) <= ?)  and (CAST(pc2.contact_date AS DATE) >= ?) ");
                        objParams.Add(DateTime.Now.AddDays(days).Date);
                        objParams.Add(DateTime.Now.Date);
                    }
                    break;
            }

            // This GROUP BY must match the select's so that each pupil counts once.
            strSQL.Append(@"
                       
            group by  pup.ID,per.NAME,per.code,per.comments,pup.status, pup.PERSON_ID)");

            var pup = new Pupil();
            var strQuery = strSQL.ToString();
            // A null or non-numeric count becomes 0.
            var intCount = DataConvert.ToInt32(pup.InternalExecuteScalar(strQuery, objParams.ToArray()), 0); ;
            // Turns the row count into pages for rowsPerPage.
            var intReturn = DataConvert.ToInt32(DataObjectUtils.CalculatePagesCount(intCount, rowsPerPage), 0);
            
            return intReturn;
        }
		
		/// <summary>
        /// Seleciona com limite de linhas da grade de relacionamento
        /// </summary>
        /// <param name="offset">Linhas a serem puladas</param>
        /// <param name="length">Tamanho do limite</param>
        /// <param name="udtFilterType">Tipo de filtro</param>
        /// <param name="strFind">Elemento a ser buscado</param>
        /// <param name="status">Estado do aluno</param>
        /// <param name="subStatus">Sub-estado do aluno</param>
        /// <param name="employeeID">Id do promotor ou professor</param>
        /// <param name="udtFilterEmployee">Tipo de filtro de funcionario</param>
        /// <param name="days">Número de dias de retorno</param>
        /// <returns>DataSet com o resultado da busca</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DataSet SelectToRelationshipGridView(int offset, int length, Constants.FilterType udtFilterType, string strFind, int status, int subStatus, long employeeID, int days, EnumEmployeeFilterType udtFilterEmployee, EnumPersonContactStatusSearch contactStaus)
        {
            // This must stay the same as the field list in GetPagesRelationshipCount, or page
            // counts drift from the rows shown.
            var arrFields = new[] { "PER.NAME", "PER.CODE", "PER.MAIL", "PER.PHONE", "PER.CELLPHONE", "PER.BUSINESS_PHONE", "PER.CPF", "PER.RG", "PER.MOTHER_PHONE", "PER.FATHER_PHONE", "PER.MOTHER_NAME", "PER.FATHER_NAME" };
            var objParams = new List<object>();
            var strSQL = new StringBuilder();

            strSQL.Append(" select ");
            // The Limit and OffSet fragments go right after SELECT, which is the position for the
            // Firebird FIRST/SKIP syntax.
            strSQL.Append(SQLFormat.Limit(length)).Append(SQLFormat.OffSet(offset));
            // promoters_name lists each promoter once. next_contact_date is the earliest computed
            // date over all of the person's contacts.
            strSQL.Append(string.Format(@" pup.ID,per.NAME,per.code,per.comments,pup.status, pup.sub_status,
            pc2.contact_nature_description,
            pup.PERSON_ID,list(DISTINCT(employee_person.name)) as promoters_name,
            min(pc2.contact_date) as next_contact_date from pupil pup 
                     inner join person per on per.id=pup.person_id
                     left join rel_pupil_employee  rpe on pup.id = rpe.pupil_id
                     left join employee e on e.id=rpe.employee_id
                     left join person employee_person on employee_person.id = e.person_id  
                     left join   
            (
            
            select  
            iif(pc.CONTACT_STATUS = 0,  coalesce( MAX(pci.contact_date),pc.contact_date + {0} ),null) as contact_date, 
            pc.id as person_contact_id ,pc.CONTACT_STATUS ,cn.description as contact_nature_description,
            pc.person_id,pc.employee_id
            from person_contact pc  left join 
            (
            select return_date as contact_date, person_contact_id  from CONTACT_RETURN 
            union
            select trial_date as contact_date, person_contact_id from CONTACT_TRIAL 
            union
            select contact_date  , person_contact_id  from CONTACT_INTERACTION 
            )  pci on ( PCI.person_contact_id = pc.id)
            left join contact_nature cn on (cn.id = pc.contact_nature_id)
            group  by pc.id,pc.contact_date,pc.CONTACT_STATUS,pc.person_id,pc.employee_id,cn.description
            
            ) as pc2  on pc2.person_id = per.id

          
            ", TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.RelationShipDefaultDaysToReturn));

            // Only this switch emits WHERE. The clauses that follow are appended with "and".
            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrFields, strFind, SQLFormat.EnumSQLLogic.OR));
                    break;
                case Constants.FilterType.Name:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike("PER.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSQL.Append(" WHERE ").Append(SQLFormat.Like("PER.CODE", strFind));
                    break;
                case Constants.FilterType.CodeError:
                    strSQL.Append(" WHERE PER.CODE > 100000 ");
                    break;
            }

            // The filters are appended in a different order than in the count query. That is fine
            // because the parameters are added in the same order as their placeholders.
            if (status > -1)
            {
                strSQL.Append(" and pup.status = ? ");
                objParams.Add(status);
            }

            if (employeeID > 0)
            {
                if (udtFilterEmployee == EnumEmployeeFilterType.Promotor)
                {
                    strSQL.Append(" and pc2.employee_id = ? ");
                    objParams.Add(employeeID);
                }
                else
                {
                    strSQL.Append(" and e.id = ? ");
                    objParams.Add(employeeID);
                }
            }

            if (subStatus > -1)
            {
                strSQL.Append(" and pup.sub_status = ? ");
                objParams.Add(subStatus);
            }

            switch (contactStaus)
            {
                case EnumPersonContactStatusSearch.Closed:
                    strSQL.Append(" and  Pc2.contact_status = 1 ");
                    break;
                case EnumPersonContactStatusSearch.Open:
                    // These day thresholds are the same as in the count query: 1000 or more means
                    // no bound, a negative value means overdue, anything else is a forward window
                    // from today.
                    if (days >= 1000)
                    {
                        strSQL.Append(" and Pc2.contact_status = 0 ");
                    }
                    else if (days < 0)
                    {
                        strSQL.Append(" and Pc2.contact_status = 0   and  (CAST(pc2.contact_date AS DATE) <= ? ) ");
                        objParams.Add(DateTime.Now.AddDays(days).Date);
                    }
                    else
                    {
                        strSQL.Append(" and Pc2.contact_status = 0   and  (CAST(pc2.contact_date AS DATE) <= ?)  and  (CAST(pc2.contact_date AS DATE) >= ?) ");
                        objParams.Add(DateTime.Now.AddDays(days).Date);
                        objParams.Add(DateTime.Now.Date);
                    }
                    break;
            }

            // Groups one row per pupil and contact nature. A pupil with contacts of several
            // natures gives several rows.
            strSQL.Append(@"
                       
            group by  pup.ID,per.NAME,per.code,per.comments,pup.status, pup.PERSON_ID,pc2.contact_nature_description, pup.sub_status
            
            order by Per.name");

            var returnDs = new DataSet();
            // The DataSet created on the line above is replaced by the query result.
            returnDs = DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());

            return returnDs;
        }

        /// <summary>
        /// Seleciona com limite de linhas
        /// </summary>
        /// <param name="offset">Linhas a serem puladas</param>
        /// <param name="length">Tamanho do limite</param>
        /// <param name="udtFilterType">Tipo de filtro</param>
        /// <param name="strFind">Elemento a ser buscado</param>
        /// <returns>DataSet com o resultado da busca</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DataSet SelectToGridView(int offset, int length, Constants.FilterType udtFilterType, string strFind, int status, int subStatus)
        {
            StringBuilder strSQL = new StringBuilder();
            String[] arrFields = { "PER.NAME", "PER.CODE", "PER.MAIL", "PER.PHONE", "PER.CELLPHONE", "PER.BUSINESS_PHONE", "PER.CPF", "PER.RG", "PER.MOTHER_PHONE", "PER.FATHER_PHONE", "PER.MOTHER_NAME", "PER.FATHER_NAME" };

            strSQL.Append(" SELECT ");
            strSQL.Append(SQLFormat.Limit(length)).Append(SQLFormat.OffSet(offset));
            // LIST joins the names of all promoters linked to the pupil into one column. COMMENTS
            // is coalesced so the grid never gets null.
            strSQL.Append("LIST(RP.NAME) AS PROMOTERS_NAME,pup.person_id,PUP.ID,pup.sub_status, PER.NAME, PER.code,pup.status, PUP.TEACHER_EMP_ID, COALESCE(PER.COMMENTS, '') AS COMMENTS ");
            strSQL.Append(" FROM ");
            strSQL.Append(" PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            strSQL.Append ("            LEFT JOIN REL_PUPIL_EMPLOYEE  RPE ON (pup.id = RPe.pupil_id) ");
            strSQL.Append ("            LEFT JOIN EMPLOYEE E   ON (E.id = RPE.EMPLOYEE_ID) ");
            strSQL.Append ("            LEFT JOIN PERSON RP   ON (E.PERSON_ID = RP.ID) ");


            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrFields, strFind, SQLFormat.EnumSQLLogic.OR));
                    break;
                case Constants.FilterType.Name:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike("PER.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSQL.Append(" WHERE ").Append(SQLFormat.Like("PER.CODE", strFind));
                    break;
                case Constants.FilterType.CodeError:
                    strSQL.Append(" WHERE PER.CODE > 100000 ");
                    break;
            }

            // Status and sub-status go into the SQL as literal integers. -1 skips the filter.
            if (status != -1)
                strSQL.Append(" AND pup.status = " + status);

            if (subStatus != -1)
                strSQL.Append(" AND pup.sub_status = " + subStatus);
            
            // The GROUP BY must include every column that is not aggregated, since LIST(RP.NAME)
            // collapses the promoter rows.
            strSQL.Append("GROUP BY pup.person_id,PUP.ID, PER.NAME, PER.code,pup.status, pup.sub_status, PUP.TEACHER_EMP_ID, COALESCE(PER.COMMENTS, '') ORDER BY PER.NAME");

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        /// <summary>
        /// Seleciona com limite de linhas para a grade do módulo de IntelliBody
        /// </summary>
        /// <param name="offset">Linhas a serem puladas</param>
        /// <param name="length">Tamanho do limite</param>
        /// <param name="udtFilterType">Tipo de filtro</param>
        /// <param name="strFind">Elemento a ser buscado</param>
        /// <param name="status">status a ser buscado</param>
        /// <param name="empTeacherId">professor a ser buscado</param>
        /// <param name="ficheStatus">status da ficha, -2 para todas as fichas, -1 para sem fichas, 0 - avaliação, 10 - versão, 100 - programa</param>
        /// <param name="daysToExpire">número de dias ao qual a versão expira</param>
        /// <param name="sessionToExpire">número de sessões que a versão possui</param>
        /// <returns>DataSet com o resultado da busca</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DataSet SelectToIntelliBodyGridView(int offset, int length, Constants.FilterType udtFilterType, string strFind, int status, long empTeacherId, int ficheStatus = -2, int daysToExpire = -1, int sessionToExpire = -1)
        {
            var strSQL = new StringBuilder();
            var arrFields = new[] { "PER.NAME", "PER.CODE", "PER.MAIL" };
            var objParams = new List<object>();

            strSQL.Append(" SELECT ");
            // Limit and offset go right after SELECT, as the paging fragments require.
            strSQL.Append(SQLFormat.Limit(length)).Append(SQLFormat.OffSet(offset));
            strSQL.Append(" pup.person_id,PUP.ID, PER.NAME,TEACHER_PERSON.name as teacher_name, PER.code,pup.status, PUP.TEACHER_EMP_ID, ");
            // The expiration date is initial_date + days only when days is positive and the date
            // is below MaxValue minus 100 years. Otherwise it becomes MaxValue, so version sheets
            // with no day limit sort and filter as never expiring.
            strSQL.Append(" COUNT(FE.id) as fe_count,count(FV.id) as fv_count,count(fp.id) as fp_count, max(iif(fv.days>0 and fv.initial_date < ? ,fv.initial_date+fv.days,?)) as expiration,max(fv.session_max) as session_max,max(fv.session_count) as session_count  ");
            // These two values fill the two placeholders in the SELECT list. They must be added
            // before the join parameters because they appear first in the SQL.
            objParams.Add(DateTime.MaxValue.AddYears(-100));
	        objParams.Add(DateTime.MaxValue);
            strSQL.Append(" FROM ");
            strSQL.Append(" PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            // Sheet status 0 is an evaluation, 10 a version and 100 a program. Each is joined
            // separately so the three counts are independent.
            strSQL.Append ("        LEFT JOIN FICHE FE ON (FE.PUPIL_ID = PUP.ID AND FE.STATUS=?) ");
            objParams.Add(0);
            strSQL.Append ("        LEFT JOIN FICHE FV ON (FV.PUPIL_ID = PUP.ID AND FV.STATUS=?) ");
            objParams.Add(10);
            strSQL.Append ("        LEFT JOIN FICHE FP ON (FP.PUPIL_ID = PUP.ID AND FP.STATUS=?) ");
            objParams.Add(100);
            strSQL.Append ("        LEFT JOIN EMPLOYEE E ON (E.ID = PUP.TEACHER_EMP_ID) ");
            strSQL.Append ("        LEFT JOIN PERSON  TEACHER_PERSON ON ( TEACHER_PERSON.ID = E.PERSON_ID ) ");

            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrFields, strFind, SQLFormat.EnumSQLLogic.OR));
                    break;
                case Constants.FilterType.Name:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike( "per.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSQL.Append(" WHERE ").Append(SQLFormat.Like("per.CODE", strFind));
                    break;
                case Constants.FilterType.CodeError:
                    strSQL.Append(" WHERE per.CODE > 100000 ");
                    break;
            }

            // -1 means any status. Any other negative value means every status except Off; a value
            // of 0 or more matches exactly.
            if (status != -1)
            {
                if (status >= 0)
                    strSQL.Append(" AND pup.status = " + status);
                else //todos os ativos
                    strSQL.Append(" AND pup.status <> " + Constants.PupilStatus.Off);

            }

            // Zero or negative means any teacher.
            if (empTeacherId > 0)
                strSQL.Append(" AND pup.TEACHER_EMP_ID = " + empTeacherId);

            strSQL.Append(" group by  pup.person_id,PUP.ID, PER.NAME,TEACHER_PERSON.name , PER.code,pup.status, PUP.TEACHER_EMP_ID ");

			/* Adicionado filtros para que a consulta possa ser realizada apenas por determinado tipo de objeto*/
            //100 apenas programas
            if (ficheStatus == 100)
                strSQL.Append(" HAVING   COUNT(Fp.id) > 0  ");
            //10 apenas versões;
            else if(ficheStatus == 10)
            {
                strSQL.Append(" HAVING   COUNT(FV.id) > 0  ");
                //se tiver o parametro para buscar por sesões restantes iguais, ele acrescenta o where
                if (sessionToExpire >= 0)
                {
                    // Keeps versions whose remaining sessions (max minus used) are at or below
                    // sessionToExpire. Versions with no session limit (session_max 0) are left
                    // out. For example, max 20 and used 17 leaves 3, which passes a limit of 5.
                    strSQL.Append(" AND ( ( max(fv.session_max) - max(fv.session_COUNT) ) <= ?   and max(fv.session_max) > 0 ) ");
                    objParams.Add(sessionToExpire);
                }

                //se tiver o parametro para buscar por dias restantes para expirar, ele acrescenta o where
                if (daysToExpire >= 0)
                {
                    // Repeats the expiration expression from the SELECT list, with its own two
                    // parameters, and compares it with today plus daysToExpire. Sheets that never
                    // expire get MaxValue and never pass.
                    strSQL.Append(" AND max(iif(fv.days>0 and fv.initial_date < ? ,fv.initial_date+fv.days,?)) <= ?  ");
                    objParams.Add(DateTime.MaxValue.AddYears(-100));
	                objParams.Add(DateTime.MaxValue);
                    objParams.Add(DateTime.Now.Date.AddDays(daysToExpire));
                }
            }
            //0 apenas avaliações
            else if (ficheStatus == 0)
                strSQL.Append(" HAVING   COUNT(FE.id) > 0  ");
            //-1 apenas a quem não possuiu fichas
            else if (ficheStatus == -1)
                strSQL.Append(" HAVING   COUNT(FE.id) = 0  and  COUNT(Fp.id) = 0 and COUNT(Fv.id) = 0 ");
			/* Fim filtros*/

            strSQL.Append(" ORDER BY per.NAME");

            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Obtém os alunos com seus esados no momento passado
        /// </summary>
        /// <param name="date">Momento a ser buscado</param>
        /// <param name="showSubStatus">Se deverá retornar os sub-estados ou não</param>
        /// <returns>Os alunos com seus estados no memento passado</returns>
        public static List<SummaryModel> GetPupilStatusAtMoment(DateTime date, bool showSubStatus)
        {
            var strSQL = new StringBuilder();
            var objParams = new List<object>();
            // Row type 10 marks a snapshot row. The same marker is used for the end of the period
            // in GetFullPeriodVariationReport.
            strSQL.Append(GetSqlByMoment(date, 10, showSubStatus, objParams));
            // Parameters were collected while the SQL was built, so their order matches the
            // placeholders.
            var rows = DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray()).Tables[0].Rows.Cast<DataRow>().ToList();
            var returnList = PupilQueries.ConvertToSummaryModel(rows);
            return returnList;
        }

        /// <summary>
        /// Obtém a variações dos alunos com seus esados no momento passado
        /// </summary>
        /// <param name="startDate">Data de início da variação</param>
        /// <param name="endDate">Data final da variação</param>
        /// <param name="showSubStatus">Se deverá retornar os sub-estados ou não</param>
        /// <returns>Variáveis dos alunos com seus estados no memento passado</returns>
        public static List<SummaryModel> GetPupilStatusDelta(DateTime startDate, DateTime endDate, bool showSubStatus)
        {
            var strSQL = new StringBuilder();
            var objParams = new List<object>();
            // Row type 1 gives entries into each status and row type 2 exits, counted as
            // negatives, both grouped by day. The two fragments share one parameter list, in the
            // order they are appended.
            strSQL.Append(" ").Append(GetSqlPartQuantityByStatusDelta(startDate, endDate, 1, showSubStatus, objParams, true)).Append(" ");
            strSQL.Append(" UNION ");
            strSQL.Append(" ").Append(GetSqlPartQuantityByStatusDelta(startDate, endDate, 2, showSubStatus, objParams, true)).Append(" ");
            var rows = DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray()).Tables[0].Rows.Cast<DataRow>().ToList();
            var returnList = PupilQueries.ConvertToSummaryModel(rows);
            return returnList;
        }

        /// <summary>
        /// Obtém a variáveis de alunos durante a variação do período
        /// </summary>
        /// <param name="startDate">Data de início</param>
        /// <param name="endDate">Data de término</param>
        /// <param name="showSubStatus">Se deverá retornar os sub-estados ou não</param>
        /// <returns>Variáveis dos alunos no período</returns>
        public static List<SummaryModel> GetFullPeriodVariationReport(DateTime startDate, DateTime endDate, bool showSubStatus)
        {
            var strSQL = new StringBuilder();
            var objParams = new List<object>();
            // Builds one result from four parts: a snapshot at the start (row type 0), entries
            // (1), exits (2) and a snapshot at the end (10). The parameters are appended in the
            // same order as the fragments, so the fragments must not be reordered unless the
            // parameter order changes with them.
            strSQL.Append(" ").Append(GetSqlByMoment(startDate, 0, showSubStatus, objParams)).Append(" ");
            strSQL.Append(" UNION ");
            strSQL.Append(" ").Append(GetSqlPartQuantityByStatusDelta(startDate, endDate, 1, showSubStatus, objParams, false)).Append(" ");
            strSQL.Append(" UNION ");
            strSQL.Append(" ").Append(GetSqlPartQuantityByStatusDelta(startDate, endDate, 2, showSubStatus, objParams, false)).Append(" ");
            strSQL.Append(" UNION ");
            strSQL.Append(" ").Append(GetSqlByMoment(endDate, 10, showSubStatus, objParams)).Append(" ");
            var rows = DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray()).Tables[0].Rows.Cast<DataRow>().ToList();
            var returnList = PupilQueries.ConvertToSummaryModel(rows);
            return returnList;
        }

        /// <summary>
        /// Obtém o SQL do cálculo de alunos por momento
        /// </summary>
        /// <param name="date">Momento a ser calculado</param>
        /// <param name="rowType">Tipo de linha do retorno</param>
        /// <param name="showSubStatus">Se deverá retornar os sub-estados ou não</param>
        /// <param name="parameters">Parâmetros da consulta</param>
        /// <returns>SQL de cálculo de alunos por momento</returns>
        public static string GetSqlByMoment(DateTime date, int rowType, bool showSubStatus, List<object> parameters) 
        {
            var strSQL = new StringBuilder();
            // Works out the head count per status at a past moment from today's counts. It
            // subtracts the history entries into each status since that moment and adds back the
            // entries out of it. For example: 50 pupils now in status 0, 5 moved into it since the
            // date and 2 moved out gives 50 - 5 + 2 = 47.
            strSQL.Append(@" Select SUM( coalesce(q_atual2.quantidade_de_alunos,0) + COALESCE(delta_neg.delta_neg_total,0) ) as quantity,cast( ? as timestamp) as history_pupil_date, 
            coalesce(q_atual2.status,delta_neg.status) as status, ");
            // First placeholder: the moment, echoed as history_pupil_date. The later placeholders
            // follow in SQL order.
            parameters.Add(date);
            if (showSubStatus)
            {
                strSQL.Append(@" coalesce(q_atual2.sub_status,delta_neg.sub_status) as sub_status, ");
            }
            else 
            {
                // Without sub-statuses the column is still present, fixed at -1, so the shape
                // matches the other UNION parts.
                strSQL.Append(@" -1 as sub_status, ");
            }
            
            strSQL.Append(@" cast( ? as int) as row_type ");
            parameters.Add(rowType);

            
            strSQL.Append(@" FROM (select COALESCE(q_atual.STATUS,delta.status) as status, ");
            if (showSubStatus)
            {
                strSQL.Append(@" COALESCE(q_atual.sub_STATUS,delta.sub_status) as sub_status, ");
            }
            strSQL.Append(@" (COALESCE(q_atual.atual_total,0) - coalesce(delta.delta_total,0) ) as quantidade_de_alunos
             from (select  coalesce(count(p.id),0)  as atual_total ,p.status ");

            if (showSubStatus)
                strSQL.Append(@", p.sub_status ");

            strSQL.Append(@" from PUPIL p group by p.status ");

            if (showSubStatus)
                strSQL.Append(@", p.sub_status ");

            strSQL.Append(@")  q_atual ");

            // A full join keeps statuses that have history but no pupils today, and the reverse.
            // The coalesces treat the missing side as zero.
            strSQL.Append(@" full join (select coalesce(count(psh.id),0 ) as delta_total ,psh.status ");

            if (showSubStatus)
                strSQL.Append(@", psh.sub_status ");

            strSQL.Append(@"  from PUPIL_STATUS_HISTORY psh 
            where psh.status_date >= ? ");
            parameters.Add(date);
            // Without sub-statuses, changes that kept the same status are ignored, because they do
            // not move anyone between the reported groups.
            if (!showSubStatus)
                strSQL.Append(@" and psh.status <> psh.previous_status ");

            strSQL.Append(@" group by psh.status ");

            if (showSubStatus)
                strSQL.Append(@" ,psh.sub_status ");
            strSQL.Append(@" ) delta on (delta.status = q_atual.status ");
            if (showSubStatus)
                strSQL.Append(@" and delta.sub_status = q_atual.sub_status ");
            strSQL.Append(@")) as q_atual2  full join 
            (select coalesce(count(psh2.id),0) as delta_neg_total,psh2.PREVIOUS_STATUS as status ");
            if (showSubStatus)
                strSQL.Append(@", psh2.previous_sub_status as sub_status ");

            strSQL.Append(@" from PUPIL_STATUS_HISTORY psh2 ");
            // Rows with a null previous_status are first entries. They have no status to give
            // back, so they are left out here.
            strSQL.Append(@" where psh2.status_date >= ? and  (not psh2.previous_status is null )");
            parameters.Add(date);
            if (!showSubStatus)
                strSQL.Append(@" and psh2.status <> psh2.previous_status ");

            strSQL.Append(@" group by psh2.previous_status ");

            if (showSubStatus)
                strSQL.Append(@", psh2.previous_sub_status ");
            strSQL.Append(@") delta_neg on (delta_neg.status = q_atual2.status ");
            if (showSubStatus)
                strSQL.Append(@" and delta_neg.sub_status = q_atual2.sub_status ");

            strSQL.Append(@" ) ");
            // The SUM merges duplicate status rows left over from the outer full join.
            strSQL.Append(@" group by status ");
            if (showSubStatus)
                strSQL.Append(@", sub_status ");

            return strSQL.ToString();
        }

        /// <summary>
        /// Obtém a parte da SQL com a variação de quantidade de alunos por status no período
        /// </summary>
        /// <param name="startDate">Data de início</param>
        /// <param name="endDate">Data de término</param>
        /// <param name="rowType">Tipo de linha de retorno (1 entradas, 2 saídas)</param>
        /// <param name="showSubStatus">Se deverá retornar os sub-estados ou não</param>
        /// <param name="parameters">Parâmetros da consulta</param>
        /// <param name="groupByDay">Se deverá agrupar por dia</param>
        /// <returns>SQL parcial da variação por status</returns>
        public static string GetSqlPartQuantityByStatusDelta(DateTime startDate, DateTime endDate, int rowType, bool showSubStatus, List<object> parameters, bool groupByDay = false)
        {
            // Row type 2 counts exits. It groups by the status being left and multiplies by -1, so
            // entries and exits can be added together.
            var multiplicationFactor = "1";
            var statusField = "status";
            var subStatusField = "sub_status";
            if (rowType == 2) {
                multiplicationFactor = "-1";
                statusField = "previous_status";
                subStatusField = "previous_sub_status";
            }

            // Placeholder order in the text: the history date (only when not grouping by day),
            // then row_type, then start and end. The Add calls below follow exactly that order.
            var strSQL = string.Format(@" select ({0})*coalesce(count(psh.id),0 ) as quantity ,{3}  as history_pupil_date,
                                        psh.{1}  , {2} as sub_status , cast(? as int ) as row_type
                from PUPIL_STATUS_HISTORY psh  
                where psh.status_date >=  ? and psh.status_date <=  ? ", multiplicationFactor, statusField, showSubStatus ? "psh." + subStatusField : "-1", groupByDay ? "cast( status_date as date)" : "cast( ? as timestamp) ");
            // When grouping by day, the date comes from status_date and takes no parameter.
            if(!groupByDay) parameters.Add(endDate);
            parameters.Add(rowType);
            parameters.Add(startDate);
            parameters.Add(endDate);
            // Exits need a previous status, so first entries are not counted as exits.
            if (rowType == 2) {
                strSQL += " and ( not psh.previous_status is  null ) ";
            }

            // With sub-statuses, a change of sub-status alone counts as a move. Without them, only
            // a real change of status counts, and a null previous status is treated as -1 so that
            // first entries still count.
            if (showSubStatus)
                strSQL += string.Format("  group  by   {2} psh.{0} , psh.{1}", statusField, subStatusField, groupByDay ? "cast( status_date as date), " : "");
            else
                strSQL += string.Format(@"and psh.status   <>  coalesce(psh.previous_status,-1) 
                                         group  by   {1} psh.{0} ", statusField, groupByDay ? "cast( status_date as date)," : "");
            return strSQL;
        }

        /// <summary>
        /// Obtém a Sql de cálculo das variações por status
        /// </summary>
        /// <param name="startDate">Data de início</param>
        /// <param name="endDate">Data de término</param>
        /// <param name="rowType">Tipo de linha de retorno</param>
        /// <param name="showSubStatus">Se deverá retornar os sub-estados ou não</param>
        /// <param name="parameters">Parâmetros da consulta</param>
        /// <returns>SQL da consulta de cálculo das variaáveis por status</returns>
        public static string GetQuantityByStatusDeltaOld(DateTime startDate, DateTime endDate, int rowType, bool showSubStatus, List<object> parameters)   
        {
            var strSQL = new StringBuilder();
            if (rowType == 1)
            {

                // Row type 1 sums the entries per status between the two dates, labelled with
                // startDate.
                strSQL.Append(@" Select SUM(quantidade_de_alunos) as quantity,cast( ? as timestamp)  as history_pupil_date, status");
                parameters.Add(startDate);
                if (showSubStatus)
                {
                    strSQL.Append(@", sub_status");
                }
                else {
                    strSQL.Append (@", -1 as sub_status");
                }

                strSQL.Append (@", cast(? as int ) as row_type ");
                parameters.Add(rowType);
                strSQL.Append(@" FROM (select delta.status as status, ");
                if (showSubStatus)
                {
                    strSQL.Append(" delta.sub_status as sub_status, ");
                }

                strSQL.Append(@" coalesce(delta.delta_total,0) as quantidade_de_alunos
                from (select coalesce(count(psh.id),0 ) as delta_total ,psh.status ");
                if (showSubStatus)
                    strSQL.Append(@" ,psh.sub_status ");

                strSQL.Append(@" from PUPIL_STATUS_HISTORY psh ");
                strSQL.Append(@" where psh.status_date >= ? and psh.status_date <= ? ");
                parameters.Add(startDate);
                parameters.Add(endDate);
                if (showSubStatus)
                    strSQL.Append(@" and psh.status <> psh.previous_status ");

                strSQL.Append(@" group by psh.status ");
                if (showSubStatus)
                    strSQL.Append(@", psh.sub_status ");

                strSQL.Append(@") delta ) group by status ");
                if (showSubStatus)
                    strSQL.Append(@", sub_status ");
            }
            else 
            {
                // Any other row type sums the exits per previous status, negated, between the two
                // dates.
                strSQL.Append(@" Select ((-1)*SUM(quantidade_de_alunos)) as quantity, cast( ? as timestamp)  as history_pupil_date, status");
                parameters.Add(startDate);
                if (showSubStatus)
                {
                    strSQL.Append(@", sub_status");
                }
                else
                {
                    strSQL.Append(@", -1 as sub_status ");
                }

                strSQL.Append(@", cast(? as int) as row_type ");
                parameters.Add(rowType);
                strSQL.Append(@" FROM (select delta_neg.status as status ");
                if (showSubStatus)
                {
                    strSQL.Append(@", delta_neg.sub_status as sub_status ");
                }

                strSQL.Append(@", coalesce(delta_neg.delta_neg_total,0) as quantidade_de_alunos
                from (select coalesce(count(psh2.id),0) as delta_neg_total,psh2.PREVIOUS_STATUS as status ");
                if (showSubStatus)
                    strSQL.Append(@", psh2.previous_sub_status as sub_status ");

                strSQL.Append(@" from PUPIL_STATUS_HISTORY psh2 ");
                strSQL.Append(@" where psh2.status_date >= ? and psh2.status_date <= ? ");
                parameters.Add(startDate);
                parameters.Add(endDate);

                if (showSubStatus) {
                    strSQL.Append(@" and psh2.status <> psh2.previous_status ");
                }
                
                strSQL.Append(@" group by psh2.previous_status ");

                if (showSubStatus)
                    strSQL.Append(@",psh2.previous_sub_status ");

                strSQL.Append(@")  delta_neg ) group by status");
                if (showSubStatus)
                    strSQL.Append(@", sub_status ");
            }

            return strSQL.ToString();
        }

        /// <summary>
        /// Seleciona todos os alunos pelo último acesso de liberação manual
        /// </summary>
        /// <param name="offset">Linhas a serem puladas</param>
        /// <param name="length">Tamanho do limite</param>
        /// <param name="lastUpdate">Data da última atualização</param>
        /// <param name="status">Status dos alunos</param>
        /// <returns>DataSet com o retorno dos alunos</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)] 
        public static DataSet SelectByLastUpdate(int offset, int length, DateTime lastUpdate, int status) 
        {
            var strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            // Limit and offset go right after SELECT.
            strSQL.Append(SQLFormat.Limit(length)).Append(SQLFormat.OffSet(offset));
            strSQL.Append(" PUP.ID, PER.NAME, PER.code,pup.status, PUP.TEACHER_EMP_ID, COALESCE(PER.COMMENTS, '') AS COMMENTS ");
            strSQL.Append(" FROM ");
            strSQL.Append(" PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            if (status != -1)
                strSQL.Append(" AND pup.status = " + status);
            
            // Pupils whose person was never updated (null date) are included along with those
            // updated before lastUpdate.
            strSQL.Append(" AND ( per.last_update_date < ? or per.last_update_date is null)  ");
            strSQL.Append(" ORDER BY NAME");

            var data = DataObjectRow.DataSource(strSQL.ToString(), lastUpdate);
            return data;
        }

        /// <summary>
        /// Seleciona informações para usar no envio de dados para a DLV.
        /// </summary>
        /// <param name="pupilClassId">Turma</param>
        /// <param name="activityId">Atividade</param>
        /// <param name="roomId">Sala</param>
        /// <param name="teacherId">Professor</param>
        /// <param name="levelId">Nível da turma</param>
        /// <param name="pay">Pago ?</param>
        /// <param name="initialDate">Data inicial</param>
        /// <param name="finalDate">Data final</param>
        /// <param name="pupilStatus">Status do aluno</param>
        /// <param name="blnLastPresence">Se deverá filtrar pela última presença</param>
        /// <param name="dtLastPresence">Última presença</param>
        /// <param name="blnBirthDate">Recomendação de data de aniversário</param>
        /// <param name="dtBirthInitial">Início da faixa de aniversário</param>
        /// <param name="dtBirthFinal">Final da faixa de aniversário</param>
        /// <returns>Dataset com as informações do filtro</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DataSet GetPersons(long pupilClassId, long activityId, long roomId, long teacherId, long levelId, bool pay, DateTime initialDate, DateTime finalDate, int pupilStatus, bool blnLastPresence, DateTime dtLastPresence, bool blnBirthDate, DateTime dtBirthInitial, DateTime dtBirthFinal)
        {
            var strSQL = new StringBuilder();
            var objParams = new List<object>();
            strSQL.Append("SELECT p.id as person_id,P.CODE, P.NAME AS NAME, P.MAIL, P.PHONE,p.birth_date,p.city FROM PERSON P INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = P.ID) LEFT JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID) LEFT JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_ID = PUP.ID) LEFT JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID) ");
            // A negative pupilStatus matches every status above it. For example, -1 matches every
            // status of 0 or more.
            strSQL.Append(pupilStatus < 0 ? string.Format(" WHERE PUP.status > {0} ", pupilStatus) : string.Format(" WHERE PUP.status = {0} ", pupilStatus));
            if (pay)
            {
                // Keeps rows whose paid-through date falls within the two days given, inclusive.
                strSQL.Append(String.Format(" AND  RPS.PAY >= ? and  RPS.PAY <= ?  "));
                objParams.Add(initialDate.Date);
                objParams.Add(finalDate.Date);
            }

            if (blnLastPresence)
            {
                // Excludes people with any access ticket on or after dtLastPresence, which leaves
                // those absent since then.
                strSQL.Append(@"
                           and (p.id not in (select atx.person_id from access_ticket atx where atx.ticket_date >= ?))    
                            ");
                objParams.Add(dtLastPresence.Date);
            }

            if (blnBirthDate)
            {
                strSQL.Append(" and (p.birth_date >=? and p.birth_date <= ? )  ");
                objParams.Add(dtBirthInitial.Date);
                objParams.Add(dtBirthFinal.Date);
            }

            // Class, activity, teacher, room and level filters all work on the joined class row.
            // Zero turns a filter off.
            if (pupilClassId > 0)
                strSQL.Append(String.Format(" AND PC.ID ={0} ", pupilClassId));

            if (activityId != 0)
                strSQL.Append(String.Format(" AND PC.ACTIVITY_ID={0} ", activityId));

            if (teacherId != 0)
                strSQL.Append(String.Format(" AND PC.TEACHER_ID={0} ", teacherId));

            if (roomId != 0)
                strSQL.Append(String.Format(" AND PC.ROOM_ID={0} ", roomId));

            if (levelId != 0)
                strSQL.Append(String.Format(" AND PC.LEVEL_ID={0} ", levelId));

            // GROUP BY collapses the duplicates produced by the scheme and class joins, giving one
            // row per person.
            strSQL.Append(" GROUP BY P.ID, P.CODE, P.NAME, P.MAIL, P.PHONE, P.BIRTH_DATE, P.CITY ");
            strSQL.Append(" ORDER BY P.NAME ");

            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Seleciona uma nova linha do relacionamento de alunos, tomando por base uma existente
        /// </summary>
        /// <param name="objOldDataRow">DataRow da qual os dados serão tomados</param>
        /// <returns>Nova linha c/ os dados</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the row from the database, using only the id of the old row.
            return SelectRow(Convert.ToInt64(objOldDataRow["id"]));
        }
        
        /// <summary>
        /// Seleciona uma nova linha do relacionamento de alunos pelo ID
        /// </summary>
        /// <param name="lngPupilId">Id do aluno</param>
        /// <returns>DataRow com os dados</returns>
        public static DataRow SelectRow(long lngPupilId)
        {
            var strSQL = new StringBuilder();
           strSQL.Append(" SELECT ");
            strSQL.Append(" LIST(RP.NAME) AS PROMOTERS_NAME,pup.person_id,PUP.ID, PER.NAME, PER.code,pup.status,pup.sub_status, PUP.TEACHER_EMP_ID, COALESCE(PER.COMMENTS, '') AS COMMENTS ");
            strSQL.Append(" FROM ");
            // The pupil id sits in the join condition, so the query returns at most the one pupil.
            strSQL.Append(" PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID  AND Pup.ID=?) ");
            strSQL.Append ("            LEFT JOIN REL_PUPIL_EMPLOYEE  RPE ON (pup.id = RPe.pupil_id) ");
            strSQL.Append ("            LEFT JOIN EMPLOYEE E   ON (E.id = RPE.EMPLOYEE_ID) ");
            strSQL.Append ("            LEFT JOIN PERSON RP   ON (E.PERSON_ID = RP.ID) ");
            strSQL.Append(" GROUP BY pup.person_id,PUP.ID, PER.NAME, PER.code,pup.status,pup.sub_status, PUP.TEACHER_EMP_ID, COALESCE(PER.COMMENTS, '') ");

            var ds = DataObjectRow.DataSource(strSQL.ToString(), lngPupilId);

            // Returns null when the pupil no longer exists.
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Seleciona uma nova linha do relacionamento de alunos, tomando por base uma existente
        /// </summary>
        /// <param name="objOldDataRow">DataRow da qual os dados serão tomados</param>
        /// <returns>Nova linha c/ os dados</returns>
        public static DataRow SelectRelationshipRow(DataRow objOldDataRow)
        {
            return SelectRelationshipRow(Convert.ToInt64(objOldDataRow["id"]));
        }

        /// <summary>
        /// Seleciona uma nova linha do relacionamento de alunos pelo ID
        /// </summary>
        /// <param name="lngPupilId">Id do aluno</param>
        /// <returns>DataRow com os dados</returns>
        public static DataRow SelectRelationshipRow(long lngPupilId)
        {
            var strSQL = new StringBuilder();
            var objParams = new List<object>();
            strSQL.Append (@"select   pup.ID,per.NAME,per.code,per.comments,pup.status,pup.sub_status, pup.PERSON_ID,list(DISTINCT(employee_person.name)) as promoters_name,
            min(pc2.contact_date) as next_contact_date from pupil pup 
                     inner join person per on per.id=pup.person_id
                     left join rel_pupil_employee  rpe on pup.id = rpe.pupil_id
                     left join employee e on e.id=rpe.employee_id
                     left join person employee_person on employee_person.id = e.person_id  
                     left join   
            (
            
            select  
            iif(pc.CONTACT_STATUS = 0,  coalesce( MAX(pci.contact_date),pc.contact_date + 15 ),null) as contact_date, 
            pc.id as person_contact_id ,pc.CONTACT_STATUS ,
            pc.person_id,pc.employee_id
            from person_contact pc  left join 
            (
            select return_date as contact_date, person_contact_id  from CONTACT_RETURN 
            union
            select trial_date as contact_date, person_contact_id from CONTACT_TRIAL 
            union
            select contact_date , person_contact_id  from CONTACT_INTERACTION 
            )  pci on ( PCI.person_contact_id = pc.id)
            
            group  by pc.id,pc.contact_date,pc.CONTACT_STATUS,pc.person_id,pc.employee_id
            
            ) as pc2  on pc2.person_id = per.id "
            );

            // Binds the single pupil id.
            strSQL.Append(" Where PUP.ID = ?");
            strSQL.Append (@" group by  pup.ID,per.NAME,per.code,per.comments,pup.status,pup.sub_status, pup.PERSON_ID");
            objParams.Add(lngPupilId);

            var ds = DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());

            if (ds.Tables[0].Rows.Count == 0)
                return null;

            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Seleciona uma nova linha do datatable de alunos, tomando por base uma existente
        /// </summary>
        /// <param name="objOldDataRow">DataRow da qual os dados serão tomados</param>
        /// <returns>Nova linha c/ os dados</returns>
        public static DataRow SelecBodyBuildertRow(DataRow objOldDataRow)
        {
            return SelecBodyBuildertRow(Convert.ToInt64(objOldDataRow["id"]));
        }
        
        /// <summary>
        /// Seleciona uma nova linha do datatable de alunos pelo Id
        /// </summary>
        /// <param name="lngPupilId">Id do aluno</param>
        /// <returns>DataRow com os dados</returns>
        public static DataRow SelecBodyBuildertRow(long lngPupilId)
        {
            var strSQL = new StringBuilder();
            var objParams = new List<object>();
            strSQL.Append(" SELECT ");            
            strSQL.Append(" pup.person_id,PUP.ID, PER.NAME,TEACHER_PERSON.name as teacher_name, PER.code,pup.status, PUP.TEACHER_EMP_ID, ");
            // Here the expiration is initial_date + days with no guard. Unlike the grid query, a
            // version with no day limit gets no MaxValue placeholder.
            strSQL.Append(" COUNT(FE.id) as fe_count,count(FV.id) as fv_count,count(fp.id) as fp_count, max(fv.initial_date+fv.days) as expiration,max(fv.session_max) as session_max,max(fv.session_count) as session_count  ");
            strSQL.Append(" FROM ");
            // Binds the pupil id first, because its placeholder comes before the sheet status
            // placeholders.
            strSQL.Append(" PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID and pup.id=?) ");
            objParams.Add(lngPupilId);
            strSQL.Append ("        LEFT JOIN FICHE FE ON (FE.PUPIL_ID = PUP.ID AND FE.STATUS=?) ");
            objParams.Add(0);
            strSQL.Append ("        LEFT JOIN FICHE FV ON (FV.PUPIL_ID = PUP.ID AND FV.STATUS=?) ");
            objParams.Add(10);
            strSQL.Append ("        LEFT JOIN FICHE FP ON (FP.PUPIL_ID = PUP.ID AND FP.STATUS=?) ");
            objParams.Add(100);
            strSQL.Append ("        LEFT JOIN EMPLOYEE E ON (E.ID = PUP.TEACHER_EMP_ID) ");
            strSQL.Append ("        LEFT JOIN PERSON  TEACHER_PERSON ON ( TEACHER_PERSON.ID = E.PERSON_ID ) ");
            strSQL.Append(" group by  pup.person_id,PUP.ID, PER.NAME,TEACHER_PERSON.name , PER.code,pup.status, PUP.TEACHER_EMP_ID ");


            var ds = DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());

            if (ds.Tables[0].Rows.Count == 0)
                return null;
            return ds.Tables[0].Rows[0];
        }
        
        /// <summary>
        /// Seleciona a quantidade de alunos
        /// </summary>
        /// <returns>Quantidade de alunos</returns>
        public static Int32 GetCount()
        {
            var pup = new Pupil();
            // Counts every pupil, whatever its status.
            var value = pup.InternalExecuteScalar("SELECT COUNT(ID) FROM PUPIL");
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Obtém o quantitativo de versões corporais
        /// </summary>
        /// <param name="rowsPerPage">Linhas por página</param>
        /// <param name="udtFilterType">Tipo de filtro de alunos</param>
        /// <param name="strFind">String de busca de alunos</param>
        /// <param name="status">Status dos alunos</param>
        /// <param name="empTeacherId">Código do funcionário</param>
        /// <param name="ficheStatus">Status da ficha</param>
        /// <param name="daysToExpire">Número de dias para expirar o prazo</param>
        /// <param name="sessionToExpire">Qunatidade de sessões existentes</param>
        /// <returns>Número de versões corporais</returns>
        public static Int32 GetBodyBuilderPagesCount(int rowsPerPage, Constants.FilterType udtFilterType, string strFind, int status, long empTeacherId, int ficheStatus = -2, int daysToExpire = -1, int sessionToExpire = -1)
        {
            var strSQL = new StringBuilder();
            String[] arrFields = { "PER.NAME", "PER.CODE", "PER.MAIL" };
            var objParams = new List<object>();
            
            // Counts the grouped inner rows, so the HAVING filters on sheets apply to the page
            // count just as they do in the grid.
            strSQL.Append(" SELECT count(id) from (select ");
            strSQL.Append(" PUP.ID");
            strSQL.Append(" FROM ");
            strSQL.Append(" PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            // The three sheet joins are the same as in SelectToIntelliBodyGridView, with their
            // status parameters in the same order.
            strSQL.Append("        LEFT JOIN FICHE FE ON (FE.PUPIL_ID = PUP.ID AND FE.STATUS=?) ");
            objParams.Add(0);
            strSQL.Append("        LEFT JOIN FICHE FV ON (FV.PUPIL_ID = PUP.ID AND FV.STATUS=?) ");
            objParams.Add(10);
            strSQL.Append("        LEFT JOIN FICHE FP ON (FP.PUPIL_ID = PUP.ID AND FP.STATUS=?) ");
            objParams.Add(100);
            strSQL.Append("        LEFT JOIN EMPLOYEE E ON (E.ID = PUP.TEACHER_EMP_ID) ");
            strSQL.Append("        LEFT JOIN PERSON  TEACHER_PERSON ON ( TEACHER_PERSON.ID = E.PERSON_ID ) ");

            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrFields, strFind, SQLFormat.EnumSQLLogic.OR));
                    break;
                case Constants.FilterType.Name:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike("per.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSQL.Append(" WHERE ").Append(SQLFormat.Like("per.CODE", strFind));
                    break;
                case Constants.FilterType.CodeError:
                    strSQL.Append(" WHERE per.CODE > 100000 ");
                    break;
            }

            // -1 means any status. Any other negative value means every status except Off.
            if (status != -1)
            {
                if (status >= 0)
                    strSQL.Append(" AND pup.status = " + status);
                else //todos os ativos
                    strSQL.Append(" AND pup.status <> " + Constants.PupilStatus.Off);

            }

            if (empTeacherId > 0)
                strSQL.Append(" AND pup.TEACHER_EMP_ID = " + empTeacherId);

            strSQL.Append(" group by  pup.person_id,PUP.ID, PER.NAME,TEACHER_PERSON.name , PER.code,pup.status, PUP.TEACHER_EMP_ID ");

			/* Adicionado filtros para que a consulta possa ser realizada apenas por determinado tipo de objeto*/
            switch (ficheStatus) 
            {
                case 100:
                    //100 apenas programas
                    strSQL.Append(" HAVING   COUNT(Fp.id) > 0  ");
                    break; 
                case 10:
                    //10 apenas versões;
                    strSQL.Append(" HAVING   COUNT(FV.id) > 0  ");
                    //se tiver o parametro para buscar por sesões restantes iguais, ele acrescenta o where
                    if (sessionToExpire >= 0)
                    {
                        strSQL.Append(" AND ( ( max(fv.session_max) - max(fv.session_COUNT) ) <= ?   and max(fv.session_max) > 0 ) ");
                        objParams.Add(sessionToExpire);
                    }

                    //se tiver o parametro para buscar por dias restantes para expirar, ele acrescenta o where
                    if (daysToExpire >= 0)
                    {
                        // This uses the unguarded expiration expression. A version with no day
                        // limit gets a null date and does not pass this filter.
                        strSQL.Append(" AND (  max(fv.initial_date+fv.days)  ) <= ?  ");
                        objParams.Add(DateTime.Now.Date.AddDays(daysToExpire));
                    }
                    break;
                case 0:
                    //0 apenas avaliações
                    strSQL.Append(" HAVING   COUNT(FE.id) > 0  ");
                    break;
                case -1:
                    //-1 apenas a quem não possuiu fichas
                    strSQL.Append(" HAVING   COUNT(FE.id) = 0  and  COUNT(Fp.id) = 0 and COUNT(Fv.id) = 0 ");
			/* Fim filtros*/
                    break;
            }

            strSQL.Append(" )");
            var strQuery = strSQL.ToString();
            // This uses Convert.ToInt32 and not DataConvert, so a null scalar becomes 0.
            var intCount = Convert.ToInt32(DataObjectRow.ExecuteScalar(strQuery, objParams.ToArray())); ;
            var intReturn = (Int32)DataObjectUtils.CalculatePagesCount(intCount, rowsPerPage);

            return intReturn;
        }
        
        /// <summary>
        /// Obtém o quantitativo de alunos
        /// </summary>
        /// <param name="rowsPerPage">Linhas por página</param>
        /// <param name="udtFilterType">Tipo de filtro de alunos</param>
        /// <param name="strFind">String de busca de alunos</param>
        /// <param name="status">Status dos alunos</param>
        /// <param name="subStatus">Sub-status dos alunos</param>
        /// <returns>Número de páginas de alunos</returns>
        public static Int32 GetPagesCount(int rowsPerPage, Constants.FilterType udtFilterType, string strFind, int status, int subStatus)
        {
            var pup = new Pupil();
            var strSQL = new StringBuilder();
            String[] arrFields = { "PER.NAME", "PER.CODE", "PER.MAIL", "PER.PHONE", "PER.CELLPHONE", "PER.BUSINESS_PHONE", "PER.CPF", "PER.RG", "PER.MOTHER_PHONE", "PER.FATHER_PHONE", "PER.MOTHER_NAME", "PER.FATHER_NAME" };

            strSQL.Append(" SELECT ");
            strSQL.Append(" COUNT(PUP.ID)");
            strSQL.Append(" FROM ");
            strSQL.Append(" PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            
            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(arrFields, strFind, SQLFormat.EnumSQLLogic.OR));
                    break;
                case Constants.FilterType.Name:
                    // Unqualified NAME and CODE resolve to PERSON, because PUPIL has no such
                    // columns in this join.
                    strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike("NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSQL.Append(" WHERE ").Append(SQLFormat.Like("CODE", strFind));
                    break;
                case Constants.FilterType.CodeError:
                    strSQL.Append(" WHERE CODE > 100000 ");
                    break;
            }

            // Status and sub-status are inlined as integers. -1 skips each filter.
            if (status != -1)
                strSQL.Append(" AND pup.status = " + status);

            if (subStatus != -1)
                strSQL.Append(" AND pup.sub_status = " + subStatus);
            
            var strQuery = strSQL.ToString();
            // COUNT over the join, with one row per pupil since each pupil has one person.
            var intCount = Convert.ToInt32(pup.InternalExecuteScalar(strQuery));
            var intReturn = (Int32)DataObjectUtils.CalculatePagesCount(intCount, rowsPerPage);

            return intReturn;
        }

        /// <summary>
        /// Obtém o quantitativo de alunos
        /// </summary>
        /// <param name="strField">Coluna a ser buscada</param>
        /// <param name="strFindExpression">String de busca</param>
        /// <returns>Quantitativo de alunos</returns>
        public static Int32 GetCount(String strField, String strFindExpression)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT(ID) FROM PUPIL WHERE ");
            // The expression is built by SQLFormat.SuperLike against a PUPIL column.
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            var pl = new Pupil();
            var value = pl.InternalExecuteScalar(strSQL.ToString());

            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Seleciona de página em página
        /// </summary>
        /// <param name="offset">Linhas a serem puladas</param>
        /// <param name="limit">Tamanho do limite</param>
        /// <returns>Lista com resultado da busca</returns>
        public static List<Pupil> SelectLimited(int offset, int limit)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            // Firebird paging goes right after SELECT, before the column list.
            strSQL.Append(SQLFormat.Limit(limit)).Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM PUPIL");

            return (new Pupil()).SelectInternal(new List<Pupil>(), strSQL.ToString()) as List<Pupil>;
        }

        /// <summary>
        /// Seleciona alunos por condição
        /// </summary>
        /// <param name="strField">Coluna a ser buscada</param>
        /// <param name="strFindExpression">String de busca</param>
        /// <param name="offset">Linhas a serem puladas</param>
        /// <param name="limit">Tamanho do limite</param>
        /// <returns>Lista com resultado da busca</returns>
        public static List<Pupil> SelectWhere(string strField, string strFindExpression, int offset, int limit) 
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit)).Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM PUPIL WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return (new Pupil()).SelectInternal(new List<Pupil>(), strSQL.ToString()) as List<Pupil>;
        }

        /// <summary>
        /// Seleciona todos os registros
        /// </summary>
        /// <returns>Lista com resultado da busca</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static List<Pupil> SelectAll()
        {
            return (new Pupil()).SelectInternal(new List<Pupil>(), "SELECT * FROM PUPIL") as List<Pupil>;
        }

        /// <summary>
        /// Seleciona todos os registros
        /// </summary>
        /// <param name="lngId">Id do aluno</param>
        /// <returns>Lista com resultado da busca</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static List<Pupil> SelectAll(long lngId)
        {
            // The id is a long, so it is concatenated into the SQL as a number.
            return (new Pupil()).SelectInternal(new List<Pupil>(), "SELECT * FROM PUPIL WHERE id=" + lngId) as List<Pupil>;
        }

        /// <summary>
        /// Cadastra um novo aluno
        /// </summary>
        /// <param name="p">Aluno</param>
        /// <returns>O aluno adcionado</returns>
        [DataObjectMethod(DataObjectMethodType.Insert, false)]
        public static Pupil Insert(Pupil p)
        {
            // Goes through the override below, so the initial status is always forced.
            return (Pupil)p.Insert();
        }

        /// <summary>
        /// Cadastra um novo aluno
        /// </summary>
        /// <returns>O aluno adcionado</returns>
        public override DataObject Insert()
        {
            // Every new pupil starts with status 3 and sub-status 32, whatever the caller set.
            Status = 3;
            SubStatus = 32;
            // The base insert writes the row and returns the object.
            var d = base.Insert();
            return d;
        }

        /// <summary>
        /// Atualiza o aluno informado
        /// </summary>
        /// <param name="p">Aluno</param>
        /// <returns>O aluno atualizado</returns>
        [DataObjectMethod(DataObjectMethodType.Update, false)]
        public static Pupil Update(Pupil p)
        {
            return (Pupil)p.Update();
        }

        /// <summary>
        /// Deleta o aluno informado
        /// </summary>
        /// <param name="p">Aluno</param>
        [DataObjectMethod(DataObjectMethodType.Delete, false)]
        public static void Delete(Pupil p)
        {
            p.Delete();
        }

        /// <summary>
        /// Seleciona informações detalhadas (por tabela no OUTER JOIN) do Aluno. 
        /// </summary>
        /// <param name="lngPupilId">Id que será pesquisado.</param> 
        /// <returns>O objeto com os dados da tabela encapsulado em um DataObjectRow</returns>
        public static DataObjectRow Select(long lngPupilId)
        {
            var strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append(" p.*, ");
            strSQL.Append(" teacher_person.NAME as teacher_name, per.NAME as name");
            strSQL.Append(" FROM ");
            // The id sits in the join condition, so SelectSingle gets at most one pupil.
            strSQL.Append(" PUPIL p INNER JOIN PERSON per ON (per.ID=p.PERSON_ID AND p.ID = ?)");
            // The left joins keep pupils with no teacher; teacher_name is then null.
            strSQL.Append(" LEFT JOIN EMPLOYEE e ON (p.teacher_emp_id = e.id)");
            strSQL.Append(" LEFT JOIN PERSON teacher_person ON (teacher_person.ID=e.PERSON_ID)");

            return DataObjectRow.SelectSingle(strSQL.ToString(), lngPupilId);
        }

        public static long GetFromCode(long code)
        {
            var pup = new Pupil();
            var strSQL = String.Format("SELECT PUP.* FROM PUPIL PUP INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID) WHERE PER.CODE={0}", code);
            // With no match the instance stays empty, and what Id returns then depends on the base
            // class.
            pup.SelectInternal(strSQL);

            return pup.Id;
        }

        public static long GetFromBithday(DateTime date)
        {
            var pup = new Pupil( );
            var strSQL = String.Format(@"SELECT * 
                                      FROM PUPIL PUP INNER JOIN PERSON P ON (P.ID=PUP.PERSON_ID)
                                      WHERE P.BIRTH_DATE=?");
            // Loads only one pupil, even though several can share a birth date.
            pup.SelectInternal(strSQL, date);

            return pup.Id;
        }

        /// <summary>
        /// Seleciona o aluno pelo campo Code da pessoa
        /// </summary>
        /// <param name="lngPupilCode">Código do aluno que será pesquisado.</param> 
        /// <returns>O objeto aluno que teve a sua carga realizada.</returns>
        public static Pupil GetByCode(long lngPupilCode)
        {
            var pup = new Pupil();
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT PUP.* FROM PUPIL PUP INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID)");
            // The code is a long and is concatenated as a number.
            strSQL.Append(" WHERE PER.CODE=" + lngPupilCode);
            pup.SelectInternal(strSQL.ToString());

            return pup;
        }

        /// <summary>
        /// Seleciona o aluno pelo Id da pessoa
        /// </summary>
        /// <param name="lngPersonId">Id da pessoa que será pesquisado.</param> 
        /// <returns>O objeto aluno que teve a sua carga realizada.</returns>
        public static Pupil GetByPersonId(long lngPersonId)
        {
            var p = new Pupil();
            var strSQL = new StringBuilder();
            strSQL.Append("select pup.* from pupil pup");
            strSQL.Append(" inner join person p");
            // The person id sits in the join condition, so only that person's pupil is loaded.
            strSQL.Append(" on (pup.person_id = p.id and p.id=" + lngPersonId + ")");
            p.SelectInternal(strSQL.ToString());

            return p;
        }

        /// <summary>
        ///	Seleciona o aluno pelo Hash.
        /// </summary>
        /// <param name="hash">Hash que será pesquisado.</param> 
        /// <returns>O objeto aluno que teve a sua carga realizada.</returns>
        public static Pupil GetByHash(string hash)
        {
            var p = new Pupil();
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT * FROM pupil p ");
            strSQL.Append("INNER JOIN hash h ");
            strSQL.Append("ON (p.id=h.pupil_id AND h.code=?)");
            // A null hash is sent as an empty string and not as NULL.
            p.SelectInternal(strSQL.ToString(), hash ?? string.Empty);

            return p;
        }
        
        /// <summary>
        /// Seleciona os alunos de acordo com uma atividade informada pelo usuário.
        /// </summary>
        /// <param name="lngActivityId">Id da actividade que será pesquisado.</param>
        /// <param name="strFind">String com a informação que será usada na Query.</param>
        /// <returns>Lista dos alunos encontrados.</returns>
        public static DataSet GetByActivityId(long lngActivityId, string strFind) 
        {
            String[] arrFields = new String[] {"NAME", "CODE"};
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT per.*, pup.* FROM PERSON per INNER JOIN PUPIL pup ON (per.ID=pup.PERSON_ID) ");
            strSQL.Append("INNER JOIN REL_PUPIL_SCHEME rps ON (rps.PUPIL_ID = pup.ID) ");
            strSQL.Append("INNER JOIN SCHEME s ON (rps.SCHEME_ID = s.ID) ");
            // The activity id is bound as the single parameter. The LIKE clause is built inline.
            strSQL.Append("INNER JOIN REL_SCHEME_ACTIVITY rsa ON (rsa.SCHEME_ID = s.ID and rsa.ACTIVITY_ID = ?) ");
            strSQL.Append("WHERE ").Append(SQLFormat.SuperLike(arrFields, strFind, SQLFormat.EnumSQLLogic.OR));
            // There is no space before ORDER BY. This relies on the SuperLike fragment ending in
            // whitespace or a parenthesis.
            strSQL.Append("ORDER BY NAME");

            return DataObjectRow.DataSource(strSQL.ToString(), lngActivityId);
        }

        /// <summary>
        /// Obtém o Count de alunos através do status informado.
        /// </summary>
        /// <param name="status">Status dos alunos</param>
        /// <returns>Count dos alunos encontrados.</returns>
        public static Int32 GetCountFromStatus(int status)
        {
            var strSQL = new StringBuilder();
            strSQL.Append(@" SELECT COUNT(PUP.id) 
                             FROM    PUPIL PUP WHERE STATUS = ?  ");

            // A null count becomes 0.
            return DataConvert.ToInt32(DataObjectRow.ExecuteScalar(strSQL.ToString(), status), 0); ;
        }

        /// <summary>
        /// Obtém o count de alunos através do status
        /// </summary>
        /// <param name="year">Ano</param>
        /// <param name="month">Mês</param>
        /// <param name="day">Dia</param>
        /// <returns>Count dos alunos encontrados</returns>
        public static DataSet GetCountFromStatus(int year, int month, int day = -1)
        {
            var objParams = new List<object>();
            var strSQL = new StringBuilder();
            strSQL.Append(@" SELECT PUP.STATUS, COUNT(PUP.STATUS) 
                             FROM    PUPIL PUP  
                                      INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) 
                             WHERE 1=1 ");
            // A negative year, month or day turns that part of the date filter off. A negative day
            // is the default.
            if (year >= 0)
            {
                strSQL.Append(" AND EXTRACT(YEAR FROM PER.INITIAL_DATE)= ?  ");
                objParams.Add(year);
            }
            if (month >= 0)
            {
                strSQL.Append(" AND EXTRACT(month FROM PER.INITIAL_DATE)= ?  ");
                objParams.Add(month);
            }
            if (day >= 0)
            {
                strSQL.Append(" AND EXTRACT(day FROM PER.INITIAL_DATE)= ?  ");
                objParams.Add(day);
            }
            strSQL.Append(" GROUP BY PUP.STATUS ");
            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Seleciona as indicações para o relatório de indicações
        /// </summary>
        /// <returns>DataSet com a seleção realizada</returns>
        public static DataSet GetIndications()
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT IND.DESCRIPTION, COUNT(IND.DESCRIPTION) AS SUBTOTAL ");
            strSQL.Append("FROM PUPIL PUP ");
            strSQL.Append("INNER JOIN INDICATION IND ON (IND.ID = PUP.INDICATION_ID) ");
            strSQL.Append("GROUP BY IND.DESCRIPTION ");

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        /// <summary>
        /// Seleciona os alunos de acordo com o STATUS
        /// </summary>
        /// <param name="status">status</param>
        /// <returns>DataSet com a seleção realizada</returns>
        public static DataSet GetPersonsFromStatus(int status, int year, int month, int day, int order, int dateOption, int subStatus = -1)
        {
            // dateOption 0 filters and sorts by the person's initial date; any other value uses
            // the pupil's registration date.
            string strDateOption = dateOption == 0 ? "PER.INITIAL_DATE" : "PUP.REGISTRATION_DATE";

            var objParams = new List<object>();
            var strSQL = new StringBuilder();
            strSQL.Append(@"SELECT PUP.STATUS,
                                    PER.CODE,"
                + strDateOption + @" as initial_date,
                                    PER.NAME, iif( coalesce(rps.id,0)>0 and pup.STATUS=0,iif(cast(rps.PAY as timestamp)>CURRENT_TIMESTAMP,1,2),0) as situation  
                                       FROM    PUPIL PUP left join ( select max(rps2.id) as id,rps2.pupil_id from 
                                       rel_pupil_scheme rps2 where ( rps2.status <=10 )
                                       group by rps2.pupil_id
                              )  x on (PUP.id=x.pupil_id)
                              left join rel_pupil_scheme rps on rps.id=x.id "
            );
            strSQL.Append(@"INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) 
                                       WHERE 1=1 ");
            if (status >= 0)
            {
                strSQL.Append("AND PUP.STATUS = ? ");
                objParams.Add(status);
            }

            if (year >= 0)
            {
                strSQL.Append(String.Format("AND EXTRACT(YEAR FROM {0})= ?  ", strDateOption));
                objParams.Add(year);
            }
            if (month >= 0)
            {
                strSQL.Append(String.Format( "AND EXTRACT(month FROM {0})= ?  ", strDateOption));
                objParams.Add(month);
            }
            if (day >= 0)
            {
                strSQL.Append(String.Format("AND EXTRACT(day FROM {0})= ?  ", strDateOption));
                objParams.Add(day);
            }

            // Repeats the situation expression, because a select alias cannot be used in WHERE.
            if (subStatus >= 0)
            {
                strSQL.Append(@"AND (iif( coalesce(rps.id,0)>0 and pup.STATUS=0,iif(cast(rps.PAY as timestamp)>CURRENT_TIMESTAMP,1,2),0) = ?)  ");
                objParams.Add(subStatus);
            }


            // order 0 sorts by code, 1 by name, 2 by the chosen date. Any other value leaves the
            // rows unsorted.
            switch (order)
            {
                case 0:
                    strSQL.Append(" ORDER BY PER.CODE ");
                    break;
                case 1:
                    strSQL.Append(" ORDER BY PER.NAME ");
                    break;
                case 2:
                    strSQL.Append(String.Format(" ORDER BY {0} ", strDateOption));
                    break;
            }
            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }
        
        /// <summary>
        /// Seleciona os alunos que não frequentaram o número de dias informados;
        /// </summary>
        /// <returns>DataSet com a seleção realizada</returns>
        public static List<Pupil> GetInactivePupils(int days)
        {
            // Pupils with no frequency rows are not returned, because the inner join drops them.
            return (new Pupil()).SelectInternal(new List<Pupil>(),
                 @"SELECT P.ID FROM PUPIL P INNER JOIN FREQUENCY F ON (F.PUPIL_ID=P.ID) GROUP BY P.ID HAVING MAX(F.FREQUENCY_DATE) < ?", DateTime.Today.AddDays(-days)) as List<Pupil>;
        }

        /// <summary>
        /// Seleciona os alunos inseridos em uma determinada turma.
        /// </summary>
        /// <param name="pupilClassId">Id da turma informada</param>
        /// <returns>Lista dos alunos encontrados.</returns>
        public static DataSet GetPupilsByClass(long pupilClassId) 
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT PER.* FROM PERSON PER INNER JOIN PUPIL PUP ON PUP.PERSON_ID=PER.ID INNER JOIN REL_PUPIL_CLASS RPC ON RPC.PUPIL_ID=PUP.ID AND RPC.PUPIL_CLASS_ID=?");

            return DataObjectRow.DataSource(strSQL.ToString(), pupilClassId);
        }

        /// <summary>
        /// Obtém a lista de alunos pelo id do Prof.
        /// </summary>
        /// <param name="employeeId">Id do prof.</param>
        /// <returns>Lista de alunos associados ao prof.</returns>
        public static List<Pupil> GetPupilsByTeacherEmployeeId(long employeeId) 
        {
            var objParams = new List<Object>();
            objParams.Add(employeeId);
            // A null transaction runs the query outside any transaction.
            return SelectInternalList<Pupil>(null, "SELECT * FROM PUPIL WHERE TEACHER_EMP_ID = ?", objParams.ToArray());
        }

        /// <summary>
        /// Seleciona os alunos faltantes para o relatório de presenças de uma determinada atividade
        /// </summary>
        /// <param name="days">Número de dias de falta</param>
        /// <returns>DataSet com a seleção realizada</returns>
        public static DataSet GetMissingPupilsReportTotals(int days, long activityId)
        {
            var objParams = new List<object>();
            var strSQL = new StringBuilder();
            // The activity id must be the first parameter, because its placeholder in WHERE comes
            // before the ticket date.
            if (activityId > 0) objParams.Add(activityId);
            strSQL.Append("SELECT ACT.NAME AS ACTIVITY_NAME, COUNT (DISTINCT PUP.ID) AS MISSING_PUPILS ");
            strSQL.Append("FROM PUPIL PUP ");
            strSQL.Append("INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_ID=PUP.ID) ");
            strSQL.Append("INNER JOIN PUPIL_CLASS PC ON (PC.ID=RPC.PUPIL_CLASS_ID) ");
            strSQL.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID=PC.ACTIVITY_ID");
            strSQL.Append(") ");
            strSQL.Append("INNER JOIN ACCESS_TICKET ACC ON (ACC.PUPIL_ID=PUP.ID) ");
            // Missing means that the pupil's latest access ticket is older than days before today.
            // Pupils with no ticket are not counted.
            strSQL.Append(activityId > 0 ? " WHERE ACT.ID=? AND " : " WHERE ");
            strSQL.Append("NOT EXISTS (SELECT 1 FROM ACCESS_TICKET A2 WHERE A2.PUPIL_ID=PUP.ID AND A2.TICKET_DATE >= ?) ");
            strSQL.Append("GROUP BY ACT.NAME ");
            objParams.Add(DateTime.Today.AddDays(-days));
            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Obtém os alunos faltantes para o relatório de presenças de uma determinada atividade por professor
        /// </summary>
        /// <param name="days">Número de dias faltantes</param>
        /// <param name="empoyeeId">Id do empregado (professor)</param>
        /// <returns>DataSet com os alunos selecionados</returns>
        public static DataSet GetMissingPupilsByTeacherReport(int days, long empoyeeId)
        {
            var objParams = new List<object>();
            var strSQL = new StringBuilder();
            strSQL.Append(@"SELECT 
                            ACT.ID AS ACTIVITY_ID, 
                            ACT.NAME AS ACTIVITY_NAME, PUP.ID AS PUPIL_ID, 
                            PER.CODE AS PERSON_CODE, PER.NAME AS PUPIL_NAME,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone ,
                            MAX(ACC.TICKET_DATE) as  last_presence                          
                        ");
            strSQL.Append("FROM PUPIL PUP ");
            strSQL.Append("INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID) ");

            // Only schemes with status 0 are joined.
            strSQL.Append("INNER JOIN REL_PUPIL_SCHEME  RPS ON (RPS.pupil_ID=PUP.ID AND RPS.STATUS=?) ");
            objParams.Add(0);
            strSQL.Append("INNER JOIN SCHEME  S ON (RPS.SCHEME_ID=S.ID) ");
            strSQL.Append("INNER JOIN SCHEME_ITEM  SI ON (SI.SCHEME_ID=S.ID) ");
            strSQL.Append("INNER JOIN PRODUCT  P ON (SI.PRODUCT_ID=P.ID) ");
            strSQL.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID=P.ACTIVITY_ID) ");
            
            strSQL.Append("INNER JOIN ACCESS_TICKET ACC ON (ACC.PERSON_ID=PER.ID) ");
            if (empoyeeId > 0)
            {
                strSQL.Append(@" WHERE pup.teacher_emp_id=?  ");
                objParams.Add(empoyeeId);
            }
            strSQL.Append(@" GROUP BY 
                            ACT.ID , 
                            ACT.NAME , 
                            PER.CODE,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone,
                            PUP.ID,
                            PER.NAME
                        HAVING MAX(ACC.TICKET_DATE) < ? 
                        ");
            strSQL.Append("ORDER BY ACT.NAME ASC,last_presence,PUPIL_NAME ASC ");
            objParams.Add(DateTime.Today.AddDays(-days));
            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Obtém os alunos faltantes por atividade
        /// </summary>
        /// <param name="days">Número de dias faltantes</param>
        /// <param name="activityId">Id da atividade</param>
        /// <param name="employeeId">Id do professor ou promotor</param>
        /// <param name="type">Tipo de data a ser filtrada</param>
        /// <param name="withNoEmployee">Se deverá retornar os sem funcionários</param>
        /// <returns>DataSet com os alunos selecionados</returns>
        public static DataSet GetMissingPupilsReport(int days, long activityId, long employeeId, int type, bool withNoEmployee)
        {
            var objParams = new List<object>();
            var strSQL = new StringBuilder();

            #region select
            // A person with no ticket or frequency gets 2000-01-01 as the last presence, so with a
            // positive days value the left joins let never-present pupils show as missing.
            strSQL.Append(string.Format(@"SELECT 
                            ACT.ID AS ACTIVITY_ID, 
                            ACT.NAME AS ACTIVITY_NAME, PUP.ID AS PUPIL_ID, 
                            PER.CODE AS PERSON_CODE, PER.NAME AS PUPIL_NAME,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone ,
                            MAX(coalesce({0}, CAST ('2000-01-01' AS TIMESTAMP) )) as  last_presence                          
                        ", type == 0 ? "ACC.TICKET_DATE" : "f.frequency_date"));
            #endregion
            #region from
            strSQL.Append("FROM PUPIL PUP ");
            strSQL.Append("INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID) ");
            strSQL.Append("INNER JOIN REL_PUPIL_SCHEME  RPS ON (RPS.pupil_ID=PUP.ID AND RPS.STATUS=?) ");
            objParams.Add(0);
            strSQL.Append("INNER JOIN SCHEME  S ON (RPS.SCHEME_ID=S.ID) ");
            strSQL.Append("INNER JOIN SCHEME_ITEM  SI ON (SI.SCHEME_ID=S.ID) ");
            strSQL.Append("INNER JOIN PRODUCT  P ON (SI.PRODUCT_ID=P.ID) ");
            strSQL.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID=P.ACTIVITY_ID) ");
            // type 0 reads turnstile tickets by person; any other value reads frequency rows by
            // pupil.
            strSQL.Append(type == 0 ? "left JOIN ACCESS_TICKET ACC ON (ACC.PERSON_ID=PER.ID) " : "left JOIN frequency f ON (f.pupil_id=pup.id) ");
            #endregion
            #region where
            // withNoEmployee lists pupils with no teacher. The main bodybuilder activity checks
            // the pupil's own teacher; other activities check the teacher of the class.
            if (withNoEmployee)
            {
                //caso seja do várias bodybuilder e sem aluguel deverá listar o bodybuilder que não tenham prof.
                if (activityId > 0 && activityId == SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId)
                {
                    strSQL.Append(" WHERE act.id=?  ");
                    objParams.Add(activityId);
                    strSQL.Append(" AND PUP.TEACHER_EMP_ID IS NULL ");
                }
                else //se for as outras modalidades (diferente do bodybuilder)
                {

                    // These joins are appended after the ACCESS_TICKET or frequency join and
                    // before WHERE, which keeps the SQL valid.
                    strSQL.Append("LEFT OUTER JOIN REL_PUPIL_CLASS RPC ON (RPC.SCHEME_ITEM_ID=SI.ID) ");
                    strSQL.Append("LEFT OUTER JOIN PUPIL_CLASS PC ON (PC.id=rpc.pupil_class_id) ");
                    strSQL.Append("WHERE ");
                    if (activityId > 0)
                    {
                        strSQL.Append("act.id=? ");
                        objParams.Add(activityId);
                        strSQL.Append("AND ");
                    }
                    //se for várias do bodybuilder deverá considerar se o prof é nulo.
                    //se a atividade for bodybuilder, filtrar os que não possuem prof
                    //se as outras (diferente do várias) verificar os que não possuem turmas
                    strSQL.Append("((act.id <> ? AND pc.TEACHER_ID IS NULL) OR (act.id = ? AND PUP.TEACHER_EMP_ID IS NULL)) ");
                    objParams.Add(SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId);
                    objParams.Add(SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId);
                }
            }
            else if (activityId > 0 && employeeId <= 0)
            {
                strSQL.Append(" WHERE act.id=?  ");
                objParams.Add(activityId);
            }
            else if (activityId > 0 && employeeId > 0)
            {
                //se for do  várias bodybuilder ele irá buscar nos 3 lugares, caso contrário para todo o resto ele irá procurar 2.
                if (activityId == SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId)
                {
                    strSQL.Append(" WHERE act.id=?  ");
                    objParams.Add(activityId);
                    strSQL.Append(" AND PUP.TEACHER_EMP_ID = ?  ");
                    objParams.Add(employeeId);
                }
                else
                {
                    // The inner joins keep only pupils enrolled in a class for the scheme item.
                    strSQL.Append("INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.SCHEME_ITEM_ID=SI.ID)");
                    strSQL.Append("INNER JOIN PUPIL_CLASS PC ON (PC.id=rpc.pupil_class_id)");
                    strSQL.Append(" WHERE act.id=?  ");
                    objParams.Add(activityId);
                    strSQL.Append(" AND pc.TEACHER_ID=?  ");
                    objParams.Add(employeeId);
                }
            }
            else if (activityId <= 0 && employeeId > 0)
            {
                // With only an employee, a pupil matches through either the class teacher or the
                // pupil's own teacher.
                strSQL.Append(" left JOIN REL_PUPIL_CLASS RPC ON (RPC.SCHEME_ITEM_ID=SI.ID)");
                strSQL.Append(" left JOIN PUPIL_CLASS PC ON (PC.id=rpc.pupil_class_id)");
                strSQL.Append(" WHERE   pc.TEACHER_ID=? or  PUP.TEACHER_EMP_ID=?  ");
                objParams.Add(employeeId);
                objParams.Add(employeeId);
            } 
            #endregion
            #region group by
            strSQL.Append(string.Format(@" GROUP BY 
                            ACT.ID , 
                            ACT.NAME , 
                            PER.CODE,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone,
                            PUP.ID,
                            PER.NAME
                        HAVING MAX(coalesce({0}, CAST ('2000-01-01' AS TIMESTAMP) )) < ? 
                        ", type == 0 ? "ACC.TICKET_DATE" : "f.frequency_date"));
            #endregion
            strSQL.Append("ORDER BY ACT.NAME ASC,last_presence,PUPIL_NAME ASC ");

            // The threshold date is the last placeholder, in HAVING, so it is added last.
            objParams.Add(DateTime.Today.AddDays(-days));

            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Seleciona os alunos faltantes por atividade
        /// </summary>
        /// <param name="days">Número de dias faltantes</param>
        /// <param name="activityId">Id da atividade</param>
        /// <returns>DataSet com os alunos selecionados</returns>
        public static DataSet GetMissingPupilsReport(int days, long activityId)
        {
            var objParams = new List<object>();
            var strSQL = new StringBuilder();
            strSQL.Append(@"SELECT 
                            ACT.ID AS ACTIVITY_ID, 
                            ACT.NAME AS ACTIVITY_NAME, PUP.ID AS PUPIL_ID, 
                            PER.CODE AS PERSON_CODE, PER.NAME AS PUPIL_NAME,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone ,
                            MAX(ACC.TICKET_DATE) as  last_presence                          
                        ");
            strSQL.Append("FROM PUPIL PUP ");
            strSQL.Append("INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID) ");

            strSQL.Append("INNER JOIN REL_PUPIL_SCHEME  RPS ON (RPS.pupil_ID=PUP.ID AND RPS.STATUS=?) ");
            objParams.Add(0);
            strSQL.Append("INNER JOIN SCHEME  S ON (RPS.SCHEME_ID=S.ID) ");
            strSQL.Append("INNER JOIN SCHEME_ITEM  SI ON (SI.SCHEME_ID=S.ID) ");
            strSQL.Append("INNER JOIN PRODUCT  P ON (SI.PRODUCT_ID=P.ID) ");
            strSQL.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID=P.ACTIVITY_ID) ");

            strSQL.Append("INNER JOIN ACCESS_TICKET ACC ON (ACC.PERSON_ID=PER.ID) ");
            if (activityId > 0)
            {
                strSQL.Append(" WHERE act.id=?  ");
                objParams.Add(activityId);
            }
            strSQL.Append(@" GROUP BY 
                            ACT.ID , 
                            ACT.NAME , 
                            PER.CODE,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone,
                            PUP.ID,
                            PER.NAME
                        HAVING MAX(ACC.TICKET_DATE) < ? 
                        ");
            strSQL.Append("ORDER BY ACT.NAME ASC,last_presence,PUPIL_NAME ASC ");
            objParams.Add(DateTime.Today.AddDays(-days));
            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Obtém os alunos aniversariantes referentes ao mês atual
        /// </summary>
        /// <returns>Lista com os alunos aniversariantes referentes ao mês atual</returns>
        public static List<Pupil> GetPupilBirthday()
        {
            var strSQL = new StringBuilder();
            strSQL.AppendFormat( @"SELECT PUP.* FROM PUPIL PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        WHERE ( ( ? - EXTRACT(DAY FROM PER.BIRTH_DATE)) <= 7  AND ( ? - EXTRACT(DAY FROM PER.BIRTH_DATE)) >=0
                        AND EXTRACT(MONTH FROM PER.BIRTH_DATE) = ?) 

");

            return (new Pupil()).SelectInternal(new List<Pupil>(), 
                strSQL.ToString(), DateTime.Now.Day, DateTime.Now.Day, DateTime.Now.Month) as List<Pupil>;
        }
        
        /// <summary>
        /// Get a Pupil list in which the pupils were created, but yet haven't got a welcome e-mail
        /// </summary>
        public static List<Pupil> GetNewPupilsWithoutWelcoMail()
        {
            var strSQL = new StringBuilder();
             strSQL.AppendFormat(@"SELECT PUP.*,MH.ID AS MH_ID  FROM PUPIL PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        left join  MAIL_HISTORY MH on (MH.PUPIL_ID= PUP.ID and MH.MAIL_HISTORY_TYPE = ?  )
                        WHERE PER.INITIAL_DATE >= ?  AND MH.ID IS NULL and pup.status = ? ");

            return (new Pupil()).SelectInternal(new List<Pupil>(),
                strSQL.ToString(), 2, DateTime.Now.AddDays(-90), 0) as List<Pupil>;
        }

        /// <summary>
        /// Get a Pupil list in which the pupils' schemes are close to expiration
        /// </summary>
        public static List<Pupil> GetExpirationNoticeMail(decimal monthPeriod = -1)
        {
            var strSQL = new StringBuilder();
            var objParams = new List<object>();

            strSQL.AppendFormat(@"SELECT PUP.* FROM PUPIL PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = PUP.ID)
                        INNER JOIN SCHEME S ON (RPS.SCHEME_ID = S.ID)
                        WHERE (RPS.PAY - current_date) <= ? AND (RPS.PAY - current_date) > 0 ");
            objParams.Add(SingletonPattern<AppRegistry>.Instance.MissingDaysExpirationNoticeToSendEmail);
            // A monthPeriod of zero or less, including the default -1, skips the scheme length
            // filter.
            if (monthPeriod > 0) 
            {
                strSQL.AppendFormat(" AND S.MONTH_PERIOD >= ? ");
                objParams.Add(monthPeriod);
            }

               return (new Pupil()).SelectInternal(new List<Pupil>(), strSQL.ToString(), objParams.ToArray()) as List<Pupil>;
            }

        /// <summary>
        /// Get a Pupil list in which the pupils are close to the examination maturity
        /// </summary>
        public static List<Pupil> GetExaminationCloseToMaturityMail()
        {
            var strSQL = new StringBuilder();
            strSQL.AppendFormat(@"SELECT PUP.* FROM PUPIL PUP
                        INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID)
                        INNER JOIN REL_PUPIL_EXAMINATION RPE ON (RPE.PUPIL_ID = PUP.ID)
                        WHERE (cast(RPE.EXPIRATION_DATE as date) - current_date) <= ? AND (cast(RPE.EXPIRATION_DATE as date) - current_date) > 0");

            return (new Pupil()).SelectInternal(new List<Pupil>(), strSQL.ToString(), SingletonPattern<AppRegistry>.Instance.MissingDaysExaminationCloseToMaturity) as List<Pupil>;
        }

        /// <summary>
        /// Obtém a Pupil list for the Missing Since x Days Email e-mail
        /// </summary>
        public static List<Pupil> GetMissingSince(int days)
        {
            var strSQL = new StringBuilder();
            strSQL.AppendFormat(@"SELECT PUP.* FROM PUPIL PUP
                WHERE PUP.ID IN
                (SELECT DISTINCT PUP.ID
                FROM PUPIL PUP INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID) 
                INNER JOIN REL_PUPIL_SCHEME  RPS ON (RPS.pupil_ID=PUP.ID AND RPS.STATUS=? ) 
                INNER JOIN SCHEME  S ON (RPS.SCHEME_ID=S.ID) 
                INNER JOIN SCHEME_ITEM  SI ON (SI.SCHEME_ID=S.ID) 
                INNER JOIN PRODUCT  P ON (SI.PRODUCT_ID=P.ID) 
                INNER JOIN ACTIVITY ACT ON (ACT.ID=P.ACTIVITY_ID) 
                INNER JOIN ACCESS_TICKET ACC ON (ACC.PERSON_ID=PER.ID)
                GROUP BY PUP.ID
                HAVING MAX(ACC.TICKET_DATE) < ?)");            
            return (new Pupil()).SelectInternal(new List<Pupil>(), strSQL.ToString(), 0, DateTime.Today.AddDays(-days)) as List<Pupil>;
        }

        /// <summary>
        /// Pesquisa as informações do aluno de acordo com o Id do aluno passado
        /// </summary>
        /// <param name="lngPupilId">Id do aluno a ser carregado</param>
        /// <returns>Informações do aluno</returns>
        public static DataObjectRow SelectPupilToControl(long lngPupilId)
        {
            return DataObjectRow.SelectSingle(@"SELECT PER.NAME,PER.BIRTH_DATE,PER.FINGER_PRINTS_COUNT,
                                  per.access_control_mode,
                                  pup.person_id,per.is_sync_on,pup.VISIBILITY_FACTOR,
                                  PER.GENDER,PER.RG,PER.CPF,MARITAL_STATUS,
                                  PER.ADDRESS,PER.CITY,PER.STATE,PER.PHONE,
                                  PER.CEP,PER.MAIL,PER.CELLPHONE,PER.BUSINESS_PHONE,
                                  PER.MOTHER_NAME,PER.MOTHER_PHONE,PER.FATHER_NAME,
                                  PER.FATHER_PHONE,PER.INITIAL_DATE,
                                  PER.CODE,PUP.ACCORD_ID,PUP.OCCUPATION_ID,
                                  PUP.FAT,PUP.HEIGHT,PUP.WEIGHT,PUP.TEACHER_EMP_ID,
                                  D.DESCRIPTION AS DISTRICT_DESCRIPTION,
                                  o.description as occupation_description,
                                  I.DESCRIPTION AS INDICATION_DESCRIPTION,
                                  PER.COMMENTS,PUP.ID AS PUPIL_ID,
                                  PER.PASS_CARD, 
                                  PER.OBS_INDICATION, pup.status,PER.ID AS PERSONAL_ID 
                                FROM PERSON PER INNER JOIN PUPIL PUP ON ( PUP.PERSON_ID=PER.ID )
                                                LEFT JOIN INDICATION I ON (I.ID = PUP.INDICATION_ID)
                                                LEFT JOIN DISTRICT D ON (D.ID = PER.DISTRICT_ID)
                                                LEFT JOIN occupation o ON (o.ID = pup.occupation_ID)
                                WHERE PUP.ID = ?", lngPupilId);
        }

        /// <summary>
        /// Busca no BD a quantidade de aulas já matriculadas em um item de esquema
        /// </summary>
        /// <param name="pupilId">Id do aluno</param>
        /// <param name="schemeItemId">Id do item de esquema</param>
        /// <returns>Quantidade de aulas já matriculadas em um item de esquema para um aluno</returns>
        public static Int32 GetEnrolledPupilClassesCountFromSchemeItemId(long pupilId, long schemeItemId)
        {
            var sql = new StringBuilder();
            sql.AppendFormat(@"SELECT COUNT(DISTINCT RPC.ID) FROM REL_PUPIL_CLASS RPC
                INNER JOIN PUPIL_CLASS PC ON RPC.PUPIL_CLASS_ID=PC.ID
                INNER JOIN SCHEME_ITEM SI ON SI.ID=RPC.SCHEME_ITEM_ID
                    INNER JOIN PRODUCT PROD ON PROD.id=SI.PRODUCT_ID
             
                WHERE RPC.PUPIL_ID={0} AND RPC.SCHEME_ITEM_ID={1}",pupilId,schemeItemId);

            var pl = new Pupil();
            // COUNT never returns null, so the conversion always gets a number.
            var value = pl.InternalExecuteScalar(sql.ToString());

            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Seleciona os alunos aniversariantes do mês informado para o envio de informações para a DLV. 
        /// </summary>
        /// <param name="offset">Linhas a serem puladas</param>
        /// <param name="length">Tamanho do limite</param>
        /// <param name="month">Mês de aniversário</param>
        /// <returns>DataSet com o resultado da busca</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DataSet SelectPupilBirthdayToDlvTableView(int offset, int length, int month)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append(SQLFormat.Limit(length)).Append(SQLFormat.OffSet(offset));
            strSQL.Append("P.NAME, ");
            // Builds a day/month/year text with no zero padding, for example "5/3/1990".
            strSQL.Append("EXTRACT(DAY FROM P.BIRTH_DATE) || '/' || EXTRACT(MONTH FROM P.BIRTH_DATE) || '/' || EXTRACT(YEAR FROM P.BIRTH_DATE) AS BIRTHDAY ");
            strSQL.Append("FROM  PERSON P  INNER JOIN PUPIL PUP  ON (PUP.PERSON_ID=P.ID) ");
            // Status below 10 is used here as "not inactive".
            strSQL.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            strSQL.Append("ORDER BY P.NAME ");
            return DataObjectRow.DataSource(strSQL.ToString(), month);
        }

        /// <summary>
        /// Seleciona para uma tebale visualizável no DataViewer
        /// </summary>
        /// <param name="offset">A partir de qual linha</param>
        /// <param name="length">Até qual(is) linha(s)</param>
        /// <param name="pupilClassId">Id da Turma</param>
        /// <param name="activityId">Id da Atividade</param>
        /// <param name="roomId">Id da Sala</param>
        /// <param name="teacherId">Id do Professor</param>
        /// <param name="levelId">Id do Nível</param>
        /// <param name="pay">se está quitado ou nao</param>
        /// <param name="initialDate">Data inicial</param>
        /// <returns>DataSet com o resultado da busca</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DataSet SelectToDlvTableView(int offset, int length, long pupilClassId, long activityId, long roomId, long teacherId, long levelId, bool pay, string initialDate, int pupilStatus)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append(SQLFormat.Limit(length)).Append(SQLFormat.OffSet(offset));
            strSQL.Append(@" P.CODE, P.NAME AS NAME, P.MAIL, P.PHONE FROM PERSON P INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = P.ID) LEFT JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID) LEFT JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_ID = PUP.ID) LEFT JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID) ");
            // A negative pupilStatus matches every status above that value.
            strSQL.Append(pupilStatus < 0 ? string.Format(" WHERE PUP.status > {0} ", pupilStatus) : string.Format(" WHERE PUP.status={0} ", pupilStatus));
            if (pay)
            {
                // Status 11 and above compares the paid-through date with the cancel date; lower
                // statuses compare it with initialDate. Dates are written as yyyy/MM/dd literals.
                strSQL.Append(string.Format(" AND ( ( RPS.STATUS < {0} AND RPS.PAY < '{1}' )  OR (RPS.STATUS >= {0} AND RPS.PAY < RPS.CANCEL_DATE ) ) ", 11, Convert.ToDateTime(initialDate).ToString("yyyy/MM/dd")));
                strSQL.Append(string.Format(" AND  RPS.PAY < '{0}' ", Convert.ToDateTime(initialDate).ToString("yyyy/MM/dd")));
            }

            if (pupilClassId > 0)
                strSQL.Append(String.Format(" AND PC.ID ={0} ", pupilClassId));

            if (activityId != 0)
                strSQL.Append(String.Format(" AND PC.ACTIVITY_ID={0} ", activityId));

            if (teacherId != 0)
                strSQL.Append(String.Format(" AND PC.TEACHER_ID={0} ", teacherId));

            if (roomId != 0)
                strSQL.Append(String.Format(" AND PC.ROOM_ID={0} ", roomId));

            if (levelId != 0)
                strSQL.Append(String.Format(" AND PC.LEVEL_ID={0} ", levelId));

            // Groups to one row per person, collapsing the duplicates from the joins.
            strSQL.Append(" GROUP BY P.CODE, P.NAME, P.MAIL, P.PHONE ");
            strSQL.Append(" ORDER BY P.NAME ");

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        /// <summary>
        /// Retorna todos os filtros para o DataViewer
        /// </summary>
        /// <param name="pupilClassId">Id da Turma</param>
        /// <param name="activityId">Id da Atividade</param>
        /// <param name="roomId">Id da Sala</param>
        /// <param name="teacherId">Id do Professor</param>
        /// <param name="levelId">Id do Nível</param>
        /// <param name="pay">se está quitado ou nao</param>
        /// <param name="initialDate">Data inicial</param>
        /// <returns>DataSet com o resultado da busca</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DataSet GetPersonsCount(long pupilClassId, long activityId, long roomId, long teacherId, long levelId, bool pay, string initialDate, int pupilStatus)
        {

            var strSQL = new StringBuilder();
            strSQL.Append(@"SELECT P.ID FROM PERSON P INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = P.ID) LEFT JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID) LEFT JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_ID = PUP.ID) LEFT JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID) ");
            strSQL.Append( pupilStatus < 0 ? string.Format(" WHERE PUP.status > {0} ", pupilStatus) : string.Format(" WHERE PUP.status ={0} ", pupilStatus));

            if (pay)
            {
                // Uses the same pay filter as SelectToDlvTableView, so the count matches the rows
                // shown.
                strSQL.Append(string.Format( " AND ( ( RPS.STATUS < {0} AND RPS.PAY < '{1}' )  OR (RPS.STATUS >= {0} AND RPS.PAY < RPS.CANCEL_DATE ) ) ", 11, Convert.ToDateTime(initialDate).ToString("yyyy/MM/dd")));
                strSQL.Append(string.Format(" AND  RPS.PAY < '{0}' ", Convert.ToDateTime(initialDate).ToString("yyyy/MM/dd")));
            }

            if (pupilClassId > 0)
                strSQL.Append(String.Format(" AND PC.ID ={0} ", pupilClassId));

            if (activityId != 0)
                strSQL.Append(String.Format(" AND PC.ACTIVITY_ID={0} ", activityId));

            if (teacherId != 0)
                strSQL.Append(String.Format(" AND PC.TEACHER_ID={0} ", teacherId));

            if (roomId != 0)
                strSQL.Append(String.Format(" AND PC.ROOM_ID={0} ", roomId));

            if (levelId != 0)
                strSQL.Append(String.Format(" AND PC.LEVEL_ID={0} ", levelId));

            // One row per person. Callers count the rows to get the total.
            strSQL.Append("GROUP BY P.ID");

            return DataObjectRow.DataSource(strSQL.ToString());
        }

        /// <summary>
        /// selecionar os alunos e o tempo de fidelidade
        /// </summary>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet SelectByMonthPeriod()
        {
            var strSQL = new StringBuilder();
            // Counts distinct pupils per scheme length for schemes with status 10 or below. The
            // left join keeps lengths with no fidelity description.
            strSQL.Append("SELECT COUNT(DISTINCT RPS.PUPIL_ID), SCH.MONTH_PERIOD,SF.DESCRIPTION AS MONTH_PERIOD_NAME FROM REL_PUPIL_SCHEME RPS INNER JOIN SCHEME SCH ON (SCH.ID = RPS.SCHEME_ID) LEFT JOIN SCHEME_FIDELITY SF ON (SF.MONTHS=SCH.MONTH_PERIOD)");
            strSQL.Append(" WHERE RPS.STATUS <=10 ");
            strSQL.Append("GROUP BY SCH.MONTH_PERIOD,SF.DESCRIPTION ");

            var ds = DataObjectRow.DataSource(strSQL.ToString());
            return ds;
        }
        /// <summary>
        /// Obter relatório de alunos por sexo
        /// </summary>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetPupilByGenderReport(long activityId)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT(DISTINCT(per.ID)), UPPER(per.GENDER) AS GENDER ");
            strSQL.Append("FROM PERSON PER ");
            strSQL.Append("INNER JOIN PUPIL P ON (P.PERSON_ID=PER.ID) ");
            strSQL.Append("INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = P.ID) ");
            strSQL.Append("LEFT JOIN SCHEME SC ON (RPS.SCHEME_ID = SC.ID) ");
            strSQL.Append("LEFT JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID = SC.ID) ");
            strSQL.Append("LEFT JOIN PRODUCT PRO ON (PRO.ID = SI.PRODUCT_ID) ");
            // Blank genders are excluded, and case is normalized, so "m" and "M" count together.
            strSQL.Append("WHERE PER.GENDER <> '' AND RPS.STATUS <= 10 ");
            if (activityId > 0) strSQL.Append("AND PRO.ACTIVITY_ID = ? ");
            strSQL.Append("GROUP BY UPPER(PER.GENDER) ");

            // A parameter is always passed. When there is no activity it has no placeholder.
            var ds = DataObjectRow.DataSource(strSQL.ToString(), activityId > 0 ? activityId : 0);
            return ds;
        }

        /// <summary>
        /// Obtém o relatório de alunos informados por faixa de idade
        /// </summary>
        /// <param name="minAge">Idade mínima</param>
        /// <param name="maxAge">Idade máxima</param>
        /// <param name="activityId">Id da atividade</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetPupilByAgeRangesReport(int minAge, int maxAge, long activityId)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT(DISTINCT(ID)) ");
            strSQL.Append("FROM ");
            strSQL.Append("( ");
            // Age is the number of days since birth divided by 365, as an integer. For example,
            // 7300 days gives 20.
            strSQL.Append("SELECT P.ID, ((CURRENT_DATE - PER.BIRTH_DATE) / 365) AS AGE ");
            strSQL.Append("FROM PUPIL P ");
            strSQL.Append("INNER JOIN PERSON PER ON PER.ID = P.PERSON_ID ");
            strSQL.Append("INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = P.ID) ");
            strSQL.Append("LEFT JOIN SCHEME SC ON (RPS.SCHEME_ID = SC.ID) ");
            strSQL.Append("LEFT JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID = SC.ID) ");
            strSQL.Append("LEFT JOIN PRODUCT PRO ON (PRO.ID = SI.PRODUCT_ID) ");
            strSQL.Append("WHERE RPS.STATUS <= 10 AND PER.GENDER <> '' ");
            if (activityId > 0) strSQL.Append(string.Format( " AND PRO.ACTIVITY_ID = {0} ", activityId));
            strSQL.Append(") ");
            // The range includes minAge and excludes maxAge. For example, 18 and 25 count ages 18
            // to 24.
            strSQL.Append("WHERE ((AGE >= ?) AND (AGE < ?)) ");
            
            var ds = DataObjectRow.DataSource(strSQL.ToString(), minAge, maxAge);
            return ds;
        }

        /// <summary>
        /// Obtém os alunos por professor
        /// </summary>
        /// <param name="teacherId">Id do professor</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetPupilByTeachersReport( long teacherId, long activityId = -1)
        {
            var strSQL = new StringBuilder();
            var lstParams = new List<object>();
            strSQL.Append(@"SELECT * FROM ( ");
            // First part: pupils in active classes, with the class teacher.
            strSQL.Append(@"SELECT DISTINCT pc.activity_id,
                                    a.name as activity_name, PS.ID AS PERSON_ID, e.Id AS EMPLOYEE_ID, ps.code,p.id as pupil_id,
                                    PS.NAME AS PUPILNAME, TEACHER.NAME AS TEACHERNAME,
                                    e.employee_type
                                    ");
            strSQL.Append("FROM REL_PUPIL_CLASS RPC ");
            strSQL.Append("INNER JOIN PUPIL P ON P.ID = RPC.PUPIL_ID ");
            // The class status parameter comes first, then the optional activity.
            strSQL.Append("INNER JOIN PUPIL_CLASS PC ON PC.ID = RPC.PUPIL_CLASS_ID and pc.status = ? ");
            lstParams.Add(Constants.Status.Enable);
            if (activityId > 0)
            {
                strSQL.Append("  and pc.activity_id = ? ");
                lstParams.Add(activityId);
            }
            strSQL.Append("INNER JOIN activity a ON a.ID = PC.activity_id ");
            strSQL.Append("INNER JOIN EMPLOYEE E ON E.ID = PC.TEACHER_ID ");
            strSQL.Append("INNER JOIN PERSON PS ON PS.ID = P.PERSON_ID ");
            strSQL.Append("INNER JOIN PERSON TEACHER ON TEACHER.ID = E.PERSON_ID ");
            
            //incluindo bodybuilder    
            var activity = new Activity(SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId);
            strSQL.Append(" UNION ");
            // Second part: pupils with status 0 schemes whose product needs enrollment, with no
            // active class teacher, outside the bodybuilder activity. These show as "Sem
            // Professor" with employee -1.
            strSQL.Append(string.Format(@" Select A.ID as activity_id, A.NAME as activity_name, per.ID AS PERSON_ID, -1 AS EMPLOYEE_ID, per.Code, pup.ID as pupil_id,
            per.NAME as PUPILNAME, 'Sem Professor' AS TEACHERNAME, '{0}' as EMPLOYEE_TYPE ", Constants.EmployeeType.Internal));
            strSQL.Append(" from PERSON per ");
            strSQL.Append(" inner join PUPIL pup on (per.ID = pup.PERSON_ID) ");
            strSQL.Append(" INNER JOIN REL_PUPIL_SCHEME RPS on (RPS.STATUS = 0 AND  RPS.PUPIL_ID = PUP.ID) ");
            strSQL.Append(" INNER JOIN SCHEME_ITEM SI on (RPS.SCHEME_ID = SI.SCHEME_ID) ");
            strSQL.Append(" INNER JOIN PRODUCT PR on (SI.PRODUCT_ID = PR.ID) ");
            strSQL.Append(" INNER JOIN ACTIVITY A on (PR.ACTIVITY_ID = A.ID) ");
            strSQL.Append(" left  join REL_PUPIL_CLASS RPC on rpc.pupil_id = pup.id   ");
            strSQL.Append(" left  join PUPIL_CLASS PC on (RPC.PUPIL_CLASS_ID = PC.ID and pc.status = 1 ) ");
            strSQL.Append(" where pc.TEACHER_ID is null AND PR.PRODUCT_ENROLL_RULE >= 1 and A.ID != ? ");
            // Binds the id as configured, before the name fallback below can replace the activity.
            lstParams.Add(activity.Id);
            if (activityId > 0)
            {
                strSQL.Append("  and A.ID = ? ");
                lstParams.Add(activityId);
            }

            //Se o repositório não estiver configurado, assumiremos que a atividade bodybuilder é a musculação.
            if (activity.Id <= 0)
            {
                var acts = Activity.SelectByName("Musculação");
                if (acts.Count > 0)
                {
                    activity = acts[0];
                }
                if (activity.Id <= 0)
                {
                    activity.Name = "Musculação";
                }
            }

            //Duas opções nesse caso, ou frequência do aluno é no body ou a atividade selecionada é bodybuilder
            if (activityId <= 0 || activity.Id == activityId)
            {
                strSQL.Append(@" UNION ");
                // Third part: bodybuilder pupils with status 10 or below and a pupil-level
                // teacher. The activity id and name are formatted into the SQL.
                strSQL.Append(string.Format(@"SELECT DISTINCT  {0} as activity_id, '{1}' as activity_name, PS.ID AS PERSON_ID, 
                                    e.Id AS EMPLOYEE_ID,ps.code,p.id as pupil_id,PS.NAME AS PUPILNAME, 
                                    TEACHER.NAME AS TEACHERNAME,e.employee_type ", activity.Id, activity.Name));
                strSQL.Append("FROM  PUPIL P  ");
                strSQL.Append("INNER JOIN EMPLOYEE E ON ( E.ID = p.TEACHER_EMP_ID AND P.STATUS<=10 ) ");
                strSQL.Append("INNER JOIN PERSON PS ON PS.ID = P.PERSON_ID ");
                strSQL.Append("INNER JOIN PERSON TEACHER ON TEACHER.ID = E.PERSON_ID ");
                strSQL.Append(" UNION ");
                // Fourth part: bodybuilder pupils with a status 0 scheme and no pupil teacher
                // (null or 0), shown as "Sem Professor".
                strSQL.Append(string.Format(@"SELECT  {0} as activity_id, '{1}' as activity_name, PS.ID AS PERSON_ID,-1 AS EMPLOYEE_ID,
                                        ps.code,p.id as pupil_id,PS.NAME AS PUPILNAME, 'Sem Professor' AS TEACHERNAME, '{2}' as EMPLOYEE_TYPE", activity.Id, activity.Name, Constants.EmployeeType.Internal));
                strSQL.Append(" FROM  PUPIL P  ");
                strSQL.Append(" INNER JOIN PERSON PS ON PS.ID = P.PERSON_ID ");
                strSQL.Append(" INNER JOIN  REL_PUPIL_SCHEME RPS on (  RPS.STATUS = 0 AND  RPS.PUPIL_ID = P.ID ) ");
                strSQL.Append(" INNER JOIN SCHEME_ITEM SI on RPS.SCHEME_ID = SI.SCHEME_ID ");
                strSQL.Append(" INNER JOIN PRODUCT PR on SI.PRODUCT_ID = PR.ID AND PR.ACTIVITY_ID = ? ");
                lstParams.Add(activity.Id);
                strSQL.Append(" WHERE P.STATUS<=10 AND COALESCE(p.TEACHER_EMP_ID, 0) = 0 ");
            } 
            strSQL.Append(" )  ");

            // The teacher filter applies to the whole union. -1 selects the "Sem Professor" rows.
            if (teacherId > 0)
            {
                strSQL.Append(" WHERE EMPLOYEE_ID = ? ");
                lstParams.Add(teacherId);
            }
            // GROUP BY over the union removes duplicates of pupil and teacher across the parts.
            strSQL.Append(" GROUP BY activity_id,activity_name,PERSON_ID,CODE,pupil_id,TEACHERNAME, PUPILNAME,EMPLOYEE_ID,employee_type ");
            strSQL.Append(" ORDER BY activity_id,activity_name,TEACHERNAME, PUPILNAME ");
            
            var ds = DataObjectRow.DataSource(strSQL.ToString(), lstParams.ToArray());
            return ds;
        }
        
        /// <summary>
        /// Obtém uma lista de marcações de presença
        /// </summary>
        /// <param name="frequencyMode">Modo de frequência, se é por catraca ou não</param>
        /// <param name="startDate">Data inicial do filtro</param>
        /// <param name="finalDate">Data final da filtragem</param>
        /// <returns>DataSet com o resultado da filtragem</returns>
        public static DataSet GetPresencesReportMarks(int frequencyMode, DateTime startDate, DateTime finalDate)
        {
            var str = string.Empty;
            var objParams = new List<object>();
            str = @"SELECT p.ID as pupil_id , f.frequency_date ";
            // A positive frequencyMode is a turnstile id and reads that turnstile's tickets. -1
            // reads the frequency table. Other values read tickets from every turnstile.
            if(frequencyMode > 0)
            {
                str += string.Format(@"            
                FROM {0} f inner join pupil p on (f.pupil_id=p.id)
                                 inner join person person_pupil on (person_pupil.id=p.person_id)
                ", @" (select atk.id,atk.ticket_date as frequency_date,p.id as pupil_id
                     from access_ticket atk inner join pupil p on p.person_id=atk.person_id and atk.turnstile_id = ?) ");
                objParams.Add(frequencyMode);
            }
            else
            {
                str += string.Format(@"            
                FROM {0} f inner join pupil p on (f.pupil_id=p.id)
                                 inner join person person_pupil on (person_pupil.id=p.person_id)

                ", frequencyMode == -1 ? "Frequency" : @" (select atk.id,atk.ticket_date as frequency_date,p.id as pupil_id
                     from access_ticket atk inner join pupil p on p.person_id=atk.person_id ) ");
            }
            // The date range is inclusive at both ends. GROUP BY keeps one mark per pupil per
            // timestamp.
            str += @"WHERE   f.frequency_date >= ? and f.frequency_date <= ? GROUP BY   f.frequency_date, (p.id)  ORDER BY   f.frequency_date";
            objParams.Add(startDate);
            objParams.Add(finalDate);
            var ds = DataObjectRow.DataSource(str, objParams.ToArray());
            return ds;
        }

        /// <summary>
        /// Obter relatório de aniversariantes
        /// </summary>
        /// <param name="month">Mês (0 a 11)</param>
        /// <param name="orderByDay">Se o relatório deverá ser ordenado pelo dia, caso contrário será pelo mês</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetPupilBirthdayReport(int month, bool orderByDay, bool phoneNumberRequired = false)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT P.NAME, P.CODE AS PERSON_CODE, P.BIRTH_DATE AS BIRTHDAY, COALESCE(PC.CODE, '') AS CODE, COALESCE(CL.DESCRIPTION, '') AS LEVELNAME, ");
            strSQL.Append("COALESCE(A.NAME, '') AS ACTIVITYNAME, COALESCE(PC.INITIAL_TIMETABLE, '') AS STARTTIME, COALESCE(R.DESCRIPTION, 'Nenhuma') AS ROOMNAME, ");
            if (phoneNumberRequired)
            {
                strSQL.Append(" P.PHONE,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone,");
            }
            // Class weekdays are shifted by 1 before being listed.
            strSQL.Append("COALESCE(LIST(PC.DAY_OF_WEEK+1), '') AS DAYS ");
            strSQL.Append("FROM  PERSON P  INNER JOIN PUPIL PUP  ON (PUP.PERSON_ID=P.ID) ");
            strSQL.Append("LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_ID=PUP.ID) ");
            // The class status parameter is first, because its placeholder comes before the month
            // one.
            strSQL.Append("LEFT JOIN PUPIL_CLASS PC ON (RPC.PUPIL_CLASS_ID=PC.ID and pc.status=? ) ");
            strSQL.Append("LEFT JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");
            strSQL.Append("LEFT JOIN ACTIVITY A ON (A.ID=PC.ACTIVITY_ID) ");
            strSQL.Append("LEFT JOIN CLASS_LEVEL CL ON (CL.ID=PC.LEVEL_ID) ");
            strSQL.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            strSQL.Append("GROUP  BY P.NAME, P.BIRTH_DATE, PC.INITIAL_TIMETABLE, PC.CODE, CL.DESCRIPTION, A.NAME, R.DESCRIPTION,P.CODE ");
            if (phoneNumberRequired)
            {
                strSQL.Append(",P.PHONE,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone ");
            }
            // When orderByDay is set, the birth day sorts first, then room, start time, class code
            // and name.
            strSQL.Append("ORDER BY ").Append(orderByDay ? "EXTRACT(DAY FROM P.BIRTH_DATE)," : string.Empty);
            strSQL.Append("R.DESCRIPTION,PC.INITIAL_TIMETABLE,PC.CODE,P.NAME ");

            var ds = DataObjectRow.DataSource(strSQL.ToString(), Constants.Status.Enable, month);
            return ds;
        }

        /// <summary>
        /// Seleciona os alunos relacionados a um determinada pessoa com base no empregado e o status do aluno informado
        /// </summary>
        /// <param name="employeeId">Id do funcionário a ser selecionado</param>
        /// <param name="status">Status do aluno</param>
        /// <returns>DataSet com o retorno da busca</returns>
        public static DataSet GetPupilByPromotersReport(long employeeId, int status)
        {
            var strSQL = new StringBuilder();
            var lstParams = new List<object>();
            
            strSQL.Append(@"SELECT DISTINCT PS.ID AS PERSON_ID, e.Id AS EMPLOYEE_ID,ps.code,
                                    PS.NAME AS PUPIL_NAME, PROMOTER.NAME AS PROMOTER_NAME,
                                    e.employee_type,p.status
                                    ");
            strSQL.Append("FROM REL_PUPIL_EMPLOYEE RPC ");
            strSQL.Append("INNER JOIN PUPIL P ON P.ID = RPC.PUPIL_ID ");
            strSQL.Append("INNER JOIN EMPLOYEE E ON E.ID = RPC.EMPLOYEE_ID ");
            strSQL.Append("INNER JOIN PERSON PS ON PS.ID = P.PERSON_ID ");
            strSQL.Append("INNER JOIN PERSON PROMOTER ON PROMOTER.ID = E.PERSON_ID ");

            if (employeeId > 0)
            {
                strSQL.Append(" WHERE EMPLOYEE_ID = ? ");
                lstParams.Add(employeeId);
            }

            if (status > -1)
            {
                // Uses AND or WHERE depending on whether the employee filter already opened the
                // WHERE clause.
                strSQL.Append(string.Format(" {0} p.status = ? ", employeeId > 0 ? "AND" : "WHERE"));
                lstParams.Add(status);
            }

            strSQL.Append(" GROUP BY PERSON_ID,CODE,promoter_NAME, PUPIL_NAME,EMPLOYEE_ID,employee_type,p.status ");
            strSQL.Append(" ORDER BY promoter_NAME, PUPIL_NAME ");

            var ds = DataObjectRow.DataSource(strSQL.ToString(), lstParams.ToArray());
            return ds;
        }

        /// <summary>
        /// Obtém os aniversariantes para um relatório estilo labels
        /// </summary>
        /// <param name="month">Mês (0 a 11)</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetPupilBirthdayLabels(int month)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT P.NAME, ");
            strSQL.Append("EXTRACT(DAY FROM P.BIRTH_DATE) || '/' || EXTRACT(MONTH FROM P.BIRTH_DATE) || '/' || EXTRACT(YEAR FROM P.BIRTH_DATE) AS BIRTHDAY ");
            strSQL.Append("FROM  PERSON P  INNER JOIN PUPIL PUP  ON (PUP.PERSON_ID=P.ID) ");
            strSQL.Append("WHERE PUP.STATUS < 10 AND EXTRACT(MONTH FROM P.BIRTH_DATE) = ? ");
            strSQL.Append("ORDER BY P.NAME ");
            var ds = DataObjectRow.DataSource(strSQL.ToString(), month);
            return ds;
        }

        /// <summary>
        /// Obtém o relatório de pagamentos do cliente
        /// </summary>
        /// <param name="startDate">Data inicial da busca</param>
        /// <param name="endDate">Data final da busca</param>
        /// <param name="pupilId">Id do aluno</param>
        /// <param name="paymentMethodId">Id do método de pagamento</param>
        /// <param name="payStatus">Pago ou ?</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetPupilPaymentReport(DateTime startDate, DateTime endDate, long pupilId, long paymentMethodId, List<int> payStatus)
        {
            var objParams = new List<object>();
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT p.name,P.CODE, p.CPF, ");
            strSQL.Append(@"D.DESCRIPTION AS DESCRIPTION,
                            D.OPERATION_TYPE AS OPERATION_TYPE, D.AMOUNT AS AMOUNT, D.DEAL_DATE AS DEAL_DATE, 
                            d.pay_date,
                            D.PAID AS PAID ");
            strSQL.Append("FROM DEAL D ");
            strSQL.Append("INNER JOIN PERSON P ON (P.ID = D.PERSON_ID) ");
            strSQL.Append("INNER JOIN PUPIL PUP ON (P.ID = PUP.PERSON_ID) ");
            // The end date is exclusive. Pass the day after the last day wanted.
            strSQL.Append("WHERE D.PAY_DATE >= ? AND D.PAY_DATE <  ? ");
            objParams.Add(startDate);
            objParams.Add(endDate);

            if (pupilId > 0)
            {
                strSQL.Append(" AND PUP.ID = ? ");
                objParams.Add(pupilId);
            }
            if (paymentMethodId > 0)
            {
                strSQL.Append(" AND d.payment_method_id = ? ");
                objParams.Add(paymentMethodId);
            }
            strSQL.Append(" and ( ");
            bool or = false;
            // Adds one "d.paid = ?" per status, joined by OR. The first entry gets no OR prefix.
            payStatus.ForEach(status =>
             {
                 strSQL.Append(string.Format("  {0} d.paid =  ? ",(or?"or":"")));
                 objParams.Add(status);
                 or = true;
             });

            strSQL.Append(" )  ");
            strSQL.Append("ORDER BY D.PAY_DATE ");
            
            var ds = DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
            return ds;
        }
        
        public static void SetStatus(long lngPupilId, int intStatus, IDbTransaction transaction = null)
        {
            DataObjectRow.ExecuteNonQuery("UPDATE pupil SET STATUS=? WHERE id=?", transaction, intStatus, lngPupilId);
        }

        public static void SetStatus(long lngPupilId, int intStatus, int subStatus, IDbTransaction transaction = null)
        {
            // Sets status and sub-status together, inside the transaction argument.
            DataObjectRow.ExecuteNonQuery("UPDATE pupil SET STATUS=?, SUB_STATUS = ? WHERE id=?", transaction, intStatus, subStatus, lngPupilId);
        }

        /// <summary>
        /// Obtém a lista de pupilos que não possuem nenhum esquema ativo
        /// </summary>
        /// <param name="status">Status do rel_pupil_scheme</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static List<Pupil> GetPupilsWithoutScheme(int status)
        {
            var strSQL = @"select p.* from pupil p 
            left join rel_pupil_scheme rps on p.id = rps.pupil_id
            where rps.id is null ";
            var pupils = DataObject.SelectInternalList<Pupil>(null, strSQL);
            return pupils;
        }

        /// <summary>
        /// Seleciona os alunos que estão com status diferente de Altas e Inativos e que não possuem turmas ativas ou relacionamentos ativos de contrato ou turmas soltas.
        /// </summary>
        /// <returns>Lista de alunos sem relacionamentos ativos</returns>
        public static List<Pupil> GetEnabledPupilWithoutActiveRelations(int days = 30, long pupilId = -1)
        {
            var objParams = new List<object>();

            // filtrar id's dos alunos que tem relacionamento ou turma ativo
            var withActiveRelationsSql = GetWithActiveRelationsSql(objParams, pupilId);
            // Ids with active relations are loaded first and excluded in memory from the candidate
            // list below.
            var withActiveRelations = DataObject.SelectInternalList<DataObjectRow>(null, withActiveRelationsSql, objParams.ToArray());
            var exceptions = withActiveRelations.Select(item => DataConvert.ToInt64(item["pupil_id"], 0)).ToList();

            // Candidates: no start date or one older than days before today, with a status below
            // 10 or null.
            var strSQL = "select p.id from pupil p where  ( P.DATE_INITIAL  IS NULL  OR P.DATE_INITIAL < ? ) and  ( p.status < 10 or p.status is null) ";
            if (pupilId > 0) 
                strSQL += string.Format(" and p.id = {0} ", pupilId);

            var pupils =  DataObject.SelectInternalList<Pupil>(null, strSQL, DateTime.Today.AddDays(-days));

            // Keeps candidates whose id is not in the exception list. The check is linear per
            // pupil.
            return pupils.Where(item => exceptions.All(x => x != item.Id)).ToList();
        }

        /// <summary>
        /// Seleciona os alunos que estão com status diferente de Altas e Inativos e que não possuem turmas ativas ou relacionamentos ativos de contrato ou turmas soltas.
        /// </summary>
        /// <returns>Lista de alunos sem relacionamentos ativos</returns>
        public static List<Pupil> GetEnabledPupilWithoutRelations(int days = 30, long pupilId = -1)
        {
            var objParams = new List<object>();

            // filtrar id's dos alunos que tem relacionamento ou turma ativo
            var withActiveRelationsSql = GetWithAnyRelationsSql(objParams, pupilId);
            var withActiveRelations = DataObject.SelectInternalList<DataObjectRow>(null, withActiveRelationsSql, objParams.ToArray());
            var exceptions = withActiveRelations.Select(item => DataConvert.ToInt64(item["pupil_id"], 0)).ToList();

            var strSQL = "select p.id from pupil p where  ( P.DATE_INITIAL  IS NULL  OR P.DATE_INITIAL < ? ) and  ( p.status < 10 or p.status is null) ";
            if (pupilId > 0) 
                strSQL += string.Format(" and p.id = {0} ", pupilId);

            var pupils = DataObject.SelectInternalList<Pupil>(null, strSQL, DateTime.Today.AddDays(-days));

            return pupils.Where(item => exceptions.All(x => x != item.Id)).ToList();
        }

        /// <summary>
        /// Seleciona os alunos que estão com status diferente de Altas e Inativos e que não possuem turmas ativas ou relacionamentos ativos de contrato ou turmas soltas.
        /// </summary>
        /// <returns>Lista de alunos sem relacionamentos ativos</returns>
        public static List<Pupil> GetEnabledPupilWithoutSchemes(long pupilId = -1)
        {
            var objParams = new List<object>();

            // filtrar id's dos alunos que tem relacionamento ou turma ativo
            var withActiveRelationsSql = GetWithSchemesSql(objParams, pupilId);
            var withActiveRelations = DataObject.SelectInternalList<DataObjectRow>(null, withActiveRelationsSql, objParams.ToArray());
            var exceptions = withActiveRelations.Select(item => DataConvert.ToInt64(item["pupil_id"], 0)).ToList();

            var strSQL = "select p.id from pupil p where  ( P.DATE_INITIAL  IS NULL  OR P.DATE_INITIAL < ? ) and  ( p.status < 10 or p.status is null) ";
            if (pupilId > 0)
                strSQL += string.Format(" and p.id = {0} ", pupilId);

            // The 30-day start date cutoff is fixed here.
            var pupils =  DataObject.SelectInternalList<Pupil>(null, strSQL,DateTime.Today.AddDays(-30));
            
            return pupils.Where(item => exceptions.All(x => x != item.Id)).ToList();
        }


        /// <summary>
        /// Seleciona os alunos que estão com status de Altas e Inativos, mas que deveriam ter relacionamentos ativos de contrato ou turmas soltas.
        /// </summary>
        /// <returns>Lista de alunos com relacionamentos ativos indevidos.</returns>
        public static List<Pupil> GetDisabledPupilWithtActiveRelations(long pupilId = -1)
        {
            var objParams = new List<object>();
            var withActiveRelationsSql = GetWithActiveRelationsSql(objParams, pupilId);
            // The relations SQL adds its own parameter first, then the three statuses are
            // appended, following the placeholder order.
            var strSQL = string.Format("select p.* from pupil p inner join ({0}) X on (X.pupil_id=p.id) where  ( p.status = ? or p.status = ? or p.status = ? )", withActiveRelationsSql);

            if (pupilId > 0)
                strSQL += string.Format(" and p.id = {0} ", pupilId);

            // Off, Evaluation and Prospect are the statuses that should not have active relations.
            objParams.Add(Constants.PupilStatus.Off);
            objParams.Add(Constants.PupilStatus.Evaluation);
            objParams.Add(Constants.PupilStatus.Prospect);

            var pupils = DataObject.SelectInternalList<Pupil>(null, strSQL, objParams.ToArray());

            return pupils;
        }

        /// <summary>
        /// Seleciona os alunos que estão com relacionamentos ativos.
        /// </summary>
        /// <returns>Lista de alunos com relacionamentos ativos.</returns>
        public static List<Pupil> GetPupilWithtActiveRelations(long pupilId)
        {
            var objParams = new List<object>();
            var withActiveRelationsSql = GetWithActiveRelationsSql(objParams, pupilId);
            var strSQL = string.Format("select p.* from pupil p inner join ({0}) X on (X.pupil_id=p.id) ", withActiveRelationsSql);

            if (pupilId > 0)
                strSQL += string.Format(" and p.id = {0} ", pupilId);
            
            var pupils = DataObject.SelectInternalList<Pupil>(null, strSQL, objParams.ToArray());

            return pupils;
        }

        /// <summary>
        /// Seleciona os alunos que estão com o status de Altas e Inativos, mas que deveriam ter frequencia.
        /// </summary>
        /// <returns>Lista de alunos com frequencia</returns>
        public static List<Pupil> GetDisabledPupilWithFrequency(long pupilId = -1)
        {
            var objParams = new List<object>();
            var withActiveFrequencySql = GetWithFrequencySql(objParams);
            // The frequency parameter comes before the two statuses, in placeholder order.
            var strSQL = string.Format("select p.* from pupil p inner join ({0}) X on (X.pupil_id=p.id) where  ( p.status = ? or p.status = ? )", withActiveFrequencySql);
            if (pupilId > 0)
                strSQL += string.Format(" and p.id = {0} ", pupilId);
            objParams.Add(Constants.PupilStatus.Off);
            objParams.Add(Constants.PupilStatus.Evaluation);

            var pupils = DataObject.SelectInternalList<Pupil>(null, strSQL, objParams.ToArray());

            return pupils;
        }

        /// <summary>
        /// Obtém o DataSet para o relatório de tickets de um determinado aluno.
        /// </summary>
        /// <param name="initialDate">Data inicial do período desejado.</param>
        /// <param name="finalDate">Data final do período desejado.</param>
        /// <param name="pupilId">Id do aluno para geração do relatório.</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetPupilTicketReport(DateTime initialDate, DateTime finalDate, long pupilId)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append("ACCESS_TICKET.ID AS ID, ");
            strSQL.Append("PER.NAME AS PUPIL_NAME, ");
            strSQL.Append("ACCESS_TICKET.TICKET_DATE AS TICKET_DATE, ");
            strSQL.Append("ACCESS_TICKET.TICKET_SITUATION AS TICKET_SITUATION, ");
            strSQL.Append("ACCESS_TICKET.TRANSPASSED AS TRANSPASSED ");
            strSQL.Append("FROM ACCESS_TICKET ");
            strSQL.Append("INNER JOIN PUPIL PUP ON (ACCESS_TICKET.PUPIL_ID=PUP.ID) ");
            strSQL.Append("INNER JOIN PERSON PER ON (PUP.PERSON_ID=PER.ID) ");
            strSQL.Append("WHERE ACCESS_TICKET.TICKET_DATE >= ? AND ACCESS_TICKET.TICKET_DATE <= ? ");
            if (pupilId != 0)
                strSQL.Append("AND PUP.ID=? ");
            strSQL.Append("ORDER BY TICKET_DATE ASC ");

            // Three parameters are always passed, even though the pupil placeholder exists only
            // for a non-zero id.
            var ds = DataObjectRow.DataSource(strSQL.ToString(), initialDate, finalDate, pupilId);

            return ds;
        }

        /// <summary>
        /// Obtém o DataSet para o relatório de alunos inativos.
        /// </summary>
        /// <param name="initialDate">Data inicial para considerar a inatividade do aluno.</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetInactivePupilsReport(DateTime initialDate)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT PER.NAME AS PUPIL_NAME, MAX(F.FREQUENCY_DATE) AS LAST_DATE ");
            strSQL.Append("FROM PERSON PER INNER JOIN PUPIL P ON (P.PERSON_ID=PER.ID) ");
            strSQL.Append("INNER JOIN FREQUENCY F ON (F.PUPIL_ID=P.ID) GROUP BY PUPIL_NAME ");
            // Pupils whose latest frequency is on or before initialDate. Pupils with no frequency
            // are not returned.
            strSQL.Append("HAVING MAX(F.FREQUENCY_DATE) <= ? ");

            var ds = DataObjectRow.DataSource(strSQL.ToString(), initialDate);

            return ds;
        }

        /// <summary>
        /// Obtém o DataSet para o relatório de frequência de um terminado aluno.
        /// </summary>
        /// <param name="teacherId">Id do professor desejado.</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetFrequencyReport(long teacherId)
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT PER.NAME AS PUPIL_NAME, F.FREQUENCY_DATE AS FREQ_DATE ");
            strSQL.Append("FROM PERSON PER INNER JOIN PUPIL P ON (PER.ID=P.PERSON_ID) ");
            strSQL.Append("INNER JOIN FREQUENCY F ON (P.ID=F.PUPIL_ID) ");
            strSQL.Append("WHERE P.ID=? ORDER BY F.FREQUENCY_DATE DESC ");

            var ds = DataObjectRow.DataSource(strSQL.ToString(), teacherId);

            return ds;
        }

        /// <summary>
        /// Obtém o DataSet para o relatório de alunos/horário.
        /// </summary>
        /// <param name="strTeacherName">Nome do professor desejado, ou "Todos"</param>
        /// <param name="dtStart">Data inicial</param>
        /// <param name="dtEnd">Data final</param>
        /// <param name="dtStartHour">Hora inicial</param>
        /// <param name="dtEndHour">Hora final</param>
        /// <returns>DataSet com o resultado da busca</returns>
        public static DataSet GetPupilsPerScheduleReport(string strTeacherName, DateTime dtStart, DateTime dtEnd, DateTime dtStartHour, DateTime dtEndHour)
        {

            var strSQL = new StringBuilder();
            var objParams = new List<object>();
            strSQL.Append("SELECT * FROM ");
            strSQL.Append("(SELECT ");
            strSQL.Append("LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':00 -> ' || ");
            strSQL.Append("LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':30 ' AS FREQ_HOUR, ");
            strSQL.Append("COUNT(P.ID) AS TOTAL_PUPILS ");
            strSQL.Append(strTeacherName != "Todos" ? " FROM PUPIL P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=?) " : "FROM PUPIL P ");
            if (strTeacherName != "Todos")
                objParams.Add(strTeacherName);
            strSQL.AppendFormat(" INNER JOIN FREQUENCY F ON (F.PUPIL_ID = P.ID) ");
            strSQL.Append("WHERE F.FREQUENCY_DATE >= ? AND ");
            strSQL.Append("F.FREQUENCY_DATE < ? AND ");
            // Counts attendance in the first half of each hour, :00 to :30. A start time at :30
            // moves the first hour up by one.
            strSQL.AppendFormat("EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN ? {0} AND ? {1} AND ", dtStartHour.Minute == 30 ? "+1" : string.Empty, dtEndHour.Minute == 30 ? "+1" : string.Empty);
            strSQL.Append("EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN 0 AND 30 ");
            strSQL.Append("GROUP BY FREQ_HOUR ");
            objParams.Add(dtStart);
            // The end date is moved a day forward, so the whole end day is included with "<".
            objParams.Add(dtEnd.AddDays(1));
            // Hours are bound as two-digit text. The end hour is moved back by one, so the last
            // bucket ends before dtEndHour.
            objParams.Add(dtStartHour.ToString("HH"));
            objParams.Add(dtEndHour.AddHours(-1).ToString("HH"));
            // UNION ALL keeps both half-hour buckets even when their counts are equal.
            strSQL.Append("UNION ALL ");
            strSQL.Append("SELECT ");
            strSQL.Append("LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':31 -> ' || ");
            strSQL.Append("LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':59 ' AS FREQ_HOUR, ");
            strSQL.Append("COUNT(P.ID) AS TOTAL_PUPILS ");
            strSQL.Append(strTeacherName != "Todos" ? " FROM PUPIL P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=?)" : " FROM PUPIL P");
            if (strTeacherName != "Todos")
                objParams.Add(strTeacherName);
            strSQL.AppendFormat(" INNER JOIN FREQUENCY F ON (F.PUPIL_ID = P.ID) ");
            strSQL.Append(" WHERE F.FREQUENCY_DATE >= ? ");
            strSQL.Append("AND F.FREQUENCY_DATE < ? AND ");
            // Second half of each hour, :31 to :59. Its parameters are added after the first
            // half's, in SQL order.
            strSQL.AppendFormat("EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN ? AND ? {0} AND ", dtEndHour.Minute == 30 ? "-0" : string.Empty);
            strSQL.Append("EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN 31 AND 59 ");
            strSQL.Append("GROUP BY FREQ_HOUR) ");
            strSQL.Append("ORDER BY FREQ_HOUR ASC ");
            objParams.Add(dtStart);
            objParams.Add(dtEnd.AddDays(1));
            objParams.Add(dtStartHour.ToString("HH"));
            objParams.Add(dtEndHour.AddHours(-1).ToString("HH"));
            
            var ds = DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());

            return ds;
        }

        /// <summary>
        /// Obtém o aluno de acordo com o nome e a data de nascimento
        /// </summary>
        /// <param name="name">Nome a ser pesquisado</param>
        /// <param name="birthDate">Data de nascimento a ser pesquisada</param>
        /// <returns>Lista de alunos encontrados</returns>
        public static List<Pupil> SelectByName(string name, DateTime birthDate)
        {
            var strSQL = @"SELECT P.* FROM PUPIL P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID) 
                             where  per.birth_date=? and " + SQLFormat.Like("per.name", name, false, false);
            return (new Pupil()).SelectInternal(new List<Pupil>(), strSQL, birthDate) as List<Pupil>;
        }

        /// <summary>
        /// Une aluno com um novo aluno, mantendo as características do aluno 1
        /// </summary>
        /// <param name="pupilId1">Id do primeiro aluno (deste que serão mantidos os dados e o registro)</param>
        /// <param name="pupilId2">Id do segundo aluno (que será removido)</param>
        public static void Union(long pupilId1, long pupilId2, IDbTransaction transaction)
        {
            // Repoints every child table from pupil 2 to pupil 1 before deleting pupil 2, so
            // nothing is left referencing the deleted row. All statements share the caller's
            // transaction, so a failure can roll back the whole merge.
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_SCHEME SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_ILLNESS_ANSWER SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_GOAL SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_EXAMINATION SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_ACTIVITY SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_QUEUE SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_EXTRA_CLASSES SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_ABSENCE SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE SCHEME_STATUS SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE FICHE SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            // Dependencies are moved for both the holder and the dependent columns.
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_DEPENDENCIES SET PUPIL_HOLDER_ID=? WHERE PUPIL_HOLDER_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_DEPENDENCIES SET PUPIL_DEPENDENT_ID=? WHERE PUPIL_DEPENDENT_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE ACCESS_CONTROL SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE ENROLLED_HISTORY SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE FREQUENCY SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE HASH SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE HISTORY SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE LOOSE_CLASS SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE MAIL_HISTORY SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PHYSICAL_ASSESSMENT SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_HISTORY_PUPIL SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_CLASS SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_VISITOR SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_EMPLOYEE SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            DataObjectRow.ExecuteNonQuery("UPDATE ACCESS_TICKET SET PUPIL_ID=? WHERE PUPIL_ID=?", transaction, pupilId1, pupilId2);
            // Deletes the duplicate only after all references to it have been moved.
            DataObjectRow.ExecuteNonQuery("DELETE FROM PUPIL WHERE ID = ?", transaction, pupilId2);
        }

        /// <summary>
        /// Une aluno com um novo aluno, mantendo as características do aluno 1
        /// </summary>
        /// <param name="mainPupilId">Id do aluno principal</param>
        /// <param name="pupilId">Id do aluno a ser unido com o principal</param>
        public static void UnionOld(long mainPupilId, long pupilId)
        {
            //Atualiza os relacionamentos

            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_SCHEME SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_ILLNESS_ANSWER SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_GOAL SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_EXAMINATION SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PUPIL_ACTIVITY SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_QUEUE SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_EXTRA_CLASSES SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_ABSENCE SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE SCHEME_STATUS SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE FICHE SET PUPIL_ID=? WHERE PUPIL_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_DEPENDENCIES SET PUPIL_HOLDER_ID=? WHERE PUPIL_HOLDER_ID=?", mainPupilId, pupilId);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_DEPENDENCIES SET PUPIL_DEPENDENT_ID=? WHERE PUPIL_DEPENDENT_ID=?", mainPupilId, pupilId);
            // Person-level tables are keyed by person, so each pupil id is turned into its person
            // id first.
            DataObjectRow.ExecuteNonQuery("UPDATE DEAL SET PERSON_ID=? WHERE PERSON_ID=?", Person.GetFromPupilId(mainPupilId).Id, Person.GetFromPupilId(pupilId).Id);
            DataObjectRow.ExecuteNonQuery("UPDATE RECEIPT SET PERSON_ID=? WHERE PERSON_ID=?", Person.GetFromPupilId(mainPupilId).Id, Person.GetFromPupilId(pupilId).Id);
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON_FINGER_PRINT SET PERSON_ID=? WHERE PERSON_ID=?", Person.GetFromPupilId(mainPupilId).Id, Person.GetFromPupilId(pupilId).Id);
        }

        /// <summary>
        /// Obtém a quantidade de alunos (que estão de acordo com o status "Enable" do 'rel_pupil_scheme').
        /// </summary>
        /// <returns>Integer com a quantidade de alunos</returns>
        public static int GetRealActivePupilsCount()
        {
            var ret = DataObjectRow.ExecuteScalar(@"SELECT 	COUNT(P.ID)
                                FROM PUPIL P 
                                where p.id in ( select rps.PUPIL_ID from 
                                 REL_PUPIL_SCHEME RPS where  (P.ID=RPS.PUPIL_ID AND RPS.STATUS <= 10))");

            // A null scalar gives 0.
            if (ret == null || ret == DBNull.Value)
                return 0;
            return Convert.ToInt32(ret);
        }

        /// <summary>
        /// Obtém a lista de ids de turmas sugeridas para o aluno (para que ele seja realocado) ordenadas pela data do ultimo evento
        /// </summary>
        /// <param name="pupilId">Id do aluno</param>
        /// <param name="activityId">Id da atividade da turma inutilizavel</param>
        /// <returns>Lista de ids das turmas</returns>
        public static List<long> GetPupilClassesSuggestions(long pupilId, long activityId)
        {
            // Suggests classes the pupil attended before in the same activity, with free places
            // and enabled, that the pupil is not in now. The most recently attended come first.
            var rows = DataObjectRow.Select(@"SELECT eh.pupil_class_id,max(eh.event_date) as event_date FROM ENROLLED_HISTORY eh 
                                        INNER JOIN pupil_class pc ON (eh.pupil_class_id=pc.id)
                        WHERE eh.PUPIL_ID = ? and pc.activity_id=? and (pc.vacancies-pc.occupancy)>0 and pc.status = 1
                        and eh.pupil_class_id NOT IN
                            (SELECT rpc.pupil_class_id FROM rel_pupil_class rpc WHERE rpc.pupil_id=eh.pupil_id)
                        GROUP BY eh.pupil_class_id
                        ORDER BY event_date desc", pupilId, activityId);

            // Assumes the driver returns pupil_class_id as a boxed long; the cast fails otherwise.
            return (from DataObjectRow row in rows select (long) row["pupil_class_id"]).ToList();
        }

        /// <summary>
        /// Obtém os alunos faltantes há quantidade de dias em questão
        /// </summary>
        /// <param name="days">Número de dias a serem considerados</param>
        /// <param name="empoyeeId">Id do professor</param>
        /// <param name="activityId">Id da atividade</param>
        /// <returns>DataSet com o rsultado da busca</returns>
        public static DataSet GetMissingPupilsByTeacherToBodyBuilderReport(int days, long empoyeeId, long activityId)
        {
            // With no activity, falls back to the turnstile-based overload.
            if (activityId <= 0) return GetMissingPupilsByTeacherToBodyBuilderReport(days, empoyeeId);

            var objParams = new List<object>();
            var strSQL = new StringBuilder();
            strSQL.Append(@"SELECT 
                            PER.CODE AS PERSON_CODE, PER.NAME AS PUPIL_NAME,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone ,
                            MAX(ACC.FREQUENCY_DATE) as  last_presence                          
                        ");
            strSQL.Append("FROM PUPIL PUP ");
            // Only pupils with status Normal are joined. The status parameter is bound first.
            strSQL.Append("INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID and pup.status= ? ) ");
            strSQL.Append("INNER JOIN FREQUENCY ACC ON (ACC.PUPIL_ID=PUP.ID) ");
            objParams.Add(Constants.PupilStatus.Normal);
            if (empoyeeId > 0)
            {
                strSQL.Append(@" WHERE pup.teacher_emp_id=?  ");
                objParams.Add(empoyeeId);
            }
            strSQL.Append(@" GROUP BY 
                            PER.CODE,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone,
                            PUP.ID,
                            PER.NAME
                        HAVING MAX(ACC.FREQUENCY_DATE) < ? 
                        ");
            strSQL.Append("ORDER BY last_presence,PUPIL_NAME ASC ");
            objParams.Add(DateTime.Today.AddDays(-days));
            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Seleciona os alunos faltantes há quantidade de dias em questão
        /// </summary>
        /// <param name="days">Número de dias a serem considerados</param>
        /// <param name="empoyeeId">Id do professor</param>
        /// <returns>DataSet com o rsultado da busca</returns>
        public static DataSet GetMissingPupilsByTeacherToBodyBuilderReport(int days, long empoyeeId)
        {
            var objParams = new List<object>();
            var strSQL = new StringBuilder();
            strSQL.Append(@"SELECT 
                            PER.CODE AS PERSON_CODE, PER.NAME AS PUPIL_NAME,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone ,
                            MAX(ACC.TICKET_DATE) as  last_presence                          
                        ");
            strSQL.Append("FROM PUPIL PUP ");
            strSQL.Append("INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID and pup.status= ? ) ");
            objParams.Add(Constants.PupilStatus.Normal);
            strSQL.Append("INNER JOIN ACCESS_TICKET ACC ON (ACC.PERSON_ID=PER.ID) ");
            if (empoyeeId > 0)
            {
                strSQL.Append(@" WHERE pup.teacher_emp_id=?  ");
                objParams.Add(empoyeeId);
            }
            strSQL.Append(@" GROUP BY 
                            PER.CODE,
                            per.mail,
                            per.cellphone,
                            per.phone,
                            per.business_phone,
                            per.mother_phone,
                            per.father_phone,
                            PUP.ID,
                            PER.NAME
                        HAVING MAX(ACC.TICKET_DATE) < ? 
                        ");
            strSQL.Append("ORDER BY last_presence,PUPIL_NAME ASC ");
            objParams.Add(DateTime.Today.AddDays(-days));
            return DataObjectRow.DataSource(strSQL.ToString(), objParams.ToArray());
        }

        /// <summary>
        /// Obtém o aluno que possui a pessoa fornecida
        /// </summary>
        /// <param name="personId">Id da pessoa que será pesquisado como foreign_key na tabela pupil</param> 
        /// <returns>O objeto aluno que teve a sua carga realizada.</returns>
        public static Pupil SelectByPerson(long personId)
        {
            // FIRST 1 returns a single pupil even if a person has several. Returns null when there
            // is none.
            var pup = DataObjectUtils.Select<Pupil>("SELECT FIRST 1 * FROM PUPIL WHERE PERSON_ID = ?", personId).FirstOrDefault();

            return pup;
        }

        /// <summary>
        /// Obtém o aluno que possui a pessoa fornecida
        /// </summary>
        /// <param name="personId">Id da pessoa que será pesquisado como foreign_key na tabela pupil</param>
        /// <param name="transaction">Transação atual</param> 
        /// <returns>O objeto aluno que teve a sua carga realizada.</returns>
        public static List<Pupil> SelectListByPerson(long personId, IDbTransaction transaction)
        {
            var result = DataObject.SelectInternalList<Pupil>(transaction, "select * from pupil where person_id=?", personId);
            return result;
        }

        /// <summary>
        /// Seleciona os alunos inativos que devem possuir um promotor a partir de um período de meses dos dias de inatividade
        /// </summary>
        /// <param name="month">Período de trás de dias de inatividade do aluno a partir do qual ele aparecerá</param>
        /// <returns>Lista de pessoas</returns>
        public static List<Pupil> SelectInactivePupilsWithPromoterByExpiringMonths(int month)
        {
            var strSQL = new StringBuilder();
            var objParams = new List<object>();

            // First part: pupils with status 11 and a promoter but no scheme at all.
            strSQL.Append(@" select pup.* from PUPIL pup
            inner join rel_pupil_employee rpe ON (pup.id = rpe.PUPIL_ID)
            left join rel_pupil_scheme rps1 ON (pup.id = rps1.pupil_id)
            WHERE
            rps1.ID is null and pup.status = 11
            union
            SELECT pup.* 
            FROM PUPIL pup
            inner join rel_pupil_employee rpe ON (pup.id = rpe.PUPIL_ID)
            INNER JOIN rel_pupil_scheme rps1 ON (pup.id = rps1.pupil_id)
            LEFT OUTER JOIN rel_pupil_scheme rps2 ON (pup.id = rps2.pupil_id AND 
                (rps1.initial_date < rps2.initial_date OR rps1.initial_date = rps2.initial_date AND rps1.id < rps2.id))
            WHERE rps2.id IS NULL 
            and rps1.STATUS = 11
            and pup.status = 11 
            and datediff (month from  cast(rps1.CANCEL_DATE as date) to current_date) >= ?");
            objParams.Add(month);
            return (new Pupil()).SelectInternal(new List<Pupil>(), strSQL.ToString(), objParams.ToArray()) as List<Pupil>;
        }

        /// <summary>
        /// Obtém o aluno que possui a pessoa com tal nome fornecida
        /// </summary>
        /// <param name="name">Nome da pessoa que será pesquisado como foreign_key na tabela pupil</param> 
        /// <returns>O objeto aluno que teve a sua carga realizada.</returns>
        public static Pupil GetByName(string name)
        {
            var pup = new Pupil();
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT PUP.* FROM PUPIL PUP INNER JOIN PERSON PER ON (PER.ID=PUP.PERSON_ID)");
            strSQL.Append(" WHERE ");
            strSQL.Append(SQLFormat.Like("per.name", name, false, false));
            // Loads only one pupil, even if the name pattern matches several.
            pup.SelectInternal(strSQL.ToString());

            return pup;
        }

        /// <summary>
        /// Obtém o aluno que possui o relacionamento com o exercício do treino passado
        /// </summary>
        /// <param name="relId">Id do relacionamento</param> 
        /// <returns>O objeto aluno que teve a sua carga realizada.</returns>
        public static Pupil GetByRelExerciseTraining(long relId)
        {
            var pup = DataObjectUtils.Select<Pupil>(@" SELECT FIRST 1 PUPIL.* FROM REL_EXERCISE_TRAINING REL  JOIN TRAINING ON TRAINING.ID = REL.TRAINING_ID JOIN FICHE ON FICHE.ID = TRAINING.FICHE_ID JOIN PUPIL ON PUPIL.ID = FICHE.PUPIL_ID WHERE REL.ID = ?", relId).FirstOrDefault();

            return pup;
        }

        /// <summary>
        /// Obtém o relatório de alunos para medição
        /// </summary>
        /// <param name="employeeId">Funcionário que mediu</param>
        /// <param name="pupilId">Aluno</param>
        /// <param name="dateFilter">O filtro da data: hoje, passado, futuro ou personalizado</param>
        /// <param name="startDate">Data começo (para o filtro personalizado)</param>
        /// <param name="endDate">Data fim (para o filtro personalizado)</param>
        /// <returns>Lista de os alunos com os historicos de medições</returns>
        public static IEnumerable<DataObjectRow> GetPupilsToMeasureReport(long? employeeId, long? pupilId, int dateFilter, DateTime startDate, DateTime endDate)
        {
            var filters = new List<string>();
            var objParams = new List<object>();

            filters.Add("REL.MEASUREMENT_DATE IS NOT NULL");

            if (employeeId.HasValue)
            {
                filters.Add("EMPLOYEE.ID = ?");
                objParams.Add(employeeId.Value);
            }

            if (pupilId.HasValue)
            {
                filters.Add("PUPIL.ID = ?");
                objParams.Add(pupilId.Value);
            }

            // 0 is a custom range, inclusive. 1 is today only, 2 is today onward, 3 is before
            // today. Any other value throws.
            switch (dateFilter)
            {
                case 0:
                    filters.Add("REL.MEASUREMENT_DATE >= ?");
                    filters.Add("REL.MEASUREMENT_DATE <= ?");
                    objParams.Add(startDate);
                    objParams.Add(endDate);
                    break;
                case 3:
                    filters.Add("REL.MEASUREMENT_DATE < ?");
                    objParams.Add(DateTime.Now.Date);
                    break;
                case 1:
                    filters.Add("REL.MEASUREMENT_DATE = ?");
                    objParams.Add(DateTime.Now.Date);
                    break;
                case 2:
                    filters.Add("REL.MEASUREMENT_DATE >= ?");
                    objParams.Add(DateTime.Now.Date);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Never empty, because the measurement date filter is always present.
            var where = filters.Any() ? string.Format("WHERE {0} ", string.Join(" AND ", filters)) : string.Empty;

            var sql = @"SELECT REL.MEASUREMENT_DATE, TEACHER.NAME AS TEACHER_NAME, PERSON.NAME, TRAINING.NAME AS TRAINING_NAME, TRAINING.ID AS TRAINING_ID, EXERCISE.NAME AS EXERCISE_NAME FROM TRAINING JOIN FICHE ON FICHE.ID = TRAINING.FICHE_ID JOIN PUPIL ON PUPIL.ID = FICHE.PUPIL_ID JOIN PERSON ON PERSON.ID = PUPIL.PERSON_ID JOIN REL_EXERCISE_TRAINING REL ON TRAINING.ID = REL.TRAINING_ID JOIN EXERCISE ON EXERCISE.ID = REL.EXERCISE_ID JOIN EMPLOYEE ON EMPLOYEE.ID = FICHE.EMPLOYEE_ID JOIN PERSON TEACHER ON TEACHER.ID = EMPLOYEE.PERSON_ID " + where + "ORDER BY REL.MEASUREMENT_DATE, TEACHER.NAME, PERSON.NAME, REL.EXERCISE_ORDER, TRAINING.NAME";
            var rows = DataObjectRow.Select(sql, objParams.ToArray());

            return rows;
        }

        /// <summary>
        /// Obtém o relatório de alunos que medem
        /// </summary>
        /// <param name="employeeId">Funcionário que mediu</param>
        /// <param name="pupilId">Aluno</param>
        /// <param name="delayFilter">O filtro do atraso</param>
        /// <param name="startDate">Data começo</param>
        /// <param name="endDate">Data fim</param>
        /// <returns>Lista de alunos que medem</returns>
        public static IEnumerable<DataObjectRow> GetMeasuredPupilsReport(long? employeeId, long? pupilId, ReportDelayFilters delayFilter, DateTime startDate, DateTime endDate)
        {
            var filters = new List<string>();
            var objParams = new List<object>();

            if (employeeId.HasValue)
            {
                filters.Add("EMPLOYEE.ID = ?");
                objParams.Add(employeeId.Value);
            }

            if (pupilId.HasValue)
            {
                filters.Add("PUPIL.ID = ?");
                objParams.Add(pupilId.Value);
            }

            filters.Add("HISTORY.DATE_TIME >= ?");
            filters.Add("HISTORY.DATE_TIME <= ?");
            objParams.Add(startDate);
            objParams.Add(endDate);

            switch (delayFilter)
            {
                case ReportDelayFilters.Normal:
                    // A positive difference means measured after the planned date and a negative
                    // one before; 0 means the same moment.
                    filters.Add("HISTORY.MEASUREMENT_DATE - HISTORY.DATE_TIME = 0");
                    break;
                case ReportDelayFilters.Expired:
                    filters.Add("HISTORY.MEASUREMENT_DATE - HISTORY.DATE_TIME < 0");
                    break;
                case ReportDelayFilters.Ahead:
                    filters.Add("HISTORY.MEASUREMENT_DATE - HISTORY.DATE_TIME > 0");
                    break;
                case ReportDelayFilters.All:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("delayFilter");
            }

            var where = filters.Any() ? string.Format("WHERE {0} ", string.Join(" AND ", filters)) : string.Empty;

            var sql = @"SELECT HISTORY.MEASUREMENT_DATE, HISTORY.DATE_TIME, HISTORY.EXERCISE_LOAD_PERCEPTION, TEACHER.NAME AS TEACHER_NAME, PERSON.NAME, TRAINING.NAME AS TRAINING_NAME, TRAINING.ID AS TRAINING_ID, EXERCISE.NAME AS EXERCISE_NAME FROM EXERCISE_LOAD_PERC_HISTORY HISTORY JOIN REL_EXERCISE_TRAINING REL ON REL.ID = HISTORY.REL_EXERCISE_TRAINING_ID JOIN TRAINING ON TRAINING.ID = REL.TRAINING_ID JOIN EXERCISE ON EXERCISE.ID = REL.EXERCISE_ID JOIN FICHE ON FICHE.ID = TRAINING.FICHE_ID JOIN PUPIL ON PUPIL.ID = FICHE.PUPIL_ID JOIN PERSON ON PERSON.ID = PUPIL.PERSON_ID LEFT OUTER JOIN EMPLOYEE ON EMPLOYEE.ID = FICHE.EMPLOYEE_ID LEFT OUTER JOIN PERSON TEACHER ON TEACHER.ID = EMPLOYEE.PERSON_ID " + where + "ORDER BY HISTORY.DATE_TIME, TEACHER.NAME, PERSON.NAME, REL.EXERCISE_ORDER, TRAINING.NAME";
            var rows = DataObjectRow.Select(sql, objParams.ToArray());

            return rows;
        }

        /// <summary>
        /// Obtém o relatório de alunos que medem
        /// </summary>
        /// <param name="employeeId">Funcionário que mediu</param>
        /// <param name="pupilId">Aluno</param>
        /// <param name="delayFilter">O filtro do atraso</param>
        /// <param name="startDate">Data começo</param>
        /// <param name="endDate">Data de fim</param>
        /// <returns>Lista de alunos que medem</returns>
        public static IEnumerable<DataObjectRow> GetCorrectionsOfMeasuredPupilsReport(long? employeeId, long? pupilId, ReportDelayFilters delayFilter, DateTime startDate, DateTime endDate)
        {
            var filters = new List<string>();
            var objParams = new List<object>();

            if (employeeId.HasValue)
            {
                filters.Add("EMPLOYEE.ID = ?");
                objParams.Add(employeeId.Value);
            }

            if (pupilId.HasValue)
            {
                filters.Add("PUPIL.ID = ?");
                objParams.Add(pupilId.Value);
            }

            filters.Add("HISTORY.DATE_TIME >= ?");
            filters.Add("HISTORY.DATE_TIME <= ?");
            objParams.Add(startDate);
            objParams.Add(endDate);

            switch (delayFilter)
            {
                case ReportDelayFilters.Normal:
                    filters.Add("HISTORY.MEASUREMENT_DATE - HISTORY.DATE_TIME = 0");
                    break;
                case ReportDelayFilters.Expired:
                    filters.Add("HISTORY.MEASUREMENT_DATE - HISTORY.DATE_TIME < 0");
                    break;
                case ReportDelayFilters.Ahead:
                    filters.Add("HISTORY.MEASUREMENT_DATE - HISTORY.DATE_TIME > 0");
                    break;
                case ReportDelayFilters.All:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("delayFilter");
            }

            var where = filters.Any() ? string.Format("WHERE {0} ", string.Join(" AND ", filters)) : string.Empty;

            var sql = @"SELECT HISTORY.MEASUREMENT_DATE, HISTORY.DATE_TIME, HISTORY.EXERCISE_LOAD, TEACHER.NAME AS TEACHER_NAME, PERSON.NAME, TRAINING.NAME AS TRAINING_NAME, EXERCISE.NAME AS EXERCISE_NAME FROM EXERCISE_LOAD_HISTORY HISTORY JOIN REL_EXERCISE_TRAINING REL ON REL.ID = HISTORY.REL_EXERCISE_TRAINING_ID JOIN TRAINING ON TRAINING.ID = REL.TRAINING_ID JOIN FICHE ON FICHE.ID = TRAINING.FICHE_ID JOIN PUPIL ON PUPIL.ID = FICHE.PUPIL_ID JOIN PERSON ON PERSON.ID = PUPIL.PERSON_ID JOIN EXERCISE ON EXERCISE.ID = REL.EXERCISE_ID JOIN EMPLOYEE ON EMPLOYEE.ID = FICHE.EMPLOYEE_ID JOIN PERSON TEACHER ON TEACHER.ID = EMPLOYEE.PERSON_ID " + where + "ORDER BY HISTORY.DATE_TIME, TEACHER.NAME, PERSON.NAME, REL.EXERCISE_ORDER, TRAINING.NAME";
            var rows = DataObjectRow.Select(sql, objParams.ToArray());

            return rows;
        }

        /// <summary>
        /// Obtém a SQL dos ids dos alunos com contratos, turmas ou aulas soltas ativos
        /// </summary>
        /// <param name="parameters">Parâmetros da consulta</param>
        /// <param name="pupilId">Id do aluno, ou menor/igual a zero para todos</param>
        /// <returns>SQL da consulta</returns>
        private static string GetWithActiveRelationsSql(List<object> parameters, long pupilId)
        {
            // The class status placeholder is in the middle subquery. It is the only parameter,
            // because the pupil id is formatted inline.
            parameters.Add(Constants.Status.Enable);
            if (pupilId > 0)
                return string.Format(@"SELECT distinct pupil_id from
                                    (
                                        SELECT RPS.PUPIL_ID FROM REL_PUPIL_SCHEME RPS WHERE RPS.STATUS <= 10 and rps.pupil_id={0}
                                        union    
                                        SELECT RPC.PUPIL_ID FROM  REL_PUPIL_CLASS RPC inner join pupil_class pc on (pc.id=rpc.pupil_class_id and pc.status = ? )
                                              WHERE RPC.SCHEME_ITEM_ID<=0  and rpc.pupil_id={0}
                                        union                                        
                                        select lc.pupil_id from LOOSE_CLASS lc  WHERE lc.USE_DATE is  null and lc.pupil_id={0}

                                       
                                   ) ", pupilId);

            return @"SELECT distinct pupil_id from
                                    (
                                        SELECT RPS.PUPIL_ID FROM REL_PUPIL_SCHEME RPS WHERE RPS.STATUS <= 10 
                                        union    
                                        SELECT RPC.PUPIL_ID FROM  REL_PUPIL_CLASS RPC inner join pupil_class pc on (pc.id=rpc.pupil_class_id and pc.status = ? )WHERE RPC.SCHEME_ITEM_ID<=0 
                                        union                                        
                                        select lc.pupil_id from LOOSE_CLASS lc  WHERE lc.USE_DATE is  null

                                       
                                   ) ";
        }

        /// <summary>
        /// Obtém a SQL dos ids dos alunos com qualquer contrato, turmas ou aulas soltas ativas
        /// </summary>
        /// <param name="parameters">Parâmetros da consulta</param>
        /// <param name="pupilId">Id do aluno, ou menor/igual a zero para todos</param>
        /// <returns>SQL da consulta</returns>
        private static string GetWithAnyRelationsSql(List<object> parameters, long pupilId)
        {
            // Neither branch filters schemes by status, so any scheme counts.
            parameters.Add(Constants.Status.Enable);
            if (pupilId > 0)
                return string.Format(@"SELECT distinct pupil_id from
                                    (
                                        SELECT RPS.PUPIL_ID FROM REL_PUPIL_SCHEME RPS WHERE  rps.pupil_id={0}
                                        union    
                                        SELECT RPC.PUPIL_ID FROM  REL_PUPIL_CLASS RPC inner join pupil_class pc on (pc.id=rpc.pupil_class_id and pc.status = ? )
                                              WHERE RPC.SCHEME_ITEM_ID<=0  and rpc.pupil_id={0}
                                        union                                        
                                        select lc.pupil_id from LOOSE_CLASS lc  WHERE lc.USE_DATE is  null and lc.pupil_id={0}

                                       
                                   ) ", pupilId);

            return @"SELECT distinct pupil_id from
                                    (
                                        SELECT RPS.PUPIL_ID FROM REL_PUPIL_SCHEME RPS 
                                        union    
                                        SELECT RPC.PUPIL_ID FROM  REL_PUPIL_CLASS RPC inner join pupil_class pc on (pc.id=rpc.pupil_class_id and pc.status = ? )WHERE RPC.SCHEME_ITEM_ID<=0 
                                        union                                        
                                        select lc.pupil_id from LOOSE_CLASS lc  WHERE lc.USE_DATE is  null

                                       
                                   ) ";
        }

        /// <summary>
        /// Obtém a SQL dos ids dos alunos com frequência nos últimos 15 dias
        /// </summary>
        /// <param name="parameters">Parâmetros da consulta</param>
        /// <returns>SQL da consulta</returns>
        private static string GetWithFrequencySql(List<object> parameters)
        {
            // The window is the 15 days before now, measured from now and not from midnight.
            parameters.Add(DateTime.Now.AddDays(-15));
            return @"SELECT distinct pupil_id from
                                    (
                                         select f.pupil_id from frequency f where f.frequency_date >  ?   
                                       
                                   ) ";
        }

        /// <summary>
        /// Obtém a SQL dos ids dos alunos com contratos pagos ativos
        /// </summary>
        /// <param name="parameters">Parâmetros da consulta</param>
        /// <param name="pupilId">Id do aluno, ou menor/igual a zero para todos</param>
        /// <returns>SQL da consulta</returns>
        private static string GetWithSchemesSql(List<object> parameters, long pupilId)
        {
            if (pupilId > 0)
                return string.Format(@"SELECT distinct pupil_id from
                                    (
                                        SELECT RPS.PUPIL_ID FROM REL_PUPIL_SCHEME RPS
                                        inner join scheme s on s.id=rps.scheme_id
                                        WHERE RPS.STATUS <= 10 AND s.cost > 0 and rps.pupil_id = {0}
                                       
                                   ) ", pupilId);

            return @"SELECT distinct pupil_id from
                                    (
                                        SELECT RPS.PUPIL_ID FROM REL_PUPIL_SCHEME RPS
                                        inner join scheme s on s.id=rps.scheme_id
                                        WHERE RPS.STATUS <= 10 AND s.cost > 0
                                       
                                   ) ";
        }

        /// <summary>
        /// Seleciona os alunos duplicados (mesmo nome e data de nascimento)
        /// </summary>
        /// <returns>DataSet com o resultado da busca</returns>
        internal static DataSet SelectDuplicates()
        {
            return DataObjectRow.DataSource(@"SELECT  COUNT(P.ID), PER.NAME,per.birth_date
                               FROM PUPIL P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID)
                               GROUP BY PER.NAME ,per.birth_date
                               HAVING COUNT(P.ID)>1");
        }

        /// <summary>
        /// Seleciona os totais de alunos e valores por produto, professor, nível e sala para o histórico
        /// </summary>
        /// <returns>DataSet com o resultado da busca</returns>
        internal static DataSet SelectToHistory()
        {
            return DataObjectRow.DataSource(@"SELECT 	 
		                            SI.PRODUCT_ID, S.MONTH_PERIOD,
      	                            COALESCE(IIF(PC.teacher_ID IS NOT NULL,PC.teacher_ID,P.TEACHER_EMP_ID),0) as EMPLOYEE_ID, 
                                    COALESCE(PC.LEVEL_ID,0) AS CLASS_LEVEL_ID,
                                    COALESCE(PC.ROOM_ID,0) AS ROOM_ID,
                                    sum(1.0000/IIF(
                                    (select count(RPC1.id) FROM REL_PUPIL_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ) > 0  
                                    ,(select count(RPC1.id) FROM REL_PUPIL_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ),
                                    1))  AS TOTAL_PUPILS,
                                    sum(SI.LAST_PAYED_VALUE/IIF(
                                    (select count(RPC1.id) FROM REL_PUPIL_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ) > 0
                                     ,(select count(RPC1.id) FROM REL_PUPIL_CLASS RPC1 WHERE RPC1.scheme_item_id=si.id ),
                                    1))  AS TOTAL_VALUE
                            FROM PUPIL P INNER JOIN REL_PUPIL_SCHEME RPS ON (P.ID=RPS.PUPIL_ID AND RPS.STATUS <= 10)
                                         INNER JOIN SCHEME S ON (RPS.SCHEME_ID=S.ID )
                                         INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                         LEFT  JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_ID=P.ID AND RPC.SCHEME_ITEM_ID=SI.ID)
                                         LEFT  JOIN PUPIL_CLASS  PC ON (RPC.PUPIL_CLASS_ID=PC.ID)
                                         LEFT  JOIN EMPLOYEE E ON (E.ID=PC.teacher_ID)
                            GROUP BY SI.PRODUCT_ID,
      	                            COALESCE(IIF(PC.teacher_ID IS NOT NULL,PC.teacher_ID,P.TEACHER_EMP_ID),0), 
                                    COALESCE(PC.LEVEL_ID,0),
                                    COALESCE(PC.ROOM_ID,0),
                                    S.MONTH_PERIOD
                            ORDER BY SI.PRODUCT_ID");
        }

        /// <summary>
        /// Seleciona o resumo da quantidade de alunos por status e situação de pagamento
        /// </summary>
        /// <returns>DataSet com o resultado da busca</returns>
        internal static DataSet SelectToSummary()
        {
            return DataObjectRow.DataSource(@"SELECT 	 COUNT(pup.id) as quantity,
                            pup.status,
                            iif( coalesce(rps.id,0)>0 and pup.STATUS=0,iif(cast(rps.PAY as timestamp)>CURRENT_TIMESTAMP,1,2),0) as situation
                              FROM ( pupil pup left join 
                        
                             ( select max(rps2.id) as id,rps2.pupil_id from 
                              rel_pupil_scheme rps2 where ( rps2.status <=10 )
                              group by rps2.pupil_id
                              ) x on (pup.id=x.pupil_id)
                              left join rel_pupil_scheme rps on rps.id=x.id
                               )                     
                              GROUP BY 
                              pup.status,  
                              iif( coalesce(rps.id,0)>0 and pup.STATUS=0,iif(cast(rps.PAY as timestamp)>CURRENT_TIMESTAMP,1,2),0)");
        }

        /// <summary>
        /// Seleciona as entradas e saídas de alunos no mês informado
        /// </summary>
        /// <param name="year">Ano</param>
        /// <param name="month">Mês</param>
        /// <returns>DataSet com o resultado da busca</returns>
        internal static DataSet SelectPupilEnrollStatus(int year, int month)
        {
            var objParams = new List<object>();
            // Action 3: Off pupils whose latest cancel date falls in the month.
            var strSQL = string.Format(@"select max(cancel_date) as action_date,p.id, {0} as action
                        from pupil p inner join rel_pupil_scheme rps on (rps.pupil_id=p.id ) 
                        where p.status = ? 
                         group by p.id
                        having  " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "max(cancel_date)") + " = ? and " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "max(cancel_date)") + " = ? ", 3);
            objParams.Add(Constants.PupilStatus.Off);
            objParams.Add(year);
            objParams.Add(month);

            strSQL += " union ";
            // Registered in the month as Normal. Action 2 when registered more than 31 days after
            // the person's initial date, otherwise 1.
            strSQL += string.Format(@" select p.REGISTRATION_DATE as action_date ,p.id,iif(datediff(day,per.initial_date,p.REGISTRATION_DATE)>31,{0},{1}) as action
                        from pupil p inner join person per on (per.id=p.person_id) where p.status = ? and " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "p.REGISTRATION_DATE") + " = ? and " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "p.REGISTRATION_DATE") + " = ? ", 2, 1);
            objParams.Add(Constants.PupilStatus.Normal);
            objParams.Add(year);
            objParams.Add(month);

            strSQL += " union ";
            // Action 0: Normal pupils registered outside the month.
            strSQL += string.Format(@" select p.REGISTRATION_DATE as action_date ,p.id,{0} as action  
                        from pupil p where p.status = ? and not ( " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "p.REGISTRATION_DATE") + " = ? and " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "p.REGISTRATION_DATE") + " = ? ) ", 0);
            objParams.Add(Constants.PupilStatus.Normal);
            objParams.Add(year);
            objParams.Add(month);

            return DataObjectRow.DataSource(strSQL, objParams.ToArray());
        }

        /// <summary>
        /// Remove o professor dos alunos inativos sem acesso no último mês
        /// </summary>
        internal static void RemoveTeacherInactiviesPupils()
        {
            var activity = new Activity(SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId);
            if (activity.Id <= 0)
            {
                var acts = Activity.SelectByName("Musculação");
                if (acts.Count > 0)
                {
                    activity = acts[0];
                }
                if (activity.Id <= 0)
                {
                    activity.Name = "Musculação";
                }
            }

            // Pupils with status above 10, a teacher, and no ticket in the past month.
            var strSQL = "select p.id from   pupil p   where p.status > 10 and p.teacher_emp_id > 0 and p.person_id not in (select t.person_id from access_ticket t where t.person_id = p.person_id and  t.ticket_date > ?)";
            var ids = DataObject.SelectInternalList<DataObjectRow>(null, strSQL, DateTime.Now.AddMonths(-1)).Select(item => DataConvert.ToInt64(item["id"], 0));
            foreach (var id in ids)
                PupilUtil.UpdateEnrollHistoryWithoutClass(id, activity.Id, 0, 11);

            // Same criteria as the select above, so the same pupils lose their teacher.
            strSQL = "update  pupil p set p.teacher_emp_id = 0  where p.status > 10 and p.teacher_emp_id > 0 and p.person_id not in (select t.person_id from access_ticket t where t.person_id = p.person_id and  t.ticket_date > ?)";
            DataObjectRow.ExecuteNonQuery(strSQL, DateTime.Now.AddMonths(-1));
        }

        /// <summary>
        /// Ativa a sincronização de todas as pessoas que possuem e-mail
        /// </summary>
        public static void ActivateAllPersonSync()
        {
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON SET IS_SYNC_ON = 1 WHERE (IS_SYNC_ON < 1) AND (MAIL IS NOT NULL) AND (MAIL <> '')");
        }

        /// <summary>
        /// Ativa a sincronização das pessoas com e-mail cujos alunos não estão inativos
        /// </summary>
        public static void ActivatePersonSyncNotOffStatusPupils()
        {
            // Only people with a mail, sync off and a pupil below status 10.
            var ids = DataObjectRow.Select("SELECT PERSON.ID FROM (SELECT * FROM PUPIL WHERE STATUS < 10) PUPIL JOIN (SELECT ID FROM PERSON WHERE (IS_SYNC_ON < 1) AND (MAIL IS NOT NULL) AND (MAIL <> '')) PERSON ON PERSON.ID = PUPIL.PERSON_ID")
                .Select(row => row["ID"].To<long>()).ToArray();

            if (ids.Any())
            {
                // The ids are numbers, so joining them gives a plain numeric IN list.
                var idList = string.Join(", ", ids);
                var strSQL = string.Format("UPDATE PERSON SET IS_SYNC_ON = 1 WHERE ID IN ({0})", idList);
                DataObjectRow.ExecuteNonQuery(strSQL);
            }
        }

        public enum ReportDelayFilters
        {
            Normal,
            All,
            Expired,
            Ahead
        }
    }
}

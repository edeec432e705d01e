/*
 * Maps the FICHE table to a Fiche object and holds the queries that read and write training
 * fiches. Each property reads or writes one column through the base DataObject indexer, turning
 * database nulls into 0, an empty string, DateTime.MinValue or a null PupilId. Static methods
 * build SQL text, pass any values as ? parameters in list order, and return DataSets, DataRows,
 * DataObjectRows or Fiche lists for grids and reports. Fiches with no pupil (PUPIL_ID null or not
 * positive) are the default fiches, and the others belong to that pupil. GetNextTrainingId is the
 * only instance query and needs Id and LastTrainingId already loaded.
 */
using System;
using System.Linq;
using System.Text;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Objeto fiche de treinamento
    /// </summary>
    [System.ComponentModel.DataObject]
    public sealed class Fiche : DataObject
    {
        /// <summary>
        /// construtor
        /// </summary>
        public Fiche() : base("FICHE", null) { }

        /// <summary>
        /// construtor
        /// </summary>
        /// <param name="lngId"></param>
        public Fiche(long lngId) : this()
        {
            // Loads the row whose id equals lngId into this instance through the base
            // SelectInternal; the id is formatted into the query text rather than passed as a ?
            // parameter.
            StringBuilder strQuery = new StringBuilder();
            strQuery.AppendFormat("SELECT * FROM fiche WHERE id={0}", lngId);
            this.SelectInternal(strQuery.ToString());
        }

        /// <summary>
        /// Id da ficha
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public long Id
        {
            // Convert.ToInt64 gives 0 for a C# null but throws on DBNull, so this getter has no
            // DBNull default like the other numeric getters.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// Status da ficha
        /// </summary>
        public int Status
        {
            // The stored value goes through a 16-bit conversion in DataConvert before it widens to
            // the int this property returns.
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(this["status"]); }
            set { this["status"] = value; }
        }

        /// <summary>
        /// Id do aluno
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public long? PupilId
        {
            get
            {
                // Both DBNull and a C# null read as no pupil; a stored 0 or negative value comes
                // back as a number, although the default-fiche queries also count those as having
                // no pupil.
                return (this["PUPIL_ID"] == DBNull.Value || this["PUPIL_ID"] == null) ? (long?)null : Convert.ToInt64(this["PUPIL_ID"]);
            }
            set { this["PUPIL_ID"] = value; }
        }

        /// <summary>
        /// Id do último treinamento
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public long LastTrainingId
        {
            // A missing value reads as 0, which matches no training in GetNextTrainingId, so that
            // method falls back to the first training.
            get { return ((this["LAST_TRAINING_ID"] == DBNull.Value) ? 0 : Convert.ToInt64(this["LAST_TRAINING_ID"])); }
            set { this["LAST_TRAINING_ID"] = value; }
        }

        /// <summary>
        /// Quantidade de treinamento
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public int SessionCount
        {
            // DBNull reads as 0, so a fiche with no count yet behaves as having no sessions done.
            get { return ((this["SESSION_COUNT"] == DBNull.Value) ? 0 : Convert.ToInt32(this["SESSION_COUNT"])); }
            set { this["SESSION_COUNT"] = value; }
        }


        /// <summary>
        /// Quantidade máxima de treinamentos permitidos
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public int SessionMax
        {
            // The 0 default applies only in C#; in GetExpiredFicheReport the SQL subtraction
            // SESSION_MAX minus SESSION_COUNT yields null when either column is null, and that row
            // then fails the session test.
            get { return ((this["SESSION_MAX"] == DBNull.Value) ? 0 : Convert.ToInt32(this["SESSION_MAX"])); }
            set { this["SESSION_MAX"] = value; }
        }

        /// <summary>
        /// Data do último treinamento
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public DateTime LastTrainingData
        {
            // DBNull reads as DateTime.MinValue, so an unset date compares earlier than any real
            // date.
            get { return (this["LAST_TRAINING_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["LAST_TRAINING_DATE"])); }
            set { this["LAST_TRAINING_DATE"] = value; }
        }

        /// <summary>
        /// Data de expiração da ficha
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public DateTime ExpirationDate
        {
            // Same MinValue default as the other dates; FixPupilFiches and GetExpiredFicheReport
            // work on this column in SQL, where nulls are not replaced.
            get { return (this["EXPIRATION_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["EXPIRATION_DATE"])); }
            set { this["EXPIRATION_DATE"] = value; }
        }

        /// <summary>
        /// Data de inicial da ficha
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public DateTime InitialDate
        {
            // DBNull becomes DateTime.MinValue; GetFromLastPupil and SelectToGridViewPupil sort on
            // this column to put the newest fiche first.
            get { return (this["INITIAL_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["INITIAL_DATE"])); }
            set { this["INITIAL_DATE"] = value; }
        }

        /// <summary>
        /// Data da criação da ficha
        /// </summary>
        public DateTime CreateDate
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(this["create_date"]); }
            set { this["create_date"] = value; }
        }
        /// <summary>
        /// Intervaolo 
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public string Interval
        {
            // DBNull becomes an empty string; any other value is cast straight to string, so the
            // column must hold text.
            get { return (this["INTERVAL"] == DBNull.Value ? "" : (string)this["INTERVAL"]); }
            set { this["INTERVAL"] = value; }
        }
        /// <summary>
        /// Duração
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public string Duration
        {
            get { return (this["DURATION"] == DBNull.Value ? "" : (string)this["DURATION"]); }
            set { this["DURATION"] = value; }
        }

        /// <summary>
        /// Comentário
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public string Comment
        {
            get { return (this["COMMENT"] == DBNull.Value ? "" : (string)this["COMMENT"]); }
            set { this["COMMENT"] = value; }
        }

        /// <summary>
        /// Nome
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public string Name
        {
            get { return (this["NAME"] == DBNull.Value ? "" : (string)this["NAME"]); }
            set { this["NAME"] = value; }
        }

        /// <summary>
        /// Cria um novo objeto
        /// </summary>
        /// <returns></returns>
        public override DataObject CreateNew()
        {
            // Returns a fresh, unloaded Fiche bound to the FICHE table, the same state the
            // parameterless constructor leaves.
            return new Fiche();
        }

        /// <summary>
        /// Recupera os campos chamada aceita leituram apenas
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // The same single column, id, is both the read-only field and the whole primary key.
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// Recuperar a chave primária
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }


        /// <summary>
        /// Retorna todas as fichas dos alunos
        /// </summary>
        /// <param name="find"></param>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectToGridView(string find)
        {
            StringBuilder strQuery = new StringBuilder();

            // These columns feed the free-text search; this overload searches all fiches, default
            // and pupil ones alike.
            string[] fields = { "PUPIL_ID", "NAME" };

            //Recupera a query para exibição no grid das fichas dos alunos
            strQuery.Append(" select * from FICHE ");
            // SQLFormat.SuperLike builds the WHERE condition from find over PUPIL_ID and NAME,
            // joining the column tests with OR.
            strQuery.Append(" where " + SQLFormat.SuperLike(fields, find, SQLFormat.EnumSQLLogic.OR));
            return DataObjectRow.DataSource(strQuery.ToString());
        }


        /// <summary>
        /// Retorna todas as fichas de alunos
        /// </summary>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectDefaultFicheToGridView(int offset, int length, string  strFind, long employeeId)
        {
            // Returns one page of default fiches for the grid, each with the name of the employee
            // who created it.
            var strQuery = new StringBuilder();
            var list = new List<object>();
            string[] fields = { "PUPIL_ID", "F.NAME" };
            strQuery.Append(" SELECT ");
            // The Limit and OffSet output is placed right after SELECT and before the column list,
            // so length rows are returned after skipping offset rows.
            strQuery.Append(SQLFormat.Limit(length));
            strQuery.Append(SQLFormat.OffSet(offset));
            strQuery.Append(" f.*,per.name as employee_name ");
            strQuery.Append(" FROM FICHE f  ");
            // LEFT JOINs keep fiches that have no employee or no person; employee_name is then
            // null.
            strQuery.Append("             LEFT JOIN EMPLOYEE E ON (E.ID=f.EMPLOYEE_ID) ");
            strQuery.Append("             LEFT JOIN person per ON (per.ID=e.person_ID) ");
            // Same default-fiche and search condition as GetPagesCount, so the page count and the
            // pages agree; F.NAME is qualified because the joined person table also has a name
            // column.
            strQuery.Append(" where (pupil_id is null or pupil_id <=0 ) and" + SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR));
            if (employeeId > 0)
            {
                // The employee filter is added only for a positive id, and its value is appended
                // to list at the same moment so ? marks and values stay in step.
                strQuery.Append(" and f.employee_id=?");
                list.Add(employeeId);
            }
            // Ordering by name keeps pages stable between requests with different offsets.
            strQuery.Append(" order by F.name ");
            return DataObjectRow.DataSource(strQuery.ToString(),list.ToArray());
            
        }

       

        /// <summary>
        /// Retorna a quantidade de página das fichas gerais baseada no filtro
        /// </summary>
        /// <param name="rowsPerPage">Quantidade de linhas por página</param>
        /// <param name="strFind">filtro</param>
        /// <returns></returns>
        public static int GetPagesCount(int rowsPerPage, string strFind, long employeeId)
        {
            string[] fields = { "PUPIL_ID", "NAME" };
            StringBuilder strQuery = new StringBuilder();
            var list = new List<object>(); 
            //Selecionar a quantidade de páginas
            strQuery.Append(" select count(id) ");
            strQuery.Append(" from FICHE ");
            // Counts every matching default fiche, not one page, using the same filter as
            // SelectDefaultFicheToGridView.
            strQuery.Append(" where (pupil_id is null or pupil_id <=0 ) and" + SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR));
            if (employeeId > 0)
            {
                // Added only for a positive employeeId, as in the grid query, so both see the same
                // rows.
                strQuery.Append(" and employee_id = ?");
                list.Add(employeeId);
            }

            string sql = strQuery.ToString();

            int _count = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32( DataObjectRow.ExecuteScalar(sql, list.ToArray()));
            // DataObjectUtils.CalculatePagesCount turns the row count and page size into the
            // number of pages; rowsPerPage must equal the length used when fetching pages.
            int _pages = (int)DataObjectUtils.CalculatePagesCount(_count, rowsPerPage);
            return _pages;
        }

        /// <summary>
        /// Selecionar as fichas de alunos default 
        /// </summary>
        /// <returns></returns>
        public static List<Fiche> SelectDefaultFicheList()
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append(" select * from FICHE ");
            // No search text and no employee filter: every default fiche is returned as a typed
            // list.
            strQuery.Append(" where (pupil_id is null or pupil_id <=0 ) ");
            return Fiche.SelectInternalList<Fiche>(null, strQuery.ToString());
        }
        /// <summary>
        /// The current fiches, whatever their dates; the caller decides by date which have ended.
        /// </summary>
        public static List<Fiche> SelectActiveByUnknownDate()
        {
            return SelectAll(EnumFicheStatus.Current);
        }

        /// <summary>
        /// Retornar toda as fiches com status preenchidos
        /// </summary>
        /// <param name="status">status da fcihas</param>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static List<Fiche> SelectAll(EnumFicheStatus? status = null)
        {
            // With no status every fiche is returned; otherwise the enum's integer value is
            // compared with STATUS, for example EnumFicheStatus.Current as
            // SelectActiveByUnknownDate passes.
            var list = new List<object>();
            string sql = "select * from FICHE";
            if ( status != null)
            {
                sql += " where status = ?";
                list.Add((int)status);
            }
            return SelectInternalList<Fiche>(null, sql, list.ToArray());

        }

        /// <summary>
        /// Insere uma ficha no banco
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert, false)]
        public static Fiche Insert(Fiche f)
        {
            return (Fiche)f.Insert();
        }


        /// <summary>
        /// Atualizar uma ficha no banco de dados
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, false)]
        public static Fiche Update(Fiche f)
        {
            return (Fiche)f.Update();
        }

        /// <summary>
        /// Deleta uma ficha no banco de dados
        /// </summary>
        /// <param name="f"></param>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, false)]
        public static void Delete(Fiche f)
        {
            f.Delete();
        }

        /// <summary>
        /// Retornar o dataset com todas as fiches de treinamento dos alunos
        /// </summary>
        /// <param name="find">utilizado para a busca</param>
        /// <param name="ficheId">FicheId</param>
        /// <param name="trainingId">TrainingId</param>
        /// <returns></returns>
        public static DataSet SelectToGridView(string find, long ficheId, long trainingId = -1)
        {
            // Produces one row per exercise entry of every training on the fiche, with exercise,
            // equipment and muscle-group names.
            var strQuery = new StringBuilder();
            var list = new List<object>();
            //Recupera a query para exibição no grid das fiches
            strQuery.Append(" SELECT RET.REST_INTERVAL, '' AS LOAD_PERCEPTION, RET.EXERCISE_LOAD_PERCEPTION, RET.MEASUREMENT_DATE, T.TRAINING_TYPE, T.NAME AS TRAINING_NAME, EX.NAME AS EXERCISE_NAME,  eq.CODE_IDENTIFIER || ' (' || eq.EQUIPMENT_TYPE || ')' AS EQUIPMENT_NAME, G.NAME AS GROUP_NAME, ");
            strQuery.Append(" RET.EXERCISE_ORDER, RET.EXERCISE_SUB_ORDER, RET.EXERCISE_REPEAT, RET.EXERCISE_LOAD, RET.OBSERVATIONS, RET.ID, RET.TRAINING_ID  ");
            strQuery.Append(" FROM  FICHE F INNER JOIN TRAINING T ON ( F.ID = T.FICHE_ID ) ");
            strQuery.Append("               INNER JOIN REL_EXERCISE_TRAINING RET ON ( T.ID = RET.TRAINING_ID ) ");
            // LEFT JOINs keep entries whose exercise, equipment or muscle group is missing, with
            // nulls in those names.
            strQuery.Append("               LEFT JOIN EXERCISE EX ON ( EX.ID = RET.EXERCISE_ID ) ");
            strQuery.Append("               LEFT JOIN EQUIPMENT EQ ON ( EQ.ID = RET.EQUIPMENT_ID  ) ");
            strQuery.Append("               LEFT JOIN GROUP_MUSCLE G ON  ( G.ID = EX.GROUP_MUSCLE_ID ) ");
            strQuery.Append(" WHERE  F.ID = " + ficheId);

            // With a positive trainingId, trainings of type Training are narrowed to that one
            // while trainings of any other type stay in full. Example: with trainings A and B of
            // type Training and one of another type, passing A's id drops only B.
            if (trainingId > 0) {
                strQuery.Append(" and   (t.ID = ? or t.training_type <> ?)");
                list.Add(trainingId);
                list.Add(Constants.TraningType.Training);
            }

            // Groups rows by training type and training, then puts exercises in their set order
            // and sub-order, with muscle group as the last tiebreak.
            strQuery.Append(" ORDER BY T.TRAINING_TYPE, T.NAME, RET.EXERCISE_ORDER, RET.EXERCISE_SUB_ORDER, EX.GROUP_MUSCLE_ID ");

            return DataObjectRow.DataSource(strQuery.ToString(),list.ToArray());
        }

        public static DataRow SelectToGridViewItem(string find, long ficheId, long relExId)
        {
            // Same joins and most of the same columns as SelectToGridView, narrowed to one
            // REL_EXERCISE_TRAINING row that must belong to the fiche.
            var strQuery = new StringBuilder();

            //Recupera a query para exibição no grid das fiches
            strQuery.Append(" SELECT T.TRAINING_TYPE, T.NAME AS TRAINING_NAME, EX.NAME AS EXERCISE_NAME,   eq.CODE_IDENTIFIER || ' (' || eq.EQUIPMENT_TYPE || ')' AS EQUIPMENT_NAME, G.NAME AS GROUP_NAME, ");
            strQuery.Append(" RET.EXERCISE_ORDER, RET.EXERCISE_SUB_ORDER, RET.EXERCISE_REPEAT, RET.EXERCISE_LOAD, RET.OBSERVATIONS, RET.ID, RET.TRAINING_ID  ");
            strQuery.Append(" FROM  FICHE F INNER JOIN TRAINING T ON ( F.ID = T.FICHE_ID ) ");
            strQuery.Append("               INNER JOIN REL_EXERCISE_TRAINING RET ON ( T.ID = RET.TRAINING_ID ) ");
            strQuery.Append("               LEFT JOIN EXERCISE EX ON ( EX.ID = RET.EXERCISE_ID ) ");
            strQuery.Append("               LEFT JOIN EQUIPMENT EQ ON ( EQ.ID = RET.EQUIPMENT_ID  ) ");
            strQuery.Append("               LEFT JOIN GROUP_MUSCLE G ON  ( G.ID = EX.GROUP_MUSCLE_ID ) ");
            strQuery.AppendFormat(" WHERE  F.ID = {0} AND RET.ID = {1}",ficheId, relExId);

            strQuery.Append(" ORDER BY T.TRAINING_TYPE, T.NAME, RET.EXERCISE_ORDER, RET.EXERCISE_SUB_ORDER, EX.GROUP_MUSCLE_ID ");

            var tt = DataObjectRow.DataSource(strQuery.ToString()).Tables[0].Rows.Cast<DataRow>();
            // FirstOrDefault gives null when the fiche has no entry with that id, instead of
            // throwing.
            var row = tt.FirstOrDefault();
            return row;
        }



        /// <summary>
        /// Retornar todas as fichas de treinamento de um aluno
        /// </summary>
        /// <param name="strFind">Utilizado na busca</param>
        /// <param name="lngPupilId">PupilId</param>
        /// <returns></returns>
        public static DataSet SelectToGridViewPupil(string strFind, long lngPupilId)
        {
            StringBuilder strQuery = new StringBuilder();
            //Recupera o Where para exibição no Grid
            strQuery.Append(" SELECT f.*,per.name as employee_name ");
            // INNER JOIN PUPIL returns only fiches whose pupil row exists; the creating employee's
            // name comes through the LEFT JOINs.
            strQuery.Append(" FROM FICHE f INNER JOIN PUPIL p ON (p.ID=f.PUPIL_ID) ");
            strQuery.Append("             LEFT JOIN EMPLOYEE E ON (E.ID=f.EMPLOYEE_ID) ");
            strQuery.Append("             LEFT JOIN person per ON (per.ID=e.person_ID) ");
            // Newest initial date first, so the pupil's current fiche usually heads the grid.
            strQuery.Append(" WHERE p.ID=? ORDER BY f.initial_date desc");
            return DataObjectRow.DataSource(strQuery.ToString(), lngPupilId);


        }


        /// <summary>
        /// Relatório de ficha atrasadas
        /// </summary>
        /// <param name="startDate">Início</param>
        /// <param name="endDate">fim</param>
        /// <param name="employeeId">id do professor</param>
        /// <returns></returns>
        public static DataSet GetExpiredFicheReport(DateTime startDate, DateTime endDate, long employeeId, int sessions)
        {
            var strQuery = new StringBuilder();
            var list = new List<object>();
            strQuery.Append( "SELECT F.*, PER.NAME AS PUPIL_NAME,per.code ");
            strQuery.Append("FROM FICHE F ");
            // X holds, per pupil, the latest expiration date; joining on it keeps only each
            // pupil's most recent fiche, or several when they share that date. Fiches without a
            // pupil drop out because a null PUPIL_ID matches nothing in the join.
            strQuery.Append("INNER JOIN (select pupil_id, max(EXPIRATION_DATE) AS EXPIRATION_DATE  from fiche  group by pupil_id ) X ON (X.pupil_ID=F.PUPIL_ID and f.EXPIRATION_DATE=x.EXPIRATION_DATE) " );
            strQuery.Append("INNER JOIN PUPIL P ON (P.ID=F.PUPIL_ID) ");
            strQuery.Append("INNER JOIN PERSON PER ON (PER.ID= P.PERSON_ID) ");
            // AND binds tighter than OR, so a fiche qualifies when its expiration lies between
            // startDate and endDate inclusive, or when fewer than sessions sessions remain and
            // SESSION_MAX is between 2 and 999. Example: max 10, count 8, sessions 3 gives 2 < 3,
            // so it is listed whatever its date.
            strQuery.Append("WHERE ( ( F.EXPIRATION_DATE >= ? and F.EXPIRATION_DATE <= ? ) or (((F.session_max - f.session_count ) < ?)) AND (F.session_max>1) AND (F.session_max < 1000)) ");
            
            // Values go in the order of the ? marks: the two dates, sessions, the optional
            // teacher, then the pupil status.
            list.Add(startDate);
            list.Add(endDate);
            list.Add(sessions);

            //Filtra pelo professor do aluno
            if (employeeId > 0)
            {
                // Filters on the pupil's teacher, not on the employee who created the fiche.
                strQuery.Append(" AND P.TEACHER_EMP_ID = ?  ");
                list.Add(employeeId);
            }
            // Pupils whose status equals Constants.PupilStatus.Off are left out; this applies to
            // both branches of the OR because the whole condition is wrapped in parentheses.
            strQuery.Append(" and p.status<>? ");
            list.Add(Constants.PupilStatus.Off);
            strQuery.Append("ORDER BY EXPIRATION_DATE ");
            return DataObjectRow.DataSource(strQuery.ToString(),list.ToArray());
        }

        /// <summary>
        /// selecionar uma ficha pelo id
        /// </summary>
        /// <param name="lngFicheId"></param>
        /// <returns></returns>
        public static DataRow SelectRowPupil(long lngFicheId)
        {
            
            
            // Returns the first row for the id; with no match, indexing Rows[0] throws rather than
            // returning null.
            DataSet objDataSet = DataObjectRow.DataSource("SELECT * FROM FICHE WHERE ID = ?", lngFicheId);
            return objDataSet.Tables[0].Rows[0];
        }



        /// <summary>
        /// Procurar uma ficha
        /// </summary>
        /// <param name="lngFicheId"></param>
        /// <returns></returns>
        public static DataObjectRow SelectFiche(long lngFicheId)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append(" SELECT * ");
            strQuery.Append(" FROM  fiche");
            // The id is appended to the query text, and SelectSingle returns the row as a
            // DataObjectRow.
            strQuery.Append(" WHERE  id=").Append(lngFicheId);
            DataObjectRow objDataObjectRow = DataObjectRow.SelectSingle(strQuery.ToString());
            return objDataObjectRow;
        }

       
        /// <summary>
        /// Recupera a ficha do aluno quando ele possui apenas uma
        /// </summary>
        /// <param name="mlngPupilId"></param>
        /// <returns></returns>
        public static Fiche GetFicheCount( long mlngPupilId)
        {
         
            // Returns the pupil's fiche only when there is exactly one; no fiche and several
            // fiches both give null.
            Fiche fiche = new Fiche();
            List<Fiche> _list = (List<Fiche>)fiche.SelectInternal(new List<Fiche>(), "select * from fiche where pupil_id=? order by id", mlngPupilId);
            if (_list.Count == 1)
            {
                return _list[0];
            }
            else
            {
                return null;
            }
        }

        public static int GetFicheCountTotal(long mlngPupilId)
        {
            Fiche fiche = new Fiche();
            // Counts by loading every fiche of the pupil and taking the list size.
            List<Fiche> _list = (List<Fiche>)fiche.SelectInternal(new List<Fiche>(), "select * from fiche where pupil_id=? order by id", mlngPupilId);
            return _list.Count;
        }
        /// <summary>
        /// Selecionar uma ficha pelo id
        /// </summary>
        /// <param name="lngFicheId"></param>
        /// <returns></returns>
        public static DataObjectRow Select(long lngFicheId)
        {
            StringBuilder strQuery = new StringBuilder();
            // Adds the creating employee's name through LEFT JOINs, so a fiche without an employee
            // still comes back with a null name.
            strQuery.Append(" SELECT f.*,p.name as employee_name FROM fiche f  left join employee e on e.id=f.employee_id left join person p on p.id=e.person_id WHERE f.id=?");

            DataObjectRow objDataObjectRow = DataObjectRow.SelectSingle(strQuery.ToString(), lngFicheId);
            return objDataObjectRow;
        }


        /// <summary>
        /// selecionar a ficha pelo id do aluno
        /// </summary>
        /// <param name="lngPupilId"></param>
        /// <returns></returns>
        public static Fiche GetFromPupil(object lngPupilId)
        {
            // Ordered by id, so when the pupil has several fiches the lowest id comes first.
            string sql = "select * from fiche where pupil_id=? order by id";
            Fiche fiche = new Fiche();
            fiche.SelectInternal(sql, lngPupilId);
            // A positive Id is taken to mean a row was loaded; otherwise the method returns null.
            if (fiche.Id > 0)
            {
                return fiche;
            }
            else
            {
                return null;
            }
        }
        public static List<Fiche> GetFromLastPupil(object lngPupilId)
        {
            // Newest initial date first, with status breaking ties between fiches that start on
            // the same date.
            string sql = "select * from fiche where pupil_id=? order by initial_date desc,status";
            return Fiche.SelectInternalList<Fiche>(null, sql, lngPupilId);
        }
        /// <summary>
        /// Recuperar a ficha pelo id
        /// </summary>
        /// <param name="lngFicheId"></param>
        /// <returns></returns>
        public static Fiche GetFromFiche(object lngFicheId)
        {
            // Reads by primary key like the id constructor, but returns null instead of an
            // unloaded object when the id gives no positive Id.
            string sql = "select * from fiche where id=? order by id";
            Fiche fiche = new Fiche();
            fiche.SelectInternal(sql, lngFicheId);
            if (fiche.Id > 0)
            {
                return fiche;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Buscar o próximo id de treinamento baseado no id 'treinamento informado
        /// </summary>
        /// <param name="trainingId">TrainingID informado no filtro</param>
        /// <returns></returns>
        public long GetNextTrainingId( long trainingId = -1)
        {
            // Picks the training that follows the reference one in name order and wraps to the
            // first. The reference is LastTrainingId unless a positive trainingId is passed.
            long lastTrainingId = LastTrainingId;
            if (trainingId > 0)
                lastTrainingId = trainingId;
            
            //Selecionar todos os treinamentos da ficha
            DataSet objDataSet = DataObjectRow.DataSource("SELECT * FROM TRAINING t WHERE t.FICHE_ID=? AND TRAINING_TYPE=? ORDER BY NAME", this.Id, Constants.TraningType.Training);
            long lngTrainingId = 0;
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                // The first training is the fallback, returned when the reference is the last one,
                // is not in the list or is 0.
                lngTrainingId = Convert.ToInt64(objDataSet.Tables[0].Rows[0]["ID"]);

                //procura o próximo 
                for (int counter = 0; counter < objDataSet.Tables[0].Rows.Count; counter++)
                {
                    DataRow objDataRow = objDataSet.Tables[0].Rows[counter];
                    long lngTId = Convert.ToInt64(objDataRow["ID"]);
                    // Example: trainings with ids 5, 9 and 12 in name order and reference 9 return
                    // 12; reference 12 is last, so the loop ends and 5 is returned; a fiche with
                    // no trainings returns 0.
                    if ((lastTrainingId == lngTId) && counter != objDataSet.Tables[0].Rows.Count - 1)
                    {
                        return Convert.ToInt64(objDataSet.Tables[0].Rows[counter + 1]["ID"]);
                    }
                }
            }
            return lngTrainingId;
        }


        /// <summary>
        /// Selecionar uma lista de ficha pela ID do Pupil
        /// </summary>
        /// <param name="lngPupilIDull"></param>
        /// <returns></returns>
        public static List<Fiche> SelectByPupil(long lngPupilIDull, DateTime? startDate = null)
        {
            var list = new List<object>();
            // All fiches of the pupil in id order, default fiches never included since they carry
            // no positive PUPIL_ID.
            string query = "SELECT * FROM FICHE WHERE PUPIL_ID = ? ";
            list.Add(lngPupilIDull);
            if (startDate != null)
            {
                // startDate, when given, must equal INITIAL_DATE exactly; there is no range match.
                query += " and initial_date = ?";
                list.Add(startDate);       

            }
            query += "ORDER BY ID ASC";
            return Fiche.SelectInternalList<Fiche>(null, query, list.ToArray());
        }
        /// <summary>
        /// Selecionar uma lista de ficha pelo nome da ficha
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<Fiche> SelectByName(string name, long employeeId = -1)
        {
            var list = new List<object>();
            // Exact name match, unlike the LIKE search in the grid methods; the employee filter is
            // added only for a positive employeeId.
            string query = "SELECT * FROM FICHE WHERE name = ? ";
            list.Add(name);
            if (employeeId > 0)
            {
                query += " and employee_id = ?";
                list.Add(employeeId);
            }
            return Fiche.SelectInternalList<Fiche>(null, query, list.ToArray());
        }

        /// <summary>
        /// Selecionar a fiche pelo row
        /// </summary>
        /// <param name="objOldDataRow"></param>
        /// <returns></returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Rereads the fiche named by the row's id column, giving a fresh row that also carries
            // employee_name.
            return SelectRow(Convert.ToInt64(objOldDataRow["id"]));
        }
        /// <summary>
        /// Selecionar a ficha pelo id
        /// </summary>
        /// <param name="ficheId">id da ficha</param>
        /// <returns></returns>
        public static DataRow SelectRow(long ficheId)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("SELECT ");
            strQuery.Append(" f.*,per.name as employee_name ");
            strQuery.Append(" FROM FICHE f  ");
            strQuery.Append("             LEFT JOIN EMPLOYEE E ON (E.ID=f.EMPLOYEE_ID) ");
            strQuery.Append("             LEFT JOIN person per ON (per.ID=e.person_ID) ");
            // The id is interpolated into the text; with no matching fiche, indexing Rows[0]
            // throws.
            strQuery.Append($"  WHERE f.id={ficheId}");
            DataSet objDataSet = DataObjectRow.DataSource(strQuery.ToString());
            return objDataSet.Tables[0].Rows[0];
        }
        /// <summary>
        /// Atualizar a data de expiração das fiches de alunos
        /// </summary>
        /// <param name="pupilId"></param>
        /// <param name="initialDate">data a ser atualizada</param>
        public static void FixPupilFiches(long pupilId, DateTime initialDate)
        {
            // Pulls every expiration date of the pupil that lies after initialDate back to
            // initialDate, leaving earlier or equal dates alone. Example: a fiche expiring 30 days
            // after initialDate ends up expiring on initialDate.
            DataObjectRow.ExecuteNonQuery(
                "UPDATE FICHE SET EXPIRATION_DATE = ? " +
                "WHERE PUPIL_ID = ? AND EXPIRATION_DATE > ?",
                initialDate, pupilId, initialDate);
        }
        /// <summary>
        /// Id do funcionário que criou a ficha
        /// </summary>
        public long EmployeeId
        {
            // Read through DataConvert.ToInt64, like Days through ToInt32, rather than the Convert
            // calls the other properties use.
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(this["employee_id"]); }
            set { this["employee_id"] = value; }
        }

        /// <summary>
        /// Quantidade de dias que a fiche vai ser liberada para iniciar
        /// </summary>
        public int Days
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(this["days"]); }
            set { this["days"] = value; }
        }
        public static List<Fiche> GetFichesByEmployeeId(long employeeId)
        {
            var list = new List<object>();
            list.Add(employeeId);
            // Returns every fiche the employee created, default and pupil fiches alike, with no
            // ordering.
            string sql = "SELECT * FROM FICHE WHERE EMPLOYEE_ID = ?";
            return Fiche.SelectInternalList<Fiche>(null, sql, list.ToArray());
        }
    }
}

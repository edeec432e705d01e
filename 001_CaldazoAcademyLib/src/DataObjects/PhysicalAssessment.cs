/*
 * Maps PHYSICAL_ASSESSMENT rows onto a DataObject with typed properties over named columns. The
 * byte-array property GZip-compresses on write and decompresses on read, so the stored column
 * holds compressed bytes. Static helpers load single rows, lists, counts and grid datasets. Some
 * format ids into the SQL text and others pass values for ? placeholders. The date-range Select
 * builds a per-pupil report of each pupil's latest next-assessment date, with an alert flag and
 * class schedule, and appends optional filters. Its parameter list must follow the order of the ?
 * marks in its text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Data.Common;
using ICSharpCode.SharpZipLib.GZip;
using System.IO;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Globalization;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// AVALIAÇÕES FÍSICAS
    /// </summary>
    [DataObject()]
    public class PhysicalAssessment : DataObject
    {
        #region Constructor

        /// <summary>
        /// Binds an empty object to PHYSICAL_ASSESSMENT. CreateNew and several static helpers build
        /// an instance this way to call the base query methods.
        /// </summary>
        public PhysicalAssessment()
            : base("PHYSICAL_ASSESSMENT", null)
        {
        }

        /// <summary>
        /// Contrutor utilizado para carregar o objeto que esta no banco de dados.
        /// </summary>
        /// <param name="lngID">Codigo da avaliação física a ser carregado.</param>
        public PhysicalAssessment(long lngID)
            : this()
        {
            // The id is formatted into the text with the current culture's default long
            // formatting, unlike SelectAll(long), which uses the invariant culture.
            string strCommand = string.Format("SELECT * FROM PHYSICAL_ASSESSMENT WHERE id={0}", lngID);
            //Carrega o objeto com os valores do banco de dados.
            base.SelectInternal(strCommand);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Identificador do Lançamento
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }        
        
        [DataObjectField(true)]
        public long PhysicalAssessmentVersion
        {
            // Reads through Convert.ToInt32 before widening to long, so a stored value outside the
            // 32-bit range throws OverflowException.
            get { return Convert.ToInt32(this["PHYSICAL_ASSESSMENT_VERSION"]); }
            set { this["PHYSICAL_ASSESSMENT_VERSION"] = value; }
        }        

        /// <summary>
        /// Pupil Relacionado 
        /// </summary>
        [DataObjectField(true)]
        public long PupilId
        {
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        /// <summary>
        /// Data da avaliação física
        /// </summary>
        [DataObjectField(false)]
        public DateTime PhysicalAssessmentDate
        {
            // A null date reads as DateTime.MinValue, which is the value to compare against to
            // detect "no date".
            get { return this["PHYSICAL_ASSESSMENT_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["PHYSICAL_ASSESSMENT_DATE"]); }
            set { this["PHYSICAL_ASSESSMENT_DATE"] = value; }
        }

        /// <summary>
        /// Próxima data para efetuar uma nova avaliação física
        /// </summary>
        [DataObjectField(false)]
        public DateTime NextDate 
        {
            get { return DataConvert.ToDateTime(this["next_date"]); }
            set { this["next_date"] = value; }
        }

        /// <summary>
        /// Instrutor que efetuou a avalaiação
        /// </summary>
        [DataObjectField(false)]
        public long EmployeeId
        {
            get { return DataConvert.ToInt64(this["EMPLOYEE_ID"]); }
            set { this["EMPLOYEE_ID"] = value; }
        }

        /// <summary>
        /// Tipo da avaliação física.
        /// </summary>
        public short PhysicalAssessmentType
        {
            get { return DataConvert.ToInt16(this["PHYSICAL_ASSESSMENT_TYPE"]); }
            set { this["PHYSICAL_ASSESSMENT_TYPE"] = value; }
        }


        /// <summary>
        /// Campo para armazenar a Imagem da Avaliação física.
        /// </summary>
        public byte[] PhysicalAssessmentData
        {
            get 
            {
                // The column must hold GZip data written by this setter; both C# null and DBNull
                // yield null.
                if (this["PHYSICAL_ASSESSMENT_DATA"] != null && this["PHYSICAL_ASSESSMENT_DATA"] != DBNull.Value)
                {
                    System.IO.MemoryStream oMemStream = new System.IO.MemoryStream((byte[])this["PHYSICAL_ASSESSMENT_DATA"]);
                    GZipInputStream oGZipInputStream = new GZipInputStream((System.IO.Stream)oMemStream);
                    List<byte> lstBytes = new List<byte>();

                    // Decompresses in 1024-byte chunks, copying only the intSize bytes actually
                    // read each time until Read returns 0. For example, 2500 decompressed bytes
                    // arrive as reads of 1024, 1024 and 452, then 0.
                    byte[] bytBuffer = new byte[1024];
                    int intSize = 0;

                    while ((intSize = oGZipInputStream.Read(bytBuffer, 0, 1024)) > 0)
                    {
                        for (int intIdx = 0; intIdx < intSize; intIdx++)
                            lstBytes.Add(bytBuffer[intIdx]);
                    }

                    return lstBytes.ToArray();
                }
                return null;                
            }
            set
            {
                // Null clears the column with C# null rather than DBNull; the getter treats both
                // as empty.
                if (value == null)
                    this["PHYSICAL_ASSESSMENT_DATA"] = null;
                else
                {
                    System.IO.MemoryStream oMemStream = new System.IO.MemoryStream();
                    GZipOutputStream oGZipOutputStream = new GZipOutputStream(oMemStream);
                    // Keeps the MemoryStream open when the GZip stream closes.
                    oGZipOutputStream.IsStreamOwner = false;
                    oGZipOutputStream.Write(value, 0, value.Length);
                    // Close must run before ToArray, because it writes the remaining compressed
                    // data and the GZip trailer. Reading the buffer earlier would give a truncated
                    // stream.
                    oGZipOutputStream.Close();
                    this["PHYSICAL_ASSESSMENT_DATA"] = oMemStream.ToArray();
                }        
            }
        }
        #endregion


        #region Overrides

        /// <summary>
        /// Cria uma nova instância da classe
        /// </summary>
        public override DataObject CreateNew()
        {
            return new PhysicalAssessment();
        }

        /// <summary>
        /// Campos Apenas Ler
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// Chave Prmária
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }
        #endregion

        #region Methods

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strCommando = String.Format("SELECT * FROM PHYSICAL_ASSESSMENT WHERE id={0}", objOldDataRow["id"]);

            //Executa o Comando e Pega o Dataset com os dados.
            DataSet objDataSet = DataObjectRow.DataSource(strCommando);

            // Takes the first row of the first table. If no row matches the id, Rows[0] throws
            // IndexOutOfRangeException.
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Retorna o número de avaliações físicas
        /// </summary>
        public static int GetCount()
        {
            object obj = new PhysicalAssessment().InternalExecuteScalar("SELECT COUNT(ID) FROM PHYSICAL_ASSESSMENT");
            return System.Convert.ToInt32(obj);
        }

        /// <summary>
        /// Retorna o número de avaliações físicas
        /// </summary>
        public static int GetCount(string field, string strFindExpression)
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append("SELECT COUNT(ID) FROM PHYSICAL_ASSESSMENT Deal WHERE ");
            // SuperLike builds the whole WHERE expression for the caller-chosen column.
            cmd.Append(SQLFormat.SuperLike(field, strFindExpression));

            object obj = new PhysicalAssessment().InternalExecuteScalar(cmd.ToString());
            return System.Convert.ToInt32(obj);
        }

        /// <summary>
        /// Retorno valores limitados e com offset
        /// </summary>
        public static List<PhysicalAssessment> SelectLimited(int offset, int limit)
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append("SELECT ");
            // The Limit and OffSet fragments sit between SELECT and the column list. Nothing
            // separates OffSet's output from the "*" that follows.
            cmd.Append(SQLFormat.Limit(limit));
            cmd.Append(SQLFormat.OffSet(offset));
            cmd.Append("* FROM PHYSICAL_ASSESSMENT");

            // SelectInternal fills the supplied empty list. The as cast yields null if the
            // returned object is not a List<PhysicalAssessment>.
            return new PhysicalAssessment().SelectInternal(new List<PhysicalAssessment>(), cmd.ToString()) as List<PhysicalAssessment>;
        }

        public static List<PhysicalAssessment> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {

            StringBuilder cmd = new StringBuilder();

            cmd.Append("SELECT ");
            // Adds a leading space before the limit fragment, which SelectLimited does not do.
            cmd.Append(" ").Append(SQLFormat.Limit(limit));
            cmd.Append(SQLFormat.OffSet(offset));
            cmd.Append("* FROM PHYSICAL_ASSESSMENT WHERE ");
            cmd.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return new PhysicalAssessment().SelectInternal(new List<PhysicalAssessment>(), cmd.ToString()) as List<PhysicalAssessment>;
        }

        /// <summary>
        /// carrega todas as avaliações físicas
        /// a partir do banco de dados.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PhysicalAssessment> SelectAll()
        {
            return new PhysicalAssessment().SelectInternal(new List<PhysicalAssessment>(), "SELECT * FROM PHYSICAL_ASSESSMENT") as List<PhysicalAssessment>;
        }

        /// <summary>
        /// Carrega as avaliações físicas de um aluno
        /// </summary>
        /// <param name="pupilId">Aluno a ter as avaliações retornadas</param>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PhysicalAssessment> SelectByPupil(long pupilId)
        {
            //Traz as avaliações físicas.
            return SelectInternalList<PhysicalAssessment>(null, "SELECT * FROM PHYSICAL_ASSESSMENT where pupil_id=?", pupilId);
        }


        /// <summary>
        /// Returns a list holding the rows whose ID equals lngID. The id is formatted with the
        /// invariant culture, so the text does not vary with the thread's culture.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PhysicalAssessment> SelectAll(long lngID)
        {
            //Retorna a lista
            return new PhysicalAssessment().SelectInternal(
                new List<PhysicalAssessment>(), "SELECT * FROM PHYSICAL_ASSESSMENT WHERE ID=" +
                lngID.ToString(CultureInfo.InvariantCulture)) as List<PhysicalAssessment>;
        }
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PhysicalAssessment Insert(PhysicalAssessment t)
        {
            // Returns whatever the base Insert returns, cast to PhysicalAssessment.
            return (PhysicalAssessment)t.Insert();
        }
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static PhysicalAssessment Update(PhysicalAssessment t)
        {
            return (PhysicalAssessment)t.Update();
        }
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(PhysicalAssessment t)
        {
            t.Delete();
        }

        /// <summary>
        /// Carrega a linha da avaliação física com os valores que estão no banco de dados.
        /// </summary>
        /// <param name="lngPhysicalAssessmentId">Id da avaliação física a ser carregada</param>
        public static DataObjectRow Select(long lngPhysicalAssessmentId)
        {
            StringBuilder strdSelect = new StringBuilder();

            // The id is bound to the ? placeholder, and SelectSingle returns a generic
            // DataObjectRow.
            strdSelect.Append("SELECT D.* FROM PHYSICAL_ASSESSMENT D WHERE D.ID=?");

            DataObjectRow objDataObjectRow = DataObjectRow.SelectSingle(strdSelect.ToString(), lngPhysicalAssessmentId);

            return objDataObjectRow;
        }

        public static DataRow GetDataRow(long physicalAssessmentId)
        {
            // string.Format with no arguments returns the text unchanged. The id reaches the ?
            // through DataSource's parameter.
            string strSQL = string.Format("SELECT * FROM PHYSICAL_ASSESSMENT WHERE ID=?");
            DataSet objDataSet = DataObjectRow.DataSource(strSQL, physicalAssessmentId);

            // Returns null when no row matches, unlike SelectRow, which indexes Rows[0] directly.
            if (objDataSet.Tables[0].Rows.Count == 0) return null;
            return objDataSet.Tables[0].Rows[0];
        }

        public static DataSet SelectToGridViewPupil(string strFind, long lngPupilId)
        {
            StringBuilder sql = new StringBuilder();
            // Returns only the columns the grid shows, with the employee's person name aliased as
            // EMPLOYEE_NAME.
            sql.Append(" SELECT PA.ID,PA.PHYSICAL_ASSESSMENT_DATE,PA.NEXT_DATE,PA.PHYSICAL_ASSESSMENT_TYPE,PE.NAME AS EMPLOYEE_NAME ");
            // The employee and person joins are LEFT joins, so assessments without an employee
            // still appear with a null EMPLOYEE_NAME.
            sql.Append(" FROM PHYSICAL_ASSESSMENT PA INNER JOIN PUPIL p ON (p.ID=PA.PUPIL_ID)  LEFT JOIN EMPLOYEE E ON PA.EMPLOYEE_ID=E.ID  LEFT JOIN PERSON PE ON PE.ID=E.PERSON_ID ");
            // Newest assessment date comes first, and ID desc orders assessments that share a
            // date.
            sql.Append(" WHERE p.ID=? ORDER BY PA.PHYSICAL_ASSESSMENT_DATE desc,PA.ID desc");
             
            //Faz a querie das pesquisas físicas
            return DataObjectRow.DataSource(sql.ToString(), lngPupilId);
        }

        public static PhysicalAssessment GetPhysicalAssessmentReport(long physicalAssessmentId)
        {
            StringBuilder cmd = new StringBuilder();
            PhysicalAssessment objPhysicalAssessment = new PhysicalAssessment();

            cmd.Append("SELECT * FROM PHYSICAL_ASSESSMENT ");
            cmd.Append("WHERE ID = ? ");
            // The id is bound to the ? placeholder, and the filled instance is returned.
            objPhysicalAssessment.SelectInternal(cmd.ToString(), physicalAssessmentId);
            
            return objPhysicalAssessment;
        }

        public static DataSet Select(DateTime startDate, DateTime endDate, long activityId, long levelId, long roomId, long teacherId, int monthsToAlert, long specification = -1)
        {
            #region SQL Statement

            StringBuilder sql = new StringBuilder();
            #region Parameter List

            // Values for the ? marks must be added in the order the marks appear in the text:
            // monthsToAlert from the SELECT list first, then startDate and endDate from the WHERE
            // clause. A new ? needs its value inserted at the matching position.
            List<object> param = new List<object>();

            #endregion

            sql.Append("SELECT P.CODE, P.NAME AS NAME, PA.NEXT_DATE AS DEAL_DATE, LIST(S.DESCRIPTION) as DESCRIPTION,pup.status, pa.PHYSICAL_ASSESSMENT_DATE, ");
            // Maps DAY_OF_WEEK to a short day label, with 0 as Sunday, and appends the start time
            // as zero-padded HH:MM. For example, day 1 at 7:05 gives "Seg - 07:05". LIST then
            // joins each pupil's entries with newlines. When there is no class, the null time
            // makes the concatenation null, and COALESCE turns it into ''.
            sql.Append("LIST(COALESCE(IIF( PC.DAY_OF_WEEK = 1, 'Seg', IIF(PC.DAY_OF_WEEK = 2, 'Ter', IIF(PC.DAY_OF_WEEK = 3, 'Qua', IIF(PC.DAY_OF_WEEK = 4, 'Qui', IIF(PC.DAY_OF_WEEK = 5, 'Sex', IIF(PC.DAY_OF_WEEK = 6, 'Sáb', IIF(PC.DAY_OF_WEEK = 0, 'Dom', ''))))))) ");
            sql.Append("|| ' - ' || LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0'), ''), '\n') AS DETAILS, ");

            sql.Append("P.PHONE,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone, P.MAIL, ");

            // ALERT_FLAG is -1 when there is no next date or it is already past. It is 0 when the
            // next date lies from today up to before today plus monthsToAlert months, and 1
            // otherwise. With monthsToAlert 2, a date 15 days ahead gives 0 and one 90 days ahead
            // gives 1.
            sql.Append(" (CASE WHEN (PA.NEXT_DATE is null ) THEN -1 ");
            sql.Append(" WHEN (PA.NEXT_DATE < current_date)  THEN -1 ");
            sql.Append(" WHEN (DATEADD(month, ?, current_date) > PA.NEXT_DATE AND current_date <= PA.NEXT_DATE) THEN 0  ");
            sql.Append(" ELSE 1 END) AS ALERT_FLAG, ");
            // DAYS_TO_EXPIRE is negative for past dates and null when the pupil has no next date.
            sql.Append(" (DATEDIFF(day, CURRENT_DATE, PA.NEXT_DATE)) AS DAYS_TO_EXPIRE ");


            sql.Append("FROM PERSON P ");
            sql.Append("INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = P.ID) ");
            // Added here because this ? sits in the SELECT list, ahead of the two WHERE marks.
            param.Add(monthsToAlert);

            // The derived table keeps, for each pupil, the assessments whose NEXT_DATE equals that
            // pupil's maximum, so a tie yields several rows. It also adds one row with null dates
            // for each pupil without any assessment. A pupil whose assessments all have null
            // NEXT_DATE matches neither branch and drops out of the inner join.
            sql.Append("inner JOIN (select  pa1.PUPIL_ID, pa1.NEXT_DATE, pa1.PHYSICAL_ASSESSMENT_DATE  from (  select pa2.PUPIL_ID as PUPIL_ID_2, MAX(pa2.NEXT_DATE) as MAX_DATE \r\n                       from PHYSICAL_ASSESSMENT pa2 group by pa2.PUPIL_ID) inner join \r\n                       PHYSICAL_ASSESSMENT pa1 on (PA1.next_date = MAX_DATE and pa1.pupil_id = PUPIL_ID_2) union  select pup2.ID, NULL, NULL   from pupil pup2 where pup2.id not in (select pa3.pupil_id from PHYSICAL_ASSESSMENT pa3 ) )  pa ON (pa.pupil_ID = Pup.ID) ");
            // Only scheme links with STATUS below 10 are joined; a pupil without one still appears
            // through the LEFT JOIN.
            sql.Append("LEFT JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID and RPS.STATUS < 10) ");
            sql.Append("LEFT JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) ");
            sql.Append("LEFT JOIN scheme_item  si  ON (S.ID = si.SCHEME_ID) ");
            sql.Append("LEFT JOIN product   prod  ON (prod.ID = si.product_id) ");

            if (teacherId > 0)
            {
                // Joined only when filtering by teacher. As an inner join, it drops pupils absent
                // from the view.
                sql.Append("inner JOIN VW_LAST_PUPIL_TEACHER  vwlpt  ON (vwlpt.pupil_id = pup.id) ");
            }

            sql.Append("LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.scheme_item_id = si.ID) ");

            sql.Append("LEFT JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID) ");

            sql.Append("LEFT JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");

            // Both range ends are inclusive, pupils with no next date always pass, and only pupils
            // with STATUS below 11 are kept.
            sql.Append(string.Format("WHERE  ((PA.NEXT_DATE >= ? and PA.NEXT_DATE <= ?) OR (PA.NEXT_DATE is null)) AND PUP.STATUS < 11 "));

            // A specification of 0 keeps pupils that have an assessment date and 1 keeps those
            // without one. The default -1, or any other value, adds no filter.
            if (specification == 0)
            {
                sql.Append(" AND pa.PHYSICAL_ASSESSMENT_DATE IS NOT NULL ");
            }
            else if (specification == 1)
            {
                sql.Append(" AND pa.PHYSICAL_ASSESSMENT_DATE IS NULL ");
            }

            // Added after monthsToAlert to match the order of the WHERE clause's two ? marks.
            param.Add(startDate);
            param.Add(endDate);

            if (activityId > 0)
            {
                // These ids are formatted into the text rather than bound, so they do not shift
                // the parameter order. Each filter applies only for ids above zero.
                sql.Append(string.Format(" AND prod.ACTIVITY_ID = {0} ", activityId));
            }

            if (levelId > 0)
            {
                sql.Append(string.Format(" AND PC.LEVEL_ID = {0} ", levelId));
            }

            if (roomId > 0)
            {
                sql.Append(string.Format(" AND PC.ROOM_ID = {0} ", roomId));
            }

            if (teacherId > 0)
            {
                sql.Append(string.Format(" AND vwlpt.TEACHER_EMPLOYEE_ID = {0} ", teacherId));
            }

            // Grouping on the person and assessment columns makes LIST collect scheme descriptions
            // and class times into one row per pupil and next date.
            sql.Append("GROUP BY P.CODE, P.NAME, PA.NEXT_DATE, PA.PHYSICAL_ASSESSMENT_DATE, p.mail, P.PHONE, P.MAIL,pup.status,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone ");
            sql.Append("ORDER BY PA.NEXT_DATE ");

            #endregion

            #region

            // The parameter array is passed positionally, so its order must match the ? marks.
            DataSet result = DataObjectRow.DataSource(sql.ToString(), param.ToArray());

            #endregion

            return result;
        }

        /// <summary>
        /// Pesquisa a maior data de maturidade para esse aluno
        /// </summary>
        /// <param name="pupilId"></param>
        internal static DateTime GetMaturity(long pupilId)
        {
            // Returns the latest NEXT_DATE across all of the pupil's assessments, not the next
            // date of the most recent one.
            object obj = DataObjectRow.ExecuteScalar("select max(next_date) from physical_assessment where pupil_id=?", pupilId);

            return DataConvert.ToDateTime(obj);
        }
        /// <summary>
        /// Busca o código da ultima avaliação física.
        /// </summary>
        /// <param name="pupilId">Código do aluno.</param>
        /// <returns>Id da última avaliação ou zero caso ele não tenha.</returns>
        public static long GetLast(long pupilId)
        {
            // There is no row limit: the ORDER BY puts the assessment with the latest date first,
            // and the single scalar value is taken from that row. Among assessments sharing that
            // date, which one comes first is not fixed.
            object obj = DataObjectRow.ExecuteScalar("select id from physical_assessment where pupil_id = ? order by physical_assessment_date desc", pupilId);
            return DataConvert.ToInt64(obj);
        }
        #endregion
    }
}

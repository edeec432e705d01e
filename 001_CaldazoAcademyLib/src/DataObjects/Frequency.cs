/*
 * Maps rows of the FREQUENCY table onto a DataObject, where each property reads or writes a named
 * column through the base indexer and "id" is both the only read-only field and the only key
 * field. Static helpers build SQL text and pass it to the base class's SelectInternal or
 * InternalExecuteScalar, or to DataObjectRow's SelectSingle, Select and DataSource. Select and
 * SelectDate both bound the date between today's midnight and the next midnight, so they only see
 * records stamped today. SelectFrequencyReport builds a grouped count in which one -1 test per
 * argument switches a column on or off in the SELECT, GROUP BY and ORDER BY clauses together, so
 * those three sections must stay in step. Insert, Update and Delete forward to the base instance
 * methods on the object passed in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class Frequency : DataObject
    {
        /// <summary>
        /// The table name "FREQUENCY" goes to the base here; the id constructor and CreateNew both
        /// build on this constructor.
        /// </summary>
        public Frequency() : base("FREQUENCY") { }

        /// <summary>
        /// Construtor responsável em preencher a partir de parametros.
        /// </summary>
        /// <param name="lngID"></param>
        public Frequency(long lngID)
            : this()
        {
            // The id is formatted into the query text, and the query runs through this instance's
            // own SelectInternal rather than a new object.
            string strSQL = string.Format("SELECT * FROM frequency WHERE id={0}", lngID);
            this.SelectInternal(strSQL);
        }

        #region Propriedades
        /// <summary>
        /// DataObjectField(true) marks Id as the key for data-bound components. Convert.ToInt64
        /// throws if the indexer hands back DBNull, so the getter never yields a default 0.
        /// </summary>
        [DataObjectField(true)]
        /// <summary>
        /// Código único
        /// </summary>
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        /// <summary>
        /// Código do aluno
        /// </summary>
        public long PupilID
        {
            // Uses the same Convert.ToInt64 conversion as Id, so a missing PUPIL_ID throws instead
            // of reading as 0.
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        /// <summary>
        /// Data da frequência
        /// </summary>
        public DateTime FrequencyDate
        {
            // The value stored here is what the date-range queries below compare against,
            // including its time of day.
            get { return Convert.ToDateTime(this["FREQUENCY_DATE"]); }
            set { this["FREQUENCY_DATE"] = value; }
        }
        #endregion

        #region Implementação da classe abstrata
        /// <summary>
        /// Implementação do método para cria um novo objeto dessa mesma classe.
        /// </summary>
        /// <returns></returns>
        public override DataObject CreateNew()
        {
            // Returns an empty Frequency so that base-class code can create new instances of this
            // type without knowing the type.
            return new Frequency();
        }

        /// <summary>
        /// Campos que não são passiveis de alteração, apenas de visualização em grids e afins.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                // "id" is the only read-only column, and it matches the single primary-key column
                // listed below.
                return new string[] { "id" };
            }
        }

        /// <summary>
        /// Campos que definem a chave primária dessa tabela.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }
        #endregion

        #region Static
        /// <summary>
        /// Re-reads the row whose id matches the given row and returns the first row of the first
        /// table. If no row has that id, Rows is empty and indexing [0] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string sql = string.Format("SELECT * FROM frequency WHERE id={0}", objOldDataRow["id"]);

            var ds = DataObjectRow.DataSource(sql);

            return ds.Tables[0].Rows[0];
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Frequency> SelectAll()
        {
            // Loads every FREQUENCY row into the supplied list, and casts the value SelectInternal
            // returns back to List<Frequency>.
            return new Frequency().SelectInternal(new List<Frequency>(), "select * from FREQUENCY") as List<Frequency>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Frequency> SelectAll(long lngID)
        {
            // Uses the same list-filling call as SelectAll(), restricted by an id appended to the
            // text.
            return new Frequency().SelectInternal(new List<Frequency>(), "select * from FREQUENCY where id=" + lngID.ToString()) as List<Frequency>;

        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Frequency Insert(Frequency f)
        {
            // Returns whatever the base Insert hands back, cast to Frequency.
            return (Frequency)f.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Frequency Update(Frequency f)
        {
            return (Frequency)f.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Frequency f)
        {
            f.Delete();
        }

        /// <summary>
        /// Seleciona do banco um objeto.
        /// </summary>
        /// <param name="lngPupilId">Codigo do Pupilo</param>
        /// <returns>Objeto de dados</returns>
        public static DataObjectRow Select(long lngPupilId)
        {
            // Joins FREQUENCY to PUPIL and then to PERSON to add the pupil's name as pupil_name.
            // The pupil id is appended as text, while the two date bounds are ? parameters.
            StringBuilder objSql = new StringBuilder();
            
            // Montando o SQL para pesquisa
            objSql.Append(" SELECT ");
            objSql.Append(" f.*,");
            objSql.Append(" per.NAME as pupil_name");
            objSql.Append(" FROM ");
            objSql.Append(" FREQUENCY f");
            objSql.Append(" INNER JOIN PUPIL p ON (f.PUPIL_ID = p.ID)");
            objSql.Append(" INNER JOIN PERSON per ON (per.ID=p.PERSON_ID)");
            objSql.Append(" WHERE p.ID = ").Append(lngPupilId);
            // The range is half-open. With bounds of today at 00:00 and tomorrow at 00:00, a
            // record at 23:59:59 today matches and one at midnight tomorrow does not.
            objSql.Append(" AND f.FREQUENCY_DATE >= ? AND f.FREQUENCY_DATE < ?;  ");

            DataObjectRow objDataObjectRow = null;

            try
            {
                // The two dates are passed in the same order as the placeholders: the lower bound
                // first, then the upper bound.
                objDataObjectRow = DataObjectRow.SelectSingle(objSql.ToString(), DateTime.Today, DateTime.Today.AddDays(1));
            }
            catch (Exception ex)
            {
             
                throw ex;
            }

            return objDataObjectRow;
        }

        /// <summary>
        /// Retorna a última frequência por aluno
        /// </summary>
        /// <param name="lngPupilId"></param>
        /// <returns></returns>
        public static DateTime GetLastFrequencyByPupil(long lngPupilId, long activityId)
        {
            StringBuilder sql = new StringBuilder();
            // args holds the positional values, and their order must match the order in which each
            // ? is appended.
            List<object> args = new List<object>();
            sql.Append(" SELECT f.FREQUENCY_DATE FROM FREQUENCY f WHERE f.PUPIL_ID = ?  ");
            args.Add(lngPupilId);
            // An activityId of 0 or less leaves out the activity filter, so the result is taken
            // across all of the pupil's activities.
            if (activityId > 0)
            {
                sql.Append(" and activity_id = ? ");
                args.Add(activityId);
            }
            // Rows are ordered by ID, not by FREQUENCY_DATE. If the scalar call reads the first
            // row, as ExecuteScalar does, the date returned belongs to the highest id, which is
            // not necessarily the latest date.
            sql.Append(" ORDER BY ID DESC; ");

            object objValue = new Frequency().InternalExecuteScalar(sql.ToString(), args.ToArray());

            return DataConvert.ToDateTime(objValue);
        }

        /// <summary>
        /// Seleciona o dado pelo pupil 
        /// </summary>
        /// <param name="lngPupilId"></param>
        /// <returns></returns>
        public static Frequency SelectDate(long lngPupilId)
        {
            // Uses the same joins and today-only half-open range as Select, but the pupil id is
            // bound as a parameter and the rows are loaded as Frequency objects.
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT f.*, per.NAME as pupil_name ");
            sql.Append("FROM FREQUENCY f ");
            sql.Append("INNER JOIN PUPIL p ON (f.pupil_id = p.id) ");
            sql.Append("INNER JOIN PERSON per ON (per.ID=p.PERSON_ID) ");
            sql.Append(" WHERE p.id = ?");
            sql.Append(" AND f.frequency_date >= ? AND f.frequency_date < ?;  ");

            try
            {
                Frequency f = new Frequency();

                List<Frequency> lsf = (List<Frequency>)f.SelectInternal(new List<Frequency>(), sql.ToString(), lngPupilId, DateTime.Today, DateTime.Today.AddDays(1));

                // A Frequency comes back only when exactly one record falls today. Zero records
                // and two or more records both return null, so a caller can't tell those cases
                // apart.
                if (lsf.Count == 1)
                    return lsf[0];
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método estático que realiza a consulta das frequencias do aluno dentro de um período.
        /// </summary>
        /// <param name="lngPupilId"></param>
        /// <param name="InitialDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public static List<DataObjectRow> SelectAll(long lngPupilId, DateTime InitialDate, DateTime EndDate)
        {
            // Uses the same joins as Select, but takes caller-supplied dates. The pupil id is
            // appended as text.
            StringBuilder objSql = new StringBuilder();

            // Montando o SQL para pesquisa
            objSql.Append(" SELECT ");
            objSql.Append(" f.*,");
            objSql.Append(" per.NAME as pupil_name");
            objSql.Append(" FROM ");
            objSql.Append(" FREQUENCY f");
            objSql.Append(" INNER JOIN PUPIL p ON (f.pupil_id = p.id)");
            objSql.Append(" INNER JOIN PERSON per ON (per.ID=p.PERSON_ID)");
            objSql.Append(" WHERE p.id = ").Append(lngPupilId);
            // Both ends are inclusive here, unlike the half-open range in Select. An EndDate at
            // 00:00 keeps only records stamped at exactly that midnight on the last day, so to
            // cover the whole final day a later time must be passed.
            objSql.Append(" AND f.frequency_date >= ? and f.frequency_date <= ?;  ");

            List<DataObjectRow> objDataObjectRow = null;

            try
            {
                objDataObjectRow = DataObjectRow.Select(objSql.ToString(), InitialDate, EndDate);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objDataObjectRow;
        }

        /// <summary>
        /// Relatorio de Frequencia
        /// </summary>
        /// <param name="lngEmployeeId"></param>
        /// <param name="lngPupilId"></param>
        /// <param name="intYear"></param>
        /// <param name="intMonth"></param>
        /// <param name="intDay"></param>
        /// <param name="intHour"></param>
        /// <param name="frequencyMode"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectFrequencyReport(long lngEmployeeId, long lngPupilId, int intYear, int intMonth, int intDay, int intHour,int frequencyMode)
        {
            // objArgs collects the positional parameter values. Only the turnstile filter in the
            // frequencyMode > 0 branch adds one.
            List<object> objArgs = new List<object>();
            string strSql = string.Empty;

            // FROM & SPECIAL FUNCTIONS
            strSql = "SELECT count(f.id) as frequency_count ";

            // A -1 argument drops its column here and also drops its GROUP BY and ORDER BY terms.
            // A 0 keeps the column and groups by it without filtering. For example, with
            // lngPupilId=0, intMonth=5 and every other argument -1, the query selects the count,
            // the pupil id and name, and f_Month, filters on month = 5, and groups by pupil and
            // month.
            strSql += lngEmployeeId != -1 ? " ,e.id as employee_id,person_employee.name as employee_name " : "";
            strSql += lngPupilId != -1 ? " ,p.id as pupil_id,person_pupil.name as pupil_name " : "";
            strSql += intYear != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "f.frequency_date") + " as f_Year " : "";
            strSql += intMonth != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "f.frequency_date") + " as f_Month " : "";
            strSql += intDay != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "f.frequency_date") + " as f_Day " : "";
            strSql += intHour != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "f.frequency_date") + " as f_Hour " : "";
            // With a positive frequencyMode, the source is access_ticket rows whose turnstile_id
            // equals frequencyMode. They are reshaped into id, frequency_date and pupil_id columns
            // so that the joins and clauses below work unchanged on the alias f.
            if(frequencyMode>0){
                strSql += string.Format(@"            
                FROM {0} f inner join pupil p on (f.pupil_id=p.id)
                                 inner join person person_pupil on (person_pupil.id=p.person_id)
                ",
                " (select atk.id,atk.ticket_date as frequency_date,p.id as pupil_id\r\n                     from access_ticket atk inner join pupil p on p.person_id=atk.person_id and atk.turnstile_id = ?) ");
                objArgs.Add(frequencyMode);
            }
            else
            {
                // A frequencyMode of -1 reads the FREQUENCY table. A 0 or any other negative value
                // reads all access tickets, with no turnstile filter and no parameter.
                strSql += string.Format(@"            
                FROM {0} f inner join pupil p on (f.pupil_id=p.id)
                                 inner join person person_pupil on (person_pupil.id=p.person_id)

                ",
                 frequencyMode==-1?"Frequency":" (select atk.id,atk.ticket_date as frequency_date,p.id as pupil_id\r\n                     from access_ticket atk inner join pupil p on p.person_id=atk.person_id ) ");
            }

            // Teachers are reached through VW_PUPIL_TEACHERS. Only when the source is FREQUENCY
            // are those links limited to rows with activity_id -5.
            if (lngEmployeeId != -1)
            {
                if (frequencyMode == -1)
                {
                    strSql += @" 
                                 inner join VW_PUPIL_TEACHERS pt on (pt.id=p.id and pt.activity_id=-5)
                                 inner join employee e on (pt.employee_id=e.id)
                                 inner join person person_employee on (person_employee.id=e.person_id)";
                }
                else
                {
                    strSql += @" 
                                 inner join VW_PUPIL_TEACHERS pt on (pt.id=p.id)
                                 inner join employee e on (pt.employee_id=e.id)
                                 inner join person person_employee on (person_employee.id=e.person_id)";
                     
                }
            }
            
            // blnWhere makes the first condition start with WHERE and each later one with AND.
            // Filters apply only to values above 0, and they are formatted into the text.
            bool blnWhere = false;
            
            /// WHERE
            /// Apenas sera realizado o filtro quando for diferente de -1
            /// e diferente de 0
            if (lngEmployeeId > 0)
            {
                strSql += (blnWhere) ? " AND " : " WHERE ";
                blnWhere = true;

                strSql += string.Format(" e.id={0} ", lngEmployeeId);
            }

            if (lngPupilId > 0)
            {
                strSql += (blnWhere) ? " AND " : " WHERE ";
                blnWhere = true;

                strSql += string.Format(" p.id={0} ", lngPupilId);
            }

            if (intYear > 0)
            {
                strSql += (blnWhere) ? " AND " : " WHERE ";
                blnWhere = true;

                strSql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "f.frequency_date"), intYear);
            }

            if (intMonth > 0)
            {
                strSql += (blnWhere) ? " AND " : " WHERE ";
                blnWhere = true;

                strSql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "f.frequency_date"), intMonth);
            }

            if (intDay > 0)
            {
                strSql += (blnWhere) ? " AND " : " WHERE ";
                blnWhere = true;

                strSql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "f.frequency_date"), intDay);
            }

            if (intHour > 0)
            {
                strSql += (blnWhere) ? " AND " : " WHERE ";
                blnWhere = true;

                strSql += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "f.frequency_date"), intHour);
            }

            // GROUP BY
            bool blGroupBy = false;
            // Every non-aggregate column added to the SELECT is repeated here under the same -1
            // test, which keeps the grouped query valid.
            if (lngEmployeeId != -1)
            {
                strSql += (blGroupBy) ? " , " : " GROUP BY  ";
                blGroupBy = true;
                strSql += " e.id,person_employee.name ";
            }

            if (lngPupilId != -1)
            {
                strSql += (blGroupBy) ? " , " : " GROUP BY  ";
                blGroupBy = true;

                strSql += " p.id,person_pupil.name ";
            }

            if (intYear != -1)
            {
                strSql += (blGroupBy) ? " , " : " GROUP BY  ";
                blGroupBy = true;

                strSql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "f.frequency_date");
            }

            if (intMonth != -1)
            {
                strSql += (blGroupBy) ? " , " : " GROUP BY  ";
                blGroupBy = true;

                strSql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "f.frequency_date");
            }

            if (intDay != -1)
            {
                strSql += (blGroupBy) ? " , " : " GROUP BY  ";
                blGroupBy = true;

                strSql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "f.frequency_date");
            }

            if (intHour != -1)
            {
                strSql += (blGroupBy) ? " , " : " GROUP BY  ";
                blGroupBy = true;

                strSql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "f.frequency_date");
            }

            // ORDER BY
            bool blOrderBy = false;
            // The ORDER BY lists the date parts first and then the employee and pupil columns,
            // which is the reverse of the GROUP BY order.
            if (intYear != -1)
            {
                strSql += (blOrderBy) ? " , " : " ORDER BY  ";
                blOrderBy = true;

                strSql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "f.frequency_date");
            }

            if (intMonth != -1)
            {
                strSql += (blOrderBy) ? " , " : " ORDER BY  ";
                blOrderBy = true;

                strSql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "f.frequency_date");
            }

            if (intDay != -1)
            {
                strSql += (blOrderBy) ? " , " : " ORDER BY  ";
                blOrderBy = true;

                strSql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "f.frequency_date");
            }

            if (intHour != -1)
            {
                strSql += (blOrderBy) ? " , " : " ORDER BY  ";
                blOrderBy = true;

                strSql += SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "f.frequency_date");
            }

            if (lngEmployeeId != -1)
            {
                strSql += (blOrderBy) ? " , " : " ORDER BY  ";
                blOrderBy = true;
                strSql += " e.id,person_employee.name ";
            }

            if (lngPupilId != -1)
            {
                strSql += (blOrderBy) ? " , " : " ORDER BY  ";
                blOrderBy = true;

                strSql += " p.id,person_pupil.name ";
            }

            // objArgs is empty unless frequencyMode > 0, in which case it holds the one turnstile
            // value.
            System.Data.DataSet objDataSource = DataObjectRow.DataSource(strSql, objArgs.ToArray());
            
            return objDataSource;
        }
        #endregion
        /// <summary>
        /// Id da atividade na qual a frequencia foi computada. Id na qual o aluno teve a frequencia registrada.
        /// </summary>
        public long ActivityId
        {
            // 0L is passed to DataConvert.ToInt64 as the fallback. This matches
            // GetLastFrequencyByPupil, which treats 0 or less as "no activity filter".
            get { return DataConvert.ToInt64(this["activity_id"], 0L); }
            set { this["activity_id"] = value; }
        }
    }
}

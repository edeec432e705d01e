/*
 * Maps the EMPLOYEE table onto a DataObject row wrapper and gathers the employee queries used by
 * grids, permission checks, commission reports and record merging. Instance members read and write
 * columns through the base indexer. Static methods build SQL text, mostly with positional ?
 * parameters, and pass it to DataObjectRow or SelectInternal to get DataSets, single rows or typed
 * lists. Grid listing, page counting and single-row refresh share the same joins to OFFICE and
 * PERSON, so their columns and filters line up. Methods that take an IDbTransaction set it on the
 * object before selecting, so the read runs inside the caller's transaction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Globalization;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections.Generic;
using Caldazo.Academy.Lib.Util;
using SoftwareERP.Lib.Security;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;
using System.Linq;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Summary description for Employee.
    /// </summary>
    [DataObject(true)]
    public class Employee : DataObject
    {
        /// <summary>
        /// Binds the object to the EMPLOYEE table; the id constructor and CreateNew both go through
        /// this one.
        /// </summary>
        public Employee() : base("EMPLOYEE")
        {}

        /// <summary>
        /// The row is read within the given transaction, if any.
        /// </summary>
        public Employee(long id, IDbTransaction transaction = null) : this()
        {
            // The transaction is set before SelectInternal runs, so the read happens inside it
            // when one is given.
            Transaction = transaction;
            string strSQL = string.Format("SELECT * FROM EMPLOYEE WHERE id={0}", id);
            SelectInternal(strSQL);
        }

        /// <summary>
        /// ID, PERSON_ID and OFFICE_ID are read with Convert.ToInt64 and no DBNull fallback.
        /// Commission, CommissionType, Status and ScheduleConfigId differ: they fall back to 0.
        /// </summary>
        [DataObjectField(true)] 
        public long Id
        {
            get { return Convert.ToInt64(base["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)] 
        public long PersonId
        {
            get { return Convert.ToInt64(base["PERSON_ID"]); }
            set { this["PERSON_ID"] = value; }
        }

        [DataObjectField(false)] 
        public long OfficeId
        {
            get { return Convert.ToInt64(base["OFFICE_ID"]); }
            set { this["OFFICE_ID"] = value; }
        }

        /// <summary>
        /// EMPLOYEE_TYPE is read as a 16-bit value; a stored number outside the short range makes
        /// Convert.ToInt16 throw OverflowException.
        /// </summary>
        public short EmployeeType
        {
            get { return Convert.ToInt16(base["employee_type"]); }
            set { this["employee_type"] = value; }
        }

        /// <summary>
        /// Stored as an integer flag. Only 1 reads as true, while 0, any other number or a missing
        /// value reads as false, because GetOrDefault supplies 0 when the column has no value. The
        /// setter writes the bool itself and leaves its stored form to the base indexer.
        /// </summary>
        public bool HasTimelineTeacherRole
        {
            get
            { bool result = (DataObjectUtils.GetOrDefault<int>(this, "HAS_TIMELINE_TEACHER_ROLE", (int)0) == 1); return result; }
            set { this["HAS_TIMELINE_TEACHER_ROLE"] = value; }
        }

        [DataObjectField(false)] 
        public decimal Commission
        {
            // The value is returned as a decimal with its fractional part, so a stored 12.5 reads
            // as 12.5. NULL reads as 0.
            get { return (base["COMMISSION"] == DBNull.Value) ? 0 : Convert.ToDecimal(base["COMMISSION"]); }
            set { this["COMMISSION"] = value; }
        }

        #region Implementation of abstract members
        /// <summary>
        /// Returns a blank Employee tied to the EMPLOYEE table, giving the base class a way to
        /// create instances of this type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Employee();
        }

        /// <summary>
        /// The read-only list and the primary key list both hold only ID.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new[] { "ID" }; }
        }
        protected override string[] PrimaryKeyFields
        {
            get { return new[] { "ID" }; }
        }
        #endregion

        /// <summary>
        /// Este método deve ser utilizado somente para listagem de registros
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind, int status = -1)
        {
			
            // Returns one page of the employee grid, ordered by person name. SQLFormat.Limit and
            // OffSet are emitted right after SELECT, before the column list, so their text must
            // fit that position. SuperLike matches the search text against person name, office
            // description and person code. The status filter is added only when status is 0 or
            // more, so the default -1 lists every status; for example, status 2 appends " AND
            // E.STATUS = ? " and makes 2 the only parameter.
            List<object> actCol = new List<object>();
            StringBuilder sql = new StringBuilder();
            string[] actSearchColumns = new[] { "PER.NAME", "o.DESCRIPTION", "per.code" };

            sql.Append("SELECT  ");
            sql.Append(SQLFormat.Limit(length));
            sql.Append(SQLFormat.OffSet(offset));
            // The column list matches SelectRow and the joins match GetPagesCount, so a refreshed
            // row fits the same grid and the page count covers the same rows.
            sql.Append(" e.person_id,e.id, per.name,o.description,per.code,e.status,e.office_id ");
            sql.Append(" FROM ");
            // Inner joins drop any employee without a matching OFFICE or PERSON row.
            sql.Append(" EMPLOYEE E INNER JOIN OFFICE O ON (O.ID=E.OFFICE_ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID) ");
            sql.Append(" WHERE ").Append(SQLFormat.SuperLike(actSearchColumns, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            if (status >= 0)
            {
                sql.Append(" AND E.STATUS = ? ");
                actCol.Add(status);
            }
            sql.Append(" ORDER BY PER.NAME ASC");
            return DataObjectRow.DataSource(sql.ToString(), actCol.ToArray());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectTeacherToGridView(string strFind, int status = -1)
        {
            // Lists only employees with office id 1, matched on person name and ordered by it.
            // Unlike SelectToGridView it has no paging, and its column order puts status before
            // code.
            var sql = new StringBuilder();
            List<object> actCol = new List<object>();
            string[] actSearchColumns = new[] { "PER.NAME" };
            sql.Append("SELECT e.person_id,e.id, per.name,o.description,e.status,per.code ");
            sql.Append("FROM ");
            // The office id 1 condition sits inside the join ON clause, so employees of other
            // offices never join.
            sql.Append("EMPLOYEE e INNER JOIN OFFICE O ON (E.OFFICE_ID=O.ID AND O.ID=1) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID) ");
            sql.Append("WHERE ").Append(SQLFormat.SuperLike(actSearchColumns, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            if (status >= 0)
            {
                sql.Append(" and status = ? ");
                actCol.Add(status);
            }
            sql.Append(" ORDER BY PER.NAME");
            return DataObjectRow.DataSource(sql.ToString(), actCol.ToArray());
        }

        /// <summary>
        /// Re-reads one grid row using the ID column of the given row and returns the same columns
        /// as SelectToGridView. If no employee matches, Rows[0] throws IndexOutOfRangeException, so
        /// the id must exist.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // string.Format gets no arguments here, so it only returns the joined text; the id
            // test sits in the PERSON join condition rather than in a WHERE clause.
            string sql = string.Format("SELECT e.person_id,e.id, per.name,o.description,per.code,e.status,e.office_id "
            + "FROM EMPLOYEE E INNER JOIN OFFICE O ON (O.ID=E.OFFICE_ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID and e.id=?)");
            DataSet objDataSet = DataObjectRow.DataSource(sql, objOldDataRow["ID"]);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Same columns as the DataRow overload, keyed by the id directly; an unknown id also makes
        /// Rows[0] throw.
        /// </summary>
        public static DataRow SelectRow(long employeeId)
        {
            var sql = new StringBuilder();
            sql.Append("select ");
            sql.Append(" e.person_id,e.id, per.name,o.description,per.code,e.status,e.office_id ");
            sql.Append(" FROM ");
            sql.Append(" EMPLOYEE E INNER JOIN OFFICE O ON (O.ID=E.OFFICE_ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID) ");
            sql.Append("  WHERE e.ID=?");
            var objDataSet = DataObjectRow.DataSource(sql.ToString(), employeeId);
            return objDataSet.Tables[0].Rows[0];

        }

        /// <summary>
        /// Counts every EMPLOYEE row; a new instance is created only to call InternalExecuteScalar
        /// on it.
        /// </summary>
        public static int GetCount()
        {
            object objValue = new Employee().InternalExecuteScalar("SELECT COUNT(ID) FROM EMPLOYEE");
            return Convert.ToInt32(objValue);
        }

        /// <summary>
        /// Counts TEACHER rows whose strField matches strFindExpression through SuperLike and
        /// converts the scalar with Convert.ToInt32.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT COUNT(ID) FROM TEACHER WHERE ");
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            object objValue = new Employee().InternalExecuteScalar(sql.ToString());
            return Convert.ToInt32(objValue);
        }
        
        /// <summary>
        /// Returns up to limit EMPLOYEE rows after skipping offset. There is no ORDER BY, so which
        /// rows form a page is up to the database. SelectInternal fills the list passed in, and the
        /// result is cast back with as, which gives null if the returned object is not a
        /// List&lt;Employee&gt;.
        /// </summary>
        public static List<Employee> SelectLimited(int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append(SQLFormat.Limit(limit));
            sql.Append(SQLFormat.OffSet(offset));
            sql.Append("* FROM EMPLOYEE");
            return new Employee().SelectInternal(new List<Employee>(), sql.ToString()) as List<Employee>;
        }

        /// <summary>
        /// Same paging as SelectLimited, plus a SuperLike filter on one column.
        /// </summary>
        public static List<Employee> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append(" ").Append(SQLFormat.Limit(limit));
            sql.Append(SQLFormat.OffSet(offset));
            sql.Append("* FROM EMPLOYEE WHERE ");
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new Employee().SelectInternal(new List<Employee>(), sql.ToString()) as List<Employee>;
        }

        /// <summary>
        /// Lists every employee that has a PERSON row, ordered by person name; the inner join
        /// leaves out employees whose person is missing.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Employee> SelectAll()
        {
            return new Employee().SelectInternal(new List<Employee>(), "SELECT EMP.* FROM EMPLOYEE EMP INNER JOIN PERSON PER ON (EMP.PERSON_ID=PER.ID) ORDER BY PER.NAME;  ") as List<Employee>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Employee> SelectAll(long id)
        {
            // The id is formatted with the invariant culture, so no culture-specific digits reach
            // the SQL text.
            return new Employee().SelectInternal(new List<Employee>(), "SELECT * FROM EMPLOYEE WHERE ID=" + id.ToString(CultureInfo.InvariantCulture)) as List<Employee>;
        }

        /// <summary>
        /// The Insert, Update and Delete wrappers carry DataObjectMethod attributes so data-binding
        /// tools can list them. Each forwards to the instance method, and Insert and Update cast
        /// the result back with as.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Employee Insert(Employee e)
        {
            return e.Insert() as Employee;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Employee Update(Employee e)
        {
            return e.Update() as Employee;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Employee e)
        {
            e.Delete();
        }

        /// <summary>
        /// Loads one combined row with every PERSON column followed by every EMPLOYEE column for
        /// the given employee id; the id test sits in the join condition.
        /// </summary>
        public static DataObjectRow Select(long lngEmployeeId)
        {
            StringBuilder strSQLCommand = new StringBuilder();
            strSQLCommand.Append(" SELECT ");
            strSQLCommand.Append(" per.*, e.*");
            strSQLCommand.Append(" FROM");
            strSQLCommand.Append(" EMPLOYEE e INNER JOIN PERSON per ON (per.ID=e.PERSON_ID and e.ID=?)");

            DataObjectRow oRow = DataObjectRow.SelectSingle(strSQLCommand.ToString(), lngEmployeeId);
            return oRow;
        }

        /// <summary>
        /// Finds the employee for a person id, inside the given transaction when one is passed. A
        /// new Employee is returned in every case, and its fields come from SelectInternal when a
        /// row matches. HasAccess uses a non-zero Id on such an instance as the sign that a row was
        /// found.
        /// </summary>
        public static Employee GetByPersonId(long lngPersonId, IDbTransaction transaction=null)
        {
            Employee employee = new Employee();
            employee.Transaction = transaction;
            StringBuilder strSQLCommand = new StringBuilder();
            strSQLCommand.Append("SELECT e.* FROM EMPLOYEE e ");
            strSQLCommand.Append("INNER JOIN PERSON per ");
            strSQLCommand.Append("ON (e.PERSON_ID = per.ID and per.ID=?)");
          
            employee.SelectInternal(strSQLCommand.ToString(), lngPersonId);
            return employee;
        }

        /// <summary>
        /// PS. não sei se esta implementação esta tao boa, mas já que esta em código, já implementei
        /// </summary>
        /// <returns></returns>
        public static List<Employee> SelectAllTeachers()
        {
            // Lists employees whose office id is 1, with no ordering and no join to PERSON.
            return new Employee().SelectInternal(new List<Employee>(), "SELECT EMP.* FROM EMPLOYEE EMP INNER JOIN OFFICE O ON (EMP.OFFICE_ID=O.ID AND O.ID=1)") as List<Employee>;
        }

        public static DataSet DataSetTeachers()
        {
            // Same office id 1 filter as SelectAllTeachers, but returned as a DataSet with the
            // person NAME added and ordered by it.
            string sql = @"SELECT EMP.*,P.NAME 
                              FROM EMPLOYEE EMP INNER JOIN OFFICE O ON (EMP.OFFICE_ID=O.ID AND O.ID=1)
                                                INNER JOIN PERSON P ON (P.ID = EMP.PERSON_ID) 
                              ORDER BY P.NAME";
            DataSet result = DataObjectRow.DataSource(sql);
            return result;
        }

        private static readonly object SyncObject = new object();
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
        /// <summary>
        /// Counts the rows SelectToGridView would list for the same find text and status, using the
        /// same joins, SuperLike call and status filter. The two methods' filters must stay in
        /// step, or the pager and the grid disagree. A null or missing scalar becomes 0 through
        /// DataConvert, and the count and rowsPerPage are then passed to
        /// DataObjectUtils.CalculatePagesCount.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, int status = -1)
        {
            List<object> actCol = new List<object>();
            StringBuilder sql = new StringBuilder();
            string[] actSearchColumns = new[] { "PER.NAME", "o.DESCRIPTION", "per.code" };

            sql.Append("SELECT count(e.id) ");
            sql.Append(" FROM ");
            sql.Append(" EMPLOYEE E INNER JOIN OFFICE O ON (O.ID=E.OFFICE_ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID) ");
            sql.Append(" WHERE ").Append(SQLFormat.SuperLike(actSearchColumns, find, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            if (status >= 0)
            {
                sql.Append(" AND E.STATUS = ? ");
                actCol.Add(status);
            }
            string cacheKey = sql.ToString();
            int itemsCount = DataConvert.ToInt32(DataObjectRow.ExecuteScalar(cacheKey, actCol.ToArray()), 0);
            int pageCount = (int)DataObjectUtils.CalculatePagesCount(itemsCount, rowsPerPage);
            return pageCount;
        }

        /// <summary>
        /// Looks up the use case by exact description across the employee's access profiles; the
        /// left join fills Denied_Id when that profile lists the use case as denied. Only the first
        /// returned row is checked, and access is granted when a row exists and its Denied_Id is
        /// null or 0. For example, rows (5, null) then (5, 9) give true, (5, 9) first gives false,
        /// and no rows give false.
        /// </summary>
        public static bool HasPermission(long employeeId, string methodInfo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UC.id, repuc.id as Denied_Id from use_case uc ");
            strSql.Append("inner join REL_ACCESS_PROFILE_USE_CASE rapuc  on uc.id = rapuc.USE_CASE_ID ");
            strSql.Append("inner join  REL_EMPLOYEE_ACCESS_PROFILE reap on reap.ACCESS_PROFILE_ID = RAPUC.ACCESS_PROFILE_ID ");
            strSql.Append("left join   REL_DENIED_PROFILE_USE_CASE  repuc  on (uc.id = repuc.USE_CASE_ID and reap.ACCESS_PROFILE_ID = repuc.ACCESS_PROFILE_ID) ");
            strSql.Append(" where uc.description = ? and reap.EMPLOYEE_ID = ?");
            DataSet dataSet = DataObjectRow.DataSource(strSql.ToString(), methodInfo, employeeId);
            if ((dataSet.Tables[0].Rows.Count > 0) && (DataConvert.ToInt64(dataSet.Tables[0].Rows[0]["Denied_Id"], (long)0) == 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like HasPermission but matches the description through SQLFormat.Like and checks
        /// every returned row, granting access if any row has no denial. For example, rows with
        /// Denied_Id 9 and null give true, while all rows denied or no rows give false.
        /// </summary>
        public static bool HasParentPermission(long employeeId, string methodInfo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UC.id, repuc.id as Denied_Id from use_case uc ");
            strSql.Append("inner join REL_ACCESS_PROFILE_USE_CASE rapuc  on uc.id = rapuc.USE_CASE_ID ");
            strSql.Append("inner join  REL_EMPLOYEE_ACCESS_PROFILE reap on reap.ACCESS_PROFILE_ID = RAPUC.ACCESS_PROFILE_ID ");
            strSql.Append("left join   REL_DENIED_PROFILE_USE_CASE  repuc  on (uc.id = repuc.USE_CASE_ID and reap.ACCESS_PROFILE_ID = repuc.ACCESS_PROFILE_ID) ");
            strSql.Append(" where " + SQLFormat.Like("UC.DESCRIPTION", methodInfo, false, true));
            strSql.Append(string.Format(" and reap.EMPLOYEE_ID ='{0}'", employeeId));
            DataSet dataSet = DataObjectRow.DataSource(strSql.ToString());
            if ((dataSet.Tables[0].Rows.Count > 0))
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    if (DataConvert.ToInt64(row["Denied_Id"], (long)0) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Checks whether this employee, identified by its own Id, reaches the named section
        /// through any of its access profiles. A separate Employee is loaded from the join, so this
        /// object's fields stay untouched; a non-zero Id on it means a matching row was found.
        /// </summary>
        public bool HasAccess(string sectionName)
        {
            Employee employee = new Employee();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT E.* FROM EMPLOYEE E ");
            strSql.Append(string.Format("INNER JOIN REL_EMPLOYEE_ACCESS_PROFILE REA ON (E.ID=REA.EMPLOYEE_ID AND E.ID={0}) ", Id));
            strSql.Append("INNER JOIN REL_AP_SECTION_ACCESS RAS ON (REA.ACCESS_PROFILE_ID=RAS.ACCESS_PROFILE_ID) ");
            strSql.Append("INNER JOIN SECTION_ACCESS SA ON (RAS.SECTION_ACCESS_ID=SA.ID AND SA.SECTION_NAME=?)");
            employee.SelectInternal(strSql.ToString(), sectionName);

            return (employee.Id != 0);
        }

        /// <summary>
        /// Returns the distinct employees with status not 0 who teach classes whose PUPIL_CLASS
        /// status equals Constants.Status.Enable, limited to one activity when activityId is above
        /// 0. When includeBodybuilderTeachers is set and either no activity is given or it is the
        /// registry's BodyBuilderMainActivityId, a UNION adds employees linked through
        /// pupil.teacher_emp_id with pupil status up to 10. An outer select distinct wraps both
        /// branches into one list.
        /// </summary>
        public static List<Employee> GetFromActivityId(long activityId, bool includeBodybuilderTeachers = false)
        {
            List<object> parameters = new List<object>();
            string strSql = "select distinct e.* from ( ";
            strSql += " SELECT DISTINCT E.* FROM \r\n                                    EMPLOYEE E INNER JOIN PUPIL_CLASS PC ON (e.status<>0 and PC.TEACHER_ID=E.ID AND PC.STATUS=? ";
            // Parameters are positional: Enable first, then activityId if it was added. The UNION
            // branch adds none, so this order holds.
            parameters.Add(Constants.Status.Enable);
            if (activityId > 0)
            {
                strSql += " and pc.activity_id = ?";
                parameters.Add(activityId);
            }
            // Closes the parenthesis opened in the PUPIL_CLASS join condition.
            strSql += " ) ";
            if (includeBodybuilderTeachers)
            {
                // For example, activityId 0 includes the pupil branch and an activityId equal to
                // BodyBuilderMainActivityId includes it; any other positive id leaves it out even
                // when the flag is true.
                if (activityId <= 0 || activityId == SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId)
                {
                    strSql += " UNION SELECT DISTINCT E.* FROM \r\n                                    EMPLOYEE E INNER JOIN pupil P ON (e.status<>0 and P.teacher_EMP_ID=E.ID AND P.STATUS<=10 ) ";
                }
            }
            // Closes the derived table opened at the start; the alias e is what the outer e.*
            // refers to.
            strSql += ") as e ";
            return new Employee().SelectInternal(new List<Employee>(), strSql, parameters.ToArray()) as List<Employee>;
        }

        public static DataObjectRow SelectEmployeeToControl(long lngEmployeeId)
        {
            // Loads, in one row, the person fields, employee settings and USER_PASSPORT login data
            // for one employee. The left join keeps employees that have no passport row.
            DataObjectRow row = DataObjectRow.SelectSingle(@"SELECT EMP.SCHEDULE_CONFIG_ID, 
                                    P.NAME AS NAME, 
                                    EMP.STATUS, 
                                    P.BIRTH_DATE AS BIRTH_DATE, 
                                    P.GENDER AS GENDER, 
                                    P.RG AS RG, 
                                    P.CPF AS CPF,
                                    P.ID AS PERSON_ID,
                                    P.ACCESS_CONTROL_MODE,
                                    P.MARITAL_STATUS AS MARITAL_STATUS, 
                                    EMP.OFFICE_ID AS OFFICE_ID,
                                    P.ADDRESS AS ADDRESS, 
                                    P.CITY AS CITY, 
                                    P.STATE AS STATE,
                                    P.FINGER_PRINTS_COUNT,
                                    P.CEP AS CEP, 
                                    P.MAIL AS MAIL, 
                                    P.PHONE AS PHONE, 
                                    P.CELLPHONE AS CELLPHONE, 
                                    P.INITIAL_DATE AS INITIAL_DATE,
                                    EMP.EMPLOYEE_TYPE,
                                    EMP.HAS_TIMELINE_TEACHER_ROLE,
                                    UP.PWD AS PASSWORD,
                                    UP.ENCRYPTED, 
                                    EMP.COMMISSION AS COMMISSION,
                                    EMP.COMMISSION_TYPE,
                                    P.CODE, P.PASS_CARD, 
                                    UP.ACCESS_MODE
                                    FROM EMPLOYEE EMP
                                    INNER JOIN PERSON P ON (EMP.PERSON_ID = P.ID AND EMP.ID = ?)
                                    LEFT JOIN USER_PASSPORT UP ON (UP.PERSON_ID = P.ID) ", lngEmployeeId);

            // The password is decrypted in place only when a person id above 0 was read and
            // ENCRYPTED is true; a null flag counts as false. The caller thus gets decrypted text
            // for encrypted rows and the stored text otherwise.
            if (DataConvert.ToInt64(row["person_id"], 0) > 0 && DataConvert.ToBoolean(row["encrypted"], false))
            {
                row["password"] = RijnDaelEncryption.Decrypt(DataConvert.ToString(row["password"], ""), AllThingsManager.CriptoKey);
            }

            return row;
        }

        public static List<DataObjectRow> SelectAllWithCashier()
        {
            // Lists each employee that has at least one ACTIVE_CASHIER row, once, with its id and
            // name; GROUP BY folds several cashier rows into one line.
            string sql = @"SELECT E.ID,P.NAME 
                              FROM EMPLOYEE E   INNER JOIN PERSON P ON (E.PERSON_ID=P.ID)
                                                INNER JOIN ACTIVE_CASHIER AC ON (AC.EMPLOYEE_ID=E.ID) 
                              GROUP BY E.ID,P.NAME  ";
            return DataObjectRow.Select(sql);
        }

        /// <summary>
        /// A NULL COMMISSION_TYPE reads as 0, so unset rows look like type 0.
        /// </summary>
        public int CommissionType
        {
            get
            {
                if (base["COMMISSION_TYPE"] != DBNull.Value)
                {
                    return Convert.ToInt32(base["COMMISSION_TYPE"]);
                }
                else
                {
                    return 0;
                }
            }
            set { this["COMMISSION_TYPE"] = value; }
        }

        public static DataSet GetCommissionReport(DateTime initialDate, DateTime finalDate, long employeeId, long pupilId)
        {
            List<object> actCol = new List<object>();

            // Builds the per-pupil commission detail for the period from GET_EMPLOYEE_COMMISSIONS,
            // summing PARTICIPATION_LENGTH over rows that share all the other columns. Start and
            // end dates are clamped to the requested period. With 1 to 31 March, a row starting 15
            // February shows 1 March and one ending 30 April shows 31 March.
            string sql = @"SELECT sum(GEC.PARTICIPATION_LENGTH) as  PARTICIPATION_LENGTH,
                                GEC.PUPIL_NAME ,
                                GEC.FREQUENCY ,
                                GEC.FREQUENCY_TYPE ,
                                GEC.COST ,
                                GEC.ACTIVITY_NAME ,
                                GEC.COMMISSION ,
                                iif(GEC.START_DATE<?,?,GEC.START_DATE) as start_date ,
                                iif(GEC.END_DATE>?,?,GEC.END_DATE) as END_DATE ,
                                GEC.EMPLOYEE_ID ,
                                GEC.PUPIL_ID,
                                GEC.DAYS_ACTIVE ,
                                p.name as employee_name,
                                pup_person.CODE as PERSON_CODE  
                        FROM GET_EMPLOYEE_COMMISSIONS(?,?) gec INNER JOIN EMPLOYEE e
                                 on (e.id = gec.employee_id)
                                 inner join person p on (p.ID=e.person_id)
                                    inner join pupil pup on (pup.id=gec.pupil_id)
                                     inner join person pup_person on (pup.person_id=pup_person.id)";
            // Positional parameters follow the ? marks in order: two for the start clamp, two for
            // the end clamp, then the two function arguments.
            actCol.Add(initialDate);
            actCol.Add(initialDate);
            actCol.Add(finalDate);
            actCol.Add(finalDate);
            actCol.Add(initialDate);
            actCol.Add(finalDate);

            // Each filter is optional, and an id of 0 or less skips it. The pupil filter uses AND
            // only when the employee filter already opened the WHERE. For example, employeeId 0
            // and pupilId 7 append " WHERE pup.ID=?" with 7 as the seventh parameter.
            if (employeeId > 0)
            {
                sql += @"  WHERE GEC.EMPLOYEE_ID=?";
                actCol.Add(employeeId);
            }

            if (pupilId > 0)
            {
                sql += employeeId > 0 ? @"  AND pup.ID=?" : @"  WHERE pup.ID=?";
                actCol.Add(pupilId);
            }
            sql += @" GROUP BY 
                                GEC.PUPIL_NAME ,
                                GEC.FREQUENCY ,
                                GEC.FREQUENCY_TYPE ,
                                GEC.COST ,
                                GEC.ACTIVITY_NAME ,
                                GEC.COMMISSION ,
                                START_DATE,
                                END_DATE,
                                GEC.EMPLOYEE_ID ,
                                GEC.PUPIL_ID,
                                GEC.DAYS_ACTIVE ,
                                p.name,
                                pup_person.CODE  ";
            actCol.Add(initialDate);
            actCol.Add(initialDate);
            actCol.Add(finalDate);
            actCol.Add(finalDate);
            // Sorted by employee name, then pupil name, code and start date, so each employee's
            // lines come together.
            sql += " order by p.name,pupil_name,pup_person.CODE ,start_date ";
            return DataObjectRow.DataSource(sql, actCol.ToArray());
        }

        public static DataSet GetPupilsPerTeacherReport()
        {
            StringBuilder sql = new StringBuilder();
            // Counts, per teacher name, the pupils whose status is not 0 and whose TEACHER_EMP_ID
            // points to an employee of office id 1. Grouping is by name only, so two such
            // employees with the same name share one total.
            sql.Append("SELECT TEACHER_PERSON.NAME AS TEACHER_NAME, COUNT(P.ID) AS TOTAL_PUPILS ");
            sql.Append("FROM PERSON TEACHER_PERSON ");
            sql.Append("INNER JOIN EMPLOYEE EMP ON (TEACHER_PERSON.ID=EMP.PERSON_ID AND EMP.OFFICE_ID=1) ");
            sql.Append("INNER JOIN PUPIL P ON (EMP.ID=P.TEACHER_EMP_ID)  ");
            sql.Append("INNER JOIN PERSON PUPIL_PERSON ON (P.PERSON_ID=PUPIL_PERSON.ID AND P.STATUS<>0) ");
            sql.Append("GROUP BY TEACHER_NAME ");
            return DataObjectRow.DataSource(sql.ToString());
        }

        public static DataSet GetTotalsCommissionReport(DateTime initialDate, DateTime finalDate)
        {
            // Sums each employee's commission total and billing over the period, and each row is
            // cast to decimal(12,2) before summing, so rounding happens per row. For example, over
            // a 31-day period, cost 100, length 1, days active 31, commission 10 and frequency 1
            // give a total of 100*1*31*10/1/100/31 = 10.00 and billing of 100.00.
            string sql = @"SELECT gec.employee_id,p.id,p.name as employee_name ,
                                 sum(cast((cost*gec.PARTICIPATION_LENGTH*gec.DAYS_ACTIVE*gec.commission/gec.FREQUENCY/100/{0}) as decimal(12,2))) as total,
                                 sum(cast((cost*gec.PARTICIPATION_LENGTH*gec.DAYS_ACTIVE/gec.FREQUENCY/{0}) as decimal(12,2))) as billing
                                 FROM GET_EMPLOYEE_COMMISSIONS(?,?) gec INNER JOIN EMPLOYEE e
                                 on (e.id = gec.employee_id)
                                 inner join person p on (p.ID=e.person_id)";

            // The day count is formatted straight into the SQL as a divisor and includes both
            // ends, so 1 March to 31 March gives 30 days + 1 = 31. The time of day counts, so 1
            // March 00:00 to 1 March 12:00 gives 1.5, and its text uses the invariant culture.
            sql = string.Format(CultureInfo.InvariantCulture, sql, (finalDate - initialDate).TotalDays + 1);
            // Grouping by employee id and person keeps one line per employee; the two dates fill
            // the function arguments.
            sql += @"  group by p.name,p.id,gec.employee_id
                          order by p.name ";
            return DataObjectRow.DataSource(sql, initialDate, finalDate);
        }

        public static DataSet SelectEmployeesWithCommissions(DateTime dateTime1, DateTime dateTime2)
        {
            // Lists each employee that GET_EMPLOYEE_COMMISSIONS returns for the period, once, with
            // id and name.
            string sql = @"SELECT e.id,p.name
                                 FROM GET_EMPLOYEE_COMMISSIONS(?,?) gec INNER JOIN EMPLOYEE e
                                 on (e.id = gec.employee_id)
                                 inner join person p on (p.ID=e.person_id)
                                 group by p.name,e.id";
            return DataObjectRow.DataSource(sql, dateTime1, dateTime2);
        }

        public static DataSet SelectWithPupilsLatePayment(int pupilStatus, DateTime dealDate)
        {
            List<object> actCol = new List<object>();
            // Lists, once each, the teachers of classes tied to pupil schemes whose PAY is before
            // dealDate. Those schemes must be below status 11, or be at 11 or above, paid before
            // their cancel date, with that cancel date later than now. A pupilStatus above -1 is
            // written into the join as AND P.STATUS=n: for example, 3 gives "AND P.STATUS=3",
            // while -1 adds nothing.
            string sql = string.Format(@"SELECT e.id,per.name
                                 FROM pupil p 
                                    INNER join rel_pupil_scheme rps ON (RPS.PUPIL_ID=P.ID {0})
                                    INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                                    INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                    INNER JOIN REL_PUPIL_CLASS  RPC ON (RPC.SCHEME_ITEM_ID=SI.ID)
                                    INNER JOIN PUPIL_CLASS PC ON (PC.ID=RPC.PUPIL_CLASS_ID)
                                    inner join employee e on (e.id =  pc.teacher_id)
                                    inner join person per on (per.ID=e.person_id)
                                 WHERE ( ( RPS.STATUS < ? ) OR (RPS.STATUS >= ? AND RPS.PAY < RPS.CANCEL_DATE  
                                     AND ( RPS.CANCEL_DATE  > ?)  ) )  and  RPS.PAY < ? 
                                 group by per.name,e.id", pupilStatus > -1 ? ("AND P.STATUS=" + pupilStatus) : string.Empty);
            // The order matches the ? marks: the two 11s for the status tests, the current time
            // for the cancel date test, then dealDate for PAY.
            actCol.Add(11);
            actCol.Add(11);
            actCol.Add(DateTime.Now);
            actCol.Add(dealDate);
            return DataObjectRow.DataSource(sql, actCol.ToArray());
        }

        public static DataSet SelectWithPupilSchemePayment(DateTime startDate, DateTime endDate)
        {
            List<object> actCol = new List<object>();
            // Uses the same join chain as SelectWithPupilsLatePayment with no pupil status filter,
            // keeping schemes whose PAY falls in the range with both ends included. string.Format
            // has no arguments here, so the text passes through unchanged.
            string sql = string.Format(@"SELECT e.id,per.name
                                 FROM pupil p 
                                    INNER join rel_pupil_scheme rps ON (RPS.PUPIL_ID=P.ID )
                                    INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                                    INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                    INNER JOIN REL_PUPIL_CLASS  RPC ON (RPC.SCHEME_ITEM_ID=SI.ID)
                                    INNER JOIN PUPIL_CLASS PC ON (PC.ID=RPC.PUPIL_CLASS_ID)
                                    inner join employee e on (e.id =  pc.teacher_id)
                                    inner join person per on (per.ID=e.person_id)
                                 WHERe  RPS.PAY >= ? and RPS.PAY <= ? 
                                 group by per.name,e.id");
            
            actCol.Add(startDate);
            actCol.Add(endDate);
            return DataObjectRow.DataSource(sql, actCol.ToArray());
        }

        internal static DataSet SelectDuplicates()
        {
            // Reports each name and birth date pair shared by more than one employee, with how
            // many share it. It returns no ids, so SelectByName is needed to fetch the records.
            string sql = @"SELECT  COUNT(P.ID), PER.NAME,per.birth_date
                               FROM EMPLOYEE P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID)
                               GROUP BY PER.NAME ,per.birth_date
                               HAVING COUNT(P.ID)>1";
            return DataObjectRow.DataSource(sql);
        }

        //esta função retorna os employees que tem o mesmo nome e a mesma data de aniversario.
        public static List<Employee> SelectByName(string name, DateTime? birthDate = null)
        {
            List<object> actCol = new List<object>();
            // Matches employees on person name through SQLFormat.Like and, when birthDate is
            // given, on exact birth date passed as a parameter; without a birth date the name
            // match alone decides.
            var sql = @"SELECT P.* FROM employee P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID) 
                             where   " + SQLFormat.Like("per.name", name, false, false);

            if (birthDate != null)
            {
                sql += @"  and per.birth_date=? ";
                actCol.Add(birthDate);
            }
            return new Employee().SelectInternal(new List<Employee>(), sql, actCol.ToArray()) as List<Employee>;
        }

        public static void Union(long employeeId1, long employeeId2, IDbTransaction transaction)
        {
            // Merges employeeId2 into employeeId1. Every listed reference column is repointed from
            // the second id to the first, and then the second EMPLOYEE row is deleted. The delete
            // comes last, so no listed row still points at it. All statements use the caller's
            // transaction, leaving commit or rollback of the whole merge to the caller. Each call
            // passes the kept id first for SET and the removed id second for WHERE.
            DataObjectRow.ExecuteNonQuery("UPDATE ACTIVE_CASHIER SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
                transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE EMPLOYEE_COMMISSION SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
                transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE ENROLLED_HISTORY SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
                transaction, employeeId1, employeeId2);
            // ENROLLED_HISTORY has two employee columns, and both are repointed.
            DataObjectRow.ExecuteNonQuery("UPDATE ENROLLED_HISTORY SET TEACHER_EMPLOYEE_ID=? WHERE TEACHER_EMPLOYEE_ID=?",
                transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE MULTIPLE_CASHIER SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
                transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE NOTIFICATIONS SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
                transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL_CLASS SET TEACHER_ID=? WHERE TEACHER_ID=?",
                transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE RECEIPT SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
                transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_EMPLOYEE_ACCESS_PROFILE SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
                transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON_CONTACT SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
               transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE SCHEDULE_EVENT SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
                          transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE product_history SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
             transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE pupil SET teacher_emp_id=? WHERE teacher_emp_id=?",
             transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("UPDATE FICHE SET EMPLOYEE_ID=? WHERE EMPLOYEE_ID=?",
            transaction, employeeId1, employeeId2);
            DataObjectRow.ExecuteNonQuery("DELETE FROM EMPLOYEE WHERE ID = ?", transaction, employeeId2);
        }

        public static List<Employee> SelectListByPerson(long personId, IDbTransaction transaction)
        {
            // Returns every EMPLOYEE row for the person, read within the given transaction; unlike
            // GetByPersonId it returns all matches as a list.
            var result = DataObject.SelectInternalList<Employee>(transaction, "select * from employee where person_id=?", personId);
            return result;
        }

        public static Employee GetByCode(long lngCode)
        {
            // Finds the employee whose person CODE equals lngCode. As with GetByPersonId, a new
            // instance comes back whether or not a row matched.
            Employee objEmployee = new Employee();
            StringBuilder strSQLCommand = new StringBuilder();
            strSQLCommand.Append("SELECT e.* FROM EMPLOYEE E INNER JOIN PERSON P ON (P.ID=E.PERSON_ID)");
            strSQLCommand.Append(" WHERE P.CODE=" + lngCode);
            objEmployee.SelectInternal(strSQLCommand.ToString());
            return objEmployee;
        }

        public int Status
        {
            // Read through DataConvert with a default of 0, so a NULL status reads as 0.
            get { return DataConvert.ToInt32(this["status"], 0); }
            set { this["status"] = value; }
        }

        public long ScheduleConfigId
        {
            // Uses the same fallback, so a NULL schedule config id reads as 0.
            get { return DataConvert.ToInt64(this["schedule_config_id"], 0); }
            set { this["schedule_config_id"] = value; }
        }
    }
}

/*
 * Maps one PUPIL_CLASS row onto the DataObject base, whose column indexer backs every typed
 * property. It also adds static queries that read class lists, counts and single rows, and two
 * statements that rewrite OCCUPANCY. Getters turn a DBNull column into a fixed default for each
 * property (0, -1, an empty string or DateTime.MinValue), and setters hand the value to the same
 * column. Each query builds its SQL text in order: some values go in as literal numbers, others as
 * "?" placeholders whose values go into an argument list in the same left-to-right order. The text
 * then runs through DataObjectRow, or through SelectInternal or InternalExecuteScalar on a blank
 * PupilClass. Many list queries take a status that defaults to 1 and drop the status condition
 * when it is negative, and the availability queries return only classes the pupil is not yet
 * linked to through REL_PUPIL_CLASS.
 */
namespace Caldazo.Academy.Lib.DataObjects {
    using Caldazo.Academy.Lib.Util;
    using Bridevan.Biblioteca.DatabaseLib.DataObject;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// The DataObject attribute and the DataObjectMethod attributes on the static methods are the
    /// System.ComponentModel markers that design-time data binding reads to offer this type and its
    /// select, insert, update and delete methods.
    /// </summary>
    [DataObject]
    public class PupilClass : DataObject {

        // ReSharper disable InconsistentNaming
        private static readonly object SyncObject = new object();
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
        // ReSharper restore InconsistentNaming

        public PupilClass()
            : base("PUPIL_CLASS", null) {
        }

        /// <summary>
        /// Loads the class with the given ID into this new instance, with Transaction set to the
        /// given value first, which is null when none is passed.
        /// </summary>
        public PupilClass(long lngId, IDbTransaction transaction = null)
            : this() {

            // Set before SelectInternal so that the read below sees it; the value is kept as
            // passed, null included.
            Transaction = transaction;

            string sql;
            // The long is formatted straight into the text, so the ID appears as a plain integer
            // literal and no parameter list is needed.
            sql = string.Format("SELECT * FROM PUPIL_CLASS WHERE ID={0}", lngId);

            // The return value is not kept; the call is made for its effect, through the base
            // class, on this instance.
            SelectInternal(sql);
        }

        /// <summary>
        /// DataObjectField(true) flags Id as the key field for data binding, matching the "ID"
        /// named by PrimaryKeyFields and ReadOnlyFields below.
        /// </summary>
        [DataObjectField(true)]
        public long Id {
            // DataConvert.ToInt64 gets 0 as its fallback value; the other getters that call
            // DataConvert pass a fallback in the same way.
            get { return DataConvert.ToInt64(this["ID"], 0); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long TeacherId {
            // Holds an EMPLOYEE.ID: the joined queries below match EMP.ID = PC.TEACHER_ID and take
            // the teacher's name from PERSON through EMP.PERSON_ID.
            get { return DataConvert.ToInt64(this["TEACHER_ID"], 0); }
            set { this["TEACHER_ID"] = value; }
        }

        [DataObjectField(false)]
        public long ActivityId {
            // Holds an ACTIVITY.ID, joined by the listing queries for the activity name and
            // compared with PRODUCT.ACTIVITY_ID when scheme items limit the available classes.
            get { return DataConvert.ToInt64(this["ACTIVITY_ID"], 0); }
            set { this["ACTIVITY_ID"] = value; }
        }

        [DataObjectField(false)]
        public long RoomId {
            // Holds a ROOM.ID; the joined queries read ROOM.DESCRIPTION as ROOM_NAME or ROOMNAME.
            get { return DataConvert.ToInt64(this["ROOM_ID"], 0); }
            set { this["ROOM_ID"] = value; }
        }

        [DataObjectField(false)]
        public int Status {
            // The column key is written in lower case here and in the setter, unlike the
            // upper-case keys of the other properties. The queries below filter on this column,
            // with 1 as their default value and a negative value meaning no filter.
            get { return DataConvert.ToInt32(this["status"], 0); }
            set { this["status"] = value; }
        }

        [DataObjectField(false)]
        public long LevelId {
            // Holds a CLASS_LEVEL.ID; the queries read CLASS_LEVEL.DESCRIPTION as the level name.
            get { return DataConvert.ToInt64(this["LEVEL_ID"], 0); }
            set { this["LEVEL_ID"] = value; }
        }

        [DataObjectField(false)]
        public string Code {
            // A DBNull code reads as an empty string here, while the grid queries show '-' for the
            // same case through CODE_CORRECT.
            get { return this["CODE"] != DBNull.Value ? this["CODE"].ToString() : string.Empty; }
            set { this["CODE"] = value; }
        }

        [DataObjectField(false)]
        public string IntelliReserved {
            // SelectPupilClassByIntelliReserved matches this column with LIKE.
            get { return DataConvert.ToString(this["INTELLI_RESERVED"], ""); }
            set { this["INTELLI_RESERVED"] = value; }
        }

        [DataObjectField(false)]
        public int Vacancies {
            // A DBNull column reads as -1 rather than 0, which lets a caller tell a missing
            // capacity from a capacity of zero; the SQL queries instead turn NULL into 0 with
            // COALESCE.
            get { return base["VACANCIES"] != DBNull.Value ? DataConvert.ToInt32(base["VACANCIES"], 0) : -1; }
            set { this["VACANCIES"] = value; }
        }

        [DataObjectField(false)]
        public int Occupancy {
            // RecalcVacancies and RecalcAllVacancies overwrite this column with the number of
            // REL_PUPIL_CLASS links, and the grouping queries subtract it from VACANCIES to show
            // free seats.
            get { return base["OCCUPANCY"] != DBNull.Value ? DataConvert.ToInt32(base["OCCUPANCY"], 0) : 0; }
            set { this["OCCUPANCY"] = value; }
        }

        [DataObjectField(false)]
        public DateTime InitialTimetable {
            // DBNull reads as DateTime.MinValue. The display SQL below uses only the hour and
            // minute of this column, but SelectSimilars, GetPupilClasses and the ORDER BY clauses
            // compare the whole value.
            get { return base["INITIAL_TIMETABLE"] != DBNull.Value ? DataConvert.ToDateTime(base["INITIAL_TIMETABLE"]) : DateTime.MinValue; }
            set { base["INITIAL_TIMETABLE"] = value; }
        }

        [DataObjectField(false)]
        public DateTime FinalTimetable {
            // Same DBNull rule as InitialTimetable; the display queries pair the two as "HH:MM -
            // HH:MM".
            get { return base["FINAL_TIMETABLE"] != DBNull.Value ? DataConvert.ToDateTime(base["FINAL_TIMETABLE"]) : DateTime.MinValue; }
            set { base["FINAL_TIMETABLE"] = value; }
        }

        [DataObjectField(false)]
        public int DayOfWeek {
            // DBNull reads as -1, the same value SelectByPupilId takes as "any day". The grid
            // filters use values 1 to 6, and the presence report shows this value plus one.
            get { return base["DAY_OF_WEEK"] != DBNull.Value ? DataConvert.ToInt32(base["DAY_OF_WEEK"], 0) : -1; }
            set { this["DAY_OF_WEEK"] = value; }
        }
        [DataObjectField(false)]
        public int TypeOfClass {
            // DBNull reads as 0, matching SelectPupilClassByCode, where a type filter of 0 also
            // accepts a NULL TYPE_OF_CLASS.
            get { return base["TYPE_OF_CLASS"] != DBNull.Value ? DataConvert.ToInt32(base["TYPE_OF_CLASS"], 0) : 0; }
            set { this["TYPE_OF_CLASS"] = value; }
        }
        /// <summary>
        /// Unlike the getters around it, this one calls Convert.ToDecimal with the invariant
        /// culture rather than DataConvert, so a value held as text is parsed with '.' as the
        /// decimal point whatever the thread culture is.
        /// </summary>
        [DataObjectField(false)]
        public decimal Commission {
            // A null commission reads as 0.
            get { return base["COMMISSION"] == DBNull.Value ? 0m : Convert.ToDecimal(base["COMMISSION"], CultureInfo.InvariantCulture); }
            set { this["COMMISSION"] = value; }
        }

        [DataObjectField(false)]
        public int ReplacementVacancies {
            // DBNull reads as 0. The queries that take a minDate return this capacity next to
            // OCCUPIED_REPLACEMENT_VACANCIES, the count of PUPIL_EXTRA_CLASSES rows for the class
            // on one date.
            get { return base["REPLACEMENT_VACANCIES"] != DBNull.Value ? DataConvert.ToInt32(base["REPLACEMENT_VACANCIES"], 0) : 0; }
            set { this["REPLACEMENT_VACANCIES"] = value; }
        }

        /// <summary>
        /// EXTRA_CLASS_STATUS: 1 when the class takes extra classes ("Liberada").
        /// </summary>
        public enum ExtraClassStatuses
        {
            /// <summary>
            /// These values are compared with the int ExtraClassStatus, which reads a NULL column
            /// as 0, so a class with no value set counts as Blocked.
            /// </summary>
            Blocked = 0,
            Released = 1
        }

        /// <summary>
        /// The status filter of the class lists: the active classes (status 1), the ones open to
        /// extra classes.
        /// </summary>
        public static class FilterClasses
        {
            public const int ClassesAcceptExtra = 1;
        }

        /// <summary>
        /// Unlike the properties above, this one and the two after it carry no DataObjectField
        /// attribute, so data-binding designers get no field metadata for them.
        /// </summary>
        public int ExtraClassStatus {
            // DBNull reads as 0, which is ExtraClassStatuses.Blocked.
            get { return base["EXTRA_CLASS_STATUS"] != DBNull.Value ? DataConvert.ToInt32(base["EXTRA_CLASS_STATUS"], 0) : 0; }
            set { this["EXTRA_CLASS_STATUS"] = value; }
        }

        public int AutomaticAbsences {
            // DBNull reads as 0; SelectPupilClassToControl returns this column with the other
            // fields of the class.
            get { return base["AUTOMATIC_ABSENCES"] != DBNull.Value ? DataConvert.ToInt32(base["AUTOMATIC_ABSENCES"], 0) : 0; }
            set { this["AUTOMATIC_ABSENCES"] = value; }
        }

        public int AdditionalMinutesTolerance {
            // DBNull reads as 0; SelectByPupilIdWithProduct and SelectPupilClassToControl return
            // this column to callers.
            get { return base["ADDITIONAL_MINUTES_TOLERANCE"] != DBNull.Value ? DataConvert.ToInt32(base["ADDITIONAL_MINUTES_TOLERANCE"], 0) : 0; }
            set { this["ADDITIONAL_MINUTES_TOLERANCE"] = value; }
        }



        /// <summary>
        /// Returns a blank PupilClass bound to PUPIL_CLASS, so code in the base type that asks for
        /// a new object gets this subclass.
        /// </summary>
        public override DataObject CreateNew() {
            return new PupilClass();
        }

        /// <summary>
        /// Names ID as the read-only column for the base type.
        /// </summary>
        protected override string[] ReadOnlyFields {
            get { return new[] { "ID" }; }
        }

        /// <summary>
        /// Names ID as the single key column, the same column every by-ID query in this type
        /// filters on.
        /// </summary>
        protected override string[] PrimaryKeyFields {
            get { return new[] { "ID" }; }
        }

        /// <summary>
        /// Pages the class grid: length and offset limit the rows, and activity, level, room and
        /// teacher filters apply only when above 0. strFind searches four text columns and the rows
        /// come back in display order. GetPagesCount builds the same FROM and WHERE text, so a
        /// filter changed here needs the same change there for its page count to match these rows.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(
            int offset, int length, string strFind,
            long activityId, long levelId, long roomId, long teacherEmployeeId, string strDayOfWeek, int status = 1,string pupilClassCode="") {

            // Collects the values for "?" placeholders in the order they appear in the text; only
            // the code filter adds one here.
            var sql = new StringBuilder();
            var parameters = new List<object>();

            // The columns SQLFormat.SuperLike searches for strFind.
            string[] strFields = { "AC.NAME", "RO.DESCRIPTION", "CL.DESCRIPTION", "PC.CODE" };

            sql.Append(" SELECT ");
            sql.Append(SQLFormat.Limit(length));
            sql.Append(SQLFormat.OffSet(offset));
            // LEVEL_NAME and ROOM_NAME are reused as sort keys by the ORDER BY below.
            sql.Append(" PC.*, AC.*, CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME, ");
            // Builds "HH:MM - HH:MM", with hours and minutes zero-padded on the left.
            sql.Append(" LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || ");
            // Example: a class from 08:05 to 09:30 gets HORARIO "08:05 - 09:30". The padding makes
            // text order follow time order, so ORDER BY HORARIO puts "08:05" before "10:00", where
            // unpadded "8:5" would sort after "10:0".
            sql.Append(" LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS HORARIO, ");
            // COALESCE gives the grid 0 in place of NULL for the three counts, while the raw PC
            // columns still come through PC.*.
            sql.Append(" COALESCE(PC.VACANCIES, 0) AS VACANCIES_CORRECT, ");
            sql.Append(" COALESCE(PC.REPLACEMENT_VACANCIES, 0) AS REPLACEMENT_VACANCIES_CORRECT, ");
            sql.Append(" COALESCE(PC.OCCUPANCY, 0) AS OCCUPANCY_CORRECT, ");
            // CODE_CORRECT shows '-' for a NULL code and is one of the sort keys below.
            sql.Append(" COALESCE(PC.CODE, '-') AS CODE_CORRECT ");

            sql.Append(" FROM ");
            sql.Append(" PUPIL_CLASS PC ");

            // The activity filter sits inside the ON clause; with an INNER JOIN that drops the
            // same rows a WHERE condition would. An activityId of 0 or below adds nothing.
            sql.Append(" INNER JOIN ACTIVITY AC ON (PC.ACTIVITY_ID=AC.ID")
                .Append(activityId > 0 ? " AND PC.activity_ID=" + activityId.ToString() : string.Empty)
                .Append(") ");

            // Same pattern for the level; only values above 0 filter.
            sql.Append(" INNER JOIN CLASS_LEVEL CL ON (PC.LEVEL_ID=CL.ID")
                .Append(levelId > 0 ? " AND PC.LEVEL_ID=" + levelId.ToString(CultureInfo.InvariantCulture) : string.Empty)
                .Append(") ");

            // Same pattern for the room.
            sql.Append(" INNER JOIN ROOM RO ON (PC.ROOM_ID = RO.ID")
                .Append(roomId > 0 ? " AND PC.room_ID=" + roomId.ToString() : string.Empty)
                .Append(") ");

            // SuperLike's output is the first WHERE condition and every later condition starts
            // with AND, so it has to yield a complete condition even when strFind is empty.
            sql.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));

            // Teacher filter, also only above 0, compared with TEACHER_ID, an EMPLOYEE id.
            sql.Append(teacherEmployeeId > 0 ? " AND PC.teacher_ID=" + teacherEmployeeId.ToString() : string.Empty);
            // The empty default skips this filter; any other code is bound as the single "?" value
            // of the query.
            if (pupilClassCode != "") {
                sql.Append(" AND PC.code=?");
                parameters.Add(pupilClassCode.ToString());
            }

            // strDayOfWeek is lowered and searched for "seg", then "ter", then "sab"; only the
            // first hit adds a filter, and text with none of them leaves days unfiltered. Example:
            // text holding both "seg" and "ter" gets only the 1, 3, 5 filter. ToLower is called on
            // it, so it must not be null.
            if (strDayOfWeek.ToLower().IndexOf("seg") > -1)
            {
               
                sql.Append( " AND ( PC.DAY_OF_WEEK = 1 OR  PC.DAY_OF_WEEK = 3 OR  PC.DAY_OF_WEEK = 5 ) " );

            }
            else if (strDayOfWeek.ToLower().IndexOf("ter") > -1)
            {
                sql.Append(" AND ( PC.DAY_OF_WEEK = 2 OR  PC.DAY_OF_WEEK = 4  ) ");
            
            } else if(strDayOfWeek.ToLower().IndexOf("sab") > -1) {
                sql.Append(" AND ( PC.DAY_OF_WEEK = 6 ) ");
            }
            // A negative status drops the status condition and lists classes of every status.
            if (status >= 0)
            {
                    sql.Append(" and pc.status = ").Append(status.ToString());
            }
            // Status comes first and descending, which only changes the order when a negative
            // status lets several statuses through; the later keys are the aliases built above.
            sql.Append(" ORDER BY status desc, ROOM_NAME, HORARIO, LEVEL_NAME, CODE_CORRECT, DAY_OF_WEEK, AC.NAME ");

            // The parameter array is empty unless a code was given.
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
            return dataSet;
        }

        /// <summary>
        /// Counts the rows SelectToGridView would list for the same filters and turns that count
        /// into a page count for rowsPerPage. The joins and conditions repeat SelectToGridView's
        /// text, without paging or ordering.
        /// </summary>
        public static int GetPagesCount(
            int rowsPerPage, string strFind, string strProductType,
            long activityId, long levelId, long roomId, long teacherEmployeeId, string strDayOfWeek, int status = 1, string pupilClassCode="") {

            var sql = new StringBuilder();
            var parameters = new List<object>();

            string[] strFields = { "AC.NAME", "RO.DESCRIPTION", "CL.DESCRIPTION", "PC.CODE" };

            sql.Append(" SELECT ");
            sql.Append(" COUNT(PC.ID) ");
            sql.Append(" FROM ");
            sql.Append(" PUPIL_CLASS PC ");

            sql.Append(" INNER JOIN ACTIVITY AC ON (PC.ACTIVITY_ID=AC.ID")
                .Append(activityId > 0 ? " AND PC.activity_ID=" + activityId.ToString() : string.Empty)
                .Append(") ");

            sql.Append(" INNER JOIN CLASS_LEVEL CL ON (PC.LEVEL_ID=CL.ID")
                .Append(levelId > 0 ? " AND PC.LEVEL_ID=" + levelId.ToString(CultureInfo.InvariantCulture) : string.Empty)
                .Append(") ");

            sql.Append(" INNER JOIN ROOM RO ON (PC.ROOM_ID = RO.ID")
                .Append(roomId > 0 ? " AND PC.room_ID=" + roomId.ToString() : string.Empty)
                .Append(") ");

            sql.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));

            sql.Append(teacherEmployeeId > 0 ? " AND PC.teacher_ID=" + teacherEmployeeId.ToString() : string.Empty);
            if (pupilClassCode != "") {
                sql.Append(" AND PC.code=?");
                parameters.Add(pupilClassCode.ToString());
            }

            if (strDayOfWeek.ToLower().IndexOf("seg") > -1) {

                sql.Append(" AND ( PC.DAY_OF_WEEK = 1 OR  PC.DAY_OF_WEEK = 3 OR  PC.DAY_OF_WEEK = 5 ) ");

            } else if (strDayOfWeek.ToLower().IndexOf("ter") > -1) {
                sql.Append(" AND ( PC.DAY_OF_WEEK = 2 OR  PC.DAY_OF_WEEK = 4  ) ");

            } else if (strDayOfWeek.ToLower().IndexOf("sab") > -1) {
                sql.Append(" AND ( PC.DAY_OF_WEEK = 6 ) ");
            }

            if (status >= 0) {
                sql.Append(" and pc.status = ").Append(status.ToString());
            }
            string strSQL = sql.ToString();
            // COUNT comes back through ExecuteScalar; 0 is the fallback if the value can't be
            // converted.
            int rowsCount = DataConvert.ToInt32(DataObjectRow.ExecuteScalar(strSQL, parameters.ToArray()), 0);
            // DataObjectUtils.CalculatePagesCount turns the row count and page size into pages;
            // its result is cast to int.
            int pagesCount = (int)DataObjectUtils.CalculatePagesCount(rowsCount, rowsPerPage);

            return pagesCount;
        }

        /// <summary>
        /// Reloads one grid row by the ID held in a row already read, returning it in the same
        /// column layout as SelectToGridView but with no status filter. Rows[0] of an empty result
        /// throws, so the ID must still exist.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow) {

            var sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append(" PC.*, AC.*, CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME, ");
            sql.Append(" LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || ");
            sql.Append(" LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS HORARIO, ");
            sql.Append(" COALESCE(PC.VACANCIES, 0) AS VACANCIES_CORRECT, ");
            sql.Append(" COALESCE(PC.REPLACEMENT_VACANCIES, 0) AS REPLACEMENT_VACANCIES_CORRECT, ");
            sql.Append(" COALESCE(PC.OCCUPANCY, 0) AS OCCUPANCY_CORRECT, ");
            sql.Append(" COALESCE(PC.CODE, '-') AS CODE_CORRECT ");
            sql.Append(" FROM ");
            sql.Append(" PUPIL_CLASS PC ");
            sql.Append(" INNER JOIN ACTIVITY AC ON (PC.ACTIVITY_ID=AC.ID) ");
            sql.Append(" INNER JOIN CLASS_LEVEL CL ON (PC.LEVEL_ID=CL.ID) ");
            sql.Append(" INNER JOIN ROOM RO ON (PC.ROOM_ID = RO.ID) ");
            sql.Append(" WHERE PC.ID =? ");

            sql.Append(" ORDER BY ROOM_NAME, HORARIO, LEVEL_NAME, CODE_CORRECT, DAY_OF_WEEK, AC.NAME ");

            // The old row's ID value is passed as is to the one "?" placeholder.
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), objOldDataRow["ID"]);
            return dataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Counts PUPIL_CLASS rows, only those with the given status unless it is negative.
        /// </summary>
        public static int GetCount(int status = 1) {
            string strSQL = "SELECT COUNT(ID) FROM PUPIL_CLASS";

            if (status >= 0){
                strSQL+= string.Format(" where status = {0}",status);
            }
            // InternalExecuteScalar is an instance member, so a throwaway PupilClass makes the
            // call; the count converts with 0 as fallback.
            object objRetVal = new PupilClass().InternalExecuteScalar(strSQL);
            return DataConvert.ToInt32(objRetVal, 0);
        }

        /// <summary>
        /// Static form of the instance Insert for the data-method attributes; the DataObject it
        /// returns is cast back to PupilClass.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PupilClass Insert(PupilClass a) {
            return (PupilClass)a.Insert();
        }

        /// <summary>
        /// Same wrapping for Update.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static PupilClass Update(PupilClass a) {
            return (PupilClass)a.Update();
        }

        /// <summary>
        /// Same wrapping for Delete, which returns nothing.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(PupilClass a) {
            a.Delete();
        }

        /// <summary>
        /// Reads the whole PUPIL_CLASS row for one ID as a DataObjectRow through SelectSingle; the
        /// id is written into the text as an integer.
        /// </summary>
        public static DataObjectRow Select(long pupilClassId) {

            var sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append(" * ");
            sql.Append(" FROM ");
            sql.Append(" PUPIL_CLASS ");
            sql.Append(" WHERE ID = ").Append(pupilClassId);

            return DataObjectRow.SelectSingle(sql.ToString());
        }

        /// <summary>
        /// Lists classes of one activity. The ON clause compares only PC.ACTIVITY_ID with the given
        /// id and never ACT.ID, so each matching class pairs with every ACTIVITY row, and DISTINCT
        /// PC.* folds those pairs back to one row per class.
        /// </summary>
        public static List<PupilClass> GetFromActivity(long activityId, int status = 1) {
            var sql = new StringBuilder();
            sql.Append("SELECT DISTINCT PC.* FROM PUPIL_CLASS PC ");
            sql.Append(string.Format("INNER JOIN ACTIVITY ACT ON (PC.ACTIVITY_ID={0})", activityId));

            if (status >= 0) {
                // No WHERE has been written yet, so the status condition opens it.
                sql.Append(string.Format(" where pc.status = {0}", status));
            }


            // SelectInternal fills the list passed in and the result is cast with as, so a return
            // of another type would give null rather than an exception.
            return new PupilClass().SelectInternal(new List<PupilClass>(), sql.ToString()) as List<PupilClass>;
        }

        /// <summary>
        /// Lists all classes, filtered by status unless it is negative.
        /// </summary>
        public static List<PupilClass> SelectAll(int status = 1) {

            string strSql = "SELECT PC.* FROM PUPIL_CLASS PC  ";
            if (status >= 0) {
                strSql += string.Format(" where pc.status = {0} ", status);

            }

            return new PupilClass().SelectInternal(new List<PupilClass>(), strSql) as List<PupilClass>;
        }

        /// <summary>
        /// The teacher id is the first and only "?" value; the status is written as a literal, so
        /// it doesn't shift the parameter order.
        /// </summary>
        public static List<PupilClass> SelectByEmployee(long employeeId, int status = 1) {
            string strSql = "SELECT PC.* FROM PUPIL_CLASS PC WHERE pc.TEACHER_ID=?  ";
            
            if (status >= 0) {
                strSql += string.Format(" and  pc.status = {0} ", status);

            }

            return new PupilClass().SelectInternal(new List<PupilClass>(), strSql, employeeId) as List<PupilClass>;
        }

        /// <summary>
        /// The pupil condition lives in the JOIN, so the status condition has to open the WHERE
        /// itself.
        /// </summary>
        public static List<PupilClass> SelectByPupil(long pupilId, int status = 1) {
            string strSql = "SELECT PC.* FROM PUPIL_CLASS PC INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID AND RPC.PUPIL_ID=?)";
            if (status >= 0) {
                strSql += string.Format(" where  pc.status = {0} ", status);

            }
            return new PupilClass().SelectInternal(new List<PupilClass>(), strSql, pupilId) as List<PupilClass>;
        }

        /// <summary>
        /// Gives the pupil's classes in the same column layout as SelectToGridView, with the pupil
        /// id bound to the one "?".
        /// </summary>
        public static DataSet SelectByPupilDataSet(long pupilId, int status =1) {
            var sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append(" PC.*, AC.*, CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME, ");
            sql.Append(" LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || ");
            sql.Append(" LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS HORARIO, ");
            sql.Append(" COALESCE(PC.VACANCIES, 0) AS VACANCIES_CORRECT, ");
            sql.Append(" COALESCE(PC.REPLACEMENT_VACANCIES, 0) AS REPLACEMENT_VACANCIES_CORRECT, ");
            sql.Append(" COALESCE(PC.OCCUPANCY, 0) AS OCCUPANCY_CORRECT, ");
            sql.Append(" COALESCE(PC.CODE, '-') AS CODE_CORRECT ");
            sql.Append(" FROM ");
            sql.Append(" PUPIL_CLASS PC ");
            sql.Append(" INNER JOIN ACTIVITY AC ON (PC.ACTIVITY_ID=AC.ID) ");
            sql.Append(" INNER JOIN CLASS_LEVEL CL ON (PC.LEVEL_ID=CL.ID) ");
            sql.Append(" INNER JOIN ROOM RO ON (PC.ROOM_ID = RO.ID) ");
            sql.Append(" INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID AND RPC.PUPIL_ID=?)");


            if (status >= 0) {
                sql.Append(string.Format(" where  pc.status = {0} ", status));

            }
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), pupilId);
            return dataSet;

        }

        /// <summary>
        /// Lists the pupil's linked classes, optionally for one day and optionally only links
        /// without a scheme item. Parameters go in text order: pupilId first, then dayOfWeek when
        /// it is above -1; the status is a literal and adds none.
        /// </summary>
        public static List<PupilClass> SelectByPupilId(long pupilId, int dayOfWeek = -1, bool free = false, int status =1) {
            var parameters = new List<object>();

            string sql = "SELECT PC.* FROM PUPIL_CLASS PC INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID)"
                + "INNER JOIN PUPIL PUP ON (RPC.PUPIL_ID = PUP.ID) "
                + "WHERE PUP.ID=?";

            parameters.Add(pupilId);

            if (status >= 0) {
                sql += string.Format(" and   pc.status = {0} ", status);
            }

            if (dayOfWeek > -1) {
                sql += " AND PC.DAY_OF_WEEK = ?";
                parameters.Add(dayOfWeek);
            }
            // Only links whose SCHEME_ITEM_ID is 0 or below remain; a NULL SCHEME_ITEM_ID fails
            // "<= 0" in SQL, so those links are dropped too.
            if (free) {
                sql += " AND rpc.scheme_item_id <=0 ";
            }
            var pupilClass = new PupilClass().SelectInternal(new List<PupilClass>(), sql, parameters.ToArray()) as List<PupilClass>;
            return pupilClass;
        }


        /// <summary>
        /// Same filters as SelectByPupilId, but returns only the times, tolerance, activity and the
        /// product of the link's scheme item. The LEFT JOIN keeps links without a scheme item, with
        /// PRODUCT_ID NULL.
        /// </summary>
        public static DataSet SelectByPupilIdWithProduct(long pupilId, int dayOfWeek = -1, bool free = false, int status = 1) {
            var parameters = new List<object>();

            string sql = @"SELECT PC.INITIAL_TIMETABLE,PC.FINAL_TIMETABLE,SI.PRODUCT_ID,PC.ADDITIONAL_MINUTES_TOLERANCE,PC.ACTIVITY_ID
                                 FROM PUPIL_CLASS PC 
                                 INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID) 
                                 INNER JOIN PUPIL PUP ON (RPC.PUPIL_ID = PUP.ID) 
                                 LEFT join scheme_item si on rpc.scheme_item_id = si.id WHERE PUP.ID=?";

            parameters.Add(pupilId);

            if (status >= 0) {
                sql += string.Format(" and   pc.status = {0} ", status);
            }

            if (dayOfWeek > -1) {
                sql += " AND PC.DAY_OF_WEEK = ?";
                parameters.Add(dayOfWeek);
            }
            if (free) {
                sql += " AND rpc.scheme_item_id <=0 ";
            }

            return DataObjectRow.DataSource(sql, parameters.ToArray());
        }
        /// <summary>
        /// Returns the pupil's classes with display columns and, when minDate is given, how many
        /// extra classes each class holds on the date its DAY_OF_WEEK points to from minDate.
        /// DATE_TIME and EXTRA_CLASS are fixed at 0 here, where
        /// GetAvailableForPupilExcludingExtrasDataSet and GetExtraClassesByPupil give EXTRA_CLASS
        /// as 1.
        /// </summary>
        public static DataSet GetPupilClassByPupil(long pupilId, DateTime minDate, int status =1) {
            var sql = new StringBuilder();
            var listValues = new List<object>();

            sql.Append("SELECT ");
            sql.Append("LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS SCHEDULE, ACT.NAME AS ACTIVITY_NAME, ");
            sql.Append("RO.DESCRIPTION AS ROOM_NAME, PER.NAME AS TEACHER_NAME, PC.DAY_OF_WEEK, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, PC.TYPE_OF_CLASS, ");
            sql.Append("PC.ID, PC.OCCUPANCY, PC.CODE, PC.EXTRA_CLASS_STATUS, PC.REPLACEMENT_VACANCIES, PC.VACANCIES, ");
            sql.Append("PC.COMMISSION, CL.DESCRIPTION AS LEVEL_NAME, 0 AS DATE_TIME, 0 AS EXTRA_CLASS, ");
            // The subquery counts PUPIL_EXTRA_CLASSES rows per class on minDate plus DAY_OF_WEEK
            // days; for DAY_OF_WEEK 3 it compares EXTRA_CLASS_DATE with the date three days after
            // minDate. Its outer WHERE ID=PC.ID ties it to the outer row. A class with no extra
            // classes that day has no group, so the column is NULL, not 0.
            if (minDate != DateTime.MinValue)
            {
                sql.Append("(SELECT OCCUPIED_REPLACEMENT_VACANCIES FROM ");
                sql.Append("(SELECT PC.ID, COUNT(PEC.ID) AS OCCUPIED_REPLACEMENT_VACANCIES ");
                sql.Append("FROM PUPIL_EXTRA_CLASSES PEC  ");
                sql.Append("INNER JOIN PUPIL_CLASS PC ON (PEC.PUPIL_CLASS_ID = PC.ID) ");
                sql.Append("INNER JOIN PUPIL PUP ON (PUP.ID = PEC.PUPIL_ID) ");
                sql.Append("INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)  ");
                sql.Append("WHERE  ");
                // This "?" is the only placeholder in the query, so listValues holds just
                // minDate.Date, with the time of day removed; the pupil id goes in below as a
                // literal.
                sql.AppendFormat("PEC.EXTRA_CLASS_DATE = DATEADD(PC.DAY_OF_WEEK DAY TO  ? )");
                listValues.Add( minDate.Date);
                sql.Append("GROUP BY PC.ID) WHERE ID=PC.ID) ");
            }
            else
            {
                // With minDate equal to DateTime.MinValue no count is made and listValues stays
                // empty.
                sql.Append(" 0 AS OCCUPIED_REPLACEMENT_VACANCIES ");
            }
            sql.Append("FROM PUPIL_CLASS PC ");
            sql.Append(string.Format("INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID AND RPC.PUPIL_ID={0}) ", pupilId));
            sql.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID = PC.ACTIVITY_ID) ");
            sql.Append("INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID) ");
            // The inner joins to EMPLOYEE and PERSON drop any class whose teacher has no matching
            // rows.
            sql.Append("INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append("INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");
            sql.Append("INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");

            if (status >= 0) {
                sql.Append(string.Format(" where   pc.status = {0} ", status));
            }

            sql.Append("ORDER BY PC.DAY_OF_WEEK ");
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(),listValues.ToArray());
            return dataSet;
        }

        /// <summary>
        /// Same column layout as GetPupilClassByPupil, for the pupil's classes that also belong to
        /// the given classes schedule; the occupied count is always 0 and no status filter applies.
        /// The schedule id is the one "?" value.
        /// </summary>
        public static DataSet GetSchedulePupilClassByPupil(long pupilId, long classesScheduleId) {
            var sql = new StringBuilder();
            List<Object> listValues = new List<Object>();

            sql.Append("SELECT ");
            sql.Append("LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS SCHEDULE, ACT.NAME AS ACTIVITY_NAME, ");
            sql.Append("RO.DESCRIPTION AS ROOM_NAME, PER.NAME AS TEACHER_NAME, PC.DAY_OF_WEEK, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, PC.TYPE_OF_CLASS, ");
            sql.Append("PC.ID, PC.OCCUPANCY, PC.CODE, PC.EXTRA_CLASS_STATUS, PC.REPLACEMENT_VACANCIES, PC.VACANCIES, ");
            sql.Append("PC.COMMISSION, CL.DESCRIPTION AS LEVEL_NAME, 0 AS DATE_TIME, 0 AS EXTRA_CLASS, ");
            sql.Append(" 0 AS OCCUPIED_REPLACEMENT_VACANCIES ");
            sql.Append("FROM PUPIL_CLASS PC ");
            sql.Append(string.Format("INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID AND RPC.PUPIL_ID={0}) ", pupilId));
            sql.Append("INNER JOIN  REL_CLASSES_SCHEDULE  RSC ON (RSC.PUPIL_CLASS_ID = RPC.PUPIL_CLASS_ID AND RSC.classes_schedule_id=?) ");
            listValues.Add(classesScheduleId);
            sql.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID = PC.ACTIVITY_ID) ");
            sql.Append("INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID) ");
            sql.Append("INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append("INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");
            sql.Append("INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");
            sql.Append("ORDER BY PC.DAY_OF_WEEK ");
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), listValues.ToArray());
            return dataSet;
        }
        /// <summary>
        /// Reads the raw PUPIL_CLASS row for one ID; Rows[0] throws when no row matches.
        /// </summary>
        public static DataRow SelectRow(long pupilClassId) {

            string  sql = string.Format("SELECT * FROM PUPIL_CLASS WHERE ID={0}", pupilClassId);

            DataSet dataSet = DataObjectRow.DataSource(sql);
            return dataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Lists classes with the given status that the pupil is not linked to, limited to the
        /// given activity, level, room and teacher when those are not 0. With useSchemeItens, only
        /// classes whose activity has a product in one of the pupil's schemes remain.
        /// </summary>
        public static List<PupilClass> GetAvailableForPupil(
            bool useSchemeItens, long pupilId, long activityId, long levelId, long roomId, long teacherId, int status = 1) {

            var sql = new StringBuilder();

            sql.Append("SELECT DISTINCT PC.* ");

            sql.Append(" FROM PUPIL_CLASS PC ");

            // The scheme joins can repeat one class once for each matching scheme item, and
            // DISTINCT removes the repeats.
            if (useSchemeItens) {
                sql.Append(string.Format("INNER JOIN PRODUCT PROD ON (PROD.ACTIVITY_ID=PC.ACTIVITY_ID)"));
                sql.Append(string.Format("INNER JOIN SCHEME_ITEM SI ON (SI.PRODUCT_ID=PROD.ID)"));
                sql.Append(string.Format(" INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=SI.SCHEME_ID AND RPS.PUPIL_ID={0})", pupilId));
            }

            // The optional activity test ends in " AND " and the NOT IN test is always written, so
            // the WHERE never ends on a dangling AND and the filters after it start with AND.
            sql.Append(string.Format(" WHERE ", pupilId));

            if (activityId != 0)
                sql.Append(string.Format("PC.ACTIVITY_ID={0} AND ", activityId));

            // Example: a pupil linked to classes 10 and 12 gets neither back. The subquery's PC
            // alias is its own and doesn't refer to the outer row.
            sql.Append(string.Format(" PC.ID NOT IN (SELECT PC.ID FROM PUPIL_CLASS PC ", pupilId));
            sql.AppendFormat("INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID AND RPC.PUPIL_ID={0}))", pupilId);

            // A value of 0 means no filter here, where the grid queries use "above 0".
            sql.Append((levelId == 0 ? "" : string.Format(" AND PC.LEVEL_ID={0}", levelId)));
            sql.Append((roomId == 0 ? "" : string.Format(" AND PC.ROOM_ID={0}", roomId)));
            sql.Append((teacherId == 0 ? "" : string.Format(" AND PC.TEACHER_ID={0}", teacherId)));

            if (status >= 0) {
                sql.Append(string.Format(" and   pc.status = {0} ", status));
            }

            // Sorted by the whole start value, earliest first.
            sql.Append(" ORDER BY PC.INITIAL_TIMETABLE ASC");

            var pupilClass = new PupilClass().SelectInternal(new List<PupilClass>(), sql.ToString()) as List<PupilClass>;
            return pupilClass;
        }

        /// <summary>
        /// DataSet form of GetAvailableForPupil, with teacher and level names and, for a given
        /// minDate, the same per-date occupied count as GetPupilClassByPupil.
        /// </summary>
        public static DataSet GetAvailableForPupilDataSet(
            bool useSchemeItens, long pupilId, long activityId, long levelId, long roomId, long teacherId, DateTime minDate, int status=1, long? viewMode = null) {
            var sql = new StringBuilder();
            var listValues = new List<object>();

            sql.Append("SELECT ");

            // DISTINCT folds the repeats the scheme joins can make; every repeat of a class
            // carries the same columns, the count included.
            sql.Append("DISTINCT PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, ACT.NAME AS ACTIVITY_NAME, ");
            sql.Append("RO.DESCRIPTION AS ROOM_NAME, PER.NAME AS TEACHER_NAME, PC.DAY_OF_WEEK, ");
            sql.Append("PC.ID, PC.OCCUPANCY, PC.CODE, PC.REPLACEMENT_VACANCIES, PC.VACANCIES, PC.TYPE_OF_CLASS,");
            sql.Append("PC.COMMISSION, PC.EXTRA_CLASS_STATUS, CL.DESCRIPTION AS LEVEL_NAME, 0 AS EXTRA_CLASS, ");
            // minDate.Date is the only "?" value; with DateTime.MinValue the column is 0 and the
            // array is empty.
            if (minDate != DateTime.MinValue)
            {
                sql.Append("(SELECT OCCUPIED_REPLACEMENT_VACANCIES FROM ");
                sql.Append("(SELECT PC.ID, COUNT(PEC.ID) AS OCCUPIED_REPLACEMENT_VACANCIES ");
                sql.Append("FROM PUPIL_EXTRA_CLASSES PEC  ");
                sql.Append("INNER JOIN PUPIL_CLASS PC ON (PEC.PUPIL_CLASS_ID = PC.ID) ");
                sql.Append("INNER JOIN PUPIL PUP ON (PUP.ID = PEC.PUPIL_ID) ");
                sql.Append("INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)  ");
                sql.Append("WHERE  ");
                sql.AppendFormat("PEC.EXTRA_CLASS_DATE = DATEADD(PC.DAY_OF_WEEK DAY TO ? )");
                listValues.Add( minDate.Date);
                sql.Append("GROUP BY PC.ID) WHERE ID=PC.ID) ");
            }
            else
            {
                sql.Append(" 0 AS OCCUPIED_REPLACEMENT_VACANCIES ");
            }

            sql.Append(" FROM PUPIL_CLASS PC ");
            sql.Append(" INNER JOIN ACTIVITY ACT ON (ACT.ID=PC.ACTIVITY_ID)  ");

            sql.Append(" INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID) ");
            sql.Append(" INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append(" INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");
            sql.Append(" INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");

            if (useSchemeItens)
            {
                // Besides the class's own activity, a product whose ACTIVITY_ID is -2 matches
                // every class here; GetAvailableForPupil and the schedule variant don't have that
                // second test.
                sql.Append(string.Format("INNER JOIN PRODUCT PROD ON (PROD.ACTIVITY_ID=PC.ACTIVITY_ID or prod.activity_id=-2)"));
                sql.Append(string.Format("INNER JOIN SCHEME_ITEM SI ON (SI.PRODUCT_ID=PROD.ID)"));
                sql.Append(string.Format(" INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=SI.SCHEME_ID AND RPS.PUPIL_ID={0})", pupilId));
            }

            sql.Append(string.Format(" WHERE ", pupilId));

            if (activityId != 0)
                sql.Append(string.Format("PC.ACTIVITY_ID={0} AND ", activityId));

            // Same exclusion of the pupil's linked classes as in GetAvailableForPupil.
            sql.Append(string.Format(" PC.ID NOT IN (SELECT PC.ID FROM PUPIL_CLASS PC INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID AND RPC.PUPIL_ID={0}))", pupilId));

            sql.Append((levelId == 0 ? "" : string.Format(" AND PC.LEVEL_ID={0}", levelId)));
            sql.Append((roomId == 0 ? "" : string.Format(" AND PC.ROOM_ID={0}", roomId)));
            sql.Append((teacherId == 0 ? "" : string.Format(" AND PC.TEACHER_ID={0}", teacherId)));
            // Status is added last, with AND, unless it is negative.
            sql.Append((status < 0 ? "" : string.Format(" AND PC.status={0}", status)));

            sql.Append(" ORDER BY PC.INITIAL_TIMETABLE ASC");

            return DataObjectRow.DataSource(sql.ToString(), listValues.ToArray());
        }


        /// <summary>
        /// Like GetAvailableForPupilDataSet, but limited to classes listed in REL_CLASSES_SCHEDULE
        /// for classesScheduleId, with the occupied count fixed at 0 and no status filter.
        /// </summary>
        public static DataSet GetAvailableClassesScheduleForPupilDataSet(
        bool useSchemeItens, long pupilId, long activityId, long levelId, long roomId, long teacherId, long classesScheduleId) {
            var sql = new StringBuilder();
            var listValues = new List<object>();

            sql.Append("SELECT ");

            sql.Append("DISTINCT PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, ACT.NAME AS ACTIVITY_NAME, PC.TYPE_OF_CLASS, ");
            sql.Append("RO.DESCRIPTION AS ROOM_NAME, PER.NAME AS TEACHER_NAME, PC.DAY_OF_WEEK, ");
            sql.Append("PC.ID, PC.OCCUPANCY, PC.CODE, PC.REPLACEMENT_VACANCIES, PC.VACANCIES, ");
            sql.Append("PC.COMMISSION, PC.EXTRA_CLASS_STATUS, CL.DESCRIPTION AS LEVEL_NAME, 0 AS EXTRA_CLASS, ");
            sql.Append(" 0 AS OCCUPIED_REPLACEMENT_VACANCIES ");

            sql.Append(" FROM PUPIL_CLASS PC ");
            

                       // The schedule id is bound to the only "?" in the query.
                       sql.Append(" INNER JOIN rel_classes_schedule rcs ON (rcs.classes_schedule_id=? and rcs.pupil_class_id=pc.id )  ");
            listValues.Add(classesScheduleId);
                                  
                              
            sql.Append(" INNER JOIN ACTIVITY ACT ON (ACT.ID=PC.ACTIVITY_ID)  ");

            sql.Append(" INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID) ");
            sql.Append(" INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append(" INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");
            sql.Append(" INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");

            if (useSchemeItens)
            {
                sql.Append(string.Format("INNER JOIN PRODUCT PROD ON (PROD.ACTIVITY_ID=PC.ACTIVITY_ID)"));
                sql.Append(string.Format("INNER JOIN SCHEME_ITEM SI ON (SI.PRODUCT_ID=PROD.ID)"));
                sql.Append(string.Format(" INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=SI.SCHEME_ID AND RPS.PUPIL_ID={0})", pupilId));
            }

            sql.Append(string.Format(" WHERE ", pupilId));

            if (activityId != 0)
                sql.Append(string.Format("PC.ACTIVITY_ID={0} AND ", activityId));

            sql.Append(string.Format(" PC.ID NOT IN (SELECT PC.ID FROM PUPIL_CLASS PC INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID AND RPC.PUPIL_ID={0}))", pupilId));

            sql.Append((levelId == 0 ? "" : string.Format(" AND PC.LEVEL_ID={0}", levelId)));
            sql.Append((roomId == 0 ? "" : string.Format(" AND PC.ROOM_ID={0}", roomId)));
            sql.Append((teacherId == 0 ? "" : string.Format(" AND PC.TEACHER_ID={0}", teacherId)));

            sql.Append(" ORDER BY PC.INITIAL_TIMETABLE ASC");

            return DataObjectRow.DataSource(sql.ToString(), listValues.ToArray());
        }
        /// <summary>
        /// Like GetAvailableForPupilDataSet, but also leaves out classes where the pupil already
        /// has an extra class between minDate and maxDate, and marks rows with EXTRA_CLASS 1. Dates
        /// go into the text as MM/dd/yyyy with the invariant culture and are cast to TIMESTAMP, so
        /// the query runs with no parameters.
        /// </summary>
        public static DataSet GetAvailableForPupilExcludingExtrasDataSet(
            DateTime minDate, DateTime maxDate, bool useSchemeItens, long pupilId, long activityId, long levelId, long roomId, long teacherId, int status =1) {
            var sql = new StringBuilder();

            sql.Append("SELECT ");

            sql.Append("DISTINCT PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, ACT.NAME AS ACTIVITY_NAME, ");
            sql.Append("RO.DESCRIPTION AS ROOM_NAME, PER.NAME AS TEACHER_NAME, PC.DAY_OF_WEEK, PC.TYPE_OF_CLASS, ");
            sql.Append("PC.ID, PC.OCCUPANCY, PC.CODE, PC.REPLACEMENT_VACANCIES, PC.VACANCIES, ");
            sql.Append("PC.COMMISSION, PC.EXTRA_CLASS_STATUS, CL.DESCRIPTION AS LEVEL_NAME, 1 AS EXTRA_CLASS, ");
            if (minDate != DateTime.MinValue)
            {
                sql.Append("(SELECT OCCUPIED_REPLACEMENT_VACANCIES FROM ");
                sql.Append("(SELECT PC.ID, COUNT(PEC.ID) AS OCCUPIED_REPLACEMENT_VACANCIES ");
                sql.Append("FROM PUPIL_EXTRA_CLASSES PEC  ");
                sql.Append("INNER JOIN PUPIL_CLASS PC ON (PEC.PUPIL_CLASS_ID = PC.ID) ");
                sql.Append("INNER JOIN PUPIL PUP ON (PUP.ID = PEC.PUPIL_ID) ");
                sql.Append("INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)  ");
                sql.Append("WHERE  ");
                // Same per-date count as the other queries, with minDate written into the text
                // rather than bound.
                sql.AppendFormat("PEC.EXTRA_CLASS_DATE = DATEADD(PC.DAY_OF_WEEK DAY TO CAST ('{0}' AS TIMESTAMP))", minDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
                sql.Append("GROUP BY PC.ID) WHERE ID=PC.ID) ");
            }
            else
            {
                sql.Append(" 0 AS OCCUPIED_REPLACEMENT_VACANCIES ");
            }

            sql.Append(" FROM PUPIL_CLASS PC ");
            sql.Append(" INNER JOIN ACTIVITY ACT ON (ACT.ID=PC.ACTIVITY_ID)  ");

            sql.Append(" INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID) ");
            sql.Append(" INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append(" INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");
            sql.Append(" INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");

            if (useSchemeItens)
            {
                sql.Append(string.Format("INNER JOIN PRODUCT PROD ON (PROD.ACTIVITY_ID=PC.ACTIVITY_ID)"));
                sql.Append(string.Format("INNER JOIN SCHEME_ITEM SI ON (SI.PRODUCT_ID=PROD.ID)"));
                sql.Append(string.Format(" INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=SI.SCHEME_ID AND RPS.PUPIL_ID={0})", pupilId));
            }

            sql.Append(string.Format(" WHERE ", pupilId));

            if (activityId != 0)
                sql.Append(string.Format("PC.ACTIVITY_ID={0} AND ", activityId));

            // The exclusion list is the UNION of the pupil's linked classes and the classes of the
            // pupil's extra classes in the period. The bounds are the midnights of the two dates
            // and both are strict: an extra class stored at exactly minDate's midnight is not
            // excluded while one later that day is, and nothing on maxDate's own day counts.
            sql.Append(string.Format(" PC.ID NOT IN (SELECT PC.ID FROM PUPIL_CLASS PC INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID=PC.ID AND RPC.PUPIL_ID={0})" +
                                        "UNION\r\n" +
                                        "                                        SELECT PC.ID FROM PUPIL_CLASS PC INNER JOIN PUPIL_EXTRA_CLASSES PEC\r\n" +
                                        "                                        ON PEC.PUPIL_CLASS_ID=PC.ID \r\n" +
                                        "                                        WHERE PEC.EXTRA_CLASS_DATE > CAST ('{1}' AS TIMESTAMP)\r\n" +
                                        "                                        AND PEC.EXTRA_CLASS_DATE < CAST ('{2}' AS TIMESTAMP)\r\n" +
                                        "                                        AND PEC.PUPIL_ID={0})", pupilId, minDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), maxDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)));

            sql.Append((levelId == 0 ? "" : string.Format(" AND PC.LEVEL_ID={0}", levelId)));
            sql.Append((roomId == 0 ? "" : string.Format(" AND PC.ROOM_ID={0}", roomId)));
            sql.Append((teacherId == 0 ? "" : string.Format(" AND PC.TEACHER_ID={0}", teacherId)));
            sql.Append((status < 0 ? "" : string.Format(" AND PC.status={0}", status)));

            sql.Append(" ORDER BY PC.INITIAL_TIMETABLE ASC");

            DataSet dataSet = DataObjectRow.DataSource(sql.ToString());
            return dataSet;
        }

        /// <summary>
        /// Lists the pupils linked to this class with person code, name, birth date, link id,
        /// scheme item and reserve date. The LEFT JOINs keep links without a scheme item; for
        /// those, SCHEME_ITEM_ID and PAY are NULL.
        /// </summary>
        public DataSet SelectPupilsToPupilClassGridView() {
            var sql = new StringBuilder();

            sql.Append(" SELECT PER.CODE, PER.NAME, RPS.PAY, PER.BIRTH_DATE, RPC.ID AS REL_PUPIL_CLASS_ID, RPC.SCHEME_ITEM_ID AS SCHEME_ITEM_ID, RPC.RESERVE_DATE ");
            sql.Append(" FROM ");
            sql.Append(" PUPIL pup INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID) ");
            // Reads the instance Id, so it must be loaded or set before the call. The RPS join is
            // limited to the listed pupil's own link to the scheme.
            sql.Append(string.Format(" INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_ID=PUP.ID AND RPC.PUPIL_CLASS_ID={0}) ", Id));
            sql.Append(" LEFT JOIN SCHEME_ITEM  SI ON (RPC.SCHEME_ITEM_ID=SI.ID) ");
            sql.Append("               LEFT JOIN SCHEME  S ON (SI.SCHEME_ID=S.ID) ");
            sql.Append("               LEFT JOIN REL_PUPIL_SCHEME RPS ON (RPS.SCHEME_ID=S.ID AND RPS.PUPIL_ID=PUP.ID) ");
            sql.Append(" ORDER BY NAME");
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString());
            return dataSet;
        }

        /// <summary>
        /// Returns each start time once, since GROUP BY folds equal values; the status condition
        /// applies before the grouping.
        /// </summary>
        public static DataSet GetAllInitialTimeTables(int status = 1) {
            var sql = new StringBuilder();

            sql.Append(" SELECT PC.INITIAL_TIMETABLE ");
            sql.Append(" FROM ");
            sql.Append(" PUPIL_CLASS PC ");

            if (status >= 0) {
                sql.Append(" WHERE STATUS =  ").Append(status.ToString());
            }
            sql.Append(" GROUP BY PC.INITIAL_TIMETABLE");

            DataSet dataSet = DataObjectRow.DataSource(sql.ToString());
            return dataSet;
        }
        /// <summary>
        /// Lists the classes in which the pupil has extra classes strictly between minDate and
        /// maxDate, with EXTRA_CLASS 1. There is no DISTINCT, so a class with two extra classes in
        /// range appears twice.
        /// </summary>
        public static DataSet GetExtraClassesByPupil(long pupilId, DateTime minDate, DateTime maxDate) {
            var sql = new StringBuilder();

            sql.Append(" SELECT PC.TYPE_OF_CLASS,");
            sql.Append("PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, ACT.NAME AS ACTIVITY_NAME, ");
            sql.Append("RO.DESCRIPTION AS ROOM_NAME, PER.NAME AS TEACHER_NAME, PC.DAY_OF_WEEK, ");
            sql.Append("PC.ID, PC.OCCUPANCY, PC.CODE, PC.REPLACEMENT_VACANCIES, PC.VACANCIES, ");
            sql.Append("PC.COMMISSION, PC.EXTRA_CLASS_STATUS, CL.DESCRIPTION AS LEVEL_NAME, 1 AS EXTRA_CLASS, ");
            // Same per-date count with minDate written into the text; its inner PER alias is
            // separate from the outer teacher PER.
            if (minDate != DateTime.MinValue)
            {
                sql.Append("(SELECT OCCUPIED_REPLACEMENT_VACANCIES FROM ");
                sql.Append("(SELECT PC.ID, COUNT(PEC.ID) AS OCCUPIED_REPLACEMENT_VACANCIES ");
                sql.Append("FROM PUPIL_EXTRA_CLASSES PEC  ");
                sql.Append("INNER JOIN PUPIL_CLASS PC ON (PEC.PUPIL_CLASS_ID = PC.ID) ");
                sql.Append("INNER JOIN PUPIL PUP ON (PUP.ID = PEC.PUPIL_ID) ");
                sql.Append("INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)  ");
                sql.Append("WHERE  ");
                sql.AppendFormat("PEC.EXTRA_CLASS_DATE = DATEADD(PC.DAY_OF_WEEK DAY TO CAST ('{0}' AS TIMESTAMP))", minDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
                sql.Append("GROUP BY PC.ID) WHERE ID=PC.ID) ");
            }
            else
            {
                sql.Append(" 0 AS OCCUPIED_REPLACEMENT_VACANCIES ");
            }
            sql.AppendFormat("FROM PUPIL_CLASS PC INNER JOIN PUPIL_EXTRA_CLASSES PEC ON (PEC.PUPIL_CLASS_ID=PC.ID)");
            sql.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID = PC.ACTIVITY_ID) ");
            sql.Append("INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID) ");
            sql.Append("INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append("INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");
            sql.Append("INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");
            // {0} is the pupil id and {1} and {2} are the two dates as MM/dd/yyyy; the bounds are
            // midnights and both are strict.
            sql.AppendFormat("WHERE PEC.EXTRA_CLASS_DATE > CAST ('{1}' AS TIMESTAMP)\r\n" +
                            "                            AND PEC.EXTRA_CLASS_DATE < CAST ('{2}' AS TIMESTAMP)\r\n" +
                            "                            AND PEC.PUPIL_ID = {0} ", pupilId, minDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), maxDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString());
            return dataSet;
        }
        /// <summary>
        /// Counts the extra classes of one class on one calendar day. Month, day and year are
        /// compared one by one, so the time part of EXTRA_CLASS_DATE is ignored. Example: three
        /// rows for class 10 on that day return 3, while a day with none gives no row, which the
        /// fallback turns into 0.
        /// </summary>
        public static int GetOccupiedReplacements(long pupilClassId, DateTime replacementDate) {
            var sql = new StringBuilder();

            sql.Append("SELECT OCCUPIED_REPLACEMENT_VACANCIES FROM ");
            sql.Append("(SELECT PC.ID, COUNT(PEC.ID) AS OCCUPIED_REPLACEMENT_VACANCIES ");
            sql.Append("FROM PUPIL_EXTRA_CLASSES PEC  ");
            // The joins to PUPIL and PERSON leave out extra classes whose pupil lacks those rows.
            sql.Append("INNER JOIN PUPIL_CLASS PC ON (PEC.PUPIL_CLASS_ID = PC.ID) ");
            sql.Append("INNER JOIN PUPIL PUP ON (PUP.ID = PEC.PUPIL_ID) ");
            sql.Append("INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)  ");
            sql.Append("WHERE  ");
            sql.AppendFormat("EXTRACT(MONTH FROM PEC.EXTRA_CLASS_DATE) = {0} AND ", replacementDate.Month);
            sql.AppendFormat("EXTRACT(DAY FROM PEC.EXTRA_CLASS_DATE) = {0} AND ", replacementDate.Day);
            sql.AppendFormat("EXTRACT(YEAR FROM PEC.EXTRA_CLASS_DATE) = {0} ", replacementDate.Year);
            sql.AppendFormat("GROUP BY PC.ID) WHERE ID={0}", pupilClassId);

            object objRetVal = new PupilClass().InternalExecuteScalar(sql.ToString());
            return DataConvert.ToInt32(objRetVal, 0);
        }
        /// <summary>
        /// Counts every extra class of the class, on any date, with the class id bound to the one
        /// "?".
        /// </summary>
        public static int GetOccupiedReplacementsInformation(long pupilClassId) {
            object objRetVal = new PupilClass().InternalExecuteScalar(@"SELECT COUNT(DISTINCT PEC.ID) FROM PUPIL_EXTRA_CLASSES PEC 
                        WHERE PEC.PUPIL_CLASS_ID = ? ",pupilClassId);
            return DataConvert.ToInt32(objRetVal, 0);
        }

        /// <summary>
        /// Lists classes whose CODE matches code with LIKE, so % and _ in code act as wildcards and
        /// a code without them must match exactly; a null code becomes the empty string. A type of
        /// 0 also accepts a NULL TYPE_OF_CLASS, a type of 1 must match exactly, and any other type
        /// adds no filter.
        /// </summary>
        public static List<PupilClass> SelectPupilClassByCode(string code, int status = 1, int type = -1) {
            var sql = new StringBuilder();

            // Doubling each single quote keeps the value inside one string literal; A'1 is written
            // as 'A''1'.
            sql.AppendFormat("SELECT PC.* FROM PUPIL_CLASS PC WHERE PC.CODE LIKE '{0}'", (code ?? string.Empty).Replace("'", "''"));


            sql.Append((status < 0 ? "" : string.Format(" AND PC.status={0}", status)));

            if (type == 0) {
                sql.Append(string.Format(" AND (PC.TYPE_OF_CLASS={0} or PC.TYPE_OF_CLASS is null)", type));
            }

            if (type == 1) {
                sql.Append(string.Format(" AND (PC.TYPE_OF_CLASS={0})", type));
            }

            var curTurmas = new PupilClass().SelectInternal(new List<PupilClass>(), sql.ToString()) as List<PupilClass>;
            return curTurmas;
        }
        /// <summary>
        /// Same LIKE and quote handling on INTELLI_RESERVED, without a status filter.
        /// </summary>
        public static List<PupilClass> SelectPupilClassByIntelliReserved(string intelliReserved) {
            var sql = new StringBuilder();

            sql.AppendFormat("SELECT PC.* FROM PUPIL_CLASS PC WHERE PC.INTELLI_RESERVED LIKE '{0}'", (intelliReserved ?? string.Empty).Replace("'", "''"));

            var curTurmas = new PupilClass().SelectInternal(new List<PupilClass>(), sql.ToString()) as List<PupilClass>;
            return curTurmas;
        }

        /// <summary>
        /// The schedule id is bound to the "?" in the join while the code goes into the LIKE
        /// literal with quotes doubled, so the single argument passed matches the single
        /// placeholder.
        /// </summary>
        public static List<PupilClass> SelectPupilClassScheduledByCode(string code, long ClassesScheduleId) {
            var sql = new StringBuilder();

            sql.AppendFormat(
@"SELECT PC.* FROM PUPIL_CLASS PC
                                INNER JOIN REL_CLASSES_SCHEDULE RCS ON (RCS.PUPIL_CLASS_ID=PC.ID AND RCS.CLASSES_SCHEDULE_ID=?)
                                WHERE PC.CODE LIKE '{0}'", (code ?? string.Empty).Replace("'", "''"));

            var curTurmas = new PupilClass().SelectInternal(new List<PupilClass>(), sql.ToString(), ClassesScheduleId) as List<PupilClass>;
            return curTurmas;
        }
        /// <summary>
        /// Returns one row with the shown fields of a class: teacher, activity, level and room
        /// names and ids. INITIAL_TIMETABLE and FINAL_TIMETABLE are reused as aliases for "HH:MM"
        /// text, so readers of this row get strings under those names, not dates. The class id
        /// filter sits in the first JOIN's ON clause, bound to the one "?".
        /// </summary>
        public static DataObjectRow SelectPupilClassToControl(long lgnPupilClassId) {
            return DataObjectRow.SelectSingle(@"SELECT PC.CODE AS CODE, P.NAME AS TEACHER_NAME, AC.NAME AS ACTIVITY_NAME, PC.ACTIVITY_ID,pc.status,
                                    LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') AS INITIAL_TIMETABLE,
                                    LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS FINAL_TIMETABLE,
                                    CL.DESCRIPTION AS LEVEL_NAME, PC.VACANCIES AS VACANCIES, R.DESCRIPTION AS ROOM_NAME, PC.DAY_OF_WEEK AS DAY_OF_WEEK,
                                    PC.OCCUPANCY AS OCCUPANCY, PC.COMMISSION AS COMMISSION, PC.REPLACEMENT_VACANCIES AS REPLACEMENT_VACANCIES, PC.ADDITIONAL_MINUTES_TOLERANCE, 
                                    PC.EXTRA_CLASS_STATUS,
                                    PC.AUTOMATIC_ABSENCES,
                                    PC.TYPE_OF_CLASS,
                                    PC.TEACHER_ID AS TEACHER_EMPLOYEE_ID, CL.ID AS LEVEL_ID,
                                    R.ID AS ROOM_ID
                                    FROM PUPIL_CLASS PC
                                    INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID AND PC.ID = ?)
                                    INNER JOIN PERSON P ON (EMP.PERSON_ID = P.ID)
                                    INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID)
                                    INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID)
                                    INNER JOIN ROOM R ON (R.ID = PC.ROOM_ID)", lgnPupilClassId);
        }

        /// <summary>
        /// Lists classes by optional filters. "PC.ID &gt; 0" is a fixed first condition so each
        /// optional one can start with AND; pupilClassId filters only above 0, the other ids
        /// whenever they are not 0, and status unless it is negative.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFilters(
            long pupilClassId, long activityId, long roomId, long teacherId, long levelId, int status = 1) {
            var sql = new StringBuilder();

            sql.Append("SELECT PC.ID, AC.NAME AS ACTIVITY_NAME, CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME,  PER.NAME AS EMPLOYEE_NAME, PC.EXTRA_CLASS_STATUS, PC.DAY_OF_WEEK  FROM PUPIL_CLASS PC ");
            sql.Append("INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID) ");
            sql.Append("INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");
            sql.Append("INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID) ");
            sql.Append("INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append("INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");

            sql.Append("WHERE PC.ID > 0 ");

            if (pupilClassId > 0) {
                sql.Append(string.Format(" AND PC.ID ={0} ", pupilClassId));
            }
            if (activityId != 0) {
                sql.Append(string.Format(" AND PC.ACTIVITY_ID={0} ", activityId));
            }
            if (teacherId != 0) {
                sql.Append(string.Format(" AND PC.TEACHER_ID={0} ", teacherId));
            }
            if (roomId != 0) {
                sql.Append(string.Format(" AND PC.ROOM_ID={0} ", roomId));
            }
            if (levelId != 0) {
                sql.Append(string.Format(" AND PC.LEVEL_ID={0} ", levelId));
            }

            sql.Append(status < 0 ? "" : string.Format(" AND PC.status={0}", status));

            return DataObjectRow.DataSource(sql.ToString());
        }

        /// <summary>
        /// Lists classes by teacher and time, either one row per class or, with useGroup, one row
        /// per teacher, times, level, activity, room and code, with ids and days joined by LIST.
        /// DAY_OF_WEEK holds "day=free seats": day 2 with 10 vacancies and 7 occupied gives "2=3",
        /// and a group of days 2 and 4 gives a list such as "2=3,4=5". A NULL VACANCIES or
        /// OCCUPANCY makes that pair NULL.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet GetPupilClasses(
            long employeeId, long activityId, long classLevelId, long roomId, string dayOfWeek, bool useGroup, string initialTimeTable, int orderBy, int status = 1) {
            var sql = new StringBuilder();
            var parameters = new List<object>();

            sql.Append("SELECT ");

            if (useGroup) {
                sql.Append("LIST(PC.ID) AS ID, ");
            } else {
                sql.Append("PC.ID AS ID, ");
            }

            sql.Append("PE.NAME AS TEACHER_NAME, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, ");
            sql.Append("CL.DESCRIPTION AS CLASS_LEVEL_NAME, AC.NAME AS ACTIVITY_NAME, RM.DESCRIPTION AS ROOM_NAME, ");
            if (useGroup) {
                sql.Append("LIST(PC.DAY_OF_WEEK || '=' || CAST((PC.VACANCIES - PC.OCCUPANCY) AS VARCHAR(5)), ',') AS DAY_OF_WEEK ");

            } else {
                sql.Append("PC.DAY_OF_WEEK || '=' || CAST((PC.VACANCIES - PC.OCCUPANCY) AS VARCHAR(5)) AS DAY_OF_WEEK ");
            }
            sql.Append("FROM PUPIL_CLASS PC ");
            sql.Append("INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID) ");
            sql.Append("INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");
            sql.Append("INNER JOIN ROOM RM ON (RM.ID = PC.ROOM_ID) ");
            sql.Append("INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append("INNER JOIN PERSON PE ON (PE.ID = EMP.PERSON_ID) ");

            // Every optional condition ends with " AND ", and the closing condition chosen below
            // ends the chain, so the WHERE always holds a complete condition.
            sql.Append("WHERE ");
            if (activityId != 0) {
                sql.Append(string.Format("PC.ACTIVITY_ID={0} AND ", activityId));
            }
            if (employeeId != 0) {
                sql.Append(string.Format("PC.TEACHER_ID={0} AND ", employeeId));
            }
            if (classLevelId != 0) {
                sql.Append(string.Format("PC.LEVEL_ID={0} AND ", classLevelId));
            }
            if (roomId != 0) {
                sql.Append(string.Format("PC.ROOM_ID={0} AND ", roomId));
            }
            // The comma-separated days become ORed "?" tests, one text parameter per piece.
            // Example: "1,3" adds "( PC.DAY_OF_WEEK=? OR PC.DAY_OF_WEEK=? ) AND " with "1" and
            // "3". An empty string adds nothing.
            if (dayOfWeek != string.Empty) {
                string strTemp = string.Empty;
                foreach (string strDayOfWeek in dayOfWeek.Split(',')) {
                    if (strTemp != string.Empty)
                        strTemp += " OR ";

                    strTemp += "PC.DAY_OF_WEEK=? ";
                    parameters.Add(strDayOfWeek);
                }
                sql.Append(string.Format("( {0} ) AND ", strTemp));
            }

            // "0" means no start-time filter; any other value is compared as a quoted literal with
            // single quotes doubled.
            if (initialTimeTable != "0") {
                sql.Append(string.Format("PC.INITIAL_TIMETABLE='{0}' AND ", (initialTimeTable ?? string.Empty).Replace("'", "''")));
            }
             // Ends with "and " so that the closing condition below follows it.
             sql.Append(status < 0 ? "" : string.Format("PC.status={0} and ",status));

            // Grouped mode closes the chain with a test that holds for any positive ID, while
            // ungrouped mode keeps only classes with OCCUPANCY above 0. PC.CODE in the GROUP BY
            // keeps classes with different codes in separate groups.
            if (useGroup) {
                sql.Append("PC.ID > 0 ");
                sql.Append("GROUP BY PE.NAME, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, CL.DESCRIPTION, AC.NAME, RM.DESCRIPTION, PC.CODE ");
            } else {
                sql.Append("PC.OCCUPANCY > 0 ");
            }

            // orderBy 0 sorts by teacher name then start time; any other value sorts by start time
            // then name.
            if (orderBy == 0) {
                sql.Append(" ORDER BY PE.NAME,PC.INITIAL_TIMETABLE ");
            } else {
                sql.Append(" ORDER BY PC.INITIAL_TIMETABLE,PE.NAME ");
            }
            try {
                DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
                return dataSet;
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Same joins and filters as GetPupilClasses, but takes one optional day as an int, returns
        /// the class code and free seats as columns, and has no ORDER BY.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet GetPupilClassesGroup(
            long employeeId, long activityId, long classLevelId, long roomId, int dayOfWeek, bool useGroup, string initialTimeTable, int status = 1) {
            var sql = new StringBuilder();

            sql.Append("SELECT ");

            if (useGroup) {
                sql.Append("LIST(PC.ID) AS ID, ");
            } else {
                sql.Append("PC.ID AS ID, ");
            }

            sql.Append("PE.NAME AS TEACHER_NAME, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, ");
            sql.Append("CL.DESCRIPTION AS CLASS_LEVEL_NAME, AC.NAME AS ACTIVITY_NAME, RM.DESCRIPTION AS ROOM_NAME, ");
            // LIST is used only in grouped mode, since the ungrouped query has no GROUP BY.
            sql.Append("PC.CODE AS CODE, ");
            // VACANCIES here is free seats, the stored VACANCIES minus OCCUPANCY, so 12 and 9 give
            // 3; grouped rows list one such value per class.
            sql.Append(useGroup ? "LIST(PC.VACANCIES - PC.OCCUPANCY) AS VACANCIES, " : "(PC.VACANCIES - PC.OCCUPANCY) AS VACANCIES, ");

            if (useGroup) {
                sql.Append("LIST(PC.DAY_OF_WEEK, ',') AS DAY_OF_WEEK ");
            } else {
                sql.Append("PC.DAY_OF_WEEK ");
            }
            sql.Append("FROM PUPIL_CLASS PC ");
            sql.Append("INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID) ");
            sql.Append("INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID) ");
            sql.Append("INNER JOIN ROOM RM ON (RM.ID = PC.ROOM_ID) ");
            sql.Append("INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append("INNER JOIN PERSON PE ON (PE.ID = EMP.PERSON_ID) ");

            sql.Append("WHERE ");
            if (activityId != 0) {
                sql.Append(string.Format("PC.ACTIVITY_ID={0} AND ", activityId));
            }
            if (employeeId != 0) {
                sql.Append(string.Format("PC.TEACHER_ID={0} AND ", employeeId));
            }
            if (classLevelId != 0) {
                sql.Append(string.Format("PC.LEVEL_ID={0} AND ", classLevelId));
            }
            if (roomId != 0) {
                sql.Append(string.Format("PC.ROOM_ID={0} AND ", roomId));
            }
            // A day of -1 adds no day filter; any other value is written as a literal.
            if (dayOfWeek != -1) {
                sql.Append(string.Format("PC.DAY_OF_WEEK={0} AND ", dayOfWeek));
            }
            if (initialTimeTable != "0") {
                sql.Append(string.Format("PC.INITIAL_TIMETABLE='{0}' AND ", (initialTimeTable ?? string.Empty).Replace("'", "''")));
            }

            sql.Append(status < 0 ? "" : string.Format(" PC.status={0} AND ", status));

            // Same closing conditions as GetPupilClasses: grouped rows need a positive ID,
            // ungrouped rows need OCCUPANCY above 0.
            if (useGroup) {
                sql.Append("PC.ID > 0 ");
                sql.Append("GROUP BY PE.NAME, PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE, CL.DESCRIPTION, AC.NAME, RM.DESCRIPTION, PC.CODE ");
            } else {
                sql.Append("PC.OCCUPANCY > 0 ");
            }

            DataSet dataSet = DataObjectRow.DataSource(sql.ToString());
            return dataSet;
        }

        /// <summary>
        /// Builds attendance report rows per person for the given classes and period, from the rows
        /// of GET_CLASSES_PRESENCE(start, end) joined to class links, pupils and persons.
        /// Placeholders are filled in text order: dateNow.Date for the PAY test, then the start and
        /// end dates, then the class ids.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet CreatePupilPresencesReportAdapter(
            DateTime startDate, DateTime endDate, long employeeId, long activityId, long classLevelId, long roomId, string[] classId, DateTime dateNow) {
            var sql = new StringBuilder();
            // Their order matches the three "?" that come before the class ids in the text.
            var parameters = new List<object> { dateNow.Date, startDate.Date, endDate.Date };

            // COD lists the distinct class dates found for the person. AVG(PU.ID) gives the pupil
            // id back when every row of a group has the same PU.ID.
            sql.Append("SELECT LIST(DISTINCT GTP.CLASS_DATE) AS COD, PE.NAME AS PUPIL_NAME, PE.PHONE, PE.CODE AS PERSON_CODE,PE.BIRTH_DATE,PU.NEXT_EXAMINATION,a.short_name as accord_short_name, ");
            // PAY is 'S' when the largest RPS.PAY is greater than dateNow.Date and 'N' otherwise,
            // which includes a person with no matching scheme link, since a NULL test takes IIF's
            // false branch. Days are shown one higher than stored, so a stored 1 shows as 2.
            sql.Append(string.Format("LIST(DISTINCT PC.DAY_OF_WEEK + 1) AS DAY_OF_WEEK, AVG(PU.ID) AS ID, IIF(MAX(RPS.PAY) > ?, 'S', 'N') AS PAY "));
            sql.Append("FROM GET_CLASSES_PRESENCE(? , ?) AS GTP ");
            sql.Append("INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID = GTP.PUPIL_CLASS_ID) ");
            sql.Append("INNER JOIN PUPIL PU ON (PU.ID = RPC.PUPIL_ID) ");
            sql.Append("INNER JOIN PERSON PE ON (PE.ID = PU.PERSON_ID) ");
            sql.Append("INNER JOIN PUPIL_CLASS PC ON (PC.ID = GTP.PUPIL_CLASS_ID) ");
            // Reaches scheme links through every PUPIL row of the person, keeping only links with
            // status 10 or below; the LEFT JOINs keep people with none.
            sql.Append("LEFT JOIN PUPIL PUP ON (PUP.PERSON_ID = PE.ID) ");
            sql.Append("LEFT JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID  and rps.status <= 10 )  ");
            sql.Append("LEFT JOIN SCHEME S ON (s.id = rps.scheme_id) ");
            sql.Append("LEFT JOIN accord a ON (a.id = s.accord_id) ");
            // The loop writes one "? OR PC.ID = " per id, and the last "?" gets classId[0] again.
            // Example: {"5","8"} gives "PC.ID = ? OR PC.ID = ? OR PC.ID = ?" with 5, 8, 5. An
            // empty array throws at classId[0].
            sql.Append("WHERE  PC.ID = ");
            foreach (string strClassId in classId) {
                sql.Append("? OR PC.ID = ");
                parameters.Add(strClassId);
            }
            sql.Append("?  ");
            parameters.Add(classId[0]);
            sql.Append("GROUP BY PE.NAME, PE.BIRTH_DATE,PE.CODE,PE.PHONE,PU.NEXT_EXAMINATION,a.short_name");

            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
            return dataSet;
        }

        /// <summary>
        /// Lists classes with their occupation percentage, optionally kept within a range. The
        /// inner query is wrapped so that the outer WHERE can filter on the OCCUPATION alias.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet GetClassOccupation(
            int minOccupationFilter, int maxOccupationFilter, int status = 1) {
            var sql = new StringBuilder();

            sql.Append("SELECT * FROM ");
            sql.Append("( ");
            sql.Append("SELECT ");
            // Example: 9 occupied of 12 gives 0.75 * 100 = 75, while a VACANCIES of 0 gives 0
            // through IIF instead of a division by zero.
            sql.Append("IIF(PC.VACANCIES = 0, 0, (CAST(PC.OCCUPANCY AS NUMERIC(10,2)) / CAST(PC.VACANCIES AS NUMERIC(10,2))))*100 AS OCCUPATION, ");
            sql.Append("A.NAME AS NAME, PC.DAY_OF_WEEK AS DAYOFWEEK, PC.INITIAL_TIMETABLE AS INITIALTIME, ");
            sql.Append("PC.FINAL_TIMETABLE AS FINALTIME, PC.OCCUPANCY, PC.VACANCIES, CL.DESCRIPTION AS LEVELNAME, ");
            sql.Append("TEACHER.NAME AS TEACHERNAME, R.DESCRIPTION AS ROOMNAME ");
            sql.Append("FROM PUPIL_CLASS PC ");
            sql.Append("INNER JOIN ACTIVITY A ON A.ID = PC.ACTIVITY_ID ");
            sql.Append("INNER JOIN CLASS_LEVEL CL ON CL.ID = PC.LEVEL_ID ");
            sql.Append("INNER JOIN EMPLOYEE E ON E.ID = PC.TEACHER_ID ");
            sql.Append("INNER JOIN ROOM R ON R.ID = PC.ROOM_ID ");
            sql.Append("INNER JOIN PERSON TEACHER ON TEACHER.ID = E.PERSON_ID ");

            // The ORDER BY text starts with a space, so it stays apart from the status number.
            sql.Append(status < 0 ? "" : string.Format(" where PC.status={0}", status));
            sql.Append(" ORDER BY OCCUPATION ");
            sql.Append(") ");
            // The range applies only when both bounds differ from -1. The upper bound is exclusive
            // except when it is 100: a range of 50 to 75 keeps 50 but not 75, while 75 to 100
            // keeps 100.
            if (minOccupationFilter != -1 && maxOccupationFilter != -1) {
                if (maxOccupationFilter == 100) {
                    sql.Append("WHERE ((OCCUPATION >= ?) AND (OCCUPATION <= ?))");
                } else {
                    sql.Append("WHERE ((OCCUPATION >= ?) AND (OCCUPATION < ?))");
                }
            }
            // Both bounds are always passed; they fill the two "?" when the range is written.
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), minOccupationFilter, maxOccupationFilter);
            return dataSet;
        }

        /// <summary>
        /// Returns one row per person linked to any of the given classes, with the distinct days of
        /// those classes joined by LIST. The class id chain is built as in
        /// CreatePupilPresencesReportAdapter, with the first id repeated in the last "?" and an
        /// empty array throwing.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet GetPupilsControlGroups(string[] classId) {
            var sql = new StringBuilder();
            var parameters = new List<object>();

            sql.Append("SELECT PER.ID AS PERSON_ID, PER.CODE, PER.NAME, COALESCE(PER.BIRTH_DATE, '') AS BIRTH_DATE, LIST(DISTINCT PC.DAY_OF_WEEK) AS DAY_OF_WEEK ");
            sql.Append("FROM REL_PUPIL_CLASS RPC ");
            sql.Append("INNER JOIN PUPIL_CLASS PC ON (RPC.PUPIL_CLASS_ID = PC.ID) ");
            sql.Append("INNER JOIN PUPIL PUP ON (RPC.PUPIL_ID = PUP.ID) ");
            sql.Append("INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID) ");
            sql.Append("WHERE PC.ID = ");
            foreach (string strClassId in classId) {
                sql.Append("? OR PC.ID = ");
                parameters.Add(strClassId);
            }
            sql.Append("? ");
            parameters.Add(classId[0]);
            sql.Append("GROUP BY PER.ID, PER.CODE, PER.NAME, PER.BIRTH_DATE");
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
            return dataSet;
        }

        /// <summary>
        /// Returns each distinct class date and class pair that GET_CLASSES_PRESENCE yields for the
        /// period, limited to the given classes and sorted by date. The two dates are written as
        /// yyyy-MM-dd and cast to DATE, so the time of day is dropped; the class ids use the same
        /// chain as GetPupilsControlGroups.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet GetPeriodClass(DateTime initialDate, DateTime finalDate, string[] classId) {
            var sql = new StringBuilder();
            var parameters = new List<object>();

            sql.Append("SELECT ");
            sql.Append(" DISTINCT CLASS_DATE, PUPIL_CLASS_ID  FROM GET_CLASSES_PRESENCE(CAST('" + initialDate.ToString("yyyy-MM-dd") + "' AS DATE),CAST('" + finalDate.ToString("yyyy-MM-dd") + "' AS DATE)) ");
            sql.Append("WHERE PUPIL_CLASS_ID= ");
            foreach (string strClassId in classId) {
                sql.Append("? OR PUPIL_CLASS_ID = ");
                parameters.Add(strClassId);
            }
            sql.Append("? ");
            parameters.Add(classId[0]);

            sql.Append(" ORDER BY CLASS_DATE ");
            DataSet dataSet = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
            return dataSet;
        }

        /// <summary>
        /// Sets every class's OCCUPANCY to its number of REL_PUPIL_CLASS links, so a class with
        /// four links gets 4 and one with none gets 0. VACANCIES is not touched; the queries above
        /// derive free seats as VACANCIES minus OCCUPANCY.
        /// </summary>
        public static void RecalcAllVacancies() {
            string sql = @"update pupil_class  pc set pc.occupancy = 
                            coalesce((select count (rpc.id) from rel_pupil_class rpc where rpc.pupil_class_id=pc.id  ) ,0)";
            DataObjectRow.ExecuteNonQuery(sql);

        }

        /// <summary>
        /// Same count for one class, whose id is the one "?" value.
        /// </summary>
        public static void RecalcVacancies(long lngPupilClassId) {
            string sql = @"update pupil_class  pc set pc.occupancy  = 
                            coalesce((select count (rpc.id) from rel_pupil_class rpc where rpc.pupil_class_id=pc.id  ) ,0)
                   where pc.id = ?";
            DataObjectRow.ExecuteNonQuery(sql, lngPupilClassId);
        }


        /// <summary>
        /// Lists the classes in which the pupil has extra classes on one calendar day, one row per
        /// extra class. Values are passed as pupil id, day, month and year, matching the
        /// placeholders' text order, which puts DAY before MONTH here, unlike the literal order in
        /// GetOccupiedReplacements.
        /// </summary>
        public static List<PupilClass> SelectExtraPupilClassesInDate(long pupilId, DateTime extraClassesDate) {
            var sql = @"SELECT PC.* FROM PUPIL_EXTRA_CLASSES PEC 
                        INNER JOIN PUPIL_CLASS PC ON (PC.ID=PEC.PUPIL_CLASS_ID)
                        INNER JOIN PUPIL PUP ON (PUP.ID=PEC.PUPIL_ID)
                        WHERE PUP.ID = ? AND 
                        EXTRACT(DAY FROM PEC.EXTRA_CLASS_DATE) = ? AND
                        EXTRACT(MONTH FROM PEC.EXTRA_CLASS_DATE) = ? AND
                        EXTRACT(YEAR FROM PEC.EXTRA_CLASS_DATE) = ? ";

            return new PupilClass().SelectInternal(
                    new List<PupilClass>(), sql.ToString(), pupilId, extraClassesDate.Day, extraClassesDate.Month, extraClassesDate.Year) as List<PupilClass>;
        }

        /// <summary>
        /// Lists the classes in the given classes schedule; the schedule id is passed directly as
        /// the one "?" value.
        /// </summary>
        public static List<PupilClass> SelectByClassesSchedule(long classesScheduleId) {
            var sql = new StringBuilder();
            var listValues = new List<object>();

            sql.Append(" SELECT ");
            sql.Append(" PC.* ");
            sql.Append(" FROM ");
            sql.Append(" REL_CLASSES_SCHEDULE RCS INNER JOIN  PUPIL_CLASS PC ON (RCS.PUPIL_CLASS_ID=PC.ID AND RCS.CLASSES_SCHEDULE_ID=?)");
            listValues.Add(classesScheduleId);

            return new PupilClass().SelectInternal(new List<PupilClass>(), sql.ToString(), classesScheduleId) as List<PupilClass>;

        }


        /// <summary>
        /// Lists classes with the same activity, start and end times, teacher and level, whatever
        /// their status, room or day; the times are compared as whole values.
        /// </summary>
        public static List<PupilClass> SelectSimilars(long activityId, DateTime initialTimetable, DateTime finalTimetable, long teacherId, long levelId) {
            return  PupilClass.SelectInternalList<PupilClass>(null,
                @"select * from pupil_class where activity_id = ? and initial_timetable = ? and final_timetable = ? and teacher_id = ? and level_id = ?",
                activityId, initialTimetable, finalTimetable, teacherId, levelId);
        }


        /// <summary>
        /// Builds the next class code. max(code) compares codes as text, which follows number order
        /// while codes keep the same four-digit width. The digits taken from that text are parsed
        /// with 0 as fallback, incremented and formatted with D4, a minimum width: 42 gives "0043",
        /// 9999 gives "10000", and a table with no codes gives "0001".
        /// </summary>
        public static string CreateNewCode()
        {
            string sql = DataConvert.ToString(DataObjectRow.ExecuteScalar("select max(code) from pupil_class" ),"");

            return string.Format("{0:D4}", DataConvert.ToInt64(StringUtil.GetOnlyNumbers(sql), 0) + 1);
        }


    }
}

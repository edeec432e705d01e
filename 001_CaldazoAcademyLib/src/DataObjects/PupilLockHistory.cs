/*
 * Maps PUPIL_LOCK_HISTORY, where each row records a lock period: initial and final dates, a motive
 * text, a numeric lock motive, an employee and a REL_PUPIL_SCHEME link. The properties read
 * columns by name through the base indexer and fall back to 0 or an empty string when a column has
 * no value. The static finders either load typed lists through a throwaway instance's
 * SelectInternal or return DataSets from DataObjectRow.DataSource. Most of them bind values
 * through ? placeholders, so each parameter list must follow the order of the placeholders in the
 * SQL text. SelectToReport and SelectIntersectPeriodsByRange build their SQL step by step,
 * appending each filter together with its parameter.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PupilLockHistory : DataObject
    {
        /// <summary>
        /// Binds the instance to the PUPIL_LOCK_HISTORY table; the id constructor chains here
        /// first.
        /// </summary>
        public PupilLockHistory()
            : base("PUPIL_LOCK_HISTORY")
        {

        }

        public PupilLockHistory(long lngId)
            : this()
        {
            // The id is formatted into the SQL text, and SelectInternal fills this instance from
            // the result.
            StringBuilder objSQL = new StringBuilder();
            objSQL.AppendFormat("SELECT * FROM PUPIL_LOCK_HISTORY WHERE ID={0}", lngId);

            this.SelectInternal(objSQL.ToString());
        }

        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // DataConvert is given 0 as its fallback, so a missing ID reads as 0; HaveRelation
                // depends on that when it tests Id > 0.
                return DataConvert.ToInt64(this ["ID"], 0);
            }
            set
            {
                this ["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long RelPupilSchemeIId
        {
            get
            {
                // REL_PUPIL_SCHEME_ID is the column that SelectToReport joins on and that
                // SelectByRelPupilScheme and SelectByEndDate filter on.
                return DataConvert.ToInt64(this["REL_PUPIL_SCHEME_ID"], 0);
            }
            set
            {
                this["REL_PUPIL_SCHEME_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime InitialDate
        {
            get
            {
                return DataConvert.ToDateTime(this["initial_date"]);
            }
            set
            {
                this["initial_date"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime FinalDate
        {
            get
            {
                return DataConvert.ToDateTime(this["final_date"]);
            }
            set
            {
                this["final_date"] = value;
            }
        }

        [DataObjectField(false)]
        public string Motive
        {
            get
            {
                // Both null and DBNull read as an empty string, so this getter never returns null.
                if (this["motive"] == null || this["motive"] == DBNull.Value)
                {
                    return String.Empty;
                }
                return this["motive"].ToString();
            }
            set
            {
                this["motive"] = value;
            }
        }

        #region Metodos sobrescritos

        public override DataObject CreateNew()
        {
            return new PupilLockHistory();
        }

        #endregion

        #region Campos somente leitura

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        #endregion

        #region Campos chave primaria

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[1] { "ID" };
            }
        }

        #endregion
        /// <summary>
        /// EmployeeId and LockMotive carry no DataObjectField attribute, unlike the fields above.
        /// </summary>
        public long EmployeeId
        {
            get
            {
                return DataConvert.ToInt64(this["employee_id"], 0);
            }
            set
            {
                this["employee_id"] = value;
            }
        }


        public short LockMotive
        {
            get
            {
                // SelectIntersectPeriodsByRange can filter on this LOCK_MOTIVE column; a missing
                // value reads as 0 through the fallback.
                return DataConvert.ToInt16(this["lock_motive"], 0);
            }
            set
            {
                this["lock_motive"] = value;
            }
        }

        #region Select cadastro de RelPupilScheme

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PupilLockHistory> SelectAll()
        {
            // Loads every row in no set order.
            return new PupilLockHistory().SelectInternal(new List<PupilLockHistory>(), "SELECT * FROM PUPIL_LOCK_HISTORY") as List<PupilLockHistory>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PupilLockHistory Insert(PupilLockHistory r)
        {
            // Insert is the only static write wrapper in this class; it forwards to the base
            // method and casts the result.
            return (PupilLockHistory)r.Insert();
        }

        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Método que verifica se existe alguma movimentação para a matricula
        /// </summary>
        /// <param name="lngPupilId">ID da Matrícula</param>
        /// <param name="lngPupilClassId">ID da Turma</param>
        /// <returns>true para sim/false para não</returns>
        public static bool HaveRelation(long lngPupilId, long lngPupilClassId)
        {
            // The two ids are formatted into the SQL text and matched against PUPIL_ID and
            // PUPIL_CLASS_ID.
            StringBuilder objSQL = new StringBuilder();
            objSQL.AppendFormat("SELECT * FROM PUPIL_LOCK_HISTORY WHERE PUPIL_ID={0} AND PUPIL_CLASS_ID={1}", lngPupilId, lngPupilClassId);
            PupilLockHistory objPupilClassLockHistory = new PupilLockHistory();
            objPupilClassLockHistory.SelectInternal(objSQL.ToString());

            // With no match, nothing fills the fresh instance, so Id reads as its fallback of 0
            // and the method returns false.
            return objPupilClassLockHistory.Id > 0;
        }

        public static DataSet SelectToGridView(string strFilter, long lngPupilId)
        {
            StringBuilder objSQL = new StringBuilder();

            // Returns only the history ID and the class description from the join with
            // PUPIL_CLASS; the pupil id is appended as a number, and the filter text goes through
            // SuperLike with OR.
            objSQL.Append(" SELECT RPC.ID, PC.DESCRIPTION ");
            objSQL.Append(" FROM PUPIL_LOCK_HISTORY RPC INNER JOIN PUPIL_CLASS PC ON (RPC.PUPIL_CLASS_ID=PC.ID) ");
            objSQL.Append(" WHERE RPC.PUPIL_ID=").Append(lngPupilId);
            objSQL.Append(" AND  ").Append(SQLFormat.SuperLike("PC.DESCRIPTION", strFilter, SQLFormat.EnumSQLLogic.OR));
            objSQL.Append(" ORDER BY RPC.ID ASC");

            return DataObjectRow.DataSource(objSQL.ToString());
        }

        #endregion

        #region SelectByRelPupilScheme

        public static List<PupilLockHistory> GetByRelPupilScheme (long relPupilScheme) {
            // relPupilScheme fills the single ? placeholder; in this query the alias RPC refers to
            // PUPIL_LOCK_HISTORY.
            return new PupilLockHistory().SelectInternal(new List<PupilLockHistory>(), "SELECT * FROM PUPIL_LOCK_HISTORY RPC WHERE RPC.rel_PUPIL_scheme_ID=?", relPupilScheme) as List<PupilLockHistory>;
        }

        public static PupilLockHistory SelectByPupilAndClass (long pupilId, long classId) {
            // Uses the single-object overload of SelectInternal, and the as-cast yields null
            // whenever that call returns something other than a PupilLockHistory.
            return new PupilLockHistory().SelectInternal("SELECT * FROM PUPIL_LOCK_HISTORY RPC WHERE RPC.PUPIL_ID=? AND RPC.PUPIL_CLASS_ID=?", pupilId, classId) as PupilLockHistory;
        }

        public static List<PupilLockHistory> SelectByPupilAndScheme(long pupilId, long schemeId) {
            // Reaches the scheme through SCHEME_ITEM, so a row qualifies when its item belongs to
            // schemeId; pupilId and schemeId fill the two ? marks in that order.
            return new PupilLockHistory().SelectInternal(new List<PupilLockHistory>(),
                                                         @"SELECT RPC.* 
                      FROM PUPIL_LOCK_HISTORY RPC INNER JOIN SCHEME_ITEM SI ON (SI.ID=RPC.SCHEME_ITEM_ID)
                      WHERE RPC.PUPIL_ID=? AND SI.SCHEME_ID=?",
                                                         pupilId, schemeId) as List<PupilLockHistory>;
        }

        public static List<PupilLockHistory> SelectByPupilClass(long pupilClassId)
        {
            return new PupilLockHistory().SelectInternal(new List<PupilLockHistory>(), "SELECT * FROM PUPIL_LOCK_HISTORY RPC WHERE RPC.PUPIL_CLASS_ID=?", pupilClassId) as List<PupilLockHistory>;
        }

        public static List<PupilLockHistory> SelectBySchemeItem (long schemeItemId) {
            return new PupilLockHistory().SelectInternal(new List<PupilLockHistory>(), "SELECT * FROM PUPIL_LOCK_HISTORY RPC WHERE RPC.SCHEME_ITEM_ID=?", schemeItemId) as List<PupilLockHistory>;
        }

        public static List<PupilLockHistory> SelectByPupilAndSchemeItem(long pupilId, long schemeId) {
            // Although the second argument is named schemeId, it is matched against
            // SCHEME_ITEM_ID.
            return new PupilLockHistory().SelectInternal(new List<PupilLockHistory>(), @"SELECT * FROM PUPIL_LOCK_HISTORY RPC 
                        WHERE RPC.PUPIL_ID = ? AND RPC.SCHEME_ITEM_ID = ?", pupilId, schemeId) as List<PupilLockHistory>;
        }

        #endregion

        public static DataSet SelectToReport(
            int day,
            int month,
            int year,
            long activityId,
            long employeeId,
            long roomId,
            long levelId,
            bool blnGroupByClassCode)
        {

            // Holds the positional parameters, added in the order their ? marks appear in the
            // final SQL text.
            System.Collections.Generic.List<object> lsParms = new System.Collections.Generic.List<object>();
            // The column list deliberately ends with a comma because one of the two branches below
            // adds the last columns; status is the constant 0 in every row.
            string sql = @"SELECT                            
                                per_pupil.name as pupil_name,
                                p.name as employee_name,
                                0 AS status ,
                                a.name as activity_name,
                                r.description as room_description,
                                cl.description as class_level_description,
                                pc.INITIAL_TIMETABLE,
                                PER_pupil.CODE as PERSON_CODE,";

            // Grouped mode returns event_date, the earliest INITIAL_DATE, and day_of_week as a
            // list() aggregate over the grouped rows. Plain mode returns INITIAL_DATE and a single
            // day_of_week, so the date column has a different name in each mode.
            if (blnGroupByClassCode)
            {
                sql += "    min(PLH.INITIAL_DATE) as event_date,\r\n                                 list(pc.day_of_week) as day_of_week";

            }
            else
            {

                sql += "     PLH.INITIAL_DATE,\r\n                                 pc.day_of_week";
            }




            // The month and year tests sit in the first JOIN's ON clause, so their ? marks come
            // before any WHERE filter. Each lock row then fans out through its scheme's items to
            // every REL_PUPIL_CLASS row for those items and on to class, activity, room, level,
            // teacher and pupil. WHERE 1=1 lets every optional filter begin with AND.
            sql += @"      FROM PUPIL_LOCK_HISTORY plh
                                INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.ID=PLH.REL_PUPIL_SCHEME_ID  AND EXTRACT(MONTH FROM PLH.INITIAL_DATE) = ?  AND EXTRACT(YEAR FROM PLH.INITIAL_DATE ) = ?  )
                                INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=RPS.SCHEME_ID ) 
                                INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.SCHEME_ITEM_ID=SI.ID )
                                INNER JOIN pupil_class pc  ON (pc.id=RPC.pupil_class_id)
                                INNER JOIN activity a ON (pc.activity_id=a.id)
                                INNER JOIN room r ON (pc.room_id=r.id)
                                INNER JOIN class_level cl ON (pc.level_id=cl.id)
                                INNER JOIN employee e ON (pc.teacher_id=e.id)
                                INNER JOIN person p ON (p.id=e.person_id) 
                                inner JOIN pupil pup ON (pup.id=RPS.pupil_id)
                                INNER JOIN person per_pupil ON (per_pupil.id=pup.person_id)
                            WHERE 1=1 ";


            // These two are added first because their ? marks come first. For example, activityId
            // 5, roomId 2 and every other filter at 0 give the list month, year, 5, 2.
            lsParms.Add(month);
            lsParms.Add(year);
            // Each filter applies only when its value is above 0, so 0 or below means no filter on
            // that column.
            if (activityId > 0)
            {
                sql += " AND a.id = ? ";
                lsParms.Add(activityId);
            }
            if (day > 0)
            {
                sql += "  AND EXTRACT(day FROM plh.initial_date) = ? ";
                lsParms.Add(day);
            }


            if (employeeId > 0)
            {
                sql += " AND e.id = ? ";
                lsParms.Add(employeeId);

            }


            if (roomId > 0)
            {
                sql += " AND r.id = ? ";
                lsParms.Add(roomId);
            }


            if (levelId > 0)
            {
                sql += " AND cl.id = ? ";
                lsParms.Add(levelId);
            }

            // GROUP BY needs no leading space because every fragment before it ends with one. It
            // also groups by pc.code, which is not selected, so classes that share a description
            // and timetable but have different codes stay in separate rows.
            if (blnGroupByClassCode)
            {
                sql += "GROUP BY                            \r\n                                per_pupil.name,\r\n                                p.name,\r\n                                a.name,\r\n                                r.description,\r\n                                cl.description,\r\n                                pc.INITIAL_TIMETABLE,\r\n                                pc.code,\r\n                                PER_pupil.CODE ";
            }

            return DataObjectRow.DataSource(sql, lsParms.ToArray());

        }

        public static DataSet SelectByRelPupilScheme(long relPupilSchemeId, IDbTransaction transaction = null)
        {
            // Returns the newest lock first; the optional transaction is passed to DataSource
            // ahead of the id, so the query can run inside the caller's transaction.
            string sql = "SELECT * FROM PUPIL_LOCK_HISTORY WHERE REL_PUPIL_SCHEME_ID=? order by initial_date desc";
            return DataObjectRow.DataSource(sql, transaction, relPupilSchemeId);
        }

        /// <summary>
        /// Returns locks that overlap the range: the lock ends inside it, starts inside it, or covers
        /// it wholly. All comparisons include the boundaries. For example, with a range of 1 to 31 Jan,
        /// a lock from 10 Jan to 5 Feb matches because it starts inside. A lockMotive below 0, the
        /// default -1, means any motive.
        /// </summary>
        public static List<PupilLockHistory> SelectIntersectPeriodsByRange(DateTime startDate, DateTime endDate, short lockMotive = -1)
        {
            System.Collections.Generic.List<object> lsParms = new System.Collections.Generic.List<object>();
            string sql = @"Select * from PUPIL_LOCK_HISTORY phl
                                 where ((phl.final_date >= ? and phl.final_date <= ?) 
                                 or (phl.initial_date >= ? and phl.initial_date <= ?) 
                                 or (phl.initial_date <= ? and phl.final_date >= ?)) ";

            // Three start and end pairs, one for each OR branch, in the order of the six ? marks.
            lsParms.Add(startDate);
            lsParms.Add(endDate);

            lsParms.Add(startDate);
            lsParms.Add(endDate);

            lsParms.Add(startDate);
            lsParms.Add(endDate);

            //must be from one specific motive
            if (lockMotive >= 0)
            {
                sql += " and phl.LOCK_MOTIVE = ? ";
                lsParms.Add(lockMotive);
            }

            // ORDER BY is appended after the optional motive filter so that it stays the last
            // clause.
            sql += " ORDER BY INITIAL_DATE";

            return new PupilLockHistory().SelectInternal(new List<PupilLockHistory>(), sql, lsParms.ToArray()) as List<PupilLockHistory>;
        }

        internal static List<PupilLockHistory> SelectByEndDate(DateTime endDate, long relPupilSchemeId)
        {
            System.Collections.Generic.List<object> lsParms = new System.Collections.Generic.List<object>();
            // Finds locks whose final_date is strictly after endDate, so a lock ending exactly on
            // endDate is left out.
            string sql = @"Select * from PUPIL_LOCK_HISTORY phl
                                 where phl.final_date > ? ";

            lsParms.Add(endDate);

            // A relPupilSchemeId of 0 or below skips the scheme filter and searches every scheme.
            if (relPupilSchemeId > 0)
            {
                sql += "  and phl.rel_pupil_scheme_id=? ";
                lsParms.Add(relPupilSchemeId);
            }

            return new PupilLockHistory().SelectInternal(new List<PupilLockHistory>(), sql, lsParms.ToArray()) as List<PupilLockHistory>;
        }

        internal static List<PupilLockHistory> SelectByEndDate(DateTime endDate)
        {
           
            // Passes -1 so the scheme filter is skipped.
            return SelectByEndDate(endDate, -1);
        }
    }
}

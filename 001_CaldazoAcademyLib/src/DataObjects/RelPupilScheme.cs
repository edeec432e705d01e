/*
 * Maps rows of REL_PUPIL_SCHEME, which links a pupil to a scheme, onto a DataObject whose typed
 * properties read and write columns through the base indexer, returning DateTime.MinValue for NULL
 * dates and 0 for NULL numbers. Static methods build SQL with '?' placeholders and pass their
 * values in a list or argument order that must match the placeholders exactly. Some fill
 * RelPupilScheme objects through SelectInternal; others return DataSets from DataObjectRow for
 * grids and reports that join pupils, people, schemes, scheme items, classes and rooms. Status
 * numbers are shared across methods: several queries leave out status 12, one writes status 10,
 * and the cancellation report reads status 11. An optional IDbTransaction given to the
 * constructors and the Get methods is handed to the base class together with the table name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using System.Text;
using Caldazo.Academy.Lib.Interfaces;

namespace Caldazo.Academy.Lib.DataObjects
{
    /*
     * Data structure for table: REL_PUPIL_SCHEME
     * 	REL_PUPIL_SCHEME	ID                             INTEGER NOT NULL,
       	REL_PUPIL_SCHEME	PUPIL_ID                       INTEGER NOT NULL,
      	REL_PUPIL_SCHEME	SCHEME_ID                      INTEGER NOT NULL,
      	REL_PUPIL_SCHEME	EXPIRATION_NOTICE              SMALLINT,
       	REL_PUPIL_SCHEME	PAY                            TIMESTAMP,
       	REL_PUPIL_SCHEME	INITIAL_DATE                   TIMESTAMP,
       	REL_PUPIL_SCHEME	LOCK_DATE                      TIMESTAMP,
        REL_PUPIL_SCHEME	CANCEL_DATE                    TIMESTAMP,
        REL_PUPIL_SCHEME	RELEASE_DATE                   TIMESTAMP,
      	REL_PUPIL_SCHEME	LOCKED                         SMALLINT,
      	REL_PUPIL_SCHEME	DISCOUNT_BY_RULES              NUMERIC(11,2) default 0,
        REL_PUPIL_SCHEME	LAST_TOTAL_DISCOUNT            NUMERIC(4,2)  default 0,
        REL_PUPIL_SCHEME	STATUS                         SMALLINT default 0
     */
    [DataObject]
    public class RelPupilScheme
        : DataObject, IRelPersonScheme
    {
        #region Construct

        /// <summary>
        /// Creates an empty row bound to REL_PUPIL_SCHEME; the transaction, if any, goes to the
        /// base class so later selects and writes can use it.
        /// </summary>
        public RelPupilScheme(IDbTransaction transaction = null)
            : base("REL_PUPIL_SCHEME", transaction)
        {
        }

        /// <summary>
        /// Loads the row with the given id into this object. If no row matches, Id reads back as 0,
        /// which is the check HaveRelation relies on after the same kind of load.
        /// </summary>
        public RelPupilScheme(long lngID, IDbTransaction transaction = null)
            : this(transaction)
        {
            var s = "select * from REL_PUPIL_SCHEME where id=?";
            SelectInternal(s, lngID);
        }

        #endregion Construct

        #region Properties

        /// <summary>
        /// Primary key; the getter falls back to 0 when the column has no convertible value, so 0
        /// means "not loaded".
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                return DataConvert.ToInt64(this["ID"], 0);
            }
            set
            {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long PupilId
        {
            get
            {
                return DataConvert.ToInt64(this["PUPIL_ID"], 0);
            }
            set
            {
                this["PUPIL_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long SchemeId
        {
            get
            {
                return DataConvert.ToInt64(this["SCHEME_ID"], 0);
            }
            set
            {
                this["SCHEME_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public int ExpirationNotice
        {
            get
            {
                return DataConvert.ToInt32(this["EXPIRATION_NOTICE"], 0);
            }
            set
            {
                this["EXPIRATION_NOTICE"] = value;
            }
        }

        /// <summary>
        /// A NULL PAY reads as DateTime.MinValue, so callers test for that value instead of null.
        /// The setter stores whatever it is given, so assigning MinValue writes that date rather
        /// than NULL. The other date properties below follow the same rule.
        /// </summary>
        [DataObjectField(false)]
        public DateTime Pay
        {
            get
            {
                if (this["PAY"] == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                return DataConvert.ToDateTime(this["PAY"]);
            }

            set
            {
                this["PAY"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime InitialDate
        {
            get
            {
                if (this["INITIAL_DATE"] == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                return DataConvert.ToDateTime(this["INITIAL_DATE"]);
            }

            set
            {
                this["INITIAL_DATE"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime LockDate
        {
            get
            {
                if (this["LOCK_DATE"] == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                return DataConvert.ToDateTime(this["LOCK_DATE"]);
            }

            set
            {
                this["LOCK_DATE"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime CancelDate
        {
            get
            {
                if (this["CANCEL_DATE"] == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                return DataConvert.ToDateTime(this["CANCEL_DATE"]);
            }

            set
            {
                this["CANCEL_DATE"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime ReleaseDate
        {
            get
            {
                if (this["RELEASE_DATE"] == DBNull.Value)
                {
                    return DateTime.MinValue;
                }
                return DataConvert.ToDateTime(this["RELEASE_DATE"]);
            }

            set
            {
                this["RELEASE_DATE"] = value;
            }
        }

        /// <summary>
        /// NULL and 0 both read as false and any other number reads as true; writing stores 1 or 0,
        /// so a stored value such as 2 would read true but be rewritten as 1.
        /// </summary>
        [DataObjectField(false)]
        public bool Locked
        {
            get
            {
                if (this["LOCKED"] == DBNull.Value || DataConvert.ToInt32(this["LOCKED"], 0) == 0)
                {
                    return false;
                }
                return true;
            }
            set
            {
                this["LOCKED"] = (value ? 1 : 0);
            }
        }

        /// <summary>
        /// NULL reads as 0, so a missing discount and a zero discount cannot be told apart through
        /// this property.
        /// </summary>
        [DataObjectField(false)]
        public decimal DiscountByRules
        {
            get
            {
                if (this["DISCOUNT_BY_RULES"] != DBNull.Value)
                {
                    return DataConvert.ToDecimal(this["DISCOUNT_BY_RULES"], 0, int.MaxValue);
                }
                return 0;
            }
            set
            {
                this["DISCOUNT_BY_RULES"] = value;
            }
        }

        [DataObjectField(false)]
        public decimal LastTotalDiscount
        {
            get
            {
                if (this["LAST_TOTAL_DISCOUNT"] != DBNull.Value)
                {
                    return DataConvert.ToDecimal(this["LAST_TOTAL_DISCOUNT"], 0, int.MaxValue);
                }
                return 0;
            }
            set
            {
                this["LAST_TOTAL_DISCOUNT"] = value;
            }
        }

        /// <summary>
        /// NULL reads as 0. This is the column that SelectByStatus, GetByPupil(onlyEnabled) and the
        /// report queries filter on.
        /// </summary>
        [DataObjectField(false)]
        public int Status
        {
            get
            {
                if (this["STATUS"] != DBNull.Value)
                {
                    return DataConvert.ToInt32(this["STATUS"], 0);
                }
                return 0;
            }
            set
            {
                this["STATUS"] = value;
            }
        }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Returns a blank RelPupilScheme with no transaction, giving the base class a way to make
        /// new objects of this type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new RelPupilScheme();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] {
					"id"
				};
            }
        }

        /// <summary>
        /// Only the id column forms the key; like ReadOnlyFields, a new array is built on each
        /// access.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] {
					"id"
				};
            }
        }

        #endregion Overrides

        #region Select

        /// <summary>
        /// A throwaway instance runs the query and fills the supplied list; the cast returns the
        /// list's own type.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelPupilScheme> SelectAll()
        {
            return new RelPupilScheme().SelectInternal(new List<RelPupilScheme>(), "SELECT * FROM REL_PUPIL_SCHEME") as List<RelPupilScheme>;
        }

        /// <summary>
        /// Filters on an exact STATUS value passed as a parameter.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelPupilScheme> SelectByStatus(int relPupilSchemeStatus)
        {
            return new RelPupilScheme().SelectInternal(new List<RelPupilScheme>(), "SELECT * FROM REL_PUPIL_SCHEME WHERE STATUS = ?", relPupilSchemeStatus) as List<RelPupilScheme>;
        }

        #endregion

        #region Insert

        /// <summary>
        /// Delegates to the instance Insert and casts the returned DataObject back to
        /// RelPupilScheme.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelPupilScheme Insert(RelPupilScheme r)
        {
            return (RelPupilScheme)r.Insert();
        }

        #endregion

        #region SelectRelations

        /// <summary>
        /// Grid source for one pupil's contracts joined to their scheme. The status argument picks
        /// the filter: the default -1001 excludes status 12, any value of 0 or more matches that
        /// status exactly, and any other negative adds no status filter. For example, status 3 adds
        /// "and RPS.status=?" with 3 as the second parameter after the pupil id.
        /// </summary>
        public static DataSet SelectToGridView(string strFilter, long lngPupilID, int status = -1001)
        {
            StringBuilder sql = new StringBuilder();
            var parameters = new List<object>();
            sql.Append(@" SELECT RPS.STATUS,
                            RPS.LOCK_DATE,
                            RPS.RELEASE_DATE,
                            RPS.ID,RPS.PUPIL_ID,
                            RPS.SCHEME_ID, 
                            RPS.INITIAL_DATE, 
                            RPS.LOCKED, 
                            S.DESCRIPTION,
                            S.COST,
                            S.MONTH_PERIOD,
                            RPS.PAY,
                            S.SYSTEM_DISCOUNT,
                            S.EXTRA_DISCOUNT,
                            RPS.CANCEL_DATE");
            sql.Append(" FROM REL_PUPIL_SCHEME RPS INNER JOIN SCHEME S ON (RPS.SCHEME_ID=S.ID) ");
            sql.Append(" WHERE RPS.PUPIL_ID=?");
            parameters.Add(lngPupilID);
            // The description filter is built by SQLFormat.SuperLike and written into the text,
            // not passed as a parameter, so it adds nothing to the parameter list.
            sql.Append(" AND  ").Append(SQLFormat.SuperLike("S.DESCRIPTION", strFilter));

            if (status == -1001)
            {
                // The 12 is appended as literal text, not as a parameter, so the list still holds
                // only the pupil id in this case.
                sql.Append(" and RPS.status<>").Append(12);
            }
            else if (status >= 0)
            {
                sql.Append(" and RPS.status=?");
                parameters.Add(status);
            }


            // Sorts by status first, then newest start date first within each status.
            sql.Append(" ORDER BY  RPS.STATUS, RPS.INITIAL_DATE DESC ");
            DataSet dsData = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
            return dsData;
        }

        /// <summary>
        /// Returns one row holding the relation's ids and the scheme description as
        /// SCHEME_DESCRIPTION, looked up by the relation id.
        /// </summary>
        public static DataObjectRow Select(long lngID)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT RPS.ID,RPS.PUPIL_ID,RPS.SCHEME_ID,S.DESCRIPTION AS SCHEME_DESCRIPTION ");
            sql.Append(" FROM REL_PUPIL_SCHEME RPS INNER JOIN SCHEME S ON (RPS.SCHEME_ID=S.ID) ");
            sql.Append(" WHERE RPS.ID=?");
            try
            {
                return DataObjectRow.SelectSingle(sql.ToString(), lngID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///  select from contracts.
        /// </summary>
        public static DataSet Select(DateTime startDate, DateTime endDate, long activityId,
                                       long levelId, long roomId, long teacherId, double schemeFidelity = -1,
                                       int status = -1, int subStatus = -1, long accordId = -1, long promoterEmployeeId = -1)
        {

            // Parameters must be added in the same order as their '?' marks appear in the final
            // text. The accord and promoter placeholders sit in JOIN clauses ahead of the WHERE,
            // so their values go in before the dates. With accordId 5 and no promoter, the order
            // is 5, startDate, endDate, 12, followed by the optional filters.
            var sql = new StringBuilder();
            var parameters = new List<object>();

            sql.Append(@"SELECT P.CODE, P.NAME AS NAME, RPS.PAY AS DEAL_DATE, S.DESCRIPTION,s.cost,pup.status, pup.sub_status, sf.DESCRIPTION as FIDELITY_DESCRIPTION,");

            // Turns each class's DAY_OF_WEEK (0 to 6) and start time into text such as "Seg -
            // 08:05" when the day is 1 and the time is 08:05. Hours and minutes are zero-padded to
            // two digits. LIST then joins all of a contract's class entries into one DETAILS
            // value, using the '\n' text as the separator.
            sql.Append(@"LIST(COALESCE(IIF( PC.DAY_OF_WEEK = 1, 'Seg', IIF(PC.DAY_OF_WEEK = 2, 'Ter', IIF(PC.DAY_OF_WEEK = 3, 'Qua', IIF(PC.DAY_OF_WEEK = 4, 'Qui', IIF(PC.DAY_OF_WEEK = 5, 'Sex', IIF(PC.DAY_OF_WEEK = 6, 'Sáb', IIF(PC.DAY_OF_WEEK = 0, 'Dom', ''))))))) ");
            // With no class row, the LEFT JOIN leaves PC columns NULL, the concatenation becomes
            // NULL, and COALESCE turns it into '' so the contract still appears.
            sql.Append(@"|| ' - ' || LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0'), ''), '\n') AS DETAILS, ");
            sql.Append(@"P.PHONE,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone, P.MAIL ");

            sql.Append(@"FROM PERSON P ");
            sql.Append(@"INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = P.ID) ");
            sql.Append(@"INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID) ");
            sql.Append(@"INNER JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) ");
            sql.Append(@"inner JOIN scheme_item  si  ON (S.ID = si.SCHEME_ID) ");
            sql.Append(@"inner JOIN product   prod  ON (prod.ID = si.product_id) ");
            // This join and the TEACHER_EMPLOYEE_ID filter further down depend on the same
            // teacherId test; changing one without the other leaves an unknown alias or an unused
            // join.
            if (teacherId > 0)
            {
                sql.Append(@"inner JOIN VW_LAST_PUPIL_TEACHER  vwlpt  ON (vwlpt.pupil_id = pup.id) ");
            }

            if (accordId > 0)
            {
                sql.Append(" INNER JOIN ACCORD A  ON (A.ID=S.ACCORD_ID AND A.ID = ?)  ");
                parameters.Add(accordId);
            }

            if (promoterEmployeeId > 0)
            {
                sql.Append(" inner join rel_pupil_employee rpe on (rpe.pupil_id=pup.id and rpe.employee_id=?) ");
                parameters.Add(promoterEmployeeId);
            }

            // An inner join, so a scheme whose MONTH_PERIOD has no matching SCHEME_FIDELITY row
            // drops out of the report.
            sql.Append(@"inner JOIN SCHEME_FIDELITY  sf  ON (s.MONTH_PERIOD = sf.FIDELITY_TIME) ");
            sql.Append(@"LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.scheme_item_id = si.ID) ");
            sql.Append(@"LEFT JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID) ");
            sql.Append(@"LEFT JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");
            // Both date bounds are inclusive on PAY, and status 12 is passed as the third
            // parameter.
            sql.Append(string.Format(@"WHERE  RPS.pay >= ? and rps.pay <= ?  and rps.status <> ? "));
            parameters.Add(startDate);
            parameters.Add(endDate);
            parameters.Add(12);


            if (activityId > 0)
            {
                sql.Append(" AND prod.ACTIVITY_ID = ? ");
                parameters.Add(activityId);
            }
            if (levelId > 0)
            {
                // Filters on class columns from the LEFT JOINs, so a level or room filter also
                // drops contracts that have no class.
                sql.Append(" AND PC.LEVEL_ID = ? ");
                parameters.Add(levelId);
            }
            if (roomId > 0)
            {
                sql.Append(" AND PC.ROOM_ID = ? ");
                parameters.Add(roomId);
            }
            if (schemeFidelity > 0)
            {
                sql.Append(" AND S.MONTH_PERIOD = ?");
                parameters.Add(schemeFidelity);
            }

            if (teacherId > 0)
            {
                sql.Append(@" AND vwlpt.TEACHER_EMPLOYEE_ID = ? ");
                parameters.Add(teacherId);
            }


            if (status >= 0)
            {
                sql.Append(@" AND pup.status = ? ");
                parameters.Add(status);
            }

            if (subStatus >= 0)
            {
                sql.Append(@" AND pup.sub_status = ? ");
                parameters.Add(subStatus);
            }


            // Grouping by person, deal date and scheme collapses the several item and class rows
            // into one line each, with their schedules merged into DETAILS.
            sql.Append(@"GROUP BY P.CODE, P.NAME, RPS.PAY, S.DESCRIPTION,p.mail, S.ID, P.PHONE, P.MAIL,s.cost,pup.status, pup.sub_status, p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone, sf.DESCRIPTION ");
            sql.Append(@"ORDER BY RPS.PAY ");


            var ds = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());

            return ds;

        }
        /// <summary>
        ///  date to star (it is based on "contract.initial_date")
        /// </summary>
        public static DataSet SelectStarted(DateTime startDate, DateTime endDate, long activityId,
                                      long levelId, long roomId, long teacherId, double schemeFidelity = -1, int optionDate = 0)
        {

            // Same shape as the contracts report, but the date range is chosen by optionDate and
            // the 12 status parameter comes first. Parameter order: 12, startDate, endDate, then
            // activity, level, room, fidelity and teacher, each only when its value is positive.
            var sql = new StringBuilder();
            var parameters = new List<object>();

            sql.Append(@"SELECT P.CODE,P.initial_date, P.NAME AS NAME, RPS.PAY AS DEAL_DATE, RPS.INITIAL_DATE as START_DATE, S.DESCRIPTION,s.cost,pup.status, sf.DESCRIPTION as FIDELITY_DESCRIPTION,");

            sql.Append(@"LIST(COALESCE(IIF( PC.DAY_OF_WEEK = 1, 'Seg', IIF(PC.DAY_OF_WEEK = 2, 'Ter', IIF(PC.DAY_OF_WEEK = 3, 'Qua', IIF(PC.DAY_OF_WEEK = 4, 'Qui', IIF(PC.DAY_OF_WEEK = 5, 'Sex', IIF(PC.DAY_OF_WEEK = 6, 'Sáb', IIF(PC.DAY_OF_WEEK = 0, 'Dom', ''))))))) ");
            sql.Append(@"|| ' - ' || LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0'), ''), '\n') AS DETAILS, ");
            sql.Append(@"P.PHONE,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone, P.MAIL ");

            sql.Append(@"FROM PERSON P ");
            sql.Append(@"INNER JOIN PUPIL PUP ON (PUP.PERSON_ID = P.ID) ");
            sql.Append(@"INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.PUPIL_ID = pup.ID) ");
            sql.Append(@"INNER JOIN SCHEME S ON (S.ID = RPS.SCHEME_ID) ");
            sql.Append(@"inner JOIN scheme_item  si  ON (S.ID = si.SCHEME_ID) ");
            sql.Append(@"inner JOIN product   prod  ON (prod.ID = si.product_id) ");
            if (teacherId > 0)
            {
                sql.Append(@"inner JOIN VW_LAST_PUPIL_TEACHER  vwlpt  ON (vwlpt.pupil_id = pup.id) ");
            }
            sql.Append(@"inner JOIN SCHEME_FIDELITY  sf  ON (s.MONTH_PERIOD = sf.FIDELITY_TIME) ");
            sql.Append(@"LEFT JOIN REL_PUPIL_CLASS RPC ON (RPC.scheme_item_id = si.ID) ");
            sql.Append(@"LEFT JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID) ");
            sql.Append(@"LEFT JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");
            sql.Append(string.Format(@"WHERE  rps.status <> ? "));
            parameters.Add(12);

            // optionDate 0 filters on the person's INITIAL_DATE; any other value filters on the
            // contract's INITIAL_DATE. Both ranges include their ends.
            if (optionDate == 0)
            {
                sql.Append(@" and p.INITIAL_DATE >= ? and p.INITIAL_DATE <= ?   ");
            }
            else
            {
                sql.Append(@" and RPS.INITIAL_DATE >= ? and rps.INITIAL_DATE <= ?   ");
            }

            parameters.Add(startDate);
            parameters.Add(endDate);

            if (activityId > 0)
            {
                sql.Append(" AND prod.ACTIVITY_ID = ? ");
                parameters.Add(activityId);
            }
            if (levelId > 0)
            {
                sql.Append(" AND PC.LEVEL_ID = ? ");
                parameters.Add(levelId);
            }
            if (roomId > 0)
            {
                sql.Append(" AND PC.ROOM_ID = ? ");
                parameters.Add(roomId);
            }
            if (schemeFidelity > 0)
            {
                sql.Append(" AND S.MONTH_PERIOD = ?");
                parameters.Add(schemeFidelity);
            }

            if (teacherId > 0)
            {
                sql.Append(@" AND vwlpt.TEACHER_EMPLOYEE_ID = ? ");
                parameters.Add(teacherId);
            }

            // RPS.INITIAL_DATE and P.INITIAL_DATE are added to the grouping because they are
            // selected here, unlike in the contracts report.
            sql.Append(@"GROUP BY P.CODE, P.NAME, RPS.PAY, RPS.INITIAL_DATE,p.initial_date, S.DESCRIPTION,p.mail, S.ID, P.PHONE, P.MAIL,s.cost,pup.status,p.cellphone,p.BUSINESS_PHONE,p.mother_phone,p.father_phone, sf.DESCRIPTION ");
            sql.Append(@"ORDER BY RPS.PAY ");


            var ds = DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());

            return ds;

        }

        /// <summary>
        /// Loads a matching row into a scratch object and returns true when its Id is positive;
        /// pupilId is passed first to match the order of the placeholders.
        /// </summary>
        public static bool HaveRelation(long schemeId, long pupilId)
        {
            string strWhere = @"SELECT * FROM REL_PUPIL_SCHEME where PUPIL_ID=? and SCHEME_ID=?";
            var relPupil = new RelPupilScheme();
            relPupil.SelectInternal(strWhere, pupilId, schemeId);
            return (relPupil.Id > 0);
        }

        public static List<RelPupilScheme> GetByPupil(long lngPupilId)
        {
            return GetByPupil(lngPupilId, false);
        }

        /// <summary>
        /// With blnOnlyEnabled set, only status 0 rows are returned; the 0 is written into the SQL
        /// text rather than passed as a parameter.
        /// </summary>
        public static List<RelPupilScheme> GetByPupil(long lngPupilId, bool blnOnlyEnabled)
        {
            var sql = new StringBuilder();
            sql.Append(" SELECT RPS.* ");
            sql.Append(" FROM REL_PUPIL_SCHEME RPS ");
            sql.Append(" WHERE RPS.PUPIL_ID=? ");
            if (blnOnlyEnabled)
            {
                sql.Append(string.Format(" AND RPS.STATUS={0} ", 0));
            }
            return new RelPupilScheme().SelectInternal(new List<RelPupilScheme>(), sql.ToString(), lngPupilId) as List<RelPupilScheme>;
        }

        /// <summary>
        /// Returns a single object for a scheme id and passes the caller's transaction, so the read
        /// can run inside it.
        /// </summary>
        public static RelPupilScheme GetByScheme(long schemeId, IDbTransaction transaction = null)
        {
            var sql = new StringBuilder();
            sql.Append(" SELECT RPS.* ");
            sql.Append(" FROM REL_PUPIL_SCHEME RPS ");
            sql.Append(" WHERE RPS.SCHEME_ID=?;  ");
            return new RelPupilScheme(transaction).SelectInternal(sql.ToString(), schemeId) as RelPupilScheme;
        }

        /// <summary>
        /// Like GetByScheme, but narrowed to one pupil as well; the argument order is pupilId then
        /// schemeId, to match the placeholders.
        /// </summary>
        public static RelPupilScheme GetBySchemeAndPupil(long schemeId, long pupilId, IDbTransaction transaction = null)
        {
            var sql = new StringBuilder();
            sql.Append(" SELECT RPS.* ");
            sql.Append(" FROM REL_PUPIL_SCHEME RPS ");
            sql.Append(" WHERE RPS.PUPIL_ID=? and RPS.SCHEME_ID=?;  ");
            return new RelPupilScheme(transaction).SelectInternal(sql.ToString(), pupilId, schemeId) as RelPupilScheme;
        }

        public static List<RelPupilScheme> SelectAllPupilsExpired()
        {
            var sql = new StringBuilder();
            sql.Append(" SELECT RPS.* ");
            sql.Append(" FROM REL_PUPIL_SCHEME RPS ");
            // Rows whose lock and release dates differ and whose release date has already passed.
            // A NULL in either date makes the <> test unknown in SQL, so those rows are left out.
            sql.Append(" WHERE RPS.LOCK_DATE<>RPS.RELEASE_DATE AND  RPS.RELEASE_DATE<? ");
            return new RelPupilScheme().SelectInternal(new List<RelPupilScheme>(), sql.ToString(), DateTime.Now) as List<RelPupilScheme>;
        }
        /// <summary>
        /// Returns contracts whose PAY is on or after matureDate; rows with a NULL PAY do not
        /// match.
        /// </summary>
        public static List<RelPupilScheme> SelectAllNotMatureSchemes(DateTime matureDate)
        {
            var sql = new StringBuilder();
            sql.Append(" SELECT RPS.* ");
            sql.Append(" FROM REL_PUPIL_SCHEME RPS ");
            sql.Append(" WHERE RPS.PAY >= ?");
            return new RelPupilScheme().SelectInternal(new List<RelPupilScheme>(), sql.ToString(), matureDate) as List<RelPupilScheme>;
        }

        /// <summary>
        /// The threshold comes from the argument when specificInactivationThreshold is set, and
        /// from AppRegistry otherwise. With a threshold of 60 days, the cutoff is today minus 60
        /// days.
        /// </summary>
        public static DataSet GetAllPupilPaymentVeryArrears(bool specificInactivationThreshold, int inactivationThreshold, long pupilId = -1)
        {
            int totalDays;
            if (specificInactivationThreshold)
            {
                totalDays = inactivationThreshold;
            }
            else
            {
                totalDays = AppRegistry.Instance.InactivationThreshold;
            }
            var sql = new StringBuilder();
            var parameters = new List<object>();
            sql.Append("SELECT P.NAME, RPS.PAY, RPS.ID FROM  REL_PUPIL_SCHEME RPS ");
            sql.Append("INNER JOIN PUPIL PUP ON (PUP.ID = RPS.PUPIL_ID) ");
            sql.Append("INNER JOIN PERSON P ON (P.ID = PUP.PERSON_ID) ");
            // filtrando apenas que esta em atraso.
            sql.Append(" WHERE( RPS.PAY < ? or rps.pay is null ) and (rps.status < 10  or rps.status is null)  ");
            parameters.Add(DateTime.Today.AddDays(-totalDays));

            // A positive pupilId narrows the list to one pupil; -1, the default, or any other
            // value of 0 or less keeps every pupil.
            if (pupilId > 0)
            {
                sql.Append(" and rps.pupil_id = ? ");
                parameters.Add(pupilId);
            }

            sql.Append("ORDER BY P.NAME ");

            return DataObjectRow.DataSource(sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Lists status-11 contracts whose CANCEL_DATE falls in the given calendar month. For
        /// example, year and month arguments of 2 match any cancel date in February of that year.
        /// </summary>
        public static DataSet CancellationOfPlansReport(int year, int month)
        {
            var sql = new StringBuilder();
            sql.Append("SELECT PER.CODE, PER.NAME, SCH.DESCRIPTION, SCH.COST, RPS.INITIAL_DATE, RPS.CANCEL_DATE ");
            sql.Append("FROM REL_PUPIL_SCHEME RPS ");
            sql.Append("INNER JOIN PUPIL PUP ON (PUP.ID = RPS.PUPIL_ID) ");
            sql.Append("INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)  ");
            sql.Append("INNER JOIN SCHEME SCH ON (SCH.ID = RPS.SCHEME_ID) ");
            sql.Append("WHERE RPS.STATUS = 11 AND extract(year from RPS.CANCEL_DATE ) = ? AND extract(month from RPS.CANCEL_DATE)= ? ");
            sql.Append("ORDER BY RPS.CANCEL_DATE ");

            return DataObjectRow.DataSource(sql.ToString(), year, month);
        }

        /// <summary>
        ///  Performing or nonperforming
        /// </summary>
        public static DataSet PupilPerformingNonperforming(bool isPerforming, int days)
        {
            // The cutoff is now minus days; for days 30, performing means the latest contract's
            // PAY is within the last 30 days, and nonperforming means it is older. A NULL PAY
            // fails both comparisons and appears in neither list.
            var final = DateTime.Now.AddDays(-days);
            var sql = new StringBuilder();


            sql.Append("SELECT * from (");
            sql.Append(@"SELECT pup.ID, rps.pay,rps.status,
                                act.name as activity_name, 
                                pro.description as product_description,
                                per.name as teacher_name,
                                r.description as room_description
                                ");
            // For each pupil, picks the highest REL_PUPIL_SCHEME id among rows with status 10 or
            // below, so only that single contract per pupil is reported.
            sql.Append(@" FROM  ( select max(rps2.id) as id,rps2.pupil_id from 
                          rel_pupil_scheme rps2 where ( rps2.status <=10 )
                          group by rps2.pupil_id
                          ) x ");

            sql.Append(@"INNER JOIN  REL_PUPIL_SCHEME RPS ON ( RPS.ID=X.ID ) ");
            // Only pupils whose own status is 0 are included.
            sql.Append("INNER JOIN PUPIL PUP ON (PUP.ID = RPS.PUPIL_ID and pup.status=0) ");
            sql.Append("INNER JOIN SCHEME SCH ON (SCH.ID = RPS.SCHEME_ID) ");
            // LEFT JOINs keep the contract even when it has no item, product, class, room or
            // teacher; the missing columns come back NULL.
            sql.Append("left JOIN SCHEME_ITEM SCI ON (SCI.SCHEME_ID = SCH.ID) ");
            sql.Append("left JOIN PRODUCT PRO ON (PRO.ID = SCI.PRODUCT_ID) ");
            sql.Append("left JOIN ACTIVITY ACT ON (ACT.ID = PRO.ACTIVITY_ID) ");
            sql.Append("left JOIN REL_PUPIL_CLASS RPC ON (RPC.SCHEME_ITEM_ID = SCI.ID) ");
            sql.Append("left JOIN PUPIL_CLASS PC ON (PC.ID = RPC.PUPIL_CLASS_ID) ");
            sql.Append("left JOIN ROOM R ON (R.ID = PC.ROOM_ID) ");
            sql.Append("left JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) ");
            sql.Append("left JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) ");

            sql.Append("where RPS.STATUS <= 10 ");

            // Resolves the activity used by the second UNION branch, first from the registry id
            // and then by looking it up by name.
            var cloneActivity = new Activity(AppRegistry.Instance.BodyBuilderMainActivityId);
            if (cloneActivity.Id <= 0)
            {
                var acts = Activity.SelectByName("Musculação");
                if (acts.Count > 0)
                {
                    cloneActivity = acts[0];
                }
                // If no activity is found, the name is set by hand so the label column is still
                // filled; the Id stays at 0 or below.
                if (cloneActivity.Id <= 0)
                {
                    cloneActivity.Name = "Musculação";
                }
            }
            // body builder (musculação)
            sql.Append(" UNION ");
            // The activity name is written into the SQL as a literal, so single quotes are doubled
            // to keep the text valid. The teacher here comes from the pupil's TEACHER_EMP_ID, not
            // from a class.
            sql.Append(string.Format(@"SELECT pup.ID, rps.pay,rps.status,
                                    '{0}' as activity_name,
                                    pro.description as product_description,
                                   TEACHER.name as teacher_name,
                                   '' as room_description", (cloneActivity.Name ?? string.Empty).Replace("'", "''")));
            sql.Append(@" FROM  ( select max(rps2.id) as id,rps2.pupil_id from 
                          rel_pupil_scheme rps2 where ( rps2.status <=10 )
                          group by rps2.pupil_id
                          ) x ");

            sql.Append(@"INNER JOIN  REL_PUPIL_SCHEME RPS ON ( RPS.ID=X.ID ) ");
            sql.Append(@" INNER JOIN PUPIL PUP ON (PUP.ID = RPS.PUPIL_ID and pup.status=0) ");
            sql.Append(@" INNER JOIN SCHEME SCH ON (SCH.ID = RPS.SCHEME_ID) ");
            sql.Append("INNER JOIN SCHEME_ITEM SCI ON (SCI.SCHEME_ID = SCH.ID) ");
            sql.Append("INNER JOIN PRODUCT PRO ON (PRO.ID = SCI.PRODUCT_ID) ");
            // This '?' receives cloneActivity.Id, the first argument in the final DataSource call.
            sql.Append("INNER JOIN ACTIVITY ACT ON (ACT.ID = PRO.ACTIVITY_ID and act.id = ? ) ");
            sql.Append("INNER JOIN EMPLOYEE E ON ( E.ID = pup.TEACHER_EMP_ID AND Pup.STATUS<=10 ) ");
            sql.Append("INNER JOIN PERSON TEACHER ON TEACHER.ID = E.PERSON_ID ");
            // The outer query filters the combined rows. UNION removes rows that are identical in
            // both branches.
            sql.Append(" ) where status <= 10 ");

            if (isPerforming)
            {
                sql.Append(" AND cast(PAY as timestamp)  >= ? ");
            }
            else
            {
                sql.Append(" AND cast(PAY as timestamp) < ? ");
            }
            // Arguments follow the placeholder order: the activity id inside the second branch,
            // then the PAY cutoff in the outer WHERE.
            return DataObjectRow.DataSource(sql.ToString(), cloneActivity.Id, final);
        }

        /// <summary>
        /// Sets status 10 on every row whose LOCK_DATE is after the same moment one year ago and on
        /// or before the date part of dateTime. NULL lock dates are skipped.
        /// </summary>
        internal static void LockAllPupilsSchedul(DateTime dateTime) => DataObjectRow.ExecuteNonQuery(@"UPDATE REL_PUPIL_SCHEME SET STATUS= ?  
                                            WHERE  ( NOT LOCK_DATE IS NULL )
                                                    AND LOCK_DATE >   ?
                                                    AND LOCK_DATE <= ? ", 10, DateTime.Now.AddYears(-1), dateTime.Date);

        /// <summary>
        /// Lists the items of a scheme with each item's product description; this query reads only
        /// scheme_item and product.
        /// </summary>
        public static DataSet SelectItems(long lngSchemeId)
        {
            string sql = @"SELECT p.description, si.* 
                                FROM scheme_item si inner join product p ON (si.product_id=p.id )
                                WHERE si.scheme_id=?";
            return DataObjectRow.DataSource(sql, lngSchemeId);
        }
        #endregion SelectRelations

        #region IRelPersonScheme Members
        /// <summary>
        /// Marks this relation as belonging to a pupil for code that works with the
        /// IRelPersonScheme interface.
        /// </summary>
        public bool IsPupilScheme
        {
            get { return true; }
        }

        /// <summary>
        /// Always 1 for pupil relations.
        /// </summary>
        public int Multiply
        {
            get { return 1; }
        }

        #endregion

        #region IRelPersonScheme Members


        /// <summary>
        /// The getter always returns PupilScheme; the setter discards any value it is given, so the
        /// type cannot be changed.
        /// </summary>
        public EnumSchemeType SchemeType
        {
            get
            {
                return EnumSchemeType.PupilScheme;
            }
            set
            {
            }
        }

        #endregion
    }
}

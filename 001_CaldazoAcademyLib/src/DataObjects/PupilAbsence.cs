/*
 * Maps rows of the PUPIL_ABSENCE table onto an object whose properties read and write named
 * columns through the base class indexer. An instance is first created empty, with the table name
 * fixed by the parameterless constructor, and is then filled by SelectInternal. Given a list,
 * SelectInternal fills and returns it; otherwise it loads the current instance. Finder methods
 * pass SQL with ? placeholders followed by the values in placeholder order. SelectByPupilId
 * instead returns a DataSet that joins class, activity, room and teacher data for display.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The ComponentModel attribute marks the class as bindable by designer data sources, which
    /// then use the static methods tagged with DataObjectMethod.
    /// </summary>
    [DataObject]
    public class PupilAbsence : DataObject
    {
        /// <summary>
        /// Every finder builds an empty instance through this constructor, so the base always knows
        /// the table name before any select runs.
        /// </summary>
        public PupilAbsence()
            : base("PUPIL_ABSENCE", null)
        {

        }

        /// <summary>
        /// Chaining to the parameterless constructor sets the table name first, and SelectInternal
        /// then loads the row whose ID equals id.
        /// </summary>
        public PupilAbsence(long id)
            : this()
        {
            string sqlSelect = string.Format("SELECT * FROM PUPIL_ABSENCE WHERE ID={0}", id);
            this.SelectInternal(sqlSelect);
        }

        /// <summary>
        /// Arguments mean primary key, not identity, not nullable, matching the ID entries in
        /// PrimaryKeyFields and ReadOnlyFields.
        /// </summary>
        [DataObjectField(true, false, false)]
        public long Id
        {
            // Convert.ToInt64 accepts whatever numeric type the data provider returns for the
            // column.
            get { return System.Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public long PupilId
        {
            get { return System.Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public long PupilClassId
        {
            get { return System.Convert.ToInt64(this["PUPIL_CLASS_ID"]); }
            set { this["PUPIL_CLASS_ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public long PupilExtraClassId {
            get 
            {
                // A null column reads as 0, so 0 is how callers see an absence with no extra
                // class.
                if (this["PUPIL_EXTRA_CLASSES_ID"] != DBNull.Value)
                    return System.Convert.ToInt64(this["PUPIL_EXTRA_CLASSES_ID"]);
                return 0; 
            
            }
            // The setter always stores a long, so assigning 0 writes 0, not DBNull.
            set { this["PUPIL_EXTRA_CLASSES_ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public DateTime AbsenceDate
        {
            get
            {
                // A null date reads as DateTime.MinValue, which callers can test for instead of
                // handling DBNull.
                if (this["ABSENCE_DATE"] != DBNull.Value)
                    return Convert.ToDateTime(this["ABSENCE_DATE"]);
                return DateTime.MinValue;
            }
            set { this["ABSENCE_DATE"] = value; }
        }

        /// <summary>
        /// Gives the base class a way to produce fresh instances of this concrete type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new PupilAbsence();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        static public List<PupilAbsence> SelectAll()
        {
            // The empty list passed in is filled by SelectInternal and returned after the cast.
            return new PupilAbsence().SelectInternal(new System.Collections.Generic.List<PupilAbsence>(), "SELECT * FROM PUPIL_ABSENCE") as System.Collections.Generic.List<PupilAbsence>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        static public PupilAbsence Insert(PupilAbsence t)
        {
            // Returns whatever object the base Insert returns, cast back to PupilAbsence.
            return t.Insert() as PupilAbsence;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        static public PupilAbsence Update(PupilAbsence t)
        {
            return t.Update() as PupilAbsence;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        static public void Delete(PupilAbsence t)
        {
            t.Delete();
        }
        #region Finder Methods
        #region GetByPupil

        /// <summary>
        /// Selects all absences of a pupil.
        /// </summary>
        /// <param name="pupilId">The pupil id.</param>
        /// <returns></returns>
        static public System.Collections.Generic.List<PupilAbsence> GetByPupil(long pupilId)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT DISTINCT PA.* FROM PUPIL_ABSENCE PA ");
            sb.Append("INNER JOIN PUPIL PUP ON (PA.PUPIL_ID=?) ");

            // pupilId fills the single ? placeholder; DISTINCT removes repeated rows produced by
            // the join.
            return new PupilAbsence().SelectInternal(new System.Collections.Generic.List<PupilAbsence>(), sb.ToString(), pupilId) as System.Collections.Generic.List<PupilAbsence>;
        }

        /// <summary>
        /// Selects the absences of a pupil, passing the bounds of the week that begins at firstDayOfWeek as parameters.
        /// </summary>
        /// <param name="pupilId">The pupil id.</param>
        /// <param name="firstDayOfWeek">The first day of the week.</param>
        /// <returns></returns>
        static public System.Collections.Generic.List<PupilAbsence> GetReplacementsByPupil(long pupilId, DateTime firstDayOfWeek)
        {
            StringBuilder sb = new StringBuilder();
            // AddDays keeps the time of day, and BETWEEN is inclusive. If firstDayOfWeek is a
            // Monday at 00:00, the range runs to the following Sunday at 00:00.
            DateTime lastDayOfWeek = firstDayOfWeek.AddDays(6);

            sb.Append("SELECT DISTINCT PA.* FROM PUPIL_ABSENCE PA ");
            sb.Append("INNER JOIN PUPIL PUP ON (PA.PUPIL_ID=?) ");
            sb.Append("WHERE PA.REPLACEMENT_DATE BETWEEN ? AND ? ");

            // Values follow placeholder order: pupil id, then the lower and upper date bounds.
            return new PupilAbsence().SelectInternal(new System.Collections.Generic.List<PupilAbsence>(), sb.ToString(), pupilId, firstDayOfWeek, lastDayOfWeek) as System.Collections.Generic.List<PupilAbsence>;
        }
        #endregion

        public static PupilAbsence SelectByPupilSchemeAndDate(long pupilId, DateTime replacementDate)
        {
            // Without a list argument, SelectInternal loads one row into the new instance. Because
            // of the inner join, absences whose PUPIL_CLASS_ID has no PUPIL_CLASS row are not
            // matched.
            return new PupilAbsence().SelectInternal(@"SELECT PA.* FROM PUPIL_ABSENCE PA 
                        INNER JOIN PUPIL_CLASS PC ON (PC.ID=PA.PUPIL_CLASS_ID)
                        INNER JOIN PUPIL PUP ON (PUP.ID=PA.PUPIL_ID)
                        WHERE PUP.ID = ? AND PA.REPLACEMENT_DATE = ?", pupilId, replacementDate) as PupilAbsence;
        }

        public static DataSet SelectByPupilId(long pupilId)
        {
            // LPAD pads hours and minutes to two digits, so a class from 9:05 to 10:30 gives
            // SCHEDULE "09:05 - 10:30". Absences lacking a class, room or teacher row drop out of
            // the inner joins.
            string sql = string.Format(@"SELECT PA.ID, PA.ABSENCE_DATE AS REFERRED_DATE,
                        LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' ||
                        LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS SCHEDULE,
                        AC.NAME AS ACTIVITY_NAME, 
                        RO.DESCRIPTION AS ROOM_NAME, 
                        PER.NAME AS TEACHER_NAME, 
                        PC.DAY_OF_WEEK, PA.PUPIL_EXTRA_CLASSES_ID, PC.LEVEL_ID, PC.ACTIVITY_ID
                        FROM PUPIL_ABSENCE PA 
                        INNER JOIN PUPIL_CLASS PC ON (PA.PUPIL_CLASS_ID = PC.ID) 
                        INNER JOIN ACTIVITY AC ON (PC.ACTIVITY_ID = AC.ID) 
                        INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID) 
                        INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID) 
                        INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID) 
                        WHERE PUPIL_ID = {0} ORDER BY REFERRED_DATE desc", pupilId);
            // Runs the finished SQL directly; no placeholders are used here because pupilId is
            // already formatted into the string.
            DataSet ds = DataObjectRow.DataSource(sql);

            return ds;
        }

        /// <summary>
        /// Verifies if pupil already has an absence registered
        /// </summary>
        /// <param name="pupilId">pupil id to verify if already exists absence</param>
        /// <param name="absenceDate">absence date to verify if already exists absence</param>
        /// <returns>true if found, false if not</returns>
        public static bool AlreadyExistsFor(long pupilId, DateTime absenceDate)
        {
            // The pupil id is written into the text, while the date goes in as the ? parameter.
            string sqlSelect = string.Format("SELECT * FROM PUPIL_ABSENCE WHERE PUPIL_ID={0} AND ABSENCE_DATE=?", pupilId);
            PupilAbsence absence = new PupilAbsence();
            absence.SelectInternal(sqlSelect, absenceDate);

            // True only when a row was loaded and its ID is positive.
            return absence.Id > 0;
        }

        internal static List<PupilAbsence> SelectByPupilAndClass(long pupilId, long pupilClassId, DateTime date)
        {
            string sql = @"SELECT * from pupil_absence 
                              WHERE pupil_id=? AND pupil_class_id=? AND absence_date=?";

            // Matches the absence date exactly, so a stored time of day other than the one in date
            // will not match.
            return new PupilAbsence().SelectInternal(new List<PupilAbsence>(), sql, pupilId, pupilClassId, date) as List<PupilAbsence>;
        }

        public static List<PupilAbsence> SelectByAbscenceDate(DateTime date)
        {
            // Only month and year are used; a date in March of any day returns every March absence
            // of that year.
            int month = date.Month;
            int year = date.Year;
              
            string sql = @"SELECT * from pupil_absence 
                              WHERE EXTRACT(MONTH FROM absence_date)= ? and EXTRACT(YEAR FROM absence_date)= ?";
           
                    
            // month precedes year to match the order of the two EXTRACT placeholders.
            List<PupilAbsence> ls = new PupilAbsence().SelectInternal(new List<PupilAbsence>(), sql, month, year) as List<PupilAbsence> ;

           
            return ls;
        }
  

        #endregion Finder Methods
    }
}

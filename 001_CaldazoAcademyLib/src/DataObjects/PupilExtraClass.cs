/*
 * Maps rows of PUPIL_EXTRA_CLASSES, each of which ties a pupil and a class to a date, with a
 * reason code, a paid flag and notes. Getters turn DBNull into defaults: DateTime.MinValue for the
 * date, -1 for the reason and 0 for the paid flag. The static methods return typed lists for a
 * pupil, a pupil's week, or a pupil, class and date, and return DataSets that join class,
 * activity, room, teacher and pupil names for display. Day-level date matches use either the
 * time-free stored date or EXTRACT on day, month and year. The parameters bound to each ? must
 * follow the order of the placeholders in the SQL.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib;

namespace Caldazo.Academy.Lib.DataObjects
{
	/// <summary>
	/// The DataObject and DataObjectMethod attributes let designer tools such as ObjectDataSource
	/// find this class and its SelectAll, Insert, Update and Delete methods.
	/// </summary>
	[DataObject]
	public class PupilExtraClass : DataObject
	{
		/// <summary>
		/// Creates an empty record bound to PUPIL_EXTRA_CLASSES. The static queries also build
		/// instances this way to reach SelectInternal.
		/// </summary>
		public PupilExtraClass() : base( DTB.PUPIL_EXTRA_CLASSES, null)
		{
		}
		public PupilExtraClass(long id) : this()
		{
			// Loads the row with this id into the new instance, writing the long id into the SQL
			// as a number.
			string strSQL = string.Format("SELECT * FROM PUPIL_EXTRA_CLASSES WHERE ID={0}", id);
			SelectInternal(strSQL);
		}

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

		[DataObjectField(false)]
		public long PupilClassId
		{
			// Unlike the date, reason and paid getters, the two id getters have no DBNull default.
			// Convert.ToInt64 throws on DBNull.
			get { return Convert.ToInt64(this["PUPIL_CLASS_ID"]); }
			set { this["PUPIL_CLASS_ID"] = value; }
		}

		[DataObjectField(false)]
		public long PupilId
		{
			get { return Convert.ToInt64(this["PUPIL_ID"]); }
			set { this["PUPIL_ID"] = value; }
		}

		[DataObjectField(false)]
		public DateTime ExtraClassesDate
		{
			get
			{
				// A DBNull date reads as DateTime.MinValue, and Convert.ToDateTime gives the same
				// for a null reference. Callers test for MinValue rather than null.
				if (this["EXTRA_CLASS_DATE"] != DBNull.Value)
					return Convert.ToDateTime(this["EXTRA_CLASS_DATE"]);
				else
					return DateTime.MinValue;
			}
			// Only the date part is stored. For example, 14:30 on 5 March is saved as midnight on
			// 5 March, which keeps the week query's date bounds exact.
			set { this["EXTRA_CLASS_DATE"] = value.Date; }
		}

        [DataObjectField(false)]
        public int Reason
        {
            get
            {
                // A DBNull reason reads as -1. Only DBNull is checked here, and a null reference
                // would convert to 0.
                if (this["REASON"] != DBNull.Value)
                    return Convert.ToInt32(this["REASON"]);
                else
                    return -1;
            }
            set { base["REASON"] = value; }
        }

        [DataObjectField(false)]
        public int IsPaid
        {
            get
            {
                // The paid flag is an int, not a bool, and reads as 0 when the column is DBNull.
                if (this["IS_PAID"] != DBNull.Value)
                    return Convert.ToInt32(this["IS_PAID"]);
                else
                    return 0;
            }
            set { base["IS_PAID"] = value; }
        }

        [DataObjectField(false)]
        public string Obs
        {
            get
            {
                return DataConvert.ToString(this["OBS"], "");
            }
            set { base["OBS"] = value; }
        }

		#region Propriedades static

		public override DataObject CreateNew()
		{
			return new PupilExtraClass();
		}

        //fields que são readonly
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        //fields que são usados para formar o primary key
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

		/// <summary>
		/// Seleciona todos os registros.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)] 
		public static List<PupilExtraClass> SelectAll()
		{
			// Returns every row of the table, unfiltered and in no specified order.
			List<PupilExtraClass> t=new PupilExtraClass().SelectInternal(new List<PupilExtraClass>(), "SELECT * FROM PUPIL_EXTRA_CLASSES") as List<PupilExtraClass>;
			return t;
		}

		/// <summary>
		/// Insere na base de dados.
		/// </summary>
		/// <param name="t">Instancia com os dados a serem inseridos.</param>
		/// <returns>Registro inserido.</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)] 
		public static PupilExtraClass Insert(PupilExtraClass t) {return t.Insert() as PupilExtraClass;}

		/// <summary>
		///  Atualiza os dados em banco de dados.
		/// </summary>
		/// <param name="t">Instancia com os dados a serem atualizados.</param>
		/// <returns>Registro atualizado.</returns>
		[DataObjectMethod(DataObjectMethodType.Update)] 
		public static PupilExtraClass Update(PupilExtraClass t) {return t.Update() as PupilExtraClass;}

		/// <summary>
		/// Apaga o registro em banco de dados.
		/// </summary>
		/// <param name="t">Instancia com os dados a serem deletados.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)] 
		public static void Delete(PupilExtraClass t) {t.Delete();}
		#endregion

        public static List<PupilExtraClass> SelectByPupil(long pupilId)
        {
            StringBuilder strSQL = new StringBuilder();
            // DISTINCT keeps a single copy of each extra-class row produced by the join.
            strSQL.Append("SELECT DISTINCT PEC.* FROM " + DTB.PUPIL_EXTRA_CLASSES + " PEC ");
            // The pupil id is bound to the ? inside the join condition.
            strSQL.Append("INNER JOIN " + DTB.PUPIL + " PUP ON (PEC.PUPIL_ID=?) ");
            List<PupilExtraClass> t = new PupilExtraClass().SelectInternal(new List<PupilExtraClass>(), strSQL.ToString(), pupilId) as List<PupilExtraClass>;
            return t;
        }

        public static List<PupilExtraClass> GetReplacementsByPupil(long pupilId, DateTime firstDayOfWeek)
        {
            StringBuilder strSQL = new StringBuilder();

            // The week is derived as first day plus 6 days.
            DateTime lastDayOfWeek = firstDayOfWeek.AddDays(6);
           
            strSQL.Append("SELECT DISTINCT PEC.* FROM " + DTB.PUPIL_EXTRA_CLASSES + " PEC ");
            strSQL.Append("INNER JOIN " + DTB.PUPIL + " PUP ON (PEC.PUPIL_ID=?) ");
            strSQL.Append(" WHERE ");
            // Both bounds are inclusive. Because stored dates have no time part, rows dated exactly
            // firstDayOfWeek or lastDayOfWeek match. For example, with Monday the 1st, rows dated
            // the 1st to the 7th are returned.
            strSQL.Append(" EXTRA_CLASS_DATE >= ? AND EXTRA_CLASS_DATE <= ?");
            // The parameters bind in placeholder order: pupilId to the join's ?, then the lower
            // and upper date bounds.
            List<PupilExtraClass> t = new PupilExtraClass().SelectInternal(new List<PupilExtraClass>(), strSQL.ToString(), pupilId, firstDayOfWeek, lastDayOfWeek) as List<PupilExtraClass>;
            return t;
        }

        public static PupilExtraClass SelectByPupilAndDate(long pupilId, long pupilClassId, DateTime extraClassesDate)
        {
            // The date is matched by its day, month and year parts, so any time part in the stored
            // value would not stop a match.
            string strSQL = @"SELECT PEC.* FROM " + DTB.PUPIL_EXTRA_CLASSES + @" PEC 
                        INNER JOIN " + DTB.PUPIL_CLASS + " PC ON (PC.ID=PEC.PUPIL_CLASS_ID)\r\n                        INNER JOIN " + DTB.PUPIL + @" PUP ON (PUP.ID=PEC.PUPIL_ID)
                        WHERE PUP.ID = ? AND 
                        EXTRACT(DAY FROM PEC.EXTRA_CLASS_DATE) = ? AND
                        EXTRACT(MONTH FROM PEC.EXTRA_CLASS_DATE) = ? AND
                        EXTRACT(YEAR FROM PEC.EXTRA_CLASS_DATE) = ? AND
                        PEC.PUPIL_CLASS_ID = ?";
            // The arguments follow the ? order: pupil, day, month, year, then class. The "as" cast
            // yields null when SelectInternal returns something other than a PupilExtraClass.
            PupilExtraClass  t = new PupilExtraClass().SelectInternal(strSQL, pupilId, extraClassesDate.Day, extraClassesDate.Month, extraClassesDate.Year, pupilClassId) as PupilExtraClass;
            return t;
        }

        public static DataSet SelectByPupilId(long pupilId)
        {
            // LPAD pads the hour and minute to two digits, so a class from 8:05 to 9:00 shows a
            // SCHEDULE of "08:05 - 09:00". The LEFT JOIN keeps extra classes with no absence,
            // whose absence_date is null. An extra class with two absences appears twice. The
            // inner joins drop rows whose class, activity, room, teacher or person is missing.
            // Newest dates come first.
            string strSQL = String.Format(@"SELECT PEC.ID AS ID, PEC.PUPIL_CLASS_ID, PEC.EXTRA_CLASS_DATE AS REFERRED_DATE, 
                        LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' ||
                        LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS SCHEDULE,
                        AC.NAME AS ACTIVITY_NAME,
                        RO.DESCRIPTION AS ROOM_NAME, 
                        PER.NAME AS TEACHER_NAME, 
                        PC.DAY_OF_WEEK, PEC.REASON,
                        pa.absence_date
                        FROM {1} PEC 
                        INNER JOIN {2} PC ON (PEC.PUPIL_CLASS_ID = PC.ID) 
                        INNER JOIN {3} AC ON (PC.ACTIVITY_ID = AC.ID) 
                        INNER JOIN {4} RO ON (RO.ID = PC.ROOM_ID) 
                        INNER JOIN {5} EMP ON (EMP.ID = PC.TEACHER_ID) 
                        INNER JOIN {6} PER ON (PER.ID = EMP.PERSON_ID) 
                        LEFT  JOIN  pupil_absence pa ON (pa.pupil_extra_classes_id=pec.id )
                        WHERE pec.PUPIL_ID={0} ORDER BY REFERRED_DATE desc", pupilId, DTB.PUPIL_EXTRA_CLASSES, DTB.PUPIL_CLASS, DTB.ACTIVITY, DTB.ROOM, DTB.EMPLOYEE, DTB.PERSON);
            DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds;
        }

        //buscando o nome do aluno com  base no passado para recuperar a aula
        public static DataSet SelectByPupilClass(long pupilClassId)
        {
            // Lists, for one class, each extra-class row with the pupil's person name and code and
            // the class's EXTRA_CLASS_STATUS, newest date first.
            string strSQL = String.Format(@"SELECT PEC.ID AS ID, PEC.EXTRA_CLASS_DATE AS REFERRED_DATE, PER.NAME, PER.CODE, PEC.REASON, PC.EXTRA_CLASS_STATUS 
                        FROM {1} PEC 
                        INNER JOIN {2} PC ON (PEC.PUPIL_CLASS_ID = PC.ID)
                        INNER JOIN {3} PUP ON (PUP.ID = PEC.PUPIL_ID)
                        INNER JOIN {4} PER ON (PER.ID = PUP.PERSON_ID) 
                    WHERE PUPIL_CLASS_ID={0} ORDER BY REFERRED_DATE DESC", pupilClassId, DTB.PUPIL_EXTRA_CLASSES, DTB.PUPIL_CLASS, DTB.PUPIL, DTB.PERSON);
            DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds;
        }

        public static List<PupilExtraClass> SelectByPupilClassAndDate(long pupilClassId, DateTime extraClassDate)
        {
            // Rows are grouped by date, name, code and reason, and the group size is placed in the
            // ID column. For example, two rows for one pupil with the same date and reason give
            // one row whose ID is 2.
            string strSQL = String.Format(@"SELECT COUNT(PEC.ID) AS ID, PEC.EXTRA_CLASS_DATE AS REFERRED_DATE, PER.NAME, PER.CODE, PEC.REASON
                        FROM {1} PEC 
                        INNER JOIN {2} PC ON (PEC.PUPIL_CLASS_ID = PC.ID)
                        INNER JOIN {3} PUP ON (PUP.ID = PEC.PUPIL_ID)
                        INNER JOIN {4} PER ON (PER.ID = PUP.PERSON_ID) 
                    WHERE PUPIL_CLASS_ID={0} AND 
                    EXTRACT(MONTH FROM PEC.EXTRA_CLASS_DATE) = {5} AND
                    EXTRACT(DAY FROM PEC.EXTRA_CLASS_DATE) = {6} AND
                    EXTRACT(YEAR FROM PEC.EXTRA_CLASS_DATE) = {7} 
                    GROUP BY PEC.EXTRA_CLASS_DATE, PER.NAME, PER.CODE, PEC.REASON 
                    ORDER BY REFERRED_DATE DESC", pupilClassId, DTB.PUPIL_EXTRA_CLASSES, DTB.PUPIL_CLASS, DTB.PUPIL, DTB.PERSON, extraClassDate.Month, extraClassDate.Day, extraClassDate.Year);
            // Each returned object's Id therefore carries a count, not a row key.
            List<PupilExtraClass> t = new PupilExtraClass().SelectInternal(new List<PupilExtraClass>(), strSQL) as List<PupilExtraClass>;
            return t;
        }

        //buscando o nome do aluno com  base no passado para recuperar a aula
        public static DataSet SelectByPupilClassAndDateDataSet(long pupilClassId, DateTime extraClassDate)
        {
            // Same grouped query as SelectByPupilClassAndDate, but the DataSet keeps the NAME and
            // CODE columns that the typed list has no properties for.
            string strSQL = String.Format(@"SELECT COUNT(PEC.ID) AS ID, PEC.EXTRA_CLASS_DATE AS REFERRED_DATE, PER.NAME, PER.CODE, PEC.REASON
                        FROM {1} PEC 
                        INNER JOIN {2} PC ON (PEC.PUPIL_CLASS_ID = PC.ID)
                        INNER JOIN {3} PUP ON (PUP.ID = PEC.PUPIL_ID)
                        INNER JOIN {4} PER ON (PER.ID = PUP.PERSON_ID) 
                    WHERE PUPIL_CLASS_ID={0} AND 
                    EXTRACT(MONTH FROM PEC.EXTRA_CLASS_DATE) = {5} AND
                    EXTRACT(DAY FROM PEC.EXTRA_CLASS_DATE) = {6} AND
                    EXTRACT(YEAR FROM PEC.EXTRA_CLASS_DATE) = {7} 
                    GROUP BY PEC.EXTRA_CLASS_DATE, PER.NAME, PER.CODE, PEC.REASON 
                    ORDER BY REFERRED_DATE DESC", pupilClassId, DTB.PUPIL_EXTRA_CLASSES, DTB.PUPIL_CLASS, DTB.PUPIL, DTB.PERSON, extraClassDate.Month, extraClassDate.Day, extraClassDate.Year);

            DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds;
        }

      
        
    }
}

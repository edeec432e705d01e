/*
 * Maps rows of the ENROLLED_HISTORY table onto a DataObject whose typed properties read and write
 * columns through the base indexer, and offers static queries over these enrollment events. Each
 * static method builds SQL text and collects positional '?' values in a list, in the same order as
 * their placeholders appear in the text. The values go to SelectInternal for typed objects, or to
 * DataObjectRow.DataSource or Select for DataSets and generic rows. The grid and report queries
 * merge enrollment events with the start and end dates of pupil locks, labelled status 2 and 3,
 * into one list ordered by date. Where and SelectEnrollStatus reduce events in a date range to a
 * net count or a latest row per pupil and class, and SelectListToFix sets the latest events beside
 * current class and scheme relations.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;

using System.ComponentModel;
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib;
using System.Data;
using System.Linq;
namespace Caldazo.Academy.Lib.DataObjects
{
		/// <summary>
		/// Mapeamento de objeto para tabela ENROLLED_HISTORY
		/// </summary>
		[DataObject]
		public class EnrolledHistory : DataObject
		{
			/// <summary>
			/// Binds the instance to the ENROLLED_HISTORY table name; every static query starts
			/// from an empty instance made this way and uses it to run SelectInternal.
			/// </summary>
			public EnrolledHistory():base("ENROLLED_HISTORY") {}
			
			public EnrolledHistory (long lngId) :this()
			{
				// The id is written into the SQL text with String.Format rather than passed as a
				// '?' parameter, and the matching row is loaded into this same instance.
				string strSelect = String.Format("SELECT * FROM ENROLLED_HISTORY WHERE ID={0}", lngId);
				this.SelectInternal(strSelect);
			}
			
			
			
			
	   		/// <summary>
	   		/// PK Field to table ENROLLED_HISTORY
	   		/// </summary>
	   		[DataObjectField(true)]
	   		public long Id{
				// Convert.ToInt64 turns a null value into 0; HaveRelation depends on Id being
				// greater than zero only when a row was loaded.
				get {return Convert.ToInt64(this["ID"]);}
				set {this["ID"]= value;}
			}
	   		
	   		/// <summary>
	   		/// Field SCHEME_ITEM_ID to table ENROLLED_HISTORY
	   		/// </summary>
	   		public long SchemeItemId{
				// SelectEnrollStatus compares this column through coalesce(...,0), so two rows
				// where it is null are treated as equal there.
				get {return Convert.ToInt64(this["SCHEME_ITEM_ID"]);}
				set {this["SCHEME_ITEM_ID"]= value;}
			}
	   		
	   		/// <summary>
	   		/// Field PUPIL_ID to table ENROLLED_HISTORY
	   		/// </summary>
	   		[DataObjectField(false)]
	   		public long PupilId{
				get {return Convert.ToInt64(this["PUPIL_ID"]);}
				set {this["PUPIL_ID"]= value;}
			}
	   		
	   		/// <summary>
	   		/// Field PUPIL_CLASS_ID to table ENROLLED_HISTORY
	   		/// </summary>
	   		[DataObjectField(false)]
	   		public long PupilClassId{
				get {return Convert.ToInt64(this["PUPIL_CLASS_ID"]);}
				set {this["PUPIL_CLASS_ID"]= value;}
			}
	   		
	   		/// <summary>
	   		/// Field ACTIVITY_ID to table ENROLLED_HISTORY
	   		/// </summary>
	   		[DataObjectField(false)]
	   		public long ActivityId{
				get {return Convert.ToInt64(this["ACTIVITY_ID"]);}
				set {this["ACTIVITY_ID"]= value;}
			}
	   		
	   		/// <summary>
	   		/// Field TEACHER_EMPLOYEE_ID to table ENROLLED_HISTORY
	   		/// </summary>
	   		[DataObjectField(false)]
	   		public long TeacherEmployeeId{
				get {return Convert.ToInt64(this["TEACHER_EMPLOYEE_ID"]);}
				set {this["TEACHER_EMPLOYEE_ID"]= value;}
			}
	   		
	   		/// <summary>
	   		/// Field EMPLOYEE_ID to table ENROLLED_HISTORY
	   		/// </summary>
	   		[DataObjectField(false)]
	   		public long EmployeeId{
				get {return Convert.ToInt64(this["EMPLOYEE_ID"]);}
				set {this["EMPLOYEE_ID"]= value;}
			}
	   		
	   		/// <summary>
	   		/// Field STATUS to table ENROLLED_HISTORY
	   		/// </summary>
	   		[DataObjectField(false)]
	   		public int Status{
				// The column is read through Convert.ToInt16 and widened to int, so stored values
				// must fit in -32768..32767. In Where, status 0 counts as -1 and every other value
				// as +1. The report unions also use 2 and 3 for lock start and lock end.
				get {return Convert.ToInt16(this["status"]);}
				set {this["status"]= value;}
			}
	   		
	   		/// <summary>
	   		/// Field EVENT_DATE to table ENROLLED_HISTORY
	   		/// </summary>
	   		[DataObjectField(false)]
	   		public DateTime EventDate{
				// SelectLast orders by this column descending, and Where groups on its day, month
				// and year parts.
				get {return Convert.ToDateTime(this["event_date"]);}
				set {this["event_date"]= value;}
			}
	   		
			/// <summary>
			/// The override returns a new EnrolledHistory with no row loaded, so base-class code
			/// that asks for a fresh object gets this derived type instead of a bare DataObject.
			/// </summary>
			public override DataObject CreateNew()
			{
				return new EnrolledHistory();
			}
	
			/// <summary>
			/// ID is the only read-only column. A new array is built on every read, so changing a
			/// returned array has no effect on later reads.
			/// </summary>
			protected override string[] ReadOnlyFields {
					get {return new string[]{		  
					              "ID"	};}
			}
	
			/// <summary>
			/// The key is the single column ID, which matches the DataObjectField(true) mark on Id.
			/// </summary>
			protected override string[] PrimaryKeyFields {
					get {return new string[]{"ID"
					};}
			}    
	
	        	[DataObjectMethod(DataObjectMethodType.Select)]
	   		    public static List<EnrolledHistory> SelectAll()
				{
					// Loads every row with no filter and no ORDER BY. The cast uses 'as', so the
					// result is null if SelectInternal hands back a different list type.
					return new EnrolledHistory().SelectInternal(new List<EnrolledHistory>(),"SELECT * FROM ENROLLED_HISTORY") as List<EnrolledHistory>;
				}
				
		   		[DataObjectMethod(DataObjectMethodType.Insert)]
		   		public static EnrolledHistory Insert(EnrolledHistory r)
				{
						// The result of the instance Insert is cast directly, so a return value
						// that is not an EnrolledHistory raises InvalidCastException instead of
						// giving null.
						return (EnrolledHistory) r.Insert();
				}

		   public static bool HaveRelation(long lngPupilId,long lngPupilClassId)
			{
				
				// Both ids are formatted into the SQL text. The method reports whether any history
				// row links this pupil to this class.
				string strSelect=String.Format("SELECT * FROM ENROLLED_HISTORY WHERE PUPIL_ID={0} AND PUPIL_CLASS_ID={1}",lngPupilId,lngPupilClassId);
				EnrolledHistory ro = new EnrolledHistory();
				ro.SelectInternal (strSelect);
				// A matching row fills ro, so its Id is the loaded key. With no match, Id stays at
				// its unloaded value and the method returns false.
				return ro.Id>0;
			}
		   

				/// <summary>
				/// Builds a timeline for a grid in three parts: enrollment events joined to pupil,
				/// teacher, activity, room and level; lock start dates as status 2; and lock end
				/// dates as status 3. Passing lngPupilId &lt;= 0 returns every pupil. Setting
				/// blnGroupByClassCode folds the events of one pupil, class code and hour into a
				/// single row.
				/// </summary>
				public static DataSet SelectToGridView(string strFilter, long lngPupilId,bool blnGroupByClassCode)
				{
					List<object> parameters = new List<object> ();
					// The outer SELECT * FROM ( ... ) wraps the whole UNION ALL, so the closing
					// ORDER BY event_date sorts the rows of all three parts together.
					string strSql = "SELECT * FROM (  ";
                    // The text ends with a comma after event_hour because the next appended part
                    // supplies the last two columns. That gives 14 columns, which each union part
                    // must match by position.
                    strSql += @"SELECT                              
                                per_pupil.name as pupil_name,
                                per_teacher.name as employee_name,
                                eh.status,
                                a.name as activity_name,
                                r.description as room_description,
                                cl.description as class_level_description,
                                pc.INITIAL_TIMETABLE,
                                PER_PUPIL.CODE as PERSON_CODE,
                                extract(year from  eh.event_date) as event_year,
                                extract(month from  eh.event_date) as event_month,
                                extract(day from  eh.event_date) as event_day,
                                extract(hour from  eh.event_date) as event_hour,

";
                    if (blnGroupByClassCode)
                    {
                        // In grouped mode the latest event_date of the group is kept, and the list
                        // aggregate joins the distinct day_of_week values of the grouped classes
                        // into one value.
                        strSql += @"    max(eh.event_date) as event_date,
                                 list(distinct pc.day_of_week) as day_of_week";
                    }
                    else
                    {
                        strSql += @"    eh.event_date,
                                 pc.day_of_week";
                    }

                    strSql += @"      FROM enrolled_history eh 
                                inner JOIN pupil pup ON (pup.id=eh.pupil_id)
                                INNER JOIN person per_pupil ON (per_pupil.id=pup.person_id)
                                INNER JOIN pupil_class pc  ON (pc.id=eh.pupil_class_id )
                                INNER JOIN activity a ON (pc.activity_id=a.id)
                                INNER JOIN room r ON (pc.room_id=r.id)
                                INNER JOIN class_level cl ON (pc.level_id=cl.id)
                                INNER JOIN employee e ON (pc.teacher_id=e.id)
                                INNER JOIN person per_teacher ON (per_teacher.id=e.person_id) 
                                
                            WHERE 1=1 ";
					// The same pupil filter is added to each of the three parts, so the parameter
					// list holds either none or three copies of lngPupilId, one per '?'.
					if (lngPupilId > 0) {
						strSql += " and   pup.id = ?";
						parameters.Add (lngPupilId);
					}

                    if (blnGroupByClassCode)
                    {
                        // The grouping uses the extracted year, month, day and hour instead of
                        // event_date. For example, two events at 08:10 and 08:40 on the same day
                        // for the same class code become one row whose event_date is 08:40.
                        strSql += @" GROUP BY                            
                                per_pupil.name,
                                per_teacher.name,
                                eh.status,
                                a.name,
                                r.description,
                                cl.description,
                                pc.INITIAL_TIMETABLE,
                                pc.code,
                                PER_pupil.CODE,
                                extract(year from  eh.event_date),
                                extract(month from  eh.event_date),
                                extract(day from  eh.event_date),
                                extract(hour from  eh.event_date)";
					}

                    // UNION ALL keeps duplicate rows, so two locks with the same date both appear.
                    strSql += " UNION ALL ";
                     // The union takes its column names from the first SELECT, so the literals
                     // here line up by position. The lock date fills event_date, the four zeros
                     // stand in the year, month, day and hour columns, and the last 0 fills
                     // day_of_week.
                     strSql += @" SELECT                            
                                '' as pupil_name,
                                '' as employee_name,
                                2 as status,
                                '' as activity_name,
                                '' as room_description,
                                '' as class_level_description,
                                null,
                                PER_pupil.CODE as PERSON_CODE,
                                0,
                                0,
                                0,
                                0,
                                phe.initial_date,
                                0
                            FROM pupil_lock_history phe 
                                inner join rel_pupil_scheme rps on rps.id=phe.rel_pupil_scheme_id
                                INNER JOIN pupil pup ON pup.id=rps.pupil_id
                                inner join person per_pupil on per_pupil.id=pup.person_id
                            WHERE 1=1 ";
                     if (lngPupilId > 0)
                     {
                         strSql += " and   pup.id = ? ";
                         parameters.Add(lngPupilId);
                     }
                    
                    strSql += " UNION ALL ";
                     // Same shape as the status 2 part, but it reports the lock's final_date under
                     // status 3.
                     strSql += @" SELECT                            
                                '' as pupil_name,
                                '' as employee_name,
                                3 as status,
                                '' as activity_name,
                                '' as room_description,
                                '' as class_level_description,
                                null,
                                PER_pupil.CODE as PERSON_CODE,
                                0,
                                0,
                                0,
                                0,
                                phe.final_date,
                                0
                            FROM pupil_lock_history phe 
                                inner join rel_pupil_scheme rps on rps.id=phe.rel_pupil_scheme_id
                                INNER JOIN pupil pup ON pup.id=rps.pupil_id
                                inner join person per_pupil on per_pupil.id=pup.person_id
                            WHERE 1=1 ";
                    if (lngPupilId > 0)
                    {
                        strSql += " and   pup.id = ? ";
                        parameters.Add(lngPupilId);
                    }
                    // Closes the derived table opened in strSql, so the ORDER BY applies to the
                    // combined result.
                    strSql += " ) ORDER BY  event_date";
					try 
            		{
						DataObjectRow.DataSource (strSql, parameters.ToArray ());
					} catch (Exception) {
					}
								
					return DataObjectRow.DataSource(strSql, parameters.ToArray());
				}
				
				public static List<EnrolledHistory> SelectByPupil (long lngPupilId)
				{
					// Returns all history rows of one pupil, with the id bound as a parameter.
					return new EnrolledHistory().SelectInternal (new List<EnrolledHistory>(), "SELECT * FROM ENROLLED_HISTORY RPC WHERE RPC.PUPIL_ID=?", new object[]{lngPupilId}) as List<EnrolledHistory>;
				}
				
				public static EnrolledHistory SelectByPupilAndClass (long pupilId, long classId)
				{
					// The single-row form of SelectInternal loads one matching row into the new
					// instance. The 'as' cast gives null if the returned object is not an
					// EnrolledHistory.
					return new EnrolledHistory().SelectInternal ("SELECT * FROM ENROLLED_HISTORY RPC WHERE RPC.PUPIL_ID=? AND RPC.PUPIL_CLASS_ID=?", new object[]{pupilId,classId}) as EnrolledHistory;
				}
				
				public static List<EnrolledHistory> SelectByPupilAndScheme (long pupilId, long schemeId)
				{
					// Only history rows whose scheme item belongs to the given scheme are kept,
					// because the join goes through SCHEME_ITEM.
					return new EnrolledHistory().SelectInternal (new List<EnrolledHistory>(), @"SELECT RPC.* 
                      FROM ENROLLED_HISTORY RPC INNER JOIN SCHEME_ITEM SI ON (SI.ID=RPC.SCHEME_ITEM_ID)
                      WHERE RPC.PUPIL_ID=? AND SI.SCHEME_ID=?", new object[]{pupilId, schemeId}) as List<EnrolledHistory>;
				}
				
				public static List<EnrolledHistory> SelectByPupilClass (long pupilClassId)
				{
					// Returns every event recorded for one class, across all pupils.
					return new EnrolledHistory().SelectInternal (new List<EnrolledHistory>(), "SELECT * FROM ENROLLED_HISTORY RPC WHERE RPC.PUPIL_CLASS_ID=?", new object[]{pupilClassId}) as List<EnrolledHistory>;
				}
				
				public static List<EnrolledHistory> SelectBySchemeItem (long schemeItemId)
				{
					// Returns every event tied to one scheme item, across all pupils.
					return new EnrolledHistory().SelectInternal (new List<EnrolledHistory>(), "SELECT * FROM ENROLLED_HISTORY RPC WHERE RPC.SCHEME_ITEM_ID=?", new object[]{schemeItemId}) as List<EnrolledHistory>;
				}
				
				public static List<EnrolledHistory> SelectByPupilAndSchemeItem (long pupilId, long schemeId)
				{
					// The second argument is compared with SCHEME_ITEM_ID directly, with no join
					// to SCHEME_ITEM.
					return new EnrolledHistory ().SelectInternal (new List<EnrolledHistory>(), @"SELECT * FROM ENROLLED_HISTORY eh 
                        WHERE eh.PUPIL_ID = ? AND eh.SCHEME_ITEM_ID = ?", new object[]{pupilId, schemeId}) as List<EnrolledHistory>;
				}
				
				/// <summary>
				/// Month and year always restrict all three parts. Any day, activityId, employeeId,
				/// roomId or levelId that is zero or below is left out of the filter. The parts are
				/// enrollment events, lock starts (status 2) and lock ends (status 3), joined by
				/// UNION, which drops rows that are exact duplicates.
				/// </summary>
				public static DataSet SelectToReport(int day, int month, int year, long activityId, long employeeId, long roomId, long levelId,bool blnGroupByClassCode)
				{
					List<object> parameters = new List<object> ();
                    string strSql = "select * from (";
                    strSql += @"SELECT                            
                                per_pupil.name as pupil_name,
                                p.name as employee_name,
                                eh.status,
                                a.name as activity_name,
                                r.description as room_description,
                                cl.description as class_level_description,
                                pc.INITIAL_TIMETABLE,
                                PER_pupil.CODE as PERSON_CODE,";
                    if (blnGroupByClassCode)
                    {
                        strSql += @"    max(eh.event_date) as event_date,
                                 list(distinct pc.day_of_week) as day_of_week";
                    }
                    else
                    {
                        strSql += @"    eh.event_date,
                                 pc.day_of_week";
                    }
                    // The month and year tests sit in the ON clause of an inner join, so they
                    // filter rows just as a WHERE condition would.
                    strSql += @"      FROM enrolled_history eh 
                                INNER JOIN pupil_class pc  ON (pc.id=eh.pupil_class_id AND EXTRACT(MONTH FROM eh.event_date) = ?  AND EXTRACT(YEAR FROM eh.event_date) = ? )
                                INNER JOIN activity a ON (pc.activity_id=a.id)
                                INNER JOIN room r ON (pc.room_id=r.id)
                                INNER JOIN class_level cl ON (pc.level_id=cl.id)
                                INNER JOIN employee e ON (pc.teacher_id=e.id)
                                INNER JOIN person p ON (p.id=e.person_id) 
                                inner JOIN pupil pup ON (pup.id=eh.pupil_id)
                                INNER JOIN person per_pupil ON (per_pupil.id=pup.person_id)
                            WHERE 1=1 ";
					// Month and year are added here because their placeholders come before any
					// optional filter in the text. Each part then repeats the same order: month,
					// year, activity, day, employee, room, level. For example, with day=0 and only
					// activityId=5 set, the list becomes [m, y, 5, m, y, 5, m, y, 5].
					parameters.Add (month);
					parameters.Add (year);

					if (activityId > 0) {
						strSql += " AND a.id = ? ";
						parameters.Add (activityId);
					}
					// The day filter is applied to the event date in this part, and to the lock's
					// initial_date and final_date in the two union parts.
					if (day > 0) {
						strSql += "  AND EXTRACT(day FROM eh.event_date) = ? ";
						parameters.Add (day);
					}
					if (employeeId > 0) {
						strSql += " AND e.id = ? ";
						parameters.Add (employeeId);
					}

					if (roomId > 0) {
						strSql += " AND r.id = ? ";
						parameters.Add (roomId);
					}
					if (levelId > 0) {
						strSql += " AND cl.id = ? ";
						parameters.Add (levelId);
					}
                    if (blnGroupByClassCode)
                    {
                        strSql += @"GROUP BY                            
                                per_pupil.name,
                                p.name,
                                eh.status,
                                a.name,
                                r.description,
                                cl.description,
                                pc.INITIAL_TIMETABLE,
                                pc.code,
                                PER_pupil.CODE ";
					}

                    #region query - UNION PUPIL_LOCK_HISTORY AS STATUS 2
                    strSql += " UNION ";
                    // Lock rows reach classes through the scheme's items and REL_PUPIL_CLASS, so
                    // one lock can produce a row for each matching class. This SELECT must keep
                    // the column count and order of the first part.
                    strSql += @"SELECT                            
                                per_pupil.name as pupil_name,
                                p.name as employee_name,
                                2 AS status ,
                                a.name as activity_name,
                                r.description as room_description,
                                cl.description as class_level_description,
                                pc.INITIAL_TIMETABLE,
                                PER_pupil.CODE as PERSON_CODE,";
                    if (blnGroupByClassCode)
                    {
                        // In grouped mode the earliest lock start is kept, while the enrollment
                        // part keeps the latest event_date.
                        strSql += @"    min(PLH.INITIAL_DATE) as event_date,
                                 list(pc.day_of_week) as day_of_week";
                    }
                    else
                    {
                        strSql += @"     PLH.INITIAL_DATE AS EVENT_DATE,
                                 pc.day_of_week";
                    }

                    strSql += @"      FROM PUPIL_LOCK_HISTORY plh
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
					// The placeholders of this part are counted after those of the first part, so
					// month and year are appended again.
					parameters.Add (month);
					parameters.Add (year);

					if (activityId > 0) {
						strSql += " AND a.id = ? ";
						parameters.Add (activityId);
					}
					if (day > 0) {
						strSql += "  AND EXTRACT(day FROM plh.initial_date) = ? ";
						parameters.Add (day);
					}
					if (employeeId > 0) {
						strSql += " AND e.id = ? ";
						parameters.Add (employeeId);
					}

					if (roomId > 0) {
						strSql += " AND r.id = ? ";
						parameters.Add (roomId);
					}
					if (levelId > 0) {
						strSql += " AND cl.id = ? ";
						parameters.Add (levelId);
					}
                    if (blnGroupByClassCode)
                    {
                        strSql += @"GROUP BY                            
                                per_pupil.name,
                                p.name,
                                a.name,
                                r.description,
                                cl.description,
                                pc.INITIAL_TIMETABLE,
                                pc.code,
                                PER_pupil.CODE ";
                    }
                    #endregion

                    #region query - UNION PUPIL_LOCK_HISTORY AS STATUS 3
                    strSql += " UNION ";
                    strSql += @"SELECT                            
                                per_pupil.name as pupil_name,
                                p.name as employee_name,
                                3 AS status ,
                                a.name as activity_name,
                                r.description as room_description,
                                cl.description as class_level_description,
                                pc.INITIAL_TIMETABLE,
                                PER_pupil.CODE as PERSON_CODE,";
                    if (blnGroupByClassCode)
                    {
                        // In grouped mode the earliest lock end of the group is kept.
                        strSql += @"    min(PLH.final_date) as event_date,
                                 list(pc.day_of_week) as day_of_week";
                    }
                    else
                    {
                        strSql += @"     PLH.final_date AS EVENT_DATE,
                                 pc.day_of_week";
                    }

                    strSql += @"      FROM PUPIL_LOCK_HISTORY plh
                                INNER JOIN REL_PUPIL_SCHEME RPS ON (RPS.ID=PLH.REL_PUPIL_SCHEME_ID  AND EXTRACT(MONTH FROM PLH.final_date) = ?  AND EXTRACT(YEAR FROM PLH.final_date ) = ?  )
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
					// This third set of month and year values matches the placeholders in the
					// status 3 join.
					parameters.Add (month);
					parameters.Add (year);

					if (activityId > 0) {
						strSql += " AND a.id = ? ";
						parameters.Add (activityId);
					}
					if (day > 0) {
						strSql += "  AND EXTRACT(day FROM plh.final_date) = ? ";
						parameters.Add (day);
					}
					if (employeeId > 0) {
						strSql += " AND e.id = ? ";
						parameters.Add (employeeId);
					}

					if (roomId > 0) {
						strSql += " AND r.id = ? ";
						parameters.Add (roomId);
					}
					if (levelId > 0) {
						strSql += " AND cl.id = ? ";
						parameters.Add (levelId);
					}

                    if (blnGroupByClassCode)
                    {
                        strSql += @"GROUP BY                            
                                per_pupil.name,
                                p.name,
                                a.name,
                                r.description,
                                cl.description,
                                pc.INITIAL_TIMETABLE,
                                pc.code,
                                PER_pupil.CODE ";
					}
	                #endregion

					strSql += " ) ";
                    // The alias event_date comes from the first SELECT of the union, so the sort
                    // covers lock dates too.
                    strSql += " ORDER BY event_date";
					return DataObjectRow.DataSource(
						strSql,
						parameters.ToArray ());
				}

		internal static EnrolledHistory SelectLast (long pupilId, long activityId)
		{
			// The descending order puts the newest event for this pupil and activity first when a
			// single row is loaded.
			var sql = @"SELECT * 
                            FROM ENROLLED_HISTORY
                            WHERE PUPIL_ID=? AND ACTIVITY_ID=?
                            ORDER BY EVENT_DATE DESC";
			var result = new EnrolledHistory ();
			result.SelectInternal (sql, new object[]{ pupilId, activityId });
			// The instance is returned whether or not a row matched, so a caller can check its Id.
			return result;
		}
				
				/// <summary>
				/// Counts the net enrollment movement for each pupil, teacher and day in
				/// [initialDate, finalDate), with finalDate excluded. Every optional id defaults to
				/// -1, and any value of zero or below turns its filter off.
				/// </summary>
				public static DataSet Where(DateTime initialDate,
				                            DateTime finalDate,
				                            long activityId=-1,
				                            long employeeId=-1,
				                            long roomId=-1,
				                            long levelId=-1,
				                            long pupilClassId=-1,
				                            long pupilId=-1)
				{
					var parameters = new List<object>();
					// Each event adds +1, or -1 when its status is 0. For example, a status 1
					// event and a status 0 event on the same day sum to 0, and the HAVING clause
					// drops them; two status 1 events give a direction of 2.
					var sql=  @" SELECT   eh.pupil_id , 
                                        eh.teacher_employee_id,
                                        EXTRACT(day FROM eh.event_date) as date_value,
                                        sum(iif(eh.status=0,-1,1))  as direction
                               FROM enrolled_history  eh  
                                        INNER JOIN  PUPIL P ON (P.ID=eh.pupil_id)
                                        INNER JOIN  PERSON PER ON (P.PERSON_ID=PER.ID )
                                        LEFT JOIN pupil_class pc ON (pc.id=eh.pupil_class_id)
                               WHERE eh.event_date>=? AND eh.event_date<? ";
					
					// These two dates fill the two placeholders in the WHERE clause, in that
					// order, and must be added before any optional filter value.
					parameters.Add(initialDate);
					parameters.Add(finalDate);

					if (activityId > 0) {
						sql+=" and  eh.activity_id=?";
						parameters.Add(activityId);
					}
					if (employeeId > 0) {
						sql+=" and  eh.teacher_employee_id=?";
						parameters.Add(employeeId);
					}
						
					if (roomId > 0) {
						sql+=" and  pc.room_id=? ";
						parameters.Add(roomId);
					}
					
					if (pupilClassId > 0) {
						sql+=" and  eh.pupil_class_id=? ";
						parameters.Add(pupilClassId);						
					}
					
					if (pupilId > 0) {
						sql+=" and  eh.pupil_id=? ";
						parameters.Add(pupilId);						
					}
					
					
					if (levelId > 0) {
						sql+=" and  pc.level_id=? ";
						parameters.Add(levelId);						
					}
					
					// Grouping also by month and year keeps the same day number in different
					// months apart, even though only the day is returned as date_value.
					sql+=@"        group by     
                                    EXTRACT(day FROM eh.event_date),
                                    EXTRACT(month FROM eh.event_date),
                                    EXTRACT(year FROM eh.event_date),
                                    eh.pupil_id,
                                    eh.teacher_employee_id,
                                    per.name 
                                having  sum(iif(eh.status=0,-1,1))  <> 0
                                    ";
					
					var result= DataObjectRow.DataSource(sql,parameters.ToArray());
					return result;
				}
				
				/// <summary>
				/// For each pupil, class, teacher, activity and scheme item that had events in
				/// [initialDate, finalDate), returns the full row with the highest id. The id, not
				/// the event date, decides which row counts as latest.
				/// </summary>
				public static List<EnrolledHistory> SelectEnrollStatus(DateTime initialDate,
				                            DateTime finalDate,
				                            long activityId=-1,
				                            long employeeId=-1,
				                            long roomId=-1,
				                            long levelId=-1,
				                            long pupilClassId=-1,
				                            long pupilId=-1)
				{
					var parameters = new List<object>();
					// The inner query finds max(eh.id) for each combination, and joining back on
					// that id pulls in the full row. Comparing scheme_item_id through coalesce
					// lets rows where it is null match, since null = null is not true in SQL.
					var sql=  @" select *
                               FROM enrolled_history eh1
                                INNER JOIN (
                                SELECT   max(eh.id) as id, 
                                      eh.pupil_id,
                                      eh.pupil_class_id,
                                      eh.teacher_employee_id,
                                      eh.activity_id,
                                      eh.scheme_item_id
                               FROM enrolled_history  eh  
                                    LEFT JOIN pupil_class pc ON (pc.id=eh.pupil_class_id)
                                WHERE  eh.event_date>=? AND eh.event_date<? ";
					
					// These fill the two date placeholders of the inner query, ahead of any
					// optional filter.
					parameters.Add(initialDate);
					parameters.Add(finalDate);

					if (activityId > 0) {
						sql+=" and  eh.activity_id=? ";
						parameters.Add(activityId);
					}
					if (employeeId > 0) {
						sql+=" and  eh.teacher_employee_id=? ";
						parameters.Add(employeeId);
					}

					if (pupilClassId > 0) {
						sql+=" and  eh.pupil_class_id=? ";
						parameters.Add(pupilClassId);						
					}
					
					if (pupilId > 0) {
						sql+=" and  eh.pupil_id=? ";
						parameters.Add(pupilId);						
					}
						
					if (roomId > 0) {
						sql+=" and  pc.room_id=? ";
						parameters.Add(roomId);
					}
					
					if (levelId > 0) {
						sql+=" and  pc.level_id=? ";
						parameters.Add(levelId);						
					}
					
					sql+=@"        group by     
                               eh.pupil_id,
                                 eh.pupil_class_id,
                                  eh.teacher_employee_id,
                                  eh.activity_id,
                                   eh.scheme_item_id
                              ) eh2
                ON  ( eh1.id=eh2.id AND
                      eh1.pupil_id=eh2.pupil_id  AND
                      eh1.pupil_class_id = eh2.pupil_class_id AND
                      eh1.teacher_employee_id = eh2.teacher_employee_id AND
                      eh1.activity_id = eh2.activity_id AND
                      coalesce( eh1.scheme_item_id,0) =coalesce( eh2.scheme_item_id,0)
                        )
            ";
				
					// The 'as' cast gives null if SelectInternal returns a different list type.
					var result= new EnrolledHistory().SelectInternal(new List<EnrolledHistory>(),sql,parameters.ToArray()) as List<EnrolledHistory>;
					return result;
				}

				internal static void DeleteWhere (long activityId, long pupilId)
				{
					// The method takes activityId first, but the array lists pupilId first to
					// match the pupil_id placeholder.
					DataObjectRow.ExecuteNonQuery(@"delete from enrolled_history where pupil_id=? and activity_id=?",
						new object[]{pupilId, activityId});
				}

		/// <summary>
		/// Relação das aulas que o status não bate com a relação de alunos aos alunos, e tras os que devem entrar na relação
		/// </summary>
		public static List<DataObjectRow> SelectListToFix () { 
            // The activity id comes from the AppRegistry singleton. If that id does not give an
            // activity with a positive Id, the activity is looked up by its literal name, and one
            // is inserted with that name when the lookup also finds none.
            Activity bodyBuilderActivity = new Activity(TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.BodyBuilderMainActivityId);
			
			if (bodyBuilderActivity.Id <= 0) {
				var ac = Activity.SelectByName ("Musculação");
				if (ac.Count > 0) {
					bodyBuilderActivity = ac [0];
				}

				if (bodyBuilderActivity.Id <= 0) {
					bodyBuilderActivity.Name = "Musculação";
					bodyBuilderActivity.Insert ();
				}
			}
				// The query sets two sides side by side. Side e holds, for each pupil, teacher,
				// activity and class, the history row or rows at the latest event_date. Side a
				// holds current relations: class enrollments from rel_pupil_class, plus scheme
				// enrollments in the activity above for pupils with a teacher and rps.status < 10,
				// with 0 as the class id. The activity id fills both {0} slots.
				var sql = string.Format (
				@"select 
e.id
,e.status,
a.pupil_id
,a.teacher_id
,a.activity_id
,a.pupil_class_id

 from 

(
select er2.* from enrolled_history er2 inner join (

select er.pupil_ID,er.teacher_employee_id,er.activity_id,er.pupil_class_id, MAX(event_date) as event_date
from enrolled_history er
group by er.pupil_ID,er.teacher_employee_id,er.activity_id,er.pupil_class_id)

er3 on  
er2.pupil_ID = er3.pupil_ID and
er2.teacher_employee_id = er3.teacher_employee_id and
er2.activity_id = er3.activity_id and 
er2.pupil_class_id = er3.pupil_class_id and
er2.event_date = er3.event_date
) as e 
full outer join 
(
 select rps.scheme_item_id, rps.pupil_id, pc.activity_id ,pc.TEACHER_ID,rps.pupil_class_id   
 from rel_pupil_class rps
 inner join pupil_class pc on pc.id = rps.pupil_class_id
 union 
 select si.id, p.id,{0} as activity_id,p.TEACHER_EMP_ID, 0 
from pupil p inner join rel_pupil_scheme rps 
inner join scheme s on s.id = rps.scheme_id 
inner join scheme_item si on si.scheme_id = s.ID
inner join product prod on prod.id = si.PRODUCT_ID and prod.activity_id = {0}

on rps.pupil_id = p.id and rps.status < 10 and p.TEACHER_EMP_ID > 0
) a
on e.pupil_id = a.pupil_id
and e.teacher_employee_id = a.teacher_id
and e.activity_id=a.activity_id
and coalesce(e.pupil_class_id ,0) = a.pupil_class_id
                        ", bodyBuilderActivity.Id);
                    // The rows come back as generic DataObjectRow objects because their columns
                    // mix both sides of the join.
                    return DataObjectRow.Select(sql);
                }

		}

		
			
}

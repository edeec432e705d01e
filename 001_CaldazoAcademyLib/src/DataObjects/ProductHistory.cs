/*
 * Adds query helpers to ProductHistory that read, summarise and delete product history rows. Most
 * helpers build SQL text and collect positional '?' values in the same order as their placeholders
 * appear. They pass both to SelectInternal for typed rows, or to DataObjectRow.DataSource for a
 * DataSet. Every optional filter follows one pattern: an id or day greater than zero appends an
 * AND clause plus its value, so zero or the -1 defaults leave that filter out. SelectToReport
 * combines product history with two views of PUPIL_LOCK_HISTORY through a UNION.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	public partial class ProductHistory
    {                  
        
        /// <summary>
        /// Loads the rows for the pupil and class into one fresh object and reports a match when
        /// its Id is above zero. The two ids are formatted into the SQL text, and an empty
        /// parameter array is passed.
        /// </summary>
        public static bool HaveRelation(long  lngPupilId, long lngPupilClassId)
        {                    
            String sqlHaveRelationString = String.Format("SELECT * FROM PRODUCT_HISTORY WHERE PUPIL_ID={0} AND PUPIL_CLASS_ID={1}",lngPupilId, lngPupilClassId );
            ProductHistory objHaveRelation = new ProductHistory();
            objHaveRelation.SelectInternal( sqlHaveRelationString, new object[]{} );            
            return  objHaveRelation.Id  > 0 ; 
        }                

        /// <summary>
        /// Returns the history of one product for a grid, newest first. Left joins keep history
        /// rows whose person or employee is missing, with null name columns. The employee's name is
        /// reached through the employee's own person row. Only productId is bound, to the single
        /// placeholder.
        /// </summary>
        public static DataSet SelectToGridView(string strFilter,long productId)
        {
            List<object> parameters = new List<object>();
            string strsql = @"SELECT ph.*,per.name as person_name, per_employee.name as employee_name
                              FROM product_history ph 
                                            left join person per on per.id = ph.person_id    
                                            left join employee e on e.id = ph.employee_id
                                            left join person per_employee on per_employee.id=e.person_id        
                                            
                            where  ph.product_id = ?  ";
            parameters.Add(productId);
            strsql += "  ORDER BY  product_history_date desc";
            return DataObjectRow.DataSource( strsql, parameters.ToArray());
        }
        
        public static List<ProductHistory> SelectByPupil(long lngPupilId)
        {
            // Each '?' is filled positionally from the trailing arguments, so their order must
            // match the placeholders.
            return new ProductHistory().SelectInternal( new List<ProductHistory>(), "SELECT * FROM PRODUCT_HISTORY RPC WHERE RPC.PUPIL_ID=?", lngPupilId) as List<ProductHistory>;
        }


        public static ProductHistory SelectByPupilAndClass(long  pupilId, long classId)
        {
            // Uses the single-object overload of SelectInternal; the `as` cast gives null if the
            // returned object is not a ProductHistory.
            return new ProductHistory().SelectInternal( "SELECT * FROM PRODUCT_HISTORY RPC WHERE RPC.PUPIL_ID=? AND RPC.PUPIL_CLASS_ID=?", pupilId, classId ) as ProductHistory;
        }

        public static List<ProductHistory> SelectByPupilAndScheme(long pupilId, long schemeId)
        {
            // Only RPC columns are selected, so SCHEME_ITEM, which is joined just to filter by
            // scheme, adds no columns to the mapped rows.
            return new ProductHistory().SelectInternal( 
                                                    new List<ProductHistory>(),
                                                    @"SELECT RPC.* 
                      FROM PRODUCT_HISTORY RPC INNER JOIN SCHEME_ITEM SI ON (SI.ID=RPC.SCHEME_ITEM_ID)
                      WHERE RPC.PUPIL_ID=? AND SI.SCHEME_ID=?" ,pupilId,schemeId) as List<ProductHistory>;
        }

        public static List<ProductHistory> SelectByDealIdAndExclusiveStatus(long dealId,  int exclusiveStatus)
        {
            return new ProductHistory().SelectInternal( 
                                                    new List<ProductHistory>(),
                                                    @"SELECT PH.* 
                      FROM PRODUCT_HISTORY PH WHERE PH.DEAL_ID=? AND PH.EXCLUSIVE_DEAL=? " ,dealId,exclusiveStatus) as List<ProductHistory>;
        }

        public static List<ProductHistory> SelectByPupilClass(long pupilClassId)
        {
            return new ProductHistory().SelectInternal( new List<ProductHistory>(), "SELECT * FROM PRODUCT_HISTORY RPC WHERE RPC.PUPIL_CLASS_ID=?", pupilClassId) as List<ProductHistory>;
        }
        
        public static List<ProductHistory> SelectBySchemeItem(long schemeItemId)
        {
            return new ProductHistory().SelectInternal( new List<ProductHistory>(), "SELECT * FROM PRODUCT_HISTORY RPC WHERE RPC.SCHEME_ITEM_ID=?", schemeItemId) as List<ProductHistory>;
        }

        public static List<ProductHistory> SelectByPupilAndSchemeItem(long pupilId,long schemeId )
        {            
            // The second argument is compared with eh.SCHEME_ITEM_ID.
            return new ProductHistory().SelectInternal( new List<ProductHistory>(), @"SELECT * FROM PRODUCT_HISTORY eh 
                        WHERE eh.PUPIL_ID = ? AND eh.SCHEME_ITEM_ID = ?",pupilId, schemeId) as List<ProductHistory>;
        }
        
        /// <summary>
        /// Builds a report as the UNION of three SELECTs, wrapped in a derived table and sorted by
        /// event_date. The first returns product history events, the second returns lock start
        /// dates from PUPIL_LOCK_HISTORY with status 2, and the third returns lock end dates with
        /// status 3. Each branch binds month and year in its join and then repeats the same
        /// optional filters, so the parameter list holds three blocks in SQL text order. For
        /// example, activityId 5 and roomId 7, with the other filters zero, give month, year, 5 and
        /// 7 per block: twelve values in all.
        /// </summary>
        public static DataSet SelectToReport(int day, int month, int year, long activityId, long employeeId, long roomId,long levelId, bool blnGroupByClassCode)
        {            
            List<object> parameters = new List<object>();

            // The outer select lets one ORDER BY apply to the combined rows; the ' ) ' appended
            // before that ORDER BY closes it.
            string strSql = "select * from (";// union
            // This select list ends with a comma, so exactly one of the two fragments below must
            // follow to complete it. All three branches must keep the same column count and order
            // for the UNION.
            strSql += @"SELECT                            
                                per_pupil.name as pupil_name,
                                p.name as employee_name,
                                eh.status,
                                a.name as activity_name,
                                r.description as room_description,
                                cl.description as class_level_description,
                                pc.INITIAL_TIMETABLE,
                                PER_pupil.CODE as PERSON_CODE,";
            // In grouped mode each group reports its latest event_date and a LIST of its distinct
            // weekdays; otherwise every history row keeps its own date and weekday.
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

            // Month and year are tested in the join to pupil_class, so their two values are bound
            // first, before any filters appended below.
            strSql += @"      FROM product_history eh 
                                INNER JOIN pupil_class pc  ON (pc.id=eh.pupil_class_id AND EXTRACT(MONTH FROM eh.event_date) = ?  AND EXTRACT(YEAR FROM eh.event_date) = ? )
                                INNER JOIN activity a ON (pc.activity_id=a.id)
                                INNER JOIN room r ON (pc.room_id=r.id)
                                INNER JOIN class_level cl ON (pc.level_id=cl.id)
                                INNER JOIN employee e ON (pc.teacher_id=e.id)
                                INNER JOIN person p ON (p.id=e.person_id) 
                                inner JOIN pupil pup ON (pup.id=eh.pupil_id)
                                INNER JOIN person per_pupil ON (per_pupil.id=pup.person_id)
                            WHERE 1=1 ";
            parameters.Add(month);
            parameters.Add(year);

            // WHERE 1=1 lets every optional filter begin with AND whether or not earlier ones were
            // added. The order activity, day, employee, room, level is repeated in each branch and
            // must match the order of the added values.
            if (activityId > 0)
            {
                strSql += " AND a.id = ? ";
                parameters.Add(activityId);
            }

            if (day > 0 )
            {
                // The day filter tests the same date this branch reports: event_date here, and
                // initial_date and final_date in the lock branches.
                strSql += "  AND EXTRACT(day FROM eh.event_date) = ? ";
                parameters.Add(day);
            }

            if (employeeId >0)
            {
                strSql += " AND e.id = ? ";
                parameters.Add(employeeId);
            }

            if (roomId >0)
            {
                strSql += " AND r.id = ? ";
                parameters.Add(roomId);
            }


            if (levelId >0)
            {
                strSql += " AND cl.id = ? ";
                parameters.Add(levelId);
            }

            // pc.code is grouped but not selected, so rows from classes with different codes stay
            // apart; eh.status is grouped because this branch selects it.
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


            // UNION rather than UNION ALL, so identical rows from different branches are returned
            // once.
            strSql += " UNION ";


            // Lock starts: each pupil-scheme lock is joined to every REL_PUPIL_CLASS row of its
            // scheme's items and to that row's class, and is reported with the constant status 2.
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
                // In grouped mode the earliest lock start per group is reported; this LIST keeps
                // repeated weekdays.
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
            // The second block of values starts with this branch's own month and year, bound in
            // the join on INITIAL_DATE.
            parameters.Add(month);
            parameters.Add(year);

            if (activityId > 0)
            {
                strSql += " AND a.id = ? ";
                parameters.Add(activityId);
            }

            if (day > 0)
            {
                strSql += "  AND EXTRACT(day FROM plh.initial_date) = ? ";
                parameters.Add(day);
            }

            if (employeeId > 0)
            {
                strSql += " AND e.id = ? ";
                parameters.Add(employeeId);
            }

            if (roomId > 0)
            {
                strSql += " AND r.id = ? ";
                parameters.Add(roomId);
            }


            if (levelId > 0)
            {
                strSql += " AND cl.id = ? ";
                parameters.Add(levelId);
            }

            if (blnGroupByClassCode)
            {
                // Status is a constant in this branch, so it is not part of the grouping.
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
            strSql += " UNION ";




            // Lock ends: the same joins as the previous branch, keyed on final_date and reported
            // with status 3.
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

            // Third block of values: month and year for the final_date join, then the same
            // filters.
            parameters.Add(month);
            parameters.Add(year);


            if (activityId > 0)
            {
                strSql += " AND a.id = ? ";
                parameters.Add(activityId);
            }

            if (day > 0)
            {
                strSql += "  AND EXTRACT(day FROM plh.final_date) = ? ";
                parameters.Add(day);
            }

            if (employeeId > 0)
            {
                strSql += " AND e.id = ? ";
                parameters.Add(employeeId);
            }

            if (roomId > 0)
            {
                strSql += " AND r.id = ? ";
                parameters.Add(roomId);
            }


            if (levelId > 0)
            {
                strSql += " AND cl.id = ? ";
                parameters.Add(levelId);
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

            strSql += " ) ";

            // Sorting after the closing parenthesis orders the whole union by the shared
            // event_date alias.
            strSql += " ORDER BY event_date";
            return DataObjectRow.DataSource( strSql, parameters.ToArray());
        }


        /// <summary>
        /// Loads the history for a pupil and activity, newest event first, into one object; the
        /// object is returned whether or not a row matched.
        /// </summary>
        internal static ProductHistory SelectLast(long pupilId, long activityId)
        {
            string sql = @"SELECT * 
                            FROM PRODUCT_HISTORY
                            WHERE PUPIL_ID=? AND ACTIVITY_ID=?
                            ORDER BY EVENT_DATE DESC";

            ProductHistory ret = new ProductHistory();
            ret.SelectInternal(sql, new object[]{pupilId,activityId});
            return ret;
        }


        /// <summary>
        /// Gives, per day, pupil and teacher, the net direction of history rows from initialDate up
        /// to but not including finalDate: status 0 counts -1 and any other status +1. HAVING drops
        /// groups that net to zero. For example, two status 1 rows and one status 0 row on one day
        /// give 1 and are kept, while one of each gives 0 and is dropped. The -1 defaults skip
        /// their filters, since only positive ids are added.
        /// </summary>
        public static DataSet Where(DateTime initialDate, DateTime finalDate,long activityId=-1,long  employeeId=-1, long roomId=-1, long levelId=-1, long pupilClassId=-1, long pupilId=-1)
        {
            List<object> prms = new List<object>();
            string sql = @" SELECT   eh.pupil_id , 
                                        eh.teacher_employee_id,
                                        EXTRACT(day FROM eh.event_date) as date_value,
                                        sum(iif(eh.status=0,-1,1))  as direction
                               FROM product_history  eh  
                                        INNER JOIN  PUPIL P ON (P.ID=eh.pupil_id)
                                        INNER JOIN  PERSON PER ON (P.PERSON_ID=PER.ID )
                                        LEFT JOIN pupil_class pc ON (pc.id=eh.pupil_class_id)
                               WHERE eh.event_date>=? AND eh.event_date<? ";
            // The range bounds are bound first, matching the two placeholders in the base WHERE.
            prms.Add(initialDate);
            prms.Add(finalDate);

            if (activityId>0)
            {
                sql += " and  eh.activity_id=?";
                prms.Add(activityId);
            }
            
            if (employeeId>0)
            {
                sql += " and  eh.teacher_employee_id=?";
                prms.Add(employeeId);
            }



            // Room and level are tested on the left-joined pupil_class. When either filter is set,
            // rows with no matching class have null there and fail the comparison.
            if (roomId>0)
            {
                sql += " and  pc.room_id=? ";
                prms.Add(roomId);
            }

            if (pupilClassId>0)
            {
                sql += " and  eh.pupil_class_id=? ";
                prms.Add(pupilClassId);
            }


            if (pupilId>0)
            {
                sql += " and  eh.pupil_id=? ";
                prms.Add(pupilId);
            }

            if (levelId > 0)
            {
                sql += " and  pc.level_id=? ";
                prms.Add(levelId);
            }

            // Month and year are grouped along with the day, so the same day number in different
            // months stays separate although only the day is returned; per.name is grouped too.
            sql+= @"        group by     
                                    EXTRACT(day FROM eh.event_date),
                                    EXTRACT(month FROM eh.event_date),
                                    EXTRACT(year FROM eh.event_date),
                                    eh.pupil_id,
                                    eh.teacher_employee_id,
                                    per.name 
                                having  sum(iif(eh.status=0,-1,1))  <> 0
                                    ";

            DataSet ds = DataObjectRow.DataSource( sql, prms.ToArray());
            return ds;           
        }

        /// <summary>
        /// Returns the full history row at each combination's latest event_date, for every pupil,
        /// class, teacher, activity and scheme item combination with events from initialDate up to
        /// but not including finalDate. The inner query finds the latest date per combination under
        /// the optional filters. The outer join then brings back the rows carrying it, so two rows
        /// that share that date are both returned.
        /// </summary>
        public static List<ProductHistory> SelectEnrollStatus(DateTime initialDate, DateTime finalDate, long activityId=-1,long  employeeId=-1, long roomId=-1, long levelId=-1, long pupilClassId=-1, long pupilId=-1)
        {
            List<object> prms = new List<object>();
            string sql = @" select *
                               FROM product_history eh1
                                INNER JOIN (
                                SELECT   max(eh.event_date) as event_date, 
                                      eh.pupil_id,
                                      eh.pupil_class_id,
                                      eh.teacher_employee_id,
                                      eh.activity_id,
                                      eh.scheme_item_id
                               FROM product_history  eh  
                                    LEFT JOIN pupil_class pc ON (pc.id=eh.pupil_class_id)
                                WHERE  eh.event_date>=? AND eh.event_date<? ";
            prms.Add(initialDate);
            prms.Add(finalDate);

            // Filters are added in the order activity, employee, class, pupil, room, level, which
            // differs from Where; each method keeps its values in step with its own appended text.
            if (activityId>0)
            {
                sql += " and  eh.activity_id=? ";
                prms.Add(activityId);
            }
            
            if (employeeId>0)
            {
                sql += " and  eh.teacher_employee_id=? ";
                prms.Add(employeeId);
            }

            if (pupilClassId>0)
            {
                sql += " and  eh.pupil_class_id=? ";
                prms.Add(pupilClassId);
            }


            if (pupilId>0)
            {
                sql += " and  eh.pupil_id=? ";
                prms.Add(pupilId);
            }

            if (roomId>0)
            {
                sql += " and  pc.room_id=? ";
                prms.Add(roomId);
            }

            if (levelId>0)
            {
                sql += " and  pc.level_id=? ";
                prms.Add(levelId);
            }

            // The join back compares the date and all five key columns with '='; in SQL a null
            // never equals anything, so a row with a null in any of them does not come back.
            sql+= @"        group by     
                               eh.pupil_id,
                                 eh.pupil_class_id,
                                  eh.teacher_employee_id,
                                  eh.activity_id,
                                   eh.scheme_item_id
                              ) eh2
                ON  ( eh1.event_date=eh2.event_date AND
                      eh1.pupil_id=eh2.pupil_id  AND
                      eh1.pupil_class_id = eh2.pupil_class_id AND
                      eh1.teacher_employee_id = eh2.teacher_employee_id AND
                      eh1.activity_id = eh2.activity_id AND
                      eh1.scheme_item_id = eh2.scheme_item_id
                        )
             
                 
            ";

            return new ProductHistory().SelectInternal( new List<ProductHistory>(), sql, prms.ToArray()) as List<ProductHistory>;           

        }

        /// <summary>
        /// The method takes activityId first, but the SQL names pupil_id first, so the values are
        /// passed as pupilId then activityId to match the placeholders. Every history row of that
        /// pupil and activity is deleted.
        /// </summary>
        internal static void DeleteWhere(  long activityId,long pupilId)
        {
            DataObjectRow.ExecuteNonQuery("delete from product_history where pupil_id=? and activity_id=?",  pupilId,activityId );
        }
    }
}

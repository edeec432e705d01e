/*
 * Reads the latest enrolment-history row for each combination of pupil, class, teacher, activity
 * and scheme item within a date range, together with the pupil's status. EnrolledHistoryEx extends
 * EnrolledHistory with one extra read-only value, pupil_status, which the query in
 * SelectEnrollStatus fills from p.status. That method appends optional filters to the SQL text and
 * adds a matching positional '?' parameter for each one. The SQL text and the parameter list must
 * therefore grow in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    public class EnrolledHistoryEx : EnrolledHistory
    {

        /// <summary>
        /// Reads the pupil_status column that SelectEnrollStatus adds. The value is converted
        /// through Int16 and widened to int, and it falls back to 0 when DataConvert cannot convert
        /// it.
        /// </summary>
        public int PupilStatus
        {
            get
            {
                return DataConvert.ToInt16(this["pupil_status"], 0);
            }
        }

        /// <summary>
        /// Any id filter of zero or below, including the default -1, is left out of the query. The
        /// date range is half-open: initialDate is included and finalDate is excluded, so a range
        /// from the first day of one month to the first day of the next covers exactly that month.
        /// </summary>
        public static List<EnrolledHistoryEx> SelectEnrollStatus(DateTime initialDate, DateTime finalDate, long activityId = -1, long employeeId = -1, long roomId = -1, long levelId = -1, long pupilClassId = -1, long pupilId = -1)
        {
            List<object> parameters = new List<object>();


            // The subquery groups the filtered history by the five key columns and keeps
            // max(eh.id), the newest row id of each group. The outer join then returns that full
            // history row plus p.status.
            String sSQL = @" select eh1.*,p.status as pupil_status
                               FROM pupil p inner join 
                                enrolled_history eh1 on eh1.pupil_id = p.id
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

            // The two dates must be the first parameters because their placeholders come first in
            // the SQL text.
            parameters.Add(initialDate);
            parameters.Add(finalDate);

            if (activityId > 0)
            {
                sSQL += " and  eh.activity_id=? ";
                parameters.Add(activityId);
            }

            if (employeeId > 0)
            {
                sSQL += " and  eh.teacher_employee_id=? ";
                parameters.Add(employeeId);
            }


            if (pupilClassId > 0)
            {
                sSQL += " and  eh.pupil_class_id=? ";
                parameters.Add(pupilClassId);
            }
            if (pupilId > 0)
            {
                sSQL += " and  eh.pupil_id=? ";
                parameters.Add(pupilId);
            }

            // Room and level belong to pupil_class, which is reached through the LEFT JOIN.
            // Filtering on them drops history rows that have no class, because pc.room_id and
            // pc.level_id are null for those rows.
            if (roomId > 0)
            {
                sSQL += " and  pc.room_id=? ";
                parameters.Add(roomId);
            }

            if (levelId > 0)
            {
                sSQL += " and  pc.level_id=? ";
                parameters.Add(levelId);
            }


            // The coalesce(...,0) on each nullable key lets two nulls match, since null = null is
            // not true in SQL. Without it, rows with no class, teacher, activity or scheme item
            // would find no partner in eh2 and would disappear from the result.
            sSQL += @"        group by     
                               eh.pupil_id,
                                 eh.pupil_class_id,
                                  eh.teacher_employee_id,
                                  eh.activity_id,
                                   eh.scheme_item_id
                              ) eh2
                ON  ( eh1.id=eh2.id AND
                      eh1.pupil_id=eh2.pupil_id  AND
                      coalesce( eh1.pupil_class_id,0) = coalesce( eh2.pupil_class_id,0) AND
                      coalesce( eh1.teacher_employee_id,0) = coalesce( eh2.teacher_employee_id,0) AND
                      coalesce( eh1.activity_id,0) = coalesce( eh2.activity_id,0) AND
                      coalesce( eh1.scheme_item_id,0) =coalesce( eh2.scheme_item_id,0)
                        )
            ";

            // Each result row becomes an EnrolledHistoryEx, and the parameters are passed in the
            // order they were added.
            List<EnrolledHistoryEx> result = SelectInternalList<EnrolledHistoryEx>(null, sSQL, parameters.ToArray());

            return result;
        }
    }


}

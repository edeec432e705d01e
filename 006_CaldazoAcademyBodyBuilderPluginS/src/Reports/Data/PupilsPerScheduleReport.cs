using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Bridevan.Biblioteca.DatabaseLib.Factories;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Data
{
    public class PupilsPerScheduleReport
    {
        public static DbDataAdapter CreatePupilsPerScheduleReportAdapter(string strTeacherName, 
            DateTime dtStart, DateTime dtEnd, DateTime dtStartHour, DateTime dtEndHour)
        {
            IDbConnection conn = FactoryManager.Instance.DefaultFactory.CreateConnection();
            DbDataAdapter da = FactoryManager.Instance.DefaultFactory.CreateDbDataAdapter();
            da.SelectCommand = (DbCommand)FactoryManager.Instance.DefaultFactory.CreateCommand();
            da.SelectCommand.Connection = (DbConnection)conn;

            StringBuilder sql = new StringBuilder();
            
            sql.Append("SELECT * FROM ");
            sql.Append("                            (SELECT ");
            // LPAD turns hour 7 into "07:00 -> 07:30 ", so sorting these text labels puts the
            // slots in time order.
            sql.Append("                            LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':00 -> ' || ");
            sql.Append("                            LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':30 ' AS FREQ_HOUR, ");
            sql.Append("                            COUNT(P.ID) AS TOTAL_PUPILS ");

            sql.Append((strTeacherName != "Todos") ? " FROM PUPIL P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID)" +
                " INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=@TEACHER_NAME)" : " FROM PUPIL P");

            // {0} and {1} become "+1" when the start or end time falls on the half hour; with
            // 07:30 to 10:30 the bounds read @START_HOUR +1 and @END_HOUR +1 over "07" and "09",
            // so this half covers hours 8 to 10.
            sql.AppendFormat(" INNER JOIN FREQUENCY F ON (F.PUPIL_ID = P.ID) " +
                              "WHERE F.FREQUENCY_DATE >= @START_DATE AND " +
                              "F.FREQUENCY_DATE < @END_DATE AND " +
                              "EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN @START_HOUR {0} AND @END_HOUR {1} AND " +
                              "EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN 0 AND 30 " +
                              "GROUP BY FREQ_HOUR " +
                              "UNION ALL " +
    
                              "SELECT " +
                              "LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':31 -> ' || " +
                              "LPAD(EXTRACT(HOUR FROM F.FREQUENCY_DATE), 2, '0') || ':59 ' AS FREQ_HOUR,"+
                              "COUNT(P.ID) AS TOTAL_PUPILS ", 
                              (dtStartHour.Minute == 30) ? "+1" : String.Empty, 
                              (dtEndHour.Minute == 30) ? "+1" : String.Empty);
            
            // The same teacher filter as the first half, so both halves count the same pupils.
            sql.Append((strTeacherName != "Todos") ? " FROM PUPIL P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID)" +
                " INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=@TEACHER_NAME)" : " FROM PUPIL P");

            // Only the end bound can change here, and "-0" leaves it as is; with 07:30 to 10:30
            // this half covers hours 7 to 9, minutes 31 to 59.
            sql.AppendFormat(" INNER JOIN FREQUENCY F ON (F.PUPIL_ID = P.ID) " +
                              "WHERE F.FREQUENCY_DATE >= @START_DATE " +
                              "AND F.FREQUENCY_DATE < @END_DATE AND " +
                              "EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN @START_HOUR AND @END_HOUR {0} AND " +
                              "EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN 31 AND 59 " +
                              "GROUP BY FREQ_HOUR)" +
                              "ORDER BY FREQ_HOUR ASC ",
                              (dtEndHour.Minute == 30) ? "-0" : String.Empty);
            
            da.SelectCommand.CommandText = sql.ToString();

            DbParameter paraStart = FactoryManager.Instance.DefaultFactory.CreateDbParameter
                ("@START_DATE", dtStart);
            // Adding a day and comparing with < keeps all of dtEnd's day when dtEnd is at
            // midnight.
            DbParameter paraEnd = FactoryManager.Instance.DefaultFactory.CreateDbParameter
                ("@END_DATE", dtEnd.AddDays(1));
            DbParameter paraStartHour = FactoryManager.Instance.DefaultFactory.CreateDbParameter
                ("@START_HOUR", dtStartHour.ToString("HH"));
            // Subtracting an hour means an end of 10:00 gives "09", so 09:31 -> 09:59 is the last
            // slot and nothing from hour 10 is counted.
            DbParameter paraEndHour = FactoryManager.Instance.DefaultFactory.CreateDbParameter
                ("@END_HOUR", dtEndHour.AddHours(-1).ToString("HH"));

            da.SelectCommand.Parameters.Add(paraStart);
            da.SelectCommand.Parameters.Add(paraEnd);
            da.SelectCommand.Parameters.Add(paraStartHour);
            da.SelectCommand.Parameters.Add(paraEndHour);

            if (strTeacherName != "Todos")
            {
                DbParameter paraTeacherName = FactoryManager.Instance.DefaultFactory.CreateDbParameter
                    ("@TEACHER_NAME", strTeacherName ?? String.Empty);
                da.SelectCommand.Parameters.Add(paraTeacherName);
            }

            return da;
        }
    }
}

/*
 * Counts attendance records per half-hour slot within a date range, an hour window and optionally
 * one teacher's pupils, returning rows of slot label and total ordered by label. Two SELECTs
 * joined by UNION ALL handle minutes 00 to 30 and 31 to 59 of each hour, and both repeat the same
 * FROM and WHERE, so the teacher filter is added twice. All five parameters are required: start
 * date, end date, teacher name, and start and end hours as whole numbers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.DataProviders
{
    public class PupilsPerScheduleReportProvider : IReportDataProvider
    {
        public List<DataObjectRow> GetData(params string[] parameters)
        {
            DateTime dateStart = Convert.ToDateTime(parameters[0]);
            DateTime dateEnd = Convert.ToDateTime(parameters[1]);
            string teacher = parameters[2];

            string strHourStartFrequency = parameters[3];
            // Only the hour matters; today's date just makes a valid DateTime so it can be
            // formatted with "HH" below, and an hour outside 0 to 23 makes the constructor throw.
            DateTime hourStartFrequency = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, (int)Convert.ToInt16(strHourStartFrequency), 0, 0);

            string strHourEndFrequency = parameters[4];
            DateTime hourEndFrequency = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, (int)Convert.ToInt16(strHourEndFrequency), 0, 0);

            StringBuilder sb = new StringBuilder();
            // Holds one teacher name per SELECT, in the order the placeholders appear in the SQL.
            List<object> queryParameters = new List<object>();

            sb.Append("SELECT * FROM");
            sb.Append(" (SELECT");
            // Builds a label such as '08:00 -> 08:30', padding hours below 10 with a leading zero.
            sb.Append(" CASE WHEN (CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS NUMERIC)) < 10 THEN");
            sb.Append("      '0' || CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS VARCHAR(2))");
            sb.Append(" ELSE CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS VARCHAR(2))");
            sb.Append(" END || ':00 -> '||");
            sb.Append(" CASE WHEN (CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS NUMERIC)) < 10 THEN");
            sb.Append("      '0' || CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS VARCHAR(2))");
            sb.Append(" ELSE CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS VARCHAR(2)) END  || ':30 '");
            sb.Append(" AS FREQ_HOUR, COUNT(P.ID) AS TOTAL_PUPILS ");
            if (teacher != "Todos")
            {
                sb.Append(" FROM PUPIL P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=?)");
                queryParameters.Add(teacher);
            }
            else
                sb.Append(" FROM PUPIL P");
            sb.Append(" INNER JOIN FREQUENCY F ON (F.PUPIL_ID = P.ID)");
            // The end bound is the day after dateEnd with a strict less-than, so the whole of the
            // end day is included whatever its time.
            sb.Append(string.Format(" WHERE F.FREQUENCY_DATE >= '{0}' AND F.FREQUENCY_DATE < '{1}'", dateStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), dateEnd.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
            // The end hour is exclusive: start 8 and end 12 compare hours 08 through 11, as the
            // last hour counted is end minus one.
            sb.Append(string.Format(" AND EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN '{0}' AND '{1}'", hourStartFrequency.ToString("HH"), hourEndFrequency.AddHours(-1).ToString("HH")));
            sb.Append(" AND EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN '00' AND '30' GROUP BY FREQ_HOUR");
            
            sb.Append(" UNION ALL");

            sb.Append(" SELECT");
            sb.Append(" CASE WHEN (CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS NUMERIC)) < 10 THEN");
            sb.Append("      '0' || CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS VARCHAR(2))");
            sb.Append(" ELSE CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS VARCHAR(2))");
            sb.Append(" END || ':31 -> '||");
            sb.Append(" CASE WHEN (CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS NUMERIC)) < 10 THEN");
            sb.Append("      '0' || CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS VARCHAR(2))");
            sb.Append(" ELSE CAST(EXTRACT(HOUR FROM F.FREQUENCY_DATE) AS VARCHAR(2)) END  || ':59 '");
            sb.Append(" AS FREQ_HOUR, COUNT(P.ID) AS TOTAL_PUPILS ");
            // Second placeholder for the same teacher, matching the second entry added to the
            // parameter list.
            if (teacher != "Todos")
            {
                sb.Append(" FROM PUPIL P INNER JOIN EMPLOYEE E ON (P.TEACHER_EMP_ID = E.ID) INNER JOIN PERSON PER ON (PER.ID=E.PERSON_ID AND PER.NAME=?)");
                queryParameters.Add(teacher);
            }
            else
                sb.Append(" FROM PUPIL P");
            sb.Append(" INNER JOIN FREQUENCY F ON (F.PUPIL_ID = P.ID)");
            sb.Append(string.Format(" WHERE F.FREQUENCY_DATE >= '{0}' AND F.FREQUENCY_DATE < '{1}'", dateStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), dateEnd.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
            sb.Append(string.Format(" AND EXTRACT(HOUR FROM F.FREQUENCY_DATE) BETWEEN '{0}' AND '{1}'", hourStartFrequency.ToString("HH"), hourEndFrequency.AddHours(-1).ToString("HH")));
            sb.Append(" AND EXTRACT(MINUTE FROM F.FREQUENCY_DATE) BETWEEN '31' AND '59' GROUP BY FREQ_HOUR)");
            // Sorting the text label puts each hour's :00 slot before its :31 slot, since
            // zero-padded labels compare like times.
            sb.Append(" ORDER BY FREQ_HOUR ASC");

            List<DataObjectRow> queryResult = DataObjectRow.Select(sb.ToString(), queryParameters.ToArray());

            return queryResult;
        }
    }
}

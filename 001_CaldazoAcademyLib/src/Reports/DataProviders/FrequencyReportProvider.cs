/*
 * Builds, for every pupil sorted by name, a row with the count of attendance records in an
 * optional date range and an attendance percentage measured against the weekly frequency the pupil
 * gave as an answer. Each pupil costs two further queries: one for the answer, read as a count of
 * times per week, and one for the attendance rows. An empty string in the first or second
 * parameter leaves that bound open, and the percentage then uses the pupil's own first or last
 * visit as that bound. Both parameters must be present, since they are indexed directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.DataProviders
{
    public class FrequencyReportProvider : IReportDataProvider
    {
        public List<DataObjectRow> GetData(params string[] parameters)
        {
            // MinValue and MaxValue let the date query below keep both placeholders when a bound
            // is open.
            DateTime dateStart = DateTime.MinValue;
            DateTime dateEnd = DateTime.MaxValue;

            if (parameters[0] != "")
            {
                dateStart = Convert.ToDateTime(parameters[0]);
            }

            if (parameters[1] != "")
            {
                dateEnd = Convert.ToDateTime(parameters[1]);
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT P.ID, PER.NAME AS PUPIL_NAME FROM PUPIL P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID) ORDER BY PER.NAME ASC");                
            List<DataObjectRow> queryResult = DataObjectRow.Select(sb.ToString());

            List<DataObjectRow> finalResult = new List<DataObjectRow>();

            foreach (DataObjectRow pc in queryResult)
            {
                sb = new StringBuilder();
                sb.Append("SELECT P.ID AS PUPIL_ID, IA.ANSWER AS ANSWER");
                sb.Append(" FROM PUPIL P INNER JOIN REL_PUPIL_ILLNESS_ANSWER RPIA ON(RPIA.PUPIL_ID = P.ID)");
                sb.Append("             INNER JOIN ILLNESS_ANSWER IA ON(RPIA.ILLNESS_ANSWER_ID = IA.ID)");
                sb.Append(" WHERE P.ID = ? AND IA.ILLNESS_ID = 268");
                List<DataObjectRow> frequencyAnswer = DataObjectRow.Select(sb.ToString(), pc["ID"]);

                int timesWeek = 0;
                // Only the listed answer texts set a count; any other text leaves it at 0, and
                // with several answers the last recognised one wins.
                foreach (DataObjectRow answer in frequencyAnswer)
                {
                    switch (answer["answer"].ToString())
                    {
                        case "1 vez por semana":
                            timesWeek = 1;
                            break;
                        case "2 vezes por semana":
                            timesWeek = 2;
                            break;
                        case "3 vezes por semana":
                            timesWeek = 3;
                            break;
                        case "4 vezes por semana":
                            timesWeek = 4;
                            break;
                        case "5 vezes por semana":
                            timesWeek = 5;
                            break;
                        case "6 vezes por semana":
                            timesWeek = 6;
                            break;
                        case "7 vezes por semana":
                            timesWeek = 7;
                            break;
                    }
                }

                sb = new StringBuilder();
                sb.Append(" SELECT ");
                sb.Append(" f.*,");
                sb.Append(" per.NAME as pupil_name");
                sb.Append(" FROM ");
                sb.Append(" FREQUENCY f");
                sb.Append(" LEFT JOIN PUPIL p ON (f.PUPIL_ID = p.ID) INNER JOIN PERSON per ON (per.ID=p.PERSON_ID)");
                sb.Append(" WHERE p.ID = ").Append(pc["ID"].ToString());
                sb.Append(" AND f.FREQUENCY_DATE >= ? and f.FREQUENCY_DATE <= ?;  ");

                List<DataObjectRow> tmpResult = DataObjectRow.Select(sb.ToString(), dateStart, dateEnd);
                // This counts attendance rows, not distinct days, so two records on one date count
                // twice.
                int totalDays = tmpResult.Count;
                pc["TotalDays"] = totalDays.ToString();

                // An open bound is taken from the pupil's first or last visit in the result.
                DateTime periodStart = dateStart;
                DateTime periodEnd = dateEnd;
                foreach (DataObjectRow visit in tmpResult)
                {
                    DateTime visitDate = Convert.ToDateTime(visit["FREQUENCY_DATE"]);
                    if (parameters[0] == "" && (periodStart == DateTime.MinValue || visitDate < periodStart))
                        periodStart = visitDate;
                    if (parameters[1] == "" && (periodEnd == DateTime.MaxValue || visitDate > periodEnd))
                        periodEnd = visitDate;
                }

                // Example: three visits on the 1st, 8th and 15th with both bounds open give a
                // period of 14 days.
                TimeSpan totalPeriodDays = periodEnd - periodStart;

                double perFrequency = 0;
                // A zero-length period, such as a single visit with both bounds open, or an
                // unknown weekly count leaves the percentage at 0 instead of dividing by zero.
                if (totalPeriodDays.TotalDays != 0 && timesWeek != 0)
                {
                    // Example: 4 records over 14 days at 2 times a week give 4/14*7 = 2 visits per
                    // week, then 2/2*100 = 100.
                    perFrequency = ((totalDays / totalPeriodDays.TotalDays) * 7) / timesWeek * 100;
                }
                // The "n" format adds group separators and two decimals under the current culture.
                pc["PerFrequency"] = perFrequency.ToString("n");

                finalResult.Add(pc);
            }

            return finalResult;
        }
    }
}

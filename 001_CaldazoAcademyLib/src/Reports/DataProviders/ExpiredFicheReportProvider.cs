/*
 * Lists pupils whose latest fiche expiration date is before today, with that date and the pupil's
 * name, sorted by name; the parameters are ignored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.DataProviders
{
    public class ExpiredFicheReportProvider : IReportDataProvider
    {
        public List<DataObjectRow> GetData(params string[] parameters)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT q.max_exp, per.NAME as pupil_name FROM ");
            sb.Append("(SELECT MAX(f.EXPIRATION_DATE) as max_exp, f.PUPIL_ID FROM FICHE f GROUP BY f.PUPIL_ID) q ");
            sb.Append("INNER JOIN PUPIL p ON (p.ID=q.PUPIL_ID) INNER JOIN PERSON per ON (per.ID=p.PERSON_ID) ");
            // Filtering on the per-pupil maximum means a pupil with any fiche still valid today is
            // left out.
            sb.Append("WHERE max_exp < ? ");
            sb.Append("ORDER BY pupil_name;  ");

            List<DataObjectRow> queryResult = DataObjectRow.Select(sb.ToString(), DateTime.Today);

            return queryResult;
        }
    }
}

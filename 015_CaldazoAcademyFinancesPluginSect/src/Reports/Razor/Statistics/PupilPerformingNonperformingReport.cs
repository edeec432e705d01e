/*
 * Builds an 800 by 700 pixel pie chart as an HTML string that counts distinct ids for each value
 * of the given column. Rows become name/id pairs, which are deduplicated, grouped by name and
 * sorted by count. The ten largest groups become slices and the rest merge into one slice.
 */
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Academy = Caldazo.Academy;
using WebChartsLib.Html;
using WebChartsLib;
using System.Web.UI.WebControls;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Razor.Statistics
{
    public class PupilPerformingNonperformingReport
    {

        public static string MakeChart(List<DataRow> list, string field)
        {
            /* generates the pie chart */
            HtmlWebChart hwc = new HtmlWebChart();
            hwc.Chart.Type = WebChart.ChartType.pie;
            hwc.Chart.Title = "";
            hwc.Chart.Width = Unit.Pixel(800);
            hwc.Chart.Height = Unit.Pixel(700);
            hwc.Chart.ShowValues = true;
            
            int cnt = 0;
            float others = 0;
            int totalCnt = 0;
            // Distinct compares the anonymous pairs by value, so a repeated id under the same name
            // counts once, while the same id under two names counts in both.
            var records = list
                .Select(x => new
                {
                    Name = DataConvert.ToString(x[field], ""),
                    Id = x["id"]
                })
                .Distinct()
                .GroupBy(rows => rows.Name)
                .Select(g => new
                {
                    Name = g.Key,
                    Total = g.Count()
                })
                .OrderByDescending(x => x.Total);

            foreach (var record in records)
            {
                string name = Convert.ToString(record.Name);
                // Empty names form one group and get a visible label.
                if (name == string.Empty)
                    name = "Não definido";
                totalCnt += record.Total;
                // cnt is compared before incrementing, so the ten largest groups get slices; with
                // twelve groups whose last totals are 3 and 2, these add up to an "Outros" slice
                // of 5.
                if (cnt++ < 10)
                    hwc.Chart.WebChartItems.Add(new WebChartItem(name, Convert.ToSingle(record.Total)));
                else
                    others += record.Total;
            }
            // Skipped when there are ten or fewer groups, so no empty slice is added.
            if (others > 0)
                hwc.Chart.WebChartItems.Add(new WebChartItem("Outros", others));
            
            return hwc.RenderToHtml();
        }
    }
}

/*
 * Builds an HTML summary table from report rows, with one line per description and a count/amount
 * column pair per month period. Rows are first summed into a decimal matrix that has an extra
 * totals row and a final total pair. A second pass fills those totals and formats every cell into
 * a string matrix. The string matrix then becomes HTML under a two-row header and a title for the
 * year or month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics
{
	public class StatisticsUtil
	{
		public static string MakePupilByMonthPeriodMatrix(List<System.Data.DataRow> rows, int year, int month)
		{
			int i = 0;
			// Only the keys are used later; their first-appearance order (kept by GroupBy) fixes
			// the order of the period columns.
			List<KeyedTriple<object, int, decimal>> lstMonthPeriodValue = rows
				.GroupBy(p => p["month_period"])
				.Select(grps => new KeyedTriple<object, int, decimal>(grps.Key, grps.Sum(item => Convert.ToInt32(item["people_number"])), grps.Sum(item => Convert.ToDecimal(item["amount"]))))
				.ToList();

			// Description keys, in first-appearance order, fix the order of the data rows.
			List<KeyedPair<object, IGrouping<object, System.Data.DataRow>>> lstDescription = rows
				.GroupBy(p => p["description"])
				.Select(grps => new KeyedPair<object, IGrouping<object, System.Data.DataRow>>(grps.Key, grps))
				.ToList();

			// With 2 descriptions and 3 periods this is 3x8: period p uses columns 2p (count) and
			// 2p+1 (amount), columns 6 and 7 hold the totals, and row 2 holds the per-column
			// totals.
			decimal[,] matrixData = new decimal[lstDescription.Count + 1, lstMonthPeriodValue.Count * 2 + 2];

			foreach (System.Data.DataRow row in rows)
			{
				// Rows that share a description and period add together; the index lookup is
				// repeated for each row.
				matrixData[lstDescription.FindIndex(item => item.Key.Equals(row["description"])), lstMonthPeriodValue.FindIndex(item => item.Key.Equals(row["month_period"])) * 2] += Convert.ToDecimal(row["people_number"]);
				matrixData[lstDescription.FindIndex(item => item.Key.Equals(row["description"])), lstMonthPeriodValue.FindIndex(item => item.Key.Equals(row["month_period"])) * 2 + 1] += Convert.ToDecimal(row["amount"]);
			}

			// Row 0 and column 0 of the string matrix are for labels, so matrix cell [i,j] is
			// written to [i+1,j+1].
			string[,] matrixdResult = new string[matrixData.GetLength(0) + 2, matrixData.GetLength(1) + 1];

			for (i = 0; i < lstDescription.Count; i++)
			{
				matrixdResult[i + 1, 0] = lstDescription[i].Key.ToString();
			}

			matrixdResult[lstDescription.Count + 1, 0] = "Total";

			for (i = 0; i < lstMonthPeriodValue.Count; i++)
			{
				// Each period header sits over its count column, which is odd in the string
				// matrix, and the HTML header row reads only the odd columns.
				matrixdResult[0, i * 2 + 1] = SchemeFidelity.GetDescriptionByFidelityTime(Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(lstMonthPeriodValue[i].Key, 0));
			}

			matrixdResult[0, lstMonthPeriodValue.Count * 2 + 1] = "Total";

			//Adição das colunas   
			int j = 0;
			// Skips the totals row and the two total columns while it adds each cell into its row
			// total, the grand total and its period total. Counts use default formatting and
			// amounts use "n".
			for (i = 0; i < matrixData.GetLength(0) - 1; i++)
			{
				j = 0;
				for (; j < matrixData.GetLength(1) - 2; j++)
				{
					if (j % 2 == 0)
					{
						matrixdResult[i + 1, j + 1] = matrixData[i, j].ToString();

						if (j < matrixData.GetLength(1) - 2)//Total Quantidades
						{
							matrixData[i, matrixData.GetLength(1) - 2] += matrixData[i, j];
							matrixData[matrixData.GetLength(0) - 1, matrixData.GetLength(1) - 2] += matrixData[i, j];
						}
					}
					else
					{
						matrixdResult[i + 1, j + 1] = matrixData[i, j].ToString("n");

						if (j < matrixData.GetLength(1) - 2)//Total Valores
						{
							matrixData[i, matrixData.GetLength(1) - 1] += matrixData[i, j];
							matrixData[matrixData.GetLength(0) - 1, matrixData.GetLength(1) - 1] += matrixData[i, j];
						}
					}

					if (j < matrixData.GetLength(1) - 2 && i < matrixData.GetLength(0) - 1)//Total por mês
						matrixData[matrixData.GetLength(0) - 1, j] += matrixData[i, j];

				}
			}

			//Totais nas linhas
			i = matrixData.GetLength(0) - 1;
			// The totals row can be formatted only here, after the loop above has filled it.
			j = 0;
			for (; j < matrixData.GetLength(1); j++)
			{
				if (j % 2 == 0)
				{
					matrixdResult[i + 1, j + 1] = matrixData[i, j].ToString();
				}
				else
				{
					matrixdResult[i + 1, j + 1] = matrixData[i, j].ToString("n");
				}

			}

			//Totais nas colunas
			i = 0;
			// Writes the row totals, including the grand totals in the last matrix row.
			for (; i < matrixData.GetLength(0); i++)
			{
				j = matrixData.GetLength(1) - 2;
				for (; j < matrixData.GetLength(1); j++)
				{
					if (j % 2 == 0)
					{
						matrixdResult[i + 1, j + 1] = matrixData[i, j].ToString();
					}
					else
					{
						matrixdResult[i + 1, j + 1] = matrixData[i, j].ToString("n");
					}
				}
			}

			StringBuilder stb = new StringBuilder();

			stb.Append("<table class=\"commom_table\"width='100%' cellspacing=\"0\">");

			string defaultPeriodString = string.Empty;

			// A negative month selects a summary for the whole year.
			if (month < 0)
				defaultPeriodString = "Resumo de " + year;
			else
				defaultPeriodString = "Resumo de " + MonthsConst.GetNameByValue(month) + " de " + year;

			stb.Append(string.Format("<tr><td class='head_cell' colspan={0} >", matrixdResult.GetLength(1)) + defaultPeriodString + "</td></tr>");

			for (i = 0; i < matrixdResult.GetLength(0); i++)
			{
				stb.Append("<tr>");

				for (j = 0; j < matrixdResult.GetLength(1); j++)
				{
					// The label cell spans both header rows, so the second header row holds only
					// the Planos/Faturamento pairs, one per odd column.
					if ((i == 0 && j == 0))
					{
						stb.Append("<td rowspan=2 class='silver_cell' >Produtos Mensais</td>");
					}

					if (i == 0)
					{
						if (j % 2 == 1)
						{
							stb.Append("<td colspan=2 class='silver_cell'>" + matrixdResult[i, j] + "</td>");
						}
					}
					else
					{
						stb.Append("<td class='commom_cell' >" + matrixdResult[i, j] + "</td>");
					}
				}

				stb.Append("</tr>");

				stb.Append("<tr>");

				// Only the first row gets a filled second row; each later row is followed by an
				// empty one.
				if (i == 0)
				{
					for (j = 1; j < matrixdResult.GetLength(1); j += 2)
					{
						stb.Append("<td class='silver_cell' >Planos</td><td class='silver_cell' >Faturamento</td>");
					}
				}

				stb.Append("</tr>");

			}

			stb.Append("</table>");

			return stb.ToString();
		}
	}
}

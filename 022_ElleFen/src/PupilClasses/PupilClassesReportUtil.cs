/*
 * Builds an HTML grid of class availability, with one row per class start time and one column per
 * weekday. Only classes with no type or the NoEnrollment type are used. They are sorted by start
 * time and tallied into one seven-slot array per start time, indexed by DayOfWeek, counting the
 * classes and summing their free places. The table is then written row by row in key order. When
 * the registry setting hides Sunday, Sunday's column is left out of both the header and the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.RegistryData;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.Patterns;

namespace ElleFen.PupilClasses
{
    public class PupilClassesReportUtil
    {
        /// <summary>
        /// Tally for one start time on one weekday: the number of classes and the sum of their free
        /// places. The sum goes negative when the classes are over capacity.
        /// </summary>
        public class ClassAndVacancies
        {
            public int VacanciesFree = 0;
            public int Classes = 0;
        }

        public static string MakeTable(PupilScheduleDataModel pupilScheduleDataModel)
        {
            // Sorting by start time puts equal times next to each other, which the grouping below
            // relies on. Each time is added to results once, when it first differs from the
            // previous one. If equal times were split apart, Dictionary.Add would receive a
            // duplicate key.
            var orderedClasses = pupilScheduleDataModel.PupilClasses.Where(i => i.TypeOfClass == null || i.TypeOfClass == EnumTypeOfClass.NoEnrollment)
                                                                    .OrderBy(item => item.InitialSchedule);

            var results = new Dictionary<string, ClassAndVacancies[]>();
            ClassAndVacancies[] vacancies = new ClassAndVacancies[7];

            string prevHour = String.Empty;
            foreach (var pupilClassEx in orderedClasses)
            {
                // Example: 10 places with 12 occupied gives -2.
                var vacanciesCount = pupilClassEx.Vacancies - pupilClassEx.Occupancy; //vagas livres

                if (pupilClassEx.InitialSchedule != prevHour)
                {
                    // On a new start time, all seven day slots are created at once, so days
                    // without classes read as zero.
                    vacancies = new ClassAndVacancies[7];
                    for (int i = 0; i < 7; i++)
                        vacancies[i] = new ClassAndVacancies();

                    results.Add(pupilClassEx.InitialSchedule, vacancies);
                }

                // System.DayOfWeek runs from 0 (Sunday) to 6, which matches the array index and
                // the column loops.
                vacancies[(int)pupilClassEx.DayOfWeek].Classes++;
                vacancies[(int)pupilClassEx.DayOfWeek].VacanciesFree += vacanciesCount;
                prevHour = pupilClassEx.InitialSchedule;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(Caldazo.Academy.Lib.Sections.Reports.RazorUtils.ReportStyle.OpenTable());

            sb.Append(string.Format("<tr>"));
            sb.Append(string.Format("<td class='silver_cell'>Horário</td>"));
            for (int i = 0; i < 7; i++)
            {
                if (Caldazo.Academy.Lib.RegistryData.AppRegistry.Instance.HiddenSundayInPupilSchedule && i == (int)System.DayOfWeek.Sunday)
                    continue;

                sb.Append(string.Format("<td class='silver_cell'>{0}</td>", DaysOfWeekConst.GetNameByValue(i)));
            }

            // Keys are strings, so rows come out in textual order of the start time.
            foreach (var item in results.OrderBy(i => i.Key))
            {
                sb.Append(string.Format("<tr>"));
                sb.Append(string.Format("<td class='commom_cell'>{0}</td>", item.Key));
                for (int i = 0; i < 7; i++)
                {
                    if (Caldazo.Academy.Lib.RegistryData.AppRegistry.Instance.HiddenSundayInPupilSchedule && i == (int)System.DayOfWeek.Sunday)
                        continue;

                    // Example cells: 2 classes with 3 free give "2 turmas / 3 vagas livres"; 1
                    // class with 0 free gives "1 turma / lotada". A total of -2 prints its
                    // Math.Abs as "2 vagas excedentes", while -1 stays singular because the plural
                    // test is < -1.
                    if (item.Value[i].Classes > 0)
                    {
                        if (item.Value[i].VacanciesFree > 0)
                        {
                            sb.Append(string.Format("<td class='commom_cell'>{0} turma{2}<br>{1} vaga{3} livre{3}</td>", item.Value[i].Classes, item.Value[i].VacanciesFree, item.Value[i].Classes > 1 ? "s" : "", item.Value[i].VacanciesFree > 1 ? "s" : ""));
                        }
                        else if (item.Value[i].VacanciesFree == 0)
                        {
                            sb.Append(string.Format("<td class='commom_cell'>{0} turma{2}<br>lotada{2}</td>", item.Value[i].Classes, item.Value[i].VacanciesFree, item.Value[i].Classes > 1 ? "s" : "", item.Value[i].VacanciesFree > 1 ? "s" : ""));
                        }
                        else
                        {
                            sb.Append(string.Format("<td class='commom_cell'>{0} turma{2}<br>{1} vaga{3} excedente{3}</td>", item.Value[i].Classes, Math.Abs(item.Value[i].VacanciesFree), item.Value[i].Classes > 1 ? "s" : "", item.Value[i].VacanciesFree < -1 ? "s" : ""));
                        }
                    }
                    else
                    {
                        // A time with no class on that day still gets a blank cell, so the columns
                        // stay aligned.
                        sb.Append(string.Format("<td class='commom_cell'>&nbsp;</td>"));
                    }
                }

                sb.Append(string.Format("</tr>"));
            }

            sb.Append(Caldazo.Academy.Lib.Sections.Reports.RazorUtils.ReportStyle.CloseTable(false));

            return sb.ToString();
        }
    }
}

/*
 * Turns person-contact records into the rows of a final-result summary report, grouped by nature,
 * by employee and nature, by motivation and nature, by origin and nature, or by visit/trial
 * category and nature. Each grouping method counts, per group, the closed contacts whose final
 * result is Positive, Negative or None, the contacts that are not closed, and the group total.
 * MakeTotalNatureList then takes rows from one of those methods and merges those sharing a
 * Description across natures. GetDescription supplies the visit/trial category used as a grouping
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Caldazo.Academy.Lib.Entities;
using ElleFen;
using Caldazo;
using static Caldazo.Academy.Lib.Entities.EntityQueries.PersonContactQueries;
using Caldazo.Academy.Lib.EnumsUtil;

namespace ElleFen.Relationships
{
    /// <summary>
    /// Holds only static methods and no shared state, so calls can come in any order. The one
    /// dependency is that MakeTotalNatureList expects rows already produced by a grouping method
    /// such as GetQueryEmployeeSubTable.
    /// </summary>
    public class FinalResultReport
    {
        /// <summary>
        /// Maps the two counters to one of four fixed labels, checked from most to least specific.
        /// For example, (0,0) gives the "did not visit" label, (2,1) gives visit and trial, (1,0)
        /// gives trial and (0,3) gives visit.
        /// </summary>
        public static string GetDescription(int trialsCount, int personallyCount)
        {
            // Testing the sum rather than each value relies on the counts being non-negative. With
            // (-1,1) the sum is zero and this branch is taken.
            if (trialsCount + personallyCount == 0)
            {
                return "Não visitou, nem fez aula experimental";
            }
            else if (trialsCount > 0 && personallyCount > 0)
            {
                return "Visita e aula experimental";
            }
            else if (trialsCount > 0)
            {
                // Reached only when trialsCount is positive and personallyCount is zero or below.
                return "Aula experimental";
            }
            else
            {
                // Reached when trialsCount is zero or below and the sum is non-zero, which for
                // non-negative input means a visit only.
                return "Visita";
            }
        }

        /// <summary>
        /// Simple row shape with a description, a nature, a nullable final result and a total. None
        /// of the methods below build it.
        /// </summary>
        public class SubTableModel
        {
            public string Description { get; set; }

            public string ContactNatureDescription { get; set; }

            public short? FinalResult { get; set; }

            public int Total { get; set; }
        }

        // Monta lista com resumo por Natureza com o total de Resultados Final de cada uma.
        public static IEnumerable<NatureSubTableModel> GetQueryNatureSubTable(IEnumerable<PersonContactModel> lstPersonContacts)
        {
            // The enum is converted to int once, so the lambdas compare plain numbers. Casting the
            // status to int? means a null status compares unequal to closed and is therefore
            // counted as opened.
            int closed = (int)EnumPersonContactStatus.Closed;
            // Grouping uses an anonymous type with a single member. Contacts with a null nature
            // description fall into their own group, and groups appear in the order their first
            // contact appears. A closed contact whose FinalResult is null, or any other value,
            // counts only toward FinalResultTotal.
            var queryNaturesSubTable = from cn in lstPersonContacts
                                       group cn by new
                                       {
                                           cn.ContactNatureDescription,
                                       } into g
                                       select new NatureSubTableModel
                                       {
                                           ContactNatureDescription = g.Key.ContactNatureDescription,

                                           FinalResultPositive = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Positive), // quantidade de positivas
                                           FinalResultNegative = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Negative), // quantidade de negativas
                                           FinalResultNone = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.None), // quantidade de nenhum
                                           FinalResultTotal = g.Count(),
                                           FinalResultOpened = g.Count(x => (int?)x.ContactStatus != closed), // quantidade de abertos
                                       };

            // ToList runs the grouping and the counts once. Without it, each enumeration by the
            // caller would repeat every Count over every group.
            return queryNaturesSubTable.ToList();
        }

        // Junta os registro com mesmo COD_COLABORADOR para calcular os restados finais
        public static List<FinalResultTableRow> MakeTotalNatureList(List<FinalResultTableRow> queryEmployeesSubTable)
        {
            // Groups only by Description text, not by any code, and drops the nature. For example,
            // rows (Ana, A, positive 2) and (Ana, B, positive 3) become one row (Ana, "", positive
            // 5). For employee rows, two employees with the same name are summed together.
            var result = (from qst in queryEmployeesSubTable
                          group qst by qst.Description into g
                          select new FinalResultTableRow
                          {
                              // Setting an empty nature marks the row as a total across all
                              // natures rather than one nature.
                              Description = g.Key,
                              ContactNatureDescription = "",
                              FinalResultPositive = g.Sum(x => x.FinalResultPositive), // quantidade de positivas
                              FinalResultNegative = g.Sum(x => x.FinalResultNegative), // quantidade de negativas
                              FinalResultNone = g.Sum(x => x.FinalResultNone), // quantidade de nenhum
                              FinalResultTotal = g.Sum(x => x.FinalResultTotal),
                              FinalResultOpened = g.Sum(x => x.FinalResultOpened), // quantidade de abertos
                          }).ToList();
            return result;
        }

        // Montal lista com resumo por Promotor com o total Resultados Final de cada uma.
        public static List<FinalResultTableRow> GetQueryEmployeeSubTable(IOrderedEnumerable<PersonContactModel> lstPersonContacts)
        {
            // The same closed-status comparison as in the nature summary. A null status counts as
            // opened.
            int closed = (int)EnumPersonContactStatus.Closed;
            // The key pairs the employee code with the nature, so each employee gets one row per
            // nature they have contacts in. Group order follows the first occurrence in the
            // already-ordered input.
            var queryNaturesSubTable = from cn in lstPersonContacts
                                       group cn by new
                                       {
                                           cn.EmployeeCode,
                                           cn.ContactNatureDescription,
                                        } into g
                                       select new FinalResultTableRow
                                       {
                                           // Max on strings returns the greatest name in the
                                           // group, ignoring nulls. It returns null only when
                                           // every name is null. When one code always carries one
                                           // name, this is simply that name.
                                           Description = g.Max(x => x.EmployeeName), // Despreza EmployeeCode soltando nome do colaborador
                                           ContactNatureDescription = g.Key.ContactNatureDescription,

                                           FinalResultPositive = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Positive), // quantidade de positivas
                                           FinalResultNegative = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Negative), // quantidade de negativas
                                           FinalResultNone = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.None), // quantidade de nenhum
                                           FinalResultTotal = g.Count(),
                                           FinalResultOpened = g.Count(x => (int?)x.ContactStatus != closed), // quantidade de abertos
                                        };

            // The result is materialised, so callers such as MakeTotalNatureList receive a
            // concrete list that can be grouped again.
            return queryNaturesSubTable.ToList();
        }


        // Montal lista com resumo por Motivação com o total de Resultado Final de cada uma.
        public static List<FinalResultTableRow> GetQueryMotivationSubTable(IOrderedEnumerable<PersonContactModel> lstPersonContacts)
        {
            int closed = (int)EnumPersonContactStatus.Closed;
            // The key pairs the motivation with the nature, so a motivation seen under two natures
            // yields two rows.
            var queryNaturesSubTable = from cn in lstPersonContacts
                                       group cn by new
                                       {
                                           cn.ContactMotivationDescription,
                                           cn.ContactNatureDescription,
                                       } into g
                                       select new FinalResultTableRow
                                       {
                                           Description = g.Key.ContactMotivationDescription,
                                           ContactNatureDescription = g.Key.ContactNatureDescription,

                                           FinalResultPositive = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Positive), // quantidade de positivas
                                           FinalResultNegative = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Negative), // quantidade de negativas
                                           FinalResultNone = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.None), // quantidade de nenhum
                                           FinalResultTotal = g.Count(),
                                           FinalResultOpened = g.Count(x => (int?)x.ContactStatus != closed), // quantidade de abertos
                                       };

            return queryNaturesSubTable.ToList();
        }

        // Montal lista com resumo por Origem com o total de Resultado Final de cada uma.
        public static List<FinalResultTableRow> GetQueryOriginSubTable(IOrderedEnumerable<PersonContactModel> lstPersonContacts)
        {
            int closed = (int)EnumPersonContactStatus.Closed;
            // The key pairs the origin with the nature, giving one row per origin and nature
            // combination, including a null origin as its own value.
            var queryNaturesSubTable = from cn in lstPersonContacts
                                       group cn by new
                                       {
                                           cn.ContactOriginDescription,
                                           cn.ContactNatureDescription,
                                       } into g
                                       select new FinalResultTableRow
                                       {
                                           Description = g.Key.ContactOriginDescription,
                                           ContactNatureDescription = g.Key.ContactNatureDescription,

                                           FinalResultPositive = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Positive), // quantidade de positivas
                                           FinalResultNegative = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Negative), // quantidade de negativas
                                           FinalResultNone = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.None), // quantidade de nenhum
                                           FinalResultTotal = g.Count(),
                                           FinalResultOpened = g.Count(x => (int?)x.ContactStatus != closed), // quantidade de abertos
                                       }; 

            return queryNaturesSubTable.ToList();
        }

        // Montal lista com resumo por Visita/Aula experimental com o total de Resultado Final de cada uma.
        public static List<FinalResultTableRow> GetQueryTrialsSubTable(IOrderedEnumerable<PersonContactModel> lstPersonContacts)
        {
            int closed = (int)EnumPersonContactStatus.Closed;
            var queryNaturesSubTable = from cn in lstPersonContacts
                                       group cn by new
                                       {
                                           // The category label is computed per contact inside the
                                           // key. This places each contact in one of the four
                                           // GetDescription buckets, split again by nature.
                                           Description = GetDescription(cn.TrialsCount, cn.PersonallyCount),
                                           cn.ContactNatureDescription
                                       } into g
                                       select new FinalResultTableRow
                                       {
                                           // The label computed for the key becomes the row
                                           // description, so rows show the same four texts that
                                           // GetDescription returns.
                                           Description = g.Key.Description,
                                           ContactNatureDescription = g.Key.ContactNatureDescription,

                                           FinalResultPositive = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Positive), // quantidade de positivas
                                           FinalResultNegative = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.Negative), // quantidade de negativas
                                           FinalResultNone = g.Count(x => (int?)x.ContactStatus == closed && (int?)x.FinalResult == (int)EnumPersonContactFinalResult.None), // quantidade de nenhum
                                           FinalResultTotal = g.Count(),
                                           FinalResultOpened = g.Count(x => (int?)x.ContactStatus != closed), // quantidade de abertos
                                       };

            // Like the other grouping methods, returns a materialised list whose rows can be
            // passed on to MakeTotalNatureList for per-category totals.
            return queryNaturesSubTable.ToList();
        }
    }

}

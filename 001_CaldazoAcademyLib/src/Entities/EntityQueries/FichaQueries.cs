/*
 * Builds dashboard counts of Fiche rows created within a date range. SelectDashboardFiches takes a
 * context from AllThingsManager and runs three queries in turn: the sheets in range, the employees
 * they refer to, and the persons behind those employees. Names are then matched in memory through
 * dictionaries rather than a database join, and the sheets are grouped by creation day, status and
 * employee name into FicheDashboardModel rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.Entities;
using System.Data.Entity;
using System.Data.Common;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class FicheQueries
    {
        #region Dashboard

        /// <summary>
        /// Sheets created from startDate to endDate (both included), counted per day of creation,
        /// status and employee who made them.
        /// </summary>
        public static IEnumerable<FicheDashboardModel> SelectDashboardFiches(DateTime startDate, DateTime endDate)
        {
            // The context is disposed at the end of this block, which is why the result is fully
            // built with ToList before it is returned.
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities context = intelliContext.Context;

                var fiches = context.Fiches
                    .Where(f => f.CreateDate >= startDate && f.CreateDate <= endDate)
                    .Select(f => new { f.CreateDate, f.Status, f.EmployeeId })
                    .ToListWithRetry();
                var employeeIds = fiches.Where(f => f.EmployeeId != null).Select(f => f.EmployeeId.Value).Distinct().ToList();
                var employees = context.Employees
                    .Where(e => employeeIds.Contains(e.Id))
                    .Select(e => new { e.Id, e.PersonId })
                    .ToListWithRetry();
                var personIds = employees.Select(e => e.PersonId).Distinct().ToList();
                var names = context.Persons
                    .Where(p => personIds.Contains(p.Id))
                    .Select(p => new { p.Id, p.Name })
                    .ToListWithRetry()
                    .ToDictionary(p => p.Id, p => p.Name);
                // An employee with no matching person row gets an empty name, which stays apart
                // from the label used when a sheet has no known employee.
                var employeeNames = employees.ToDictionary(e => e.Id, e => names.ContainsKey(e.PersonId) ? names[e.PersonId] : string.Empty);

                // Grouping uses only the date part of CreateDate, so three sheets made at
                // different hours of one day with the same status and employee give one row with
                // Total 3; employees who share a name fall into one group.
                return fiches
                    .GroupBy(f => new
                    {
                        Date = f.CreateDate.Date,
                        f.Status,
                        EmployeeName = f.EmployeeId != null && employeeNames.ContainsKey(f.EmployeeId.Value) ? employeeNames[f.EmployeeId.Value] : "Sem professor"
                    })
                    .Select(g => new FicheDashboardModel
                    {
                        Total = g.Count(),
                        CreateDate = g.Key.Date,
                        Status = g.Key.Status,
                        StatusName = ((EnumsUtil.EnumFicheStatus)g.Key.Status).GetDescription(),
                        EmployeeName = g.Key.EmployeeName
                    })
                    .ToList();
            }
        }

        #endregion
    }

    public class FicheDashboardModel
    {
        public int Total { get; set; }
        public string StatusName { get; set; }
        public int Status { get; set; }
        public string EmployeeName { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

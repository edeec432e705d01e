using System;
using Caldazo.Academy.Lib.Entities;
using System.Data.Entity;
using System.Data.Common;
using System.Windows.Forms;
using Caldazo.AgendaLib.Enums;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    /// <summary>
    /// Holds no queries; its dashboard region is empty, and FicheDashboardModel is the shape a
    /// dashboard query is meant to fill.
    /// </summary>
    public class FicheQueries
    {
        #region Dashboard
        
          
        #endregion
    }

    /// <summary>
    /// One grouped row of the training-sheet dashboard: a count of sheets per status and employee.
    /// </summary>
    public class FicheDashboardModel
    {
        /// <summary>
        /// Number of sheets in the group that this row summarizes.
        /// </summary>
        public int Total { get; set; }
        public string StatusName { get; set; }
        public int Status { get; set; }
        public string EmployeeName { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

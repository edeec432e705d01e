/*
 * Carries two integer settings, Start and Count, which stay zero until assigned; the parameterless
 * constructor does nothing else.
 */
using System;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Dialogs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs.Filters
{
    public class PupilReportFilter
    {
        #region Properties
        public Int32 Start { get; set; }
        public Int32 Count { get; set; }
        #endregion

        #region Constructors
        public PupilReportFilter()
        {

        }

        #endregion
    }
}

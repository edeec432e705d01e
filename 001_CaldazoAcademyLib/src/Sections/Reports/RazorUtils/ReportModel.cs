/*
 * Passes report input to Razor templates: the filter's Values, read from the GenericFilter on each
 * access rather than once at construction, plus a FontScale that callers set.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Reports.RazorUtils
{
    public class ReportModel
    {
        private GenericFilter _filter;

        public ReportModel(GenericFilter genericFilter)
        {
            _filter = genericFilter;
        }

        public Hashtable Values
        {
            get { return _filter.Values; }
        }

        public int FontScale { get; set; }
    }
}

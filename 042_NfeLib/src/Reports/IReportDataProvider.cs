using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace NfeLib.Reports
{
    /// <summary>
    /// A row source for the Records tag, named by its "provider" attribute; the paramN attributes
    /// are handed on in order.
    /// </summary>
    public interface IReportDataProvider
    {
        List<DataObjectRow> GetData(params string[] parameters);
    }
}

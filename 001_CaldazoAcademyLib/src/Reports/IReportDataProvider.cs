/*
 * Supplies report rows as a DataObjectRow list, taking any number of string parameters, including
 * none.
 */
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports
{
    public interface IReportDataProvider
    {
        List<DataObjectRow> GetData(params string[] parameters);
    }
}

using System.Data;

namespace Caldazo.Academy.Lib.Sections
{
    /// <summary>
    /// A screen that owns a table of rows: the input controls, edit containers and sub-tables it
    /// hosts call back through this to reload the table, refresh or add one row, and reload the
    /// sub-sections of the selected row.
    /// </summary>
    public interface ITableSection
    {
        void RefreshTable();
        void RefreshRow(DataRow objDataRow);
        void AddNewRow(DataRow row);
        void AddNewRow(long id);
        void RefreshSubSections();
    }
}

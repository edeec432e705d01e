/*
 * Base model for IntelliText searches. Select creates a DataSet with one table named DEFAULT and
 * lets a subclass fill it through OnFillRecordsRequired. It then wraps each row as a result item
 * matched against the search members and returns the items with the table's column names. GetCount
 * defers to OnGetCount. The three On... hooks throw NotImplementedException unless overridden, so
 * a subclass must supply the ones it uses.
 */
using System; 
using System.Collections.Generic; 
using System.Data;

namespace TalnoZa.KurupiText.IntelliText
{
    /// <summary>
    /// IntelliText model class.
    /// </summary>
    public class IntelliTextModel
    {
        public const string DEFAULT_TABLE_NAME = "DEFAULT";

        /// <summary>
        /// Must add columns and rows to the DEFAULT table of dataSetToFill, because Select reads
        /// only that table.
        /// </summary>
        protected virtual void OnFillRecordsRequired(int offset, int length, string searchText, DataSet dataSetToFill)
        {
            throw new NotImplementedException();
        }

        protected virtual void OnFillRecordsByIdRequired(Object value, DataSet dataSetToFill)
        {
            throw new NotImplementedException();
        }

        protected virtual Int32 OnGetCount(string searchText)
        {
            throw new NotImplementedException();
        }

        private Dictionary<string, string> mobjMembersTextMap = new Dictionary<string, string>();
        /// <summary>
        /// Column names whose values are matched against the search text. They are also passed to
        /// IntelliTextResult as its search columns, so each name must be a column of the filled
        /// table.
        /// </summary>
        private List<string> mobjSearchMembers = new List<string>();
        private string mstrValueMember = string.Empty;

        private IntelliTextResultItem[] ExtractResultItems(DataSet dataSet, string searchText)
        {
            var resultItems = new List<IntelliTextResultItem>();
            foreach (DataRow row in dataSet.Tables[DEFAULT_TABLE_NAME].Rows)
            {
                var resultItem = new IntelliTextResultItem(row, mobjSearchMembers.ToArray(), searchText);
                resultItems.Add(resultItem);
            }
            return resultItems.ToArray();
        }

        public IntelliTextResult Select(int offset, int length, string searchText)
        {
            var ds = new DataSet();
            // The table is created before the hook runs, so the hook fills an existing table
            // rather than adding one.
            ds.Tables.Add(DEFAULT_TABLE_NAME);
            OnFillRecordsRequired(offset, length, searchText, ds);
            IntelliTextResultItem[] rows = ExtractResultItems(ds, searchText);
            string[] columnNames = new string[ds.Tables[DEFAULT_TABLE_NAME].Columns.Count];
            for (int i = 0; i < columnNames.Length; i++)
            {
                columnNames[i] = ds.Tables[DEFAULT_TABLE_NAME].Columns[i].ColumnName;
            }
            return new IntelliTextResult(searchText, mobjSearchMembers.ToArray(), columnNames, rows);
        }

        public Int32 GetCount(string searchText)
        {
            return OnGetCount(searchText);
        }

        public IntelliTextResultItem SelectByValue(Object valueToSearch)
        {
            return null;
        }

        public string ValueMember
        {
            get { return mstrValueMember; }
        }

        public List<string> SearchMembers
        {
            get { return mobjSearchMembers; }
        }

        public Dictionary<string, string> MembersTextMap
        {
            get { return mobjMembersTextMap; }
        }
    }
}

/*
 * Wraps one DataRow. At construction it records, for each given column, the matches of a pattern
 * built from the search text, keyed by column name. Both the search text and the values pass
 * through CaldazoUtils.RemoveAccents first.
 */
using System;
using System.Data; 
using System.Text.RegularExpressions; 
using System.Collections.Generic;

namespace TalnoZa.KurupiText.IntelliText
{
    public class IntelliTextResultItem
    {
        private DataRow mobjDataRow;
        private Dictionary<string, MatchCollection> mobjMatchesByMembers = new Dictionary<string, MatchCollection>();

        public IntelliTextResultItem(DataRow dataRow, string[] columnsToRegex, string searchText)
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException("dataRow");
            }

            mobjDataRow = dataRow;
            ExtractRegexesFromDataRow(columnsToRegex, searchText);
        }

        private void ExtractRegexesFromDataRow(string[] columnsToRegex, string searchText)
        {
            // Built per item with RegexOptions.Compiled, so each constructed item compiles a new
            // regex.
            var regex = new Regex(CaldazoUtils.BuildPatternOr(CaldazoUtils.RemoveAccents(searchText)), RegexOptions.Singleline | RegexOptions.Compiled | RegexOptions.IgnoreCase);
            foreach (string column in columnsToRegex)
            {
                string strComparable = CaldazoUtils.RemoveAccents(mobjDataRow[column].ToString());
                MatchCollection match = regex.Matches(strComparable);
                // Dictionary.Add throws ArgumentException if columnsToRegex repeats a name.
                mobjMatchesByMembers.Add(column, match);
            }
        }

        public DataRow Row
        {
            get { return mobjDataRow; }
        }

        public Dictionary<string, MatchCollection> MatchesByMembers
        {
            get { return mobjMatchesByMembers; }
        }
    }
}

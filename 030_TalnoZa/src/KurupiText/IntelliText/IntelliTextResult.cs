/*
 * Holds the rows of one search together with the search text, the search columns and all column
 * names, and sorts the rows once at construction. The comparator walks a column list with the
 * search columns first, then the remaining names, each name once. It ranks rows in three stages:
 * first a trimmed value that starts with the search text, ignoring case; then any match recorded
 * in MatchesByMembers; then culture-sensitive string order.
 */
using System; 
using System.Text.RegularExpressions; 
using System.Collections;

namespace TalnoZa.KurupiText.IntelliText
{
    /// <summary>
    /// class that that store data from an search (a set of rows and other aditional attributes)
    /// </summary>
    public class IntelliTextResult
    {
        private string mstrSearchText;
        private string[] mstrSearchColumns;
        private string[] mstrColumnNames;
        private IntelliTextResultItem[] mobjResultItems;

        public IntelliTextResult(string searchText, string[] searchColumns, string[] columnNames, IntelliTextResultItem[] resultItems)
        {
            // All four arguments are required, but empty arrays and empty search text are
            // accepted.
            if (searchText == null)
            {
                throw new ArgumentNullException("searchText");
            }

            if (searchColumns == null)
            {
                throw new ArgumentNullException("searchColumns");
            }

            if (columnNames == null)
            {
                throw new ArgumentNullException("columnNames");
            }

            if (resultItems == null)
            {
                throw new ArgumentNullException("resultItems");
            }

            mstrSearchColumns = searchColumns;
            mstrColumnNames = columnNames;
            mstrSearchText = searchText;
            mobjResultItems = resultItems;
            // The array passed in is sorted in place, so the caller's array is reordered too. The
            // fields are set first because the comparator reads them.
            Array.Sort(mobjResultItems, new ResultItemComparator(this));
        }

        public string SearchText
        {
            get { return mstrSearchText; }
        }

        public string[] SearchColumns
        {
            get { return mstrSearchColumns; }
        }

        public string[] ColumnNames
        {
            get { return mstrColumnNames; }
        }

        public bool HasSearchColumn(string columnName)
        {
            // Exact, case-sensitive lookup by name.
            return Array.IndexOf(mstrSearchColumns, columnName) == -1 ? false : true;
        }

        public IntelliTextResultItem[] ResultItems
        {
            get { return mobjResultItems; }
        }

        private class ResultItemComparator : IComparer
        {
            private IntelliTextResult mobjSearchResult;
            private Regex mobjSearchRegex;
            private ArrayList mobjColToCompareList = new ArrayList();

            public ResultItemComparator(IntelliTextResult searchResult)
            {
                if (searchResult == null)
                {
                    throw new ArgumentNullException("searchResult");
                }

                mobjSearchResult = searchResult;
                // Anchored with ^ and escaped, so it only tests whether a value starts with the
                // literal search text: 'abc' matches 'ABCD' but not 'xabc'. With empty search text
                // every value matches, so the first stage always ties.
                mobjSearchRegex = new Regex("^" + Regex.Escape(mobjSearchResult.SearchText), RegexOptions.Singleline | RegexOptions.IgnoreCase);

                // se hover membros repetidos nas colunas de maior prioridade, remove
                foreach (string colName in mobjSearchResult.SearchColumns)
                {
                    if (mobjColToCompareList.IndexOf(colName) == -1)
                    {
                        mobjColToCompareList.Add(colName);
                    }
                }

                // The remaining columns come after the search columns, so search columns take
                // priority in each stage.
                foreach (string colName in mobjSearchResult.ColumnNames)
                {
                    if (mobjColToCompareList.IndexOf(colName) == -1)
                    {
                        mobjColToCompareList.Add(colName);
                    }
                }
            }

            public int Compare(object x, object y)
            {
                int compareResult = 0;
                var resultItem1 = (IntelliTextResultItem)x;
                var resultItem2 = (IntelliTextResultItem)y;

                foreach (string colName in mobjColToCompareList)
                {
                    // Assumes every listed column exists in the row; a DBNull value becomes an
                    // empty string through ToString.
                    string strComparable1 = resultItem1.Row[colName].ToString().Trim();
                    string strComparable2 = resultItem2.Row[colName].ToString().Trim();

                    // Within a column, a prefix match on x lowers the result and one on y raises
                    // it; matches on both cancel to 0, and the next column is tried. Example:
                    // search 'abc', x='abc1', y='zabc' gives -1, so x sorts first.
                    if (mobjSearchRegex.IsMatch(strComparable1))
                    {
                        compareResult--;
                    }
                    if (mobjSearchRegex.IsMatch(strComparable2))
                    {
                        compareResult++;
                    }
                    if (compareResult != 0)
                    {
                        break;
                    }
                }

                if (compareResult == 0)
                {
                    // Second rule: any pattern match in the column. MatchesByMembers only holds
                    // search columns, so row columns without a search column entry are skipped
                    // here.
                    foreach (string colName in mobjColToCompareList)
                    {
                        if (!mobjSearchResult.HasSearchColumn(colName))
                        {
                            continue;
                        }
                        // Only whether there is any match counts, not how many.
                        if (resultItem1.MatchesByMembers[colName].Count > 0)
                        {
                            compareResult--;
                        }
                        if (resultItem2.MatchesByMembers[colName].Count > 0)
                        {
                            compareResult++;
                        }
                        if (compareResult != 0)
                        {
                            break;
                        }
                    }
                }

                if (compareResult == 0)
                {
                    // Final tie-break, column by column; 0 is returned only when all trimmed
                    // values are equal.
                    foreach (string colName in mobjColToCompareList)
                    {
                        string strComparable1 = resultItem1.Row[colName].ToString().Trim();
                        string strComparable2 = resultItem2.Row[colName].ToString().Trim();
                        compareResult = strComparable1.CompareTo(strComparable2);
                        if (compareResult != 0)
                        {
                            break;
                        }
                    }
                }

                return compareResult;
            }
        }
    }
}

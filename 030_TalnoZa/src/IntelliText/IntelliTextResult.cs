using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections;

namespace TalnoZa.IntelliText
{
    /// <summary>
    /// IntelliText item result.
    /// </summary>
    public class IntelliTextResultItem
    {
        private System.Data.DataRow mobjDataRow;
        private Dictionary<string, MatchCollection>
            mobjMatchesByMembers = new Dictionary<string, MatchCollection>();

        /// <summary>
        /// The row is required. The match table is built here, once, and every later ranking reads
        /// it.
        /// </summary>
        public IntelliTextResultItem(System.Data.DataRow dataRow, string[] columnsToRegex, string searchText)
        {
            if (dataRow == null)
            {
                throw new ArgumentNullException("dataRow");
            }

            mobjDataRow = dataRow;

            ExtractRegexesFromDataRow(columnsToRegex, searchText);
        }

        #region Atributes based methods

        /// <summary>
        /// Both the search text and each cell value have their accents removed before matching.
        /// This lets accented and plain letters match each other. With IgnoreCase, upper and lower
        /// case also match.
        /// </summary>
        private void ExtractRegexesFromDataRow(string[] columnsToRegex, string searchText)
        {
            Regex lregExp = new Regex(
                CaldazoUtils.BuildPatternOr(
                CaldazoUtils.RemoveAccents(searchText)),
                RegexOptions.Compiled |
                RegexOptions.IgnoreCase |
                RegexOptions.Singleline);

            // Extract the matching members
            string lstrTemp;
            MatchCollection mchCollection;
            // Each name must be a column of the row, or the DataRow indexer throws. A repeated
            // name throws on Dictionary.Add.
            foreach (string lColumnName in columnsToRegex)
            {
                // Verify if there is a match with the column
                lstrTemp = CaldazoUtils.RemoveAccents(mobjDataRow[lColumnName].ToString());
                mchCollection = lregExp.Matches(lstrTemp);
                // An entry is stored even with zero matches. The comparer reads MatchesByMembers
                // for every column in SearchColumns and ColumnNames, and treats a column without
                // an entry as having no match.
                mobjMatchesByMembers.Add(lColumnName, mchCollection);
                if (mchCollection.Count > 0)
                {
                    this.ToString();
                }
            }
        }

        #endregion

        /// <summary>
        /// Row of the result.
        /// </summary>
        public System.Data.DataRow Row
        {
            get
            {
                return mobjDataRow;
            }
        }

        /// <summary>
        /// Match collection dictionary keyed by member name.
        /// </summary>
        public Dictionary<string, MatchCollection> MatchesByMembers
        {
            get
            {
                return mobjMatchesByMembers;
            }
        }
    }

    /// <summary>
    /// IntelliText search result implementation.
    /// </summary>
    public class IntelliTextResult
    {
        #region Comparator class - Used to orden the ResultItem array by most relevant result

        /// <summary>
        /// Ranks items in three tiers, each used only when the tier before it ties. First: a column
        /// value that starts with the search text. Second: a column that has any regex match.
        /// Third: plain string order of the column values. Lower results sort first.
        /// </summary>
        private class ResultItemComparator : IComparer<IntelliTextResultItem>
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

                // Pointer to parent
                mobjSearchResult = searchResult;

                // Create a regex to compare results with its start search text
                mobjSearchRegex = new Regex("^" + Regex.Escape(mobjSearchResult.SearchText), RegexOptions.Singleline | RegexOptions.IgnoreCase);

                // Fill the column to compare array list
                foreach (string lCol in mobjSearchResult.SearchColumns)
                {
                    // Search columns are added first, then the remaining column names, with
                    // duplicates skipped. This gives search columns priority in every tier.
                    if (mobjColToCompareList.IndexOf(lCol) == -1)
                    {
                        mobjColToCompareList.Add(lCol);
                    }
                }
                foreach (string lCol in mobjSearchResult.ColumnNames)
                {
                    if (mobjColToCompareList.IndexOf(lCol) == -1)
                    {
                        mobjColToCompareList.Add(lCol);
                    }
                }
            }

            #region IComparer Members

            public int Compare(IntelliTextResultItem x, IntelliTextResultItem y)
            {
                int lIntResult = 0;
                string lAux;
                string lAux2;

                // Check for the start string
                foreach (string lCol in mobjColToCompareList)
                {
                    lAux = x.Row[lCol].ToString().Trim();
                    lAux2 = y.Row[lCol].ToString().Trim();

                    // Example: x's value is "Bank A", y's value is "Other", and the search text is
                    // "ban". The result is -1, so x sorts first. If both values start with the
                    // search text, the result is 0 and the next column decides.
                    if (mobjSearchRegex.IsMatch(lAux)) lIntResult--;
                    if (mobjSearchRegex.IsMatch(lAux2)) lIntResult++;

                    if (lIntResult != 0) break;
                }

                // Now check how many matches have been founded on each member
                if (lIntResult == 0)
                {
                    // Same voting as the prefix tier, but it only asks whether the column has at
                    // least one match. The number of matches does not count.
                    foreach (string lCol in mobjColToCompareList)
                    {
                        MatchCollection lMatches;
                        if (x.MatchesByMembers.TryGetValue(lCol, out lMatches) && lMatches.Count > 0) lIntResult--;
                        if (y.MatchesByMembers.TryGetValue(lCol, out lMatches) && lMatches.Count > 0) lIntResult++;

                        if (lIntResult != 0) break;
                    }
                }

                // Now check for string order
                if (lIntResult == 0)
                {
                    foreach (string lCol in mobjColToCompareList)
                    {
                        lAux = x.Row[lCol].ToString().Trim();
                        lAux2 = y.Row[lCol].ToString().Trim();

                        // The final tie-break uses culture-sensitive CompareTo on the trimmed
                        // values. Two items whose columns are all equal return 0.
                        lIntResult = lAux.CompareTo(lAux2);
                        if (lIntResult != 0) break;
                    }
                }




                return lIntResult;
            }

            #endregion
        }

        #endregion

        private string mstrSearchText;
        private string[] mstrSearchColumns;
        private string[] mstrColumnNames;
        private IntelliTextResultItem[] mobjResultItems;

        /// <summary>
        /// Create a new IntelliTextResult.
        /// </summary>
        /// <param name="searchText">Search to text.</param>
        /// <param name="searchColumns">Search columns array.</param>
        /// <param name="columnNames">Columns names array.</param>
        /// <param name="resultItems">Result items.</param>
        public IntelliTextResult(
            string searchText,
            string[] searchColumns,
            string[] columnNames,
            IntelliTextResultItem[] resultItems)
        {
            // All four arguments are required. An empty resultItems array is allowed and simply
            // stays empty.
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

            // The arrays are kept by reference, not copied.
            mstrSearchColumns = searchColumns;
            mstrColumnNames = columnNames;
            mstrSearchText = searchText;
            mobjResultItems = resultItems;

            // Sort the results
            Array.Sort(mobjResultItems, new ResultItemComparator(this));

            return;
        }

        /// <summary>
        /// Search text.
        /// </summary>
        public string SearchText
        {
            get
            {
                return mstrSearchText;
            }
        }

        /// <summary>
        /// Search columns.
        /// </summary>
        public string[] SearchColumns
        {
            get
            {
                return mstrSearchColumns;
            }
        }

        /// <summary>
        /// Column names.
        /// </summary>
        public string[] ColumnNames
        {
            get
            {
                return mstrColumnNames;
            }
        }

        /// <summary>
        /// Check if a search column is present on the search columns array.
        /// </summary>
        /// <param name="columnName">Column to check.</param>
        /// <returns>True if present in the array, false otherwise.</returns>
        public bool HasSearchColumn(string columnName)
        {
            // Uses an exact, case-sensitive string match.
            return Array.IndexOf<string>(mstrSearchColumns, columnName) != -1;
        }

        /// <summary>
        /// Result items.
        /// </summary>
        public IntelliTextResultItem[] ResultItems
        {
            get
            {
                return mobjResultItems;
            }
        }


    }
}

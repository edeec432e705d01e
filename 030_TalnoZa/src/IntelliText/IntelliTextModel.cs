/*
 * Base model for a text search. Select builds a DataSet holding one table named by
 * DEFAULT_TABLE_NAME and hands it to the overridable OnFillRecordsRequired hook, which adds
 * columns and rows. Each row is then wrapped in an IntelliTextResultItem built from the search
 * members and search text, and the items are packaged with the table's column names into an
 * IntelliTextResult. GetCount forwards to OnGetCount. Subclasses must override the hooks they use,
 * because the base versions throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TalnoZa.IntelliText
{
    public class IntelliTextModel
    {
        public const string DEFAULT_TABLE_NAME = "DEFAULT";

        #region Overridable Methods

        protected virtual void OnFillRecordsRequired(int offset, int length, string searchText, DataSet dataSetToFill)
        {
            throw new NotImplementedException();
        }

        protected virtual void OnFillRecordsByIdRequired(object value, DataSet dataSetToFill)
        {
            throw new NotImplementedException();
        }

        protected virtual int OnGetCount(string searchText)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Produces one item per row, in table order; an empty table yields an empty array. The
        /// search members are copied to a new array for each row, so later changes to SearchMembers
        /// do not reach items already built.
        /// </summary>
        private IntelliTextResultItem[] ExtractResultItems(DataSet dataSet, string searchText)
        {
            List<IntelliTextResultItem> lstToReturn = new List<IntelliTextResultItem>();

            IntelliTextResultItem itemToAdd;

            foreach (DataRow rowToExtract in dataSet.Tables[DEFAULT_TABLE_NAME].Rows)
            {
                itemToAdd = new IntelliTextResultItem(rowToExtract, mobjSearchMembers.ToArray(), searchText);

                lstToReturn.Add(itemToAdd);
            }

            return lstToReturn.ToArray();
        }

        #endregion

        #region Public Methods

        public IntelliTextResult Select(int offset, int length, string searchText)
        {
            DataSet ds = new DataSet();

            // The fill hook and ExtractResultItems look the table up by this name, so it must
            // exist before the hook runs.
            ds.Tables.Add(DEFAULT_TABLE_NAME);

            OnFillRecordsRequired(offset, length, searchText, ds);

            //Extract result items
            IntelliTextResultItem[] resultItems = ExtractResultItems(ds, searchText);

            //Extract columns
            string[] columnNames = new string[ds.Tables[DEFAULT_TABLE_NAME].Columns.Count];
            
            // Names follow the table's column order, for example Name then BornDate for a model
            // that adds them in that order.
            for (int i = 0; i < columnNames.Length; i++)
            {
                columnNames[i] = ds.Tables[DEFAULT_TABLE_NAME].Columns[i].ColumnName;
            }

            //IntelliTextResult to Return
            return new IntelliTextResult(searchText, mobjSearchMembers.ToArray(), columnNames, resultItems);
        }

        public int GetCount(string searchText)
        {
            return OnGetCount(searchText);
        }

        public IntelliTextResultItem SelectByValue(object valueToSearch)
        {
            return null;
        }

        #endregion

        #region Properties

        public string ValueMember
        {
            get { return mstrValueMember; }
        }

        /// <summary>
        /// This is the model's own list rather than a copy, so callers add to it directly, as
        /// subclass constructors do before Select runs.
        /// </summary>
        public List<string> SearchMembers
        {
            get { return mobjSearchMembers; }
        }

        public Dictionary<string, string> MembersTextMap
        {
            get { return mobjMembersTextMap; }
        }

        #endregion

        #region Private Atributes

        private Dictionary<string, string> mobjMembersTextMap = new Dictionary<string, string>();

        private List<string> mobjSearchMembers = new List<string>();

        private string mstrValueMember = String.Empty;

        #endregion
    }
}

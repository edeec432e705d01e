/*
 * A fixed-data model that registers Name and BornDate as search members. When asked for records,
 * it adds those two columns to the default table and fills it with the same generated rows,
 * whatever the offset, length or search text.
 */
using System;
using System.Data;

namespace TalnoZa.IntelliText.Hyper
{
    public class IntelliTextModelTest : IntelliTextModel
    {
        public IntelliTextModelTest()
            : base()
        {
            this.SearchMembers.Add("Name");
            this.SearchMembers.Add("BornDate");
        }

        protected override void OnFillRecordsByIdRequired(object value, DataSet dataSetToFill)
        {
            base.OnFillRecordsByIdRequired(value, dataSetToFill);
        }

        protected override void OnFillRecordsRequired(int offset, int length, string searchText, DataSet dataSetToFill)
        {
            // The base Select creates the DEFAULT table with no columns, so they must be added
            // here before any rows; their order matches the value arrays below.
            dataSetToFill.Tables[DEFAULT_TABLE_NAME].Columns.Add("Name", typeof(string));
            dataSetToFill.Tables[DEFAULT_TABLE_NAME].Columns.Add("BornDate", typeof(DateTime));

            // Each of the ten passes adds three rows, 30 in all, with the pass number appended to
            // every name, so j = 4 gives names ending in 4.
            for (int j = 0; j < 10; j++)
            {
                dataSetToFill.Tables[DEFAULT_TABLE_NAME].Rows.Add(new object[] { "John Sample Doe" + j.ToString(), new DateTime(1984, 1, 20) });

                dataSetToFill.Tables[DEFAULT_TABLE_NAME].Rows.Add(new object[] { "Mary Example Roe" + j.ToString(), new DateTime(1975, 7, 7) });
                
                dataSetToFill.Tables[DEFAULT_TABLE_NAME].Rows.Add(new object[] { "Peter Test Poe" + j.ToString(), new DateTime(1990, 8, 28) });
            }
        }

        /// <summary>
        /// Returns a constant whatever searchText holds.
        /// </summary>
        protected override int OnGetCount(string searchText)
        {
            return 3;
        }
    }
}

/*
 * Feeds the IntelliText model base fixed sample rows: the constructor names the two searchable
 * columns, the fill override builds those columns into the default table, and the count override
 * reports a constant.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TalnoZa.KurupiText.IntelliText;

namespace TalnoZa.MeldelixText.IntelliText.Meldelix
{
    public class IntelliTextModelTest : IntelliTextModel
    {
        public IntelliTextModelTest() : base()
        {
            this.SearchMembers.Add("Name");
            this.SearchMembers.Add("BornDate");
        }

        protected override void OnFillRecordsByIdRequired(object value, DataSet dataSetToFill)
        {
            base.OnFillRecordsByIdRequired(value, dataSetToFill);
        }

        /// <summary>
        /// Ignores offset, length and searchText, and adds three rows on each of ten passes, 30
        /// rows in all, with each name suffixed by the pass index (pass 4 ends in "4"). The default
        /// table must already exist and must not yet hold these columns, since Columns.Add throws
        /// DuplicateNameException on a repeated name.
        /// </summary>
        protected override void OnFillRecordsRequired(int offset, int length, string searchText, DataSet dataSetToFill)
        {
            dataSetToFill.Tables[DEFAULT_TABLE_NAME].Columns.Add("Name", typeof(string));
            dataSetToFill.Tables[DEFAULT_TABLE_NAME].Columns.Add("BornDate", typeof(DateTime));

            for (int i = 0; i < 10; i++)
            {
                dataSetToFill.Tables[DEFAULT_TABLE_NAME].Rows.Add(new object[] { "Carlos Pereira Lima" + i.ToString(), new DateTime(1984, 01, 20) });
                dataSetToFill.Tables[DEFAULT_TABLE_NAME].Rows.Add(new object[] { "Marcos Andrade Souza" + i.ToString(), new DateTime(75, 07, 07) });
                dataSetToFill.Tables[DEFAULT_TABLE_NAME].Rows.Add(new object[] { "Paulo Ferreira Costa" + i.ToString(), new DateTime(90, 08, 28) });
            }
        }

        protected override int OnGetCount(string searchText)
        {
            return 3;
        }
    }
}

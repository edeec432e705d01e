/*
 * Event data pairing a ListViewItem with a DataRow; both are set once by the constructor, exposed
 * only through read-only properties, and neither is checked for null.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace TalnoZa.ListView
{
    public class DataListViewArgs : EventArgs
    {
        private ListViewItem mobjItem;
        private DataRow mobjDataRow;

        public DataListViewArgs(ListViewItem item, DataRow dataRow)
        {
            mobjItem = item;
            mobjDataRow = dataRow;
        }

        public ListViewItem Item
        {
            get { return mobjItem; }
        }

        public DataRow Row
        {
            get { return mobjDataRow; }
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace TalnoZa.ListView
{
    /// <summary>
    /// A ListView that shows the rows of a DataSet (its first table), a DataTable or a DataView:
    /// one item per row, one column per field added with AddColumnField, each value written with
    /// the column's format. Each item keeps its DataRow in Tag; ItemFill is raised for each item
    /// filled, so the screen can change it.
    /// </summary>
    public class DataListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// IconField value that means: the icon field's name is in this list's Tag.
        /// </summary>
        private const string NoField = "NO_FIELD";

        private class ColumnField
        {
            public string Field;
            public string Format;
        }

        private readonly List<ColumnField> _columnFields = new List<ColumnField>();
        private object _dataSource;
        private DataTable _table;

        public event DataListViewHandler ItemFill;

        public DataListView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        [DefaultValue(false)]
        public bool SelectFirstRowOnFill { get; set; }

        private string _iconField;
        private bool _iconColumn;

        /// <summary>
        /// Field whose value is the index (or key) of the item's image in SmallImageList. A list with
        /// an icon field gets a leading icon column: its fields are then SubItems[1], SubItems[2], ...
        /// </summary>
        [DefaultValue(null)]
        public string IconField
        {
            get { return _iconField; }
            set
            {
                _iconField = value;
                if (!string.IsNullOrEmpty(value) && !_iconColumn)
                {
                    Columns.Insert(0, string.Empty, 22);
                    _iconColumn = true;
                }
            }
        }

        public void AddColumnField(string field, string caption, int width)
        {
            AddColumnField(field, caption, string.Empty, width, HorizontalAlignment.Left);
        }

        public void AddColumnField(string field, string caption, string format, int width, HorizontalAlignment alignment)
        {
            _columnFields.Add(new ColumnField { Field = field, Format = format });
            Columns.Add(caption, width, alignment);
        }

        /// <summary>
        /// A DataSet (its first table), a DataTable, a DataView or null. Setting it fills the list.
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Fill();
            }
        }

        private void Fill()
        {
            IEnumerable<DataRow> rows = Enumerable.Empty<DataRow>();
            _table = null;

            var dataSet = _dataSource as DataSet;
            var dataView = _dataSource as DataView;
            var dataTable = _dataSource as DataTable;
            if (dataSet != null && dataSet.Tables.Count > 0)
                dataTable = dataSet.Tables[0];
            if (dataTable != null)
            {
                _table = dataTable;
                rows = dataTable.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted);
            }
            else if (dataView != null)
            {
                _table = dataView.Table;
                rows = dataView.Cast<DataRowView>().Select(view => view.Row);
            }
            else if (_dataSource is IEnumerable)
            {
                rows = ((IEnumerable)_dataSource).OfType<DataRow>();
            }

            BeginUpdate();
            try
            {
                Items.Clear();
                foreach (DataRow row in rows.ToList())
                    Items.Add(CreateItem(row));
            }
            finally
            {
                EndUpdate();
            }

            if (SelectFirstRowOnFill && Items.Count > 0)
                Items[0].Selected = true;
        }

        private ListViewItem CreateItem(DataRow row)
        {
            var item = new ListViewItem();
            FillItem(item, row);
            return item;
        }

        private void FillItem(ListViewItem item, DataRow row)
        {
            item.Tag = row;
            item.SubItems.Clear();
            item.Text = string.Empty;
            for (int i = 0; i < _columnFields.Count; i++)
            {
                // Sub-items are named after their fields, so callers may reach them as SubItems["FIELD"].
                string text = FormatValue(row, _columnFields[i]);
                if (i == 0 && !_iconColumn)
                    item.Text = text;
                else
                    item.SubItems.Add(text);
                item.SubItems[item.SubItems.Count - 1].Name = _columnFields[i].Field;
            }

            string iconField = IconField == NoField ? Tag as string : IconField;
            if (!string.IsNullOrEmpty(iconField) && row.Table != null && row.Table.Columns.Contains(iconField) &&
                !(row[iconField] is DBNull))
            {
                object icon = row[iconField];
                int index;
                if (int.TryParse(Convert.ToString(icon, System.Globalization.CultureInfo.InvariantCulture), out index))
                    item.ImageIndex = index;
                else
                    item.ImageKey = icon.ToString();
            }

            if (ItemFill != null)
                ItemFill(this, new DataListViewArgs(item, row));
        }

        private static string FormatValue(DataRow row, ColumnField column)
        {
            if (row.Table == null || !row.Table.Columns.Contains(column.Field))
                return string.Empty;
            object value = row[column.Field];
            if (value == null || value is DBNull)
                return string.Empty;
            if (string.IsNullOrEmpty(column.Format))
                return value.ToString();
            return column.Format.Contains("{") ? string.Format(column.Format, value) : string.Format("{0:" + column.Format + "}", value);
        }

        /// <summary>
        /// Puts a row in the list at index (at the end when index is past it). A row whose ID is
        /// already listed replaces that item's row instead (an access ticket updated after it was listed).
        /// </summary>
        public void InsertRow(DataRow row, int index)
        {
            var id = IdOf(row);
            ListViewItem listed = id == null ? null : ItemOf(id.Value);
            if (listed != null)
            {
                FillItem(listed, row);
                return;
            }
            index = Math.Max(0, Math.Min(index, Items.Count));
            Items.Insert(index, CreateItem(row));
        }

        /// <summary>
        /// Writes the values of newRow into oldRow, the row of an item, and shows them.
        /// </summary>
        public void UpdateRow(DataRow oldRow, DataRow newRow)
        {
            ListViewItem item = Items.Cast<ListViewItem>().FirstOrDefault(it => ReferenceEquals(it.Tag, oldRow));
            if (item == null || newRow == null)
                return;
            CopyValues(newRow, oldRow);
            FillItem(item, oldRow);
        }

        /// <summary>
        /// Same as UpdateRow(DataRow, DataRow) for the item whose row has that ID.
        /// </summary>
        public void UpdateRow(long id, DataRow newRow)
        {
            ListViewItem item = ItemOf(id);
            if (item != null)
                UpdateRow((DataRow)item.Tag, newRow);
        }

        private ListViewItem ItemOf(long id)
        {
            return Items.Cast<ListViewItem>().FirstOrDefault(it => IdOf(it.Tag as DataRow) == id);
        }

        /// <summary>The row's ID, or null when it has none.</summary>
        private static long? IdOf(DataRow row)
        {
            if (row == null || row.Table == null || !row.Table.Columns.Contains("ID") || row["ID"] is DBNull)
                return null;
            return Convert.ToInt64(row["ID"]);
        }

        private static void CopyValues(DataRow from, DataRow to)
        {
            if (ReferenceEquals(from, to))
                return;
            foreach (DataColumn column in to.Table.Columns)
            {
                if (column.ReadOnly || column.Expression.Length > 0 || !from.Table.Columns.Contains(column.ColumnName))
                    continue;
                to[column] = from[column.ColumnName];
            }
        }

        /// <summary>
        /// Adds the values of a DataObjectRow as a new row at the top of the table shown, and of
        /// the list.
        /// </summary>
        public void InsertDataObjectRow(DataObjectRow dataObjectRow)
        {
            if (dataObjectRow == null)
                return;
            if (_table == null)
            {
                _table = new DataTable();
                foreach (string key in dataObjectRow.Keys)
                    _table.Columns.Add(key.ToUpperInvariant(), typeof(object));
            }

            DataRow row = _table.NewRow();
            foreach (DataColumn column in _table.Columns)
            {
                if (column.ReadOnly || column.Expression.Length > 0)
                    continue;
                object value = dataObjectRow[column.ColumnName];
                row[column] = value == null ? DBNull.Value : ConvertTo(value, column.DataType);
            }
            _table.Rows.InsertAt(row, 0);
            InsertRow(row, 0);
        }

        private static object ConvertTo(object value, Type type)
        {
            if (type == typeof(object) || type.IsInstanceOfType(value))
                return value;
            try
            {
                return Convert.ChangeType(value, type);
            }
            catch (Exception)
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Keeps only the first count items.
        /// </summary>
        public void KeepCount(int count)
        {
            while (Items.Count > Math.Max(0, count))
                Items.RemoveAt(Items.Count - 1);
        }
    }
}

/*
 * Shows the records linked to one parent DataRow in a list view, with a toolbar for insert,
 * change, remove and text filtering. Setting Row enables the control and, when it is visible,
 * calls RefreshTable, which clears the list and hands the filter and row to the
 * OnRefreshTableRequest hook. Subclasses fill the list either directly through FillTable or
 * through OnAsyncRefreshTableRequest, which loads data on a background action and applies it on
 * the UI thread. Toolbar and keyboard actions route to virtual record hooks, and the base versions
 * of the insert, change and remove hooks throw NotSupportedException.
 */
using TalnoZa;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using TalnoZa.ListView;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    public partial class SubTableControl : UserControl, ITableSection, IMotionInnerControl
    {
        /// <summary>
        /// Parent row whose records are listed. A null value disables the control and leaves the
        /// list empty.
        /// </summary>
        private DataRow _row;
        private TableSectionControl mobjTableSectionOnwer;
        /// <summary>
        /// Set while an asynchronous load is in flight, so that overlapping requests are dropped.
        /// It is cleared only in the completion callback.
        /// </summary>
        private bool _loading;

        public SubTableControl()
        {
            InitializeComponent();
        }

        public bool IsInsertVisible
        {
            get { return btInsert.Visible; }
            set { btInsert.Visible = value; }
        }

        public bool IsMultiSelect
        {
            get { return this.dlvTable.MultiSelect; }
            set { this.dlvTable.MultiSelect = value; }
        }

        public bool IsChangeVisible
        {
            get { return this.btChange.Visible; }
            set { this.btChange.Visible = value; }
        }

        public bool IsRemoveVisible
        {
            get { return this.btRemove.Visible; }
            set { this.btRemove.Visible = value; }
        }
        public virtual TableSectionControl SectionOwner
        {
            get
            {
                return this.mobjTableSectionOnwer;
            }
            set
            {
                this.mobjTableSectionOnwer = value;
            }
        }

        public DataRow Row
        {
            set
            {
                // Skipped in the designer so that no data refresh runs at design time.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) { return; }
                // Assigning the same reference again does not reload the list.
                if (_row == value) { return; }
                _row = value;
                this.Enabled = !(_row == null);

                // A refresh while hidden is deferred, because OnVisibleChanged refreshes once the
                // control is shown.
                if (this.Enabled && Visible) { RefreshTable(); }
                else { this.dlvTable.Clear(); }
            }
            get { return _row; }
        }

        public DataRow GetSelectedRow()
        {
            // Returns the first selected row. With nothing selected, it falls back to the only
            // item when the list holds exactly one. For example, no selection and 3 items gives
            // null.
            if (this.dlvTable.SelectedItems.Count > 0)
            {
                ListViewItem objListViewItem = this.dlvTable.SelectedItems[0];
                return objListViewItem.Tag as DataRow;
            }
            else
            {
                if (this.dlvTable.Items.Count == 1)
                {
                    ListViewItem objListViewItem = this.dlvTable.Items[0];
                    return objListViewItem.Tag as DataRow;
                }
                else
                {
                    return null;
                }
            }
        }

        public void RefreshTable()
        {
            string filter = string.Empty;
            // The filter text is applied only while the filter button is checked. Typed text alone
            // is ignored.
            if (this.btFilter.Checked)
            {
                filter = this.txtFilter.Text;
            }
            // The list is cleared before the hook runs, so the subclass always fills an empty
            // list.
            this.dlvTable.Clear();
            this.OnRefreshTableRequest(filter, _row);
        }

        protected void AddColumnField(string strFiled, string strAlias, int intWidth)
        {
            this.dlvTable.AddColumnField(strFiled, strAlias, intWidth);
        }

        protected void AddColumnField(string strFiled, string strAlias, string format, int intWidth)
        {
            this.dlvTable.AddColumnField(strFiled, strAlias, format, intWidth, HorizontalAlignment.Left);
        }

        protected void SetImageIcon(ImageList ilsImages)
        {
            this.dlvTable.IconField = "NO_FIELD";
            this.dlvTable.SmallImageList = ilsImages;
        }

        protected void AddColumn(string field, string columnName,string format, int width)
        {
            // A null format selects the overload that takes no format.
            if(format == null)
            {
                this.dlvTable.AddColumnField(field, columnName, width);
            }
            else
            {
                this.dlvTable.AddColumnField(field, columnName, format, width, HorizontalAlignment.Left);
            }
        }

        protected void FillTable(DataSet dataSource)
        {
            this.dlvTable.DataSource = dataSource;
        }

        protected void SetImageIconField(string strIconField, ImageList ilsImages)
        {
            this.dlvTable.IconField = strIconField;
            this.dlvTable.SmallImageList = ilsImages;
        }

        protected virtual void OnRefreshTableRequest(string filter, DataRow row)
        {
        }

        protected virtual void OnAsyncRefreshTableRequest(string filter, DataRow row)
        {
            // In cloud mode the control stays disabled until the load callback enables it again.
            if (AllThingsManager.Instance.IsCloud)
            {
                this.Enabled = false;
            }
            
            // A request that arrives during a load is dropped. The running load re-requests on
            // completion if the parent row has changed meanwhile.
            if (this._loading) return;
            this._loading = true;

            // GetParamsToFill runs here on the UI thread. Data first holds those parameters, then
            // the worker replaces it with the result of AsyncLoadData.
            var asyncFillTableObject = new AsyncFillTableObject()
            {
                Row = row,
                Filter = filter,
                Data = this.GetParamsToFill()
            };

            // The first delegate runs in the background and returns the object. The second
            // receives that object as state.
            AsynchronousActionManager.Instance.Add(() =>
            {               
                asyncFillTableObject.Data = AsyncLoadData(asyncFillTableObject);
                return asyncFillTableObject;
            }, state =>
            {
                var asyncObject = state as AsyncFillTableObject;
                if (asyncObject != null)
                {
                    try
                    {
                        // BeginInvoke moves the GUI work onto the UI thread. Any exception it
                        // raises is swallowed, and _loading then stays set.
                        this.BeginInvoke(new Action(() =>
                        {
                            // The parent row was cleared during the load, so the result is
                            // discarded.
                            if (this._row == null)
                            {
                                this.Enabled = true;
                                this._loading = false;
                                return;
                            };
                            // Compares the "id" column of the row captured at request time with
                            // the current row. A mismatch means a newer row was set, so the load
                            // is repeated for _row with the originally captured filter.
                            if (asyncObject.Row["id"].Equals(this._row["id"]))
                            {
                                this.UpdateGui(asyncObject);
                                this.Enabled = true;
                                this._loading = false;
                            }
                            else
                            {
                                this._loading = false;
                                this.OnRefreshTableRequest(filter, _row);
                            }
                        }));
                    }
                    catch (Exception) { }
                }
                else
                {
                    this._loading = false;
                }
            });
        }

        /// <summary>
        /// Must be overridden while the insert button is visible, or clicking it throws.
        /// </summary>
        protected virtual void OnInsertRecord()
        {
            throw new NotSupportedException();
        }

        protected virtual void OnChangeRecord(DataRow row)
        {
            throw new NotSupportedException();
        }

        protected virtual DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            throw new NotSupportedException();
        }

        protected virtual void OnItemFill(ListViewItem item, DataRow row)
        {
        }

        protected virtual void OnSelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refreshes every time the control becomes visible, pairing with the Row setter.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                this.RefreshTable();
            }
        }

        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            this.OnItemFill(e.Item, e.Row);
        }

        private void btInsert_Click(object sender, EventArgs e)
        {
            this.OnInsertRecord();
        }
      
        private void btRemove_Click(object sender, EventArgs e)
        {
            // Each selected item's Tag is cast to the DataRow it represents.
            List<DataRow> rows = (from ListViewItem objItem in this.dlvTable.SelectedItems select (DataRow)objItem.Tag).ToList();
            if (rows.Count > 0)
            {
                try
                {
                    dlvTable.BeginUpdate();
                    // The hook returns the rows actually removed. Only list items whose Tag
                    // matches one of them by reference are removed, and null removes none.
                    DataRow[] result = this.OnRemoveRecord(rows.ToArray());
                    if (result != null)
                    {
                        foreach (ListViewItem objListViewItem in this.dlvTable.SelectedItems)
                        {
                            foreach (DataRow objDataRow in result)
                            {
                                if (objDataRow == objListViewItem.Tag)
                                {
                                    objListViewItem.Remove();
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // EndUpdate runs in finally, so the list redraws even if the hook throws.
                    dlvTable.EndUpdate();
                }
            }
        }

        private void btFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the filter with blank text is undone. Setting Checked to false raises this
            // handler again, which then refreshes without a filter.
            if (this.txtFilter.Text.Trim().Length == 0 && this.btFilter.Checked)
            {
                this.btFilter.Checked = false;
                return;
            }
            this.RefreshTable();
        }

        private void dlvTable_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key reuses the remove path, including its empty-selection check.
                this.btRemove_Click(this, EventArgs.Empty);
            }
        }

        private void OnBtnChangeClick(object sender, EventArgs e)
        {
            // Change requires exactly one selected item. Zero or several do nothing.
            if (this.dlvTable.SelectedItems.Count != 1)return;
            ListViewItem objListViewItem = this.dlvTable.SelectedItems[0];
            DataRow objDataRow = (DataRow)objListViewItem.Tag;
            this.OnChangeRecord(objDataRow);
        }

        protected virtual void OnItemActivate(object sender, EventArgs e)
        {
            // Activating an item opens it for change only while the change button is enabled.
            if (this.btChange.Enabled)
            {
                this.OnBtnChangeClick(this.btChange, EventArgs.Empty);
            }
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            
            if(e.KeyCode == Keys.Return)
            {
                // Enter turns the filter on for non-empty text and off for blank text. A change in
                // Checked already refreshes through btFilter_CheckedChanged. The explicit call
                // covers an unchanged state, and SuppressKeyPress keeps Enter from reaching the
                // text box.
                btFilter.Checked = this.txtFilter.Text.Trim().Length > 0;
                RefreshTable();
                e.SuppressKeyPress = true;
            }
        }

        #region Update

        /// <summary>
        /// Atualiza a section com registro definido com o id do objeto DataRow
        /// </summary>
        public void RefreshRow(DataRow objDataRow)
        {
            // Forwards to OnRowUpdateRequest, which does nothing unless overridden.
            this.OnRowUpdateRequest(objDataRow);
        }

        /// <summary>
        /// Adiciona um novo registro na tabela com informacoes do objeto DataRow referente ao novo objeto
        /// </summary>
        public void AddNewRow(DataRow row)
        {
            // Forwards to the DataRow overload of OnAddNewRowRequest. The base version is empty.
            this.OnAddNewRowRequest(row);
        }

        /// <summary>
        /// Adiciona um novo registro na tabela a partir do id
        /// </summary>
        public void AddNewRow(long id)
        {
            // Forwards to the id overload of OnAddNewRowRequest. The base version is empty.
            this.OnAddNewRowRequest(id);
        }

        #endregion

        protected virtual void UpdateGui(Object state)
        {
            AsyncFillTableObject objAsyncObjet = state as AsyncFillTableObject;
            if (objAsyncObjet != null)
            {
                // Data is cast to DataSet. A subclass whose AsyncLoadData returns another type
                // must override this method.
                this.FillTable((DataSet)objAsyncObjet.Data);
            }
        }

        protected virtual object[] GetParamsToFill()
        {
            // By default no parameters are passed to the asynchronous load.
            return new object[0];
        }

        protected virtual object AsyncLoadData(AsyncFillTableObject sysncObject)
        {
            // Runs on the background action, not the UI thread. It must be overridden by any
            // subclass that uses OnAsyncRefreshTableRequest.
            throw new NotSupportedException();
        }

        protected virtual void OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
        }

        protected virtual void OnRowUpdateRequest(DataRow objOldDataRow)
        {
        }

        protected virtual void OnAddNewRowRequest(DataRow row)
        {
        }

        protected virtual void OnAddNewRowRequest(long id)
        { }

        public virtual void RefreshSubSections()
        {
        }

        public Color? FirstColor
        {
            // Returns the same shared menu color that the designer assigns to the toolbar
            // background.
            get { return TableSectionControl.DefaultMenuColor; }
        }
    }
}

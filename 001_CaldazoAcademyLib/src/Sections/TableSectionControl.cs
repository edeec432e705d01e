using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Bridevan.Biblioteca.DatabaseLib.DataObject;

using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;

using TalnoZa;
using TalnoZa.ListView;
using TalnoZa.Messages;
using TalnoZa.Navigation.Pages;

namespace Caldazo.Academy.Lib.Sections 
{
    /// <summary>
    /// This is the base list screen. Derived sections supply the page queries, the page counts, and
    /// the row add, update and removal rules. This class handles paging, selection, the three
    /// sliding panels and the keyboard shortcuts.
    /// </summary>
    public class TableSectionControl : SectionControl , TalnoZa.Shortcuts.IShortcutControl , ITableSection
    {
        /// <summary>
        /// Motion for the Filter control area.
        /// </summary>
        protected TalnoZa.MotionHiddenContainer mhcFilter;

        /// <summary>
        /// Motion for the Insert control area.
        /// </summary>
        protected TalnoZa.MotionHiddenContainer mhcInsert;

        /// <summary>
        /// Motion for the Edit control area.
        /// </summary>
        protected TalnoZa.MotionHiddenContainer mhcEdit;

        /// <summary>
        /// Helper object to handle multiple motion expansion control.
        /// </summary>
        private readonly TalnoZa.MotionHiddenExclusiveExpansion _motionExpansionEx 
            = new TalnoZa.MotionHiddenExclusiveExpansion();

        /// <summary>
        /// The tooltip handler.
        /// </summary>
        protected TalnoZa.ToolTips.MultipleToolTips MobjShortcutTips = 
            new TalnoZa.ToolTips.MultipleToolTips();

        /// <summary>
        /// The handler of injectable data controls.
        /// </summary>
        private readonly InputContainer _inputContainer = new InputContainer();        

        /// <summary>
        /// The handler of the expansion row changes.
        /// </summary>
        private readonly EditContainer _editContainer = new EditContainer();

        /// <summary>
        /// It maintains a list of the included data controls.
        /// </summary>
        private List<InputControl> _inputList = new List<InputControl>();

                    
        /// <summary>
        /// Changes whenever a function expands.
        /// </summary>
        private bool _hasSelectionChanged;
            
        /// <summary>
        /// The last state of the filter being expanded or not.
        /// </summary>
        private bool _lastFilterState;

        /// <summary>
        /// The current page being showed.
        /// </summary>
        private int _currentPage;

        /// <summary>
        /// Creates a new table section.
        /// </summary>
        public TableSectionControl() 
        {
            InitializeComponent();

            // At design time, the containers are not wired together and no tooltips are
            // registered, so the designer shows the control without running this setup.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                _inputContainer.OnTabSelectionChanged += OnTabSelectionChanged;

                // The edit container and the input container both report to this section as their
                // owner.
                _editContainer.SectionOwner = _inputContainer.SectionOwner = this;

                mhcInsert.InnerControl = _inputContainer;
                mhcEdit.InnerControl = _editContainer;

                // Only the insert and edit panels are registered as mutually exclusive. The filter
                // panel is not registered, so it can stay open together with either of them.
                _motionExpansionEx.Add(mhcInsert);
                _motionExpansionEx.Add(mhcEdit);

                mhcInsert.ExpandedChanged += OnExpandedChanged;
                mhcEdit.ExpandedChanged += mhcEdit_ExpandedChanged;

                // The tooltip texts must match the keys handled in SolveShortcut: R for insert, E
                // for edit, F for filter.
                MobjShortcutTips.Add(mhcInsert, "<CTRL + R>");
                MobjShortcutTips.Add(mhcEdit, "<CTRL + E>");
                MobjShortcutTips.Add(mhcFilter, "<CTRL + F>");
            }
        }

        /// <summary>
        /// Called when the selected input tab changes.
        /// </summary>
        /// <param name="sender">The control that fired this event.</param>
        /// <param name="e">The arguments for the event.</param>
        private void OnTabSelectionChanged(object sender, EventArgs e)
        {
            // Exceptions from BeginInvoke are discarded. BeginInvoke throws, for example, when the
            // window handle has not been created yet.
            try
            {
                // The bounds are adjusted after the tab switch has finished processing, so the
                // height read belongs to the newly selected input control. TabSelected is -1 when
                // no tab is selected.
                this.BeginInvoke(new EventHandler( (o,a) =>
                {
                    if (_inputContainer.TabSelected != -1)
                    {
                        var ctrl = _inputContainer.GetInputControlAt(_inputContainer.TabSelected);
                        this.mhcInsert.AdjustBounds(ctrl.Height);
                    }
                }));
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Insert a tool strip button on the toolbar.
        /// </summary>
        /// <param name="item">The tool strip button.</param>
        protected void InsertToolItem(ToolStripItem item)
        {
            // Items are added after the designer's remove button, so the remove button always
            // stays first.
            tlbToolbar.Items.Add(item);
        }
        protected void InsertToolItem(int index, ToolStripItem item)
        {
            // The index counts the remove button, which is at position 0.
            tlbToolbar.Items.Insert(index, item);
        }

        public void CloseFilterContainer()
        {
            this.mhcFilter.Expanded = false;
        }

        #region Control Expansion
        /// <summary>
        /// Get this sections control motion.
        /// </summary>
        protected TalnoZa.MotionHiddenExclusiveExpansion ExpansionEx
        {
            get { return _motionExpansionEx; }
        }

        #endregion

        #region EditRowExChanged

        /// <summary>
        /// The inner container of the control to be show when editando a row.
        /// </summary>
        public InputControl EditControl 
        {            
            get 
            {
                return _editContainer.InnerControl;
            }
            set 
            {
                // The handler is detached from the old control before the swap, so a replaced
                // control no longer forwards its link clicks. Setting the same control twice still
                // leaves exactly one subscription.
                if (_editContainer.InnerControl != null)
                {
                    _editContainer.InnerControl.LinkClicked -= MessageControl_LinkClicked;
                }

                _editContainer.InnerControl = value;

                if (_editContainer.InnerControl != null)
                {
                    _editContainer.InnerControl.LinkClicked += MessageControl_LinkClicked;
                }
            }                
        }

        #endregion


        /// <summary>
        /// Called when a link is clicked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Argumentos relacionados ao messagecontrol. Contendo: nican  e de qual messagecontrol ele veio.</param>
        private void MessageControl_LinkClicked(object sender, LinkArgs e)
        {
            // Link clicks from any input control or the edit control all end up in the single
            // OnMessageLinkClicked override.
            this.OnMessageLinkClicked(e.LinkName, e.LinkText); //call my parent message sender.
        }        

        /// <summary>
        /// Insert the recieved row on the table, at top.
        /// </summary>
        /// <param name="insertedRow">The table to be inserted on the table.</param>
        public void InsertRow(DataObjectRow insertedRow)
        {
            // KeepCount trims the list back to RowsPerPage, so inserting at the top pushes the
            // last row off the current page.
            dlvTable.InsertDataObjectRow(insertedRow);
            dlvTable.KeepCount(RowsPerPage);
        }

        /// <summary>
        /// Called when the table has to be filled.
        /// </summary>
        /// <param name="dataSource">The table where all the data came from.</param>
        protected void FillTable(DataSet dataSource, bool forceFocus = false)
        {            
            dlvTable.DataSource = dataSource;
            // The first row is selected only when the list asks for it and has at least one row.
            // Focus is moved to the list only when there is more than one row to move between.
            if (dlvTable.SelectFirstRowOnFill && dlvTable.Items.Count > 0) 
            {
                // Let's try to play safe here.
                try
                {
                    dlvTable.Items[0].Selected = true;
                    if (forceFocus && dlvTable.Items.Count > 1)
                    {
                        dlvTable.Focus();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Update the dlvTable Shown row with new data.
        /// </summary>
        /// <param name="objOldDataRow">The appearance state of the data row. represents the state it is shown on the screen.</param>
        /// <param name="objNewDataRow">The new state of the data row. represents the state that must be shown.</param>
        protected void UpdateRow(DataRow objOldDataRow, DataRow objNewDataRow)
        {                                         
            dlvTable.UpdateRow(objOldDataRow , objNewDataRow);            
        }

        /// <summary>
        /// Insert a new dataRow on the table.
        /// </summary>
        /// <param name="objNewDataRow">The new data row to be inserted on the list.</param>
        protected void InsertRow(DataRow objNewDataRow)
        {
            EditContainer editContainer = this.mhcEdit.InnerControl as EditContainer;
            InputContainer insertContainer = this.mhcInsert.InnerControl as InputContainer;
            if (editContainer != null)
            {
                if (editContainer.InnerControl != null)
                {
                    // The new row is not an edit target, so the edit control's row is cleared, and
                    // the list selection is cleared along with it.
                    editContainer.InnerControl.InputDataRow = null; //the datarow is being added, lets set it's value to null @ the editContainer.
                }
                dlvTable.SelectedItems.Clear();
            }

            // The row always goes in at position 0, so it appears at the top no matter how the
            // list is ordered.
            dlvTable.InsertRow(objNewDataRow, 0); // Insert the table on first row. -> sorting issues solved.


            if (editContainer != null && insertContainer != null)
            {
                var innerControl = editContainer.InnerControl;
                // The message is carried over to the edit panel only when there is exactly one
                // insert control. With several tabs, it is not defined which control's message
                // applies.
                if (insertContainer.GetInputControls().Length == 1)
                {
                    var insertControl = insertContainer.GetInputControlAt(0);

                    if (innerControl != null && insertControl != null)
                    {
                        MessageControl message = insertControl.GetMessage();
                        if (message != null)
                        {
                            // Visibility is read before expanding the edit panel, because the
                            // expansion can change the layout of the insert control.
                            bool messageVisible = message.Visible;

                            //Every time the users insert a line, the row expands;
                            this.mhcEdit.Expanded = true;

                            if (messageVisible)
                            {
                                //And show the message on top of it
                                innerControl.ShowMessage((InputControl.MessageTypes)message.MsgType, message.Message);
                            }
                            else
                            {
                                message.Hide();
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Set the image field on the list view.. If you send NO_FIELD the list will have no image.
        /// </summary>
        /// <param name="strIconField">The name of the field to be marked as Image on the table. The ImageList must contain this item :)</param>
        /// <param name="ilsImages">The list of images.</param>
        protected void SetImageIconField(string strIconField, ImageList ilsImages)
        {
            dlvTable.IconField = strIconField;
            dlvTable.SmallImageList = ilsImages;            
        }

        /// <summary>
        /// Show no icons on the table.
        /// </summary>
        /// <param name="ilsImages">Nova lista de icones.</param>
        protected void SetImageIcon(ImageList ilsImages)
        {
            // "NO_FIELD" is the value SetImageIconField documents as meaning the list has no icon
            // field.
            dlvTable.IconField = "NO_FIELD";
            dlvTable.SmallImageList = ilsImages;
        }


        protected void AdjustEditBounds(Control control)
        {
            mhcEdit.AdjustBounds(control);            
        }        

        /// <summary>
        /// Include a field on the column table.
        /// </summary>
        /// <param name="strFiled">The field name in the data table.</param>
        /// <param name="strAlias">The field alias</param>
        /// <param name="intWidth">The field width</param>
        protected void AddColumnField(string strFiled, string strAlias, int intWidth)
        {            
            dlvTable.AddColumnField(strFiled, strAlias, intWidth);
        }

        /// <summary>
        /// Include a field on the column table + Format.
        /// </summary>
        /// <param name="strFiled">The field name in the data table.</param>
        /// <param name="strAlias">The field alias</param>
        /// <param name="strFormat">The display format.</param>
        /// <param name="intWidth">The field width</param>
        protected void AddColumnField(string strFiled, string strAlias, string strFormat, int intWidth)
        {
            dlvTable.AddColumnField(strFiled, strAlias, strFormat, intWidth,
                HorizontalAlignment.Left);
        }
                               
        /// <summary>
        /// Include a input control on the table.
        /// </summary>
        /// <param name="title">Input Title on the folder.</param>
        /// <param name="inputCtrl">Input control to be included.</param>
        protected void AddInput(string title, InputControl inputCtrl)
        {
            AddInput(title, string.Empty, false, Keys.Back, inputCtrl);
        }

        /// <summary>
        /// Include a input control on the table.
        /// </summary>
        /// <param name="title">Input Title on the folder.</param>
        /// <param name="subtitle">Subtitle for the input.</param>
        /// <param name="control">If the tab selection by ctrl + number is needed</param>
        /// <param name="key">The shortcut key to select the tab., ex: tab3 ,   control+3</param>
        /// <param name="inputCtrl">Input control to be included.</param>
        protected void AddInput(string title, string subtitle, bool control, Keys key, InputControl inputCtrl)
        {
            _inputContainer.AddInput(title, subtitle,  control, key, inputCtrl);

            //subscribe the click event
            inputCtrl.LinkClicked += MessageControl_LinkClicked;

            //refresh the control on the interface.
            mhcInsert.InnerControl = null;
            mhcInsert.InnerControl = _inputContainer;
        }

        /// <summary>
        /// Remove a injectable input control.
        /// </summary>
        /// <param name="inputControl">the control to be removed</param>
        protected void RemoveInput(InputControl inputControl)
        {
            // The handler is detached before removal, so the removed control stops reaching
            // OnMessageLinkClicked.
            inputControl.LinkClicked -= MessageControl_LinkClicked;
            _inputContainer.RemoveInput(inputControl);
        }

        /// <summary>
        /// Late focus event.
        /// </summary>
        private void LateFocus()
        {
        }       

        /// <summary>
        /// The the row selection has changed
        /// </summary>
        protected virtual void FireRowSelectionChanged(DataRow dataRow)
        {
            this.OnRowSelectionChanged(dataRow);
            
            // Whenever the row change, lets put the focus back on the table.
            if (Created)
            {
                // BeginInvoke needs a window handle, so the deferred call is queued only once the
                // control has been created.
                BeginInvoke(new MethodInvoker(LateFocus));
            }
        }

        #region Events

        /// <summary>
        /// Updates the pages control with the desired count, otherwise, updates based on the current filter.
        /// </summary>
        /// <param name="iPagesCount"> -1 -> when not selected, -2 -> shouldn't be updated! </param>
        protected void UpdatePagesControl(int iPagesCount = -1)
        {
            // -2 means the page count must not be touched. Any other negative value means the
            // count comes from GetPagesCount with the current filter state.
            if (iPagesCount == -2) 
            {
                return;
            }

            // If there is no selected page count, lets use the the value from the filter.
            if (iPagesCount < 0)
            {
                iPagesCount = GetPagesCount(RowsPerPage, mhcFilter.Expanded);
            }

            // A zero or negative count is raised to 1, so the page control never shows an empty
            // range, even for an empty result.
            if (iPagesCount <= 0)
            {
                iPagesCount = 1;
            }

            if (iPagesCount != lnkPageControl.PagesCount)
            {
                lnkPageControl.PagesCount = iPagesCount;

                // If the new number of pages is greater than the current page, let's reset the current page.
                if (_currentPage >= lnkPageControl.PagesCount)
                {        
                    lnkPageControl.CurrentPage = lnkPageControl.PagesCount-1;
                }
            }
        }

        /// <summary>
        /// Refresh the dataTable used from the derived class.
        /// </summary>
        public void RefreshTable()
        {
            if (!HasUseStarted) return;

            // A change in the filter's expanded state always sends the list back to page 0,
            // because page numbers counted over the filtered and unfiltered results do not match.
            if (_lastFilterState != mhcFilter.Expanded)
            {
                _lastFilterState = mhcFilter.Expanded;
                
                // Whenever the state of the filter changes, we MUST show page 0
                lnkPageControl.CurrentPage = 0;
				// When the filter has just opened, the table is not reloaded here. Closing the
				// filter falls through and reloads the unfiltered first page at once.
				if (_lastFilterState) {
					return;
				}
            }

            // Call any event necessary.
            this.OnBeforeRefreshTable();

            // Call the table update and retrieve how many pages are requested from the derived class.
            int iTablePagesCount = this.OnTableUpdateRequest(RowsPerPage * _currentPage, RowsPerPage, mhcFilter.Expanded);

            // Setup the updated/requested page count.
            UpdatePagesControl(iTablePagesCount);            
        }

        /// <summary>
        /// Refresh the dataTable used from the derived class.
        /// </summary>
        public void RefreshTableAsync()
        {
            if (!HasUseStarted) return;

            if (_lastFilterState != mhcFilter.Expanded)
            {
                _lastFilterState = mhcFilter.Expanded;

                // Whenever the state of the filter changes, we MUST show page 0
                lnkPageControl.CurrentPage = 0;
                if (_lastFilterState)
                {
                    return;
                }
            }

            // Call any event necessary.
            this.OnBeforeRefreshTable();

            // Call the table update and retrieve how many pages are requested from the derived class.
            BeginInvoke(new Action(() =>
                            {
                                var iTablePagesCount = OnTableUpdateRequest(RowsPerPage*_currentPage, RowsPerPage,
                                                                            mhcFilter.Expanded);
                                UpdatePagesControl(iTablePagesCount);
                            }));
        }

        /// <summary>
        /// called to update the table row.
        /// </summary>
        public void RefreshRow(DataRow objDataRow)
        {            
            this.OnRowUpdateRequest(objDataRow);            
        }

        /// <summary>
        /// Called whenever there is need to Add a new row.
        /// </summary>
        public void AddNewRow(DataRow row)
        {
            this.OnAddNewRowRequest(row);            
        }

        public void AddNewRow(long id) 
        {
            this.OnAddNewRowRequest(id);                    
        }
        #endregion

        #region OverrideMethods

        /// <summary>
        /// Called to update the count of pages, saitting it into the page index control.
        /// </summary>
        /// <param name="rowsPerPage">The number of rows per page</param>
        /// <param name="hasFilter">If a filter is being used.</param>
        /// <returns>The total of pages to be exhibited.</returns>
        protected virtual int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // By default there is a single page. Derived screens that page their data must
            // override this.
            return 1;
        }

        /// <summary>
        /// Called when a table is about to update.
        /// </summary>
        protected virtual void OnBeforeRefreshTable()
        {            
        }  

        /// <summary>
        /// Called when the table is required to be filled.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="row"></param>
        protected virtual void OnItemFill(ListViewItem item , DataRow row)
        {            
        }

        /// <summary>
        /// Called when the table is required to be updated.
        /// </summary>
        /// <param name="offset">The offset of the rows on the database.</param>
        /// <param name="length">The length of the rows desired.</param>
        /// <param name="hasFilter">If the filter is expanded/active.</param>
        /// <returns>The total amount of pages from the query, -1 if it should included by the controller.</returns>
        protected virtual int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Return a negative number, to turn off the count ... won't update the page control.
            return -1;
        }	

        /// <summary>
        /// Called when a row is requested to be updated.
        /// </summary>
        public virtual void OnRowUpdateRequest(DataRow objOldDataRow){}

        public virtual void OnRowUpdateRequest(DataRow objOldDataRow, bool updateInputControl)
        {
        }
        
        /// <summary>
        /// Called when a new row is added 
        /// </summary>
        /// <param name="row"></param>
        protected virtual void OnAddNewRowRequest(DataRow row)
        {
            // By default, a new row goes to the top of the list, the same position InsertRow uses.
            dlvTable.InsertRow(row, 0); // Insert the table on first row. -> sorting issues solved.
        }

        protected virtual void OnAddNewRowRequest(long id) {}

        /// <summary>
        /// Called when a row is selected on the list box.
        /// </summary>
        /// <param name="dataRow">The new selected datarow, could be null if nothing is selected.</param>
        protected virtual void OnRowSelectionChanged(DataRow dataRow)
        {	
        }

        /// <summary>
        /// Called when a row is about to be removed.
        /// </summary>
        /// <param name="dataRow">The datarow to be removed.</param>
        protected virtual bool OnRowRemoved(DataRow dataRow)
        {
            // Returning false keeps the row in the list. Only true lets tlbtRemove_Click remove
            // it.
            return false;
        }

        /// <summary>
        /// Called when a messageControl element is clicked!
        /// </summary>
        /// <param name="linkName">The name of the element clicked.</param>
        /// <param name="linkText">The image name of the element clicked.</param>
        protected virtual void OnMessageLinkClicked(string linkName, string linkText)
        {         
        }

        #endregion

        #region Exposed Properties

        /// <summary>
        /// Gets the current page number
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
        }

        /// <summary>
        /// Returns the num for the current tab selected.
        /// </summary>
        protected int TabSelected
        {
            get { return _inputContainer.TabSelected; }
            set { _inputContainer.TabSelected = value; }
        }

        /// <summary>
        /// The tooltips to present the shortcut associated to each container.
        /// </summary>
        protected TalnoZa.ToolTips.MultipleToolTips ShortcutTips
        {
            get { return this.MobjShortcutTips; }
        }

        protected FilterControl FilterControl
        {
            // This cast throws if mhcFilter holds a control that is not a FilterControl. Assign
            // the filter only through this property.
            get { return (FilterControl)mhcFilter.InnerControl; }
            set
            {
                mhcFilter.InnerControl = value;
                if (value != null)
                {
                    // The section is set as owner only for a real filter, because null clears the
                    // panel.
                    value.SectionOwner = this;
                }
            }
        }
        #endregion

        /// <summary>
        /// Also used by the designer code for the toolbar background.
        /// </summary>
        public static Color DefaultMenuColor { get { return Color.FromArgb(0xff, 0xff, 0xe6); } }

        #region Auto Subscribed Events
        
        /// <summary>
        /// Called when some element of the table is to be filled, and the control listener haven't implement.
        /// </summary>
        /// <param name="sender">Sent from the table.</param>
        /// <param name="e">The event arguments, containing the ListViewItem and datarow to be filled.</param>
        private void OnItemFill(object sender, DataListViewArgs e)
        {
            OnItemFill(e.Item, e.Row);
        }

        /// <summary>
        /// Called when the hide animation is finished. :
        /// Refresh the table with the new content as the filter change!
        /// </summary>
        /// <param name="sender">The object firing the event!.</param>
        /// <param name="e">Events arguments.</param>
        private void mhcFilter_ExpansionTerminated(object sender, EventArgs e)
        {
            // Place focus on the filter as the form comes up
            if (mhcFilter.Expanded && this.FilterControl!=null)
            {
                // When the filter opens, its text is selected, so typing replaces the previous
                // criteria.
                this.FilterControl.SelectAll();
            }

            // The table is refreshed only once the filter's animation has finished. RefreshTable
            // itself decides whether a change in the filter state resets the page.
            this.RefreshTable();
        }

        /// <summary>
        /// Called when the filter motion starts
        /// </summary>
        /// <param name="sender">The object firing the event!.</param>
        /// <param name="e">Events arguments.</param>
        private void mhcFilter_ExpandedChanged(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// Called whenever the inputs motion is triggered the expansion. Whenever the inputs are activated, we have to setup the width.
        /// </summary>
        /// <param name="sender">The object firing the event!</param>
        /// <param name="e">Events Argumentos .. eww</param>
        private void OnExpandedChanged(object sender, EventArgs e)
        {
            // ExpandedChanged fires for both opening and closing, so the derived hook runs only on
            // opening.
            if (mhcInsert.Expanded) 
            {
                this.OnExpandedDataControls();                
            }
        }

        /// <summary>
        /// Called whenever the edit motion expand!
        /// </summary>
        /// <param name="sender">The object firing the event!</param>
        /// <param name="e">The arguments ... eww :(</param>
        private void mhcEdit_ExpandedChanged(object sender, EventArgs e)
        {
            if (mhcEdit.Expanded)
            {
                this.OnExpandedDataControls();
            }
        }

        /// <summary>
        /// Called when the table has a item activated.
        /// </summary>
        /// <param name="sender">The object firing the event!</param>
        /// <param name="e">The arguments ... eww :(</param>
        protected virtual void OnItemActivate(object sender, System.EventArgs e)
        {
            // Activating a row, by double click or Enter, opens the edit panel. Through the
            // exclusive expansion, this closes the insert panel.
            mhcEdit.Expanded = true;
        }

        /// <summary>
        /// Deactivate the tabEximcontrol, so the control can have it's own shortcuts.
        /// </summary>
        protected void DeactivateTabExControl()
        {
            // Lets set all the tabEXControl to false
            _inputContainer.DeactivateTabExControl();            
        }

        /// <summary>
        /// Called when the selection 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionChangedFinalDecision(object sender, EventArgs e)
        {
            // The flag is still set only if no row was selected after the deselect, so listeners
            // receive a null row once.
            if (_hasSelectionChanged)
            {
                FireRowSelectionChanged(null);
            }
        }

        /// <summary>
        /// Called when the selection changes, 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dlvTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dlvTable.SelectedItems.Count > 0)
            {
                // Clearing the flag cancels any pending empty-selection report that was queued by
                // the deselect half of the same change.
                _hasSelectionChanged = false;
                tlbtRemove.Enabled = true;
                FireRowSelectionChanged((DataRow)dlvTable.SelectedItems[0].Tag);

            }
            else
            {
                // When the selection moves from one row to another, a ListView first raises
                // SelectedIndexChanged with nothing selected and then raises it again for the new
                // row. The "nothing selected" case is therefore only decided later, in
                // SelectionChangedFinalDecision. If a real selection arrives first, the flag goes
                // back to false and no null row is reported.
                _hasSelectionChanged = true;

                // Reenqueue event
                BeginInvoke(new EventHandler(SelectionChangedFinalDecision), new object[] { sender, e });
                tlbtRemove.Enabled = false;
            }

        }

        protected void ChangeRemoveButtonText(string newText)
        {
            tlbtRemove.Text = newText;
        }

        protected void SetSelectedIndex(int intIndex)
        {
            // This throws for an index outside the list. Callers must pass a valid row position.
            this.dlvTable.Items[intIndex].Selected = true;
        }
        protected void ChangeRemoveButtonEnabling(bool newEnableState)
        {
            tlbtRemove.Enabled = newEnableState;
        }

        /// <summary>
        /// Returns -1 when nothing is selected. MultiSelect is off, so there is at most one
        /// selected item.
        /// </summary>
        protected int GetSelectedIndex()
        {
            if (dlvTable.SelectedItems.Count > 0)
            {
                return dlvTable.SelectedItems[0].Index;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Insert a ToolStripButton on the Toolbar.
        /// </summary>
        /// <param name="objToolStripButton">The ToolStripButton to be inserted.</param>
        protected void InsertMenuButton(ToolStripButton objToolStripButton)
        {
            tlbToolbar.Items.Add(objToolStripButton);
        }

        /// <summary>
        /// Insert a ToolStripDropDown on the Toolbar.
        /// </summary>
        /// <param name="toolStripDropDown">The ToolStripDropDown to be inserted.</param>
        protected void InsertComboBox(ToolStripComboBox toolStripDropDown)
        {
            tlbToolbar.Items.Add(toolStripDropDown);
        }

        /// <summary>
        /// Retorna a DataRow que está selecionada na lista
        /// </summary>
        /// <returns>DataRow  da linha selecionada</returns>
        protected DataRow SelectedRow()
        {
            // Every list item carries its DataRow in Tag. This returns null when no row is
            // selected.
            if (dlvTable.SelectedItems.Count > 0)
            {
                return (DataRow)dlvTable.SelectedItems[0].Tag;
            }
            return null;
        }

        /// <summary>
        /// Called when the remove button is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlbtRemove_Click(object sender, EventArgs e)
        {
            // remove! Can present refused if the listbox is empty.
            if (dlvTable.SelectedItems.Count > 0)
            {
                ListViewItem lvItem = dlvTable.SelectedItems[0];

                // Ask the controller if the row removal is allowed..
                if (OnRowRemoved((DataRow)lvItem.Tag))
                {
                    // The index is taken before Remove, because the item's Index is no longer
                    // valid afterwards.
                    int indexOfRemove = lvItem.Index;

                    // Remove the row from the list.
                    lvItem.Remove();
                   
                    // Check if there are rows left on the list.
                    if (dlvTable.Items.Count > 0)
                    {
                        // After a removal, the row that slid into the removed position is
                        // selected. If the last row was removed, the new last row is selected
                        // instead. If the list is now empty, nothing is selected, and the remove
                        // button is disabled through SelectedIndexChanged.
                        if (indexOfRemove < dlvTable.Items.Count)
                        {
                            dlvTable.Items[indexOfRemove].Selected = true; // select next if available
                        }
                        else
                        {
                            dlvTable.Items[dlvTable.Items.Count - 1].Selected = true; // if not, select last.
                        }
                    }      
              
                    
                    // -1 makes the page count be recomputed through GetPagesCount, because the row
                    // total has just changed.
                    UpdatePagesControl(-1); // Refresh page count.

                }
            }
        }

        /// <summary>
        /// Called when a key is hit, ex: delete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dlvTable_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes a row only while the remove button is enabled, which happens only
            // while a row is selected.
            if (e.KeyCode == Keys.Delete && tlbtRemove.Enabled)
            {
                tlbtRemove_Click(this, new EventArgs());
            }
        }
        #endregion

        #region IShortcutControl

        /// <summary> 
        /// Solve shortcuts related to this control. You still need to make sure the other shortcuts are sent
        /// </summary>
        /// <param name="sender">The data being sent.</param>
        /// <param name="e">The key event argumens.</param>
        public virtual void SolveShortcut(object sender , KeyEventArgs e)
        {
            // Each Ctrl shortcut toggles its panel, so pressing the same combination again closes
            // it.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.R:
                         mhcInsert.Expanded = !mhcInsert.Expanded; // toggle
                        break;
                    case Keys.E:
                         mhcEdit.Expanded = !mhcEdit.Expanded; // toggle                         
                        break;
                    case Keys.F:
                        mhcFilter.Expanded = !mhcFilter.Expanded; // toggle
                        break;
                }
            }


            // A child that handles the key sets SuppressKeyPress. Each stage checks this again, so
            // a key is consumed by at most the first handler that claims it: the section first,
            // then the visible child controls, then the edit container.
            if (e.SuppressKeyPress == false)
            {
                // Send shortcut to all the visibles controls.
                TalnoZa.Shortcuts.ShortcutSender.Send(sender, e, this.Controls);
            }

            // If lets EditControl Solve his shortcuts.
            if (e.SuppressKeyPress == false)
            {
                _editContainer.SolveShortcut(sender, e);
            }
        }

        /// <summary>
        /// Show all the necessary indicators for the shortcuts.
        /// </summary>
        public virtual void ShowShortcuts()
        {
            // Show the tooltips
            MobjShortcutTips.ShowAll();

            // Shows the tab ex controls.
            _inputContainer.ShowShortcuts();
            _editContainer.ShowShortcuts();            


            // Show the child shortcuts.            
            TalnoZa.Shortcuts.ShortcutSender.Show(this._inputContainer);
        }

        /// <summary>
        /// Hide all the unnecessary indicators for the shortcuts.
        /// </summary>
        public virtual void HideShortcuts()
        {
            // Hide the tooltips
            MobjShortcutTips.HideAll();

            // Hide the tab ex shortcuts controls
            _inputContainer.HideShortcuts();
            _editContainer.HideShortcuts();


            // Hide the child shortcuts.            
            TalnoZa.Shortcuts.ShortcutSender.Hide(this._inputContainer);
        }

        #endregion

        #region PageControlIndex
        /// <summary>
        /// Called when the page number is changed, so we can refresh the form.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="e">The argumens for the event.</param>
        private void lnkPageControl_CurrentPageChanged(object sender, EventArgs e)
        {
            // Refresh!!
            _currentPage = this.lnkPageControl.CurrentPage;
            // A negative page from the page control is treated as page 0, so the offset sent to
            // OnTableUpdateRequest is never negative.
            if (_currentPage < 0)
            {
                _currentPage = 0;
            }
            // Refresh the table.
            this.RefreshTable();
        }

        #endregion

        public void RefreshTableRequest(object sender, EventArgs e)
        {
            RefreshTable();
        }
        public void InsertRowRequest(object sender , TableSectionArgs e)
        {
            // These public handlers let other components drive this table through events with the
            // matching signatures.
            InsertRow(e.Row);
        }
        public void UpdateRowRequested(object sender , TableSectionArgs e)
        {
            UpdateRow(e.Row, e.NewRow);
        }

        /// <summary>
        /// Represent the event args for the TableSection;
        /// </summary>
        public class TableSectionArgs : EventArgs
        {
            /// <summary>
            /// Row is the row currently shown. NewRow is used only by UpdateRowRequested, as the
            /// replacement row.
            /// </summary>
            private DataRow _row;
            private DataRow _newRow;

            public DataRow Row 
            {
                get { return _row; }
                set { _row = value; }
            }

            public DataRow NewRow
            {
                get { return _newRow; }
                set { _newRow = value; }
            }
        }

        /// <summary>
        /// Called when the controls are expanded, so if necessary, you can have autofocus.
        /// </summary>
        protected virtual void OnExpandedDataControls()
        {
            
        }

        private void pnlUserArea_Layout(object sender, LayoutEventArgs e)
        {
            // dlvTable is docked to Fill, so its current height follows whatever space is left.
            // Only its minimum height is counted toward the scroll area. For example, panels of
            // 73, 20, 20, 21 and 26 plus the table's minimum of 200 give 360.
            var totalHeight = pnlUserArea.Controls.Cast<Control>().Sum(x => x==dlvTable ? x.MinimumSize.Height : x.Height);                

            var min = pnlUserArea.AutoScrollMinSize;

            min.Height = totalHeight;

            // The size is assigned only when it differs, because setting AutoScrollMinSize
            // triggers a new layout and would re-enter this handler.
            if(pnlUserArea.AutoScrollMinSize != min)
            {
                pnlUserArea.AutoScrollMinSize = min;                                       
            }            
        }


        public virtual void RefreshSubSections()
        {            
        }
        
        #region Component Designer generated code
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        protected HeaderControl hdHeader;
        protected System.Windows.Forms.Panel pnlInputsArea;
        protected TalnoZa.ListView.DataListView dlvTable;
        protected System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.ToolStrip tlbToolbar;
        private TalnoZa.Navigation.Pages.LinkPageControl lnkPageControl;
        private System.ComponentModel.BackgroundWorker asyncUpdateTable;
        protected System.Windows.Forms.ToolStripButton tlbtRemove;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableSectionControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.mhcFilter = new TalnoZa.MotionHiddenContainer();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.mhcInsert = new TalnoZa.MotionHiddenContainer();
            this.mhcEdit = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tlbToolbar = new System.Windows.Forms.ToolStrip();
            this.tlbtRemove = new System.Windows.Forms.ToolStripButton();
            this.lnkPageControl = new TalnoZa.Navigation.Pages.LinkPageControl();
            this.asyncUpdateTable = new System.ComponentModel.BackgroundWorker();
            this.pnlUserArea.SuspendLayout();
            this.pnlInputsArea.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tlbToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScroll = true;
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 362);
            this.pnlUserArea.Controls.Add(this.dlvTable);
            this.pnlUserArea.Controls.Add(this.panel2);
            this.pnlUserArea.Controls.Add(this.mhcFilter);
            this.pnlUserArea.Controls.Add(this.mhcEdit);
            this.pnlUserArea.Controls.Add(this.mhcInsert);
            this.pnlUserArea.Controls.Add(this.pnlInputsArea);
            this.pnlUserArea.MinimumSize = new System.Drawing.Size(0, 200);
            this.pnlUserArea.Size = new System.Drawing.Size(465, 393);
            this.pnlUserArea.Layout += new System.Windows.Forms.LayoutEventHandler(this.pnlUserArea_Layout);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(166, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(299, 113);
            this.panel1.TabIndex = 0;
            // 
            // mhcFilter
            // 
            this.mhcFilter.Caption = "Consultar...";
            this.mhcFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcFilter.Expanded = false;
            this.mhcFilter.InnerControl = null;
            this.mhcFilter.Location = new System.Drawing.Point(0, 113);
            this.mhcFilter.Name = "mhcFilter";
            this.mhcFilter.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.mhcFilter.Size = new System.Drawing.Size(465, 21);
            this.mhcFilter.TabIndex = 3;
            this.mhcFilter.ExpandedChanged += new System.EventHandler(this.mhcFilter_ExpandedChanged);
            this.mhcFilter.ExpansionTerminated += new System.EventHandler(this.mhcFilter_ExpansionTerminated);
            // 
            // dlvTable
            // 
            this.dlvTable.DataSource = null;            
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.HideSelection = false;
            this.dlvTable.Location = new System.Drawing.Point(0, 160);
            this.dlvTable.MinimumSize = new System.Drawing.Size(4, 200);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.ShowItemToolTips = true;
            this.dlvTable.Size = new System.Drawing.Size(465, 233);
            this.dlvTable.TabIndex = 4;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.OnItemFill);
            this.dlvTable.ItemActivate += new System.EventHandler(this.OnItemActivate);
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.dlvTable_SelectedIndexChanged);
            this.dlvTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlvTable_KeyDown);

            // 
            // mhcInsert
            // 
            this.mhcInsert.Caption = "Cadastrar...";
            this.mhcInsert.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcInsert.Expanded = false;
            this.mhcInsert.InnerControl = null;
            this.mhcInsert.Location = new System.Drawing.Point(0, 73);
            this.mhcInsert.Name = "mhcInsert";
            this.mhcInsert.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.mhcInsert.Size = new System.Drawing.Size(465, 20);
            this.mhcInsert.TabIndex = 5;
            // 
            // mhcEdit
            // 
            this.mhcEdit.Caption = "Alterar...";
            this.mhcEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcEdit.Expanded = false;
            this.mhcEdit.InnerControl = null;
            this.mhcEdit.Location = new System.Drawing.Point(0, 93);
            this.mhcEdit.Name = "mhcEdit";
            this.mhcEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.mhcEdit.Size = new System.Drawing.Size(465, 20);
            this.mhcEdit.TabIndex = 6;
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.hdHeader);
            this.pnlInputsArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInputsArea.Location = new System.Drawing.Point(0, 0);
            this.pnlInputsArea.Name = "pnlInputsArea";
            this.pnlInputsArea.Size = new System.Drawing.Size(465, 73);
            this.pnlInputsArea.TabIndex = 2;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = null;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Margin = new System.Windows.Forms.Padding(0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(465, 73);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tlbToolbar);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 134);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(465, 26);
            this.panel2.TabIndex = 7;
            // 
            // tlbToolbar
            // 
            this.tlbToolbar.BackColor = DefaultMenuColor;
            this.tlbToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbtRemove});
            this.tlbToolbar.Location = new System.Drawing.Point(0, 0);
            this.tlbToolbar.Name = "tlbToolbar";
            this.tlbToolbar.Size = new System.Drawing.Size(465, 25);
            this.tlbToolbar.TabIndex = 0;
            // 
            // tlbtRemove
            // 
            this.tlbtRemove.Enabled = false;
            this.tlbtRemove.Image = ((System.Drawing.Image)(resources.GetObject("tlbtRemove.Image")));
            this.tlbtRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbtRemove.Name = "tlbtRemove";
            this.tlbtRemove.Size = new System.Drawing.Size(74, 22);
            this.tlbtRemove.Text = "&Remover";
            this.tlbtRemove.Click += new System.EventHandler(this.tlbtRemove_Click);
            //
            // lnkPageControl
            // 
            this.lnkPageControl.CurrentPage = 0;
            this.lnkPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lnkPageControl.Location = new System.Drawing.Point(0, 393);
            this.lnkPageControl.Name = "lnkPageControl";
            this.lnkPageControl.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lnkPageControl.PagesCount = 15;
            this.lnkPageControl.Size = new System.Drawing.Size(465, 35);
            this.lnkPageControl.TabIndex = 2;
            this.lnkPageControl.CurrentPageChanged += new System.EventHandler(this.lnkPageControl_CurrentPageChanged);
            // 
            // TableSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lnkPageControl);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TableSectionControl";
            this.Size = new System.Drawing.Size(465, 428);
            this.Controls.SetChildIndex(this.lnkPageControl, 0);
            this.Controls.SetChildIndex(this.pnlUserArea, 0);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlInputsArea.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tlbToolbar.ResumeLayout(false);
            this.tlbToolbar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// This value is static, so it is shared by every table section. Changing it changes page
        /// size, offsets and KeepCount for all of them.
        /// </summary>
        protected static int RowsPerPage = 50;
    }
}

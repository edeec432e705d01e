/*
 * Drives the pupils screen of the finances section: a paged, status-filtered grid of pupils with a
 * detail header, an edit panel and three collapsible sub-tables for plans, payments and
 * examinations. The status menu built in the constructor stores a two-slot int array in its Tag.
 * Every table load reads that array, together with the filter control's type and text, before
 * querying Pupil for a page count and a page of rows. Selecting a row enables the toolbar actions,
 * fills the name and reminder labels, and hands the same row to the edit control and to all three
 * sub-tables. Removal, payment, relationships and dependents run through PermissionManager against
 * the PermissionRequired attributes on the methods they call.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TalnoZa.ToolTips;
using static TalnoZa.ConstantsList;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.SubSections;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using TalnoZa.Patterns;
using PersonalTrainerPlugin.Sections;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Asynchronous;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired("Secretaria\\Alunos\\Visualizar Seção")]
    public partial class PupilSectionControl : TableSectionControl
	{
        #region Component events
        /// <summary>
        /// Raised to ask the plans sub-table to reload, on RefreshSubSections and after some
        /// payments. This class attaches no handler to it, so raising it has an effect only when
        /// other code subscribes.
        /// </summary>
        public event EventHandler OnSchemeSubTableRefreshTable;
        /// <summary>
        /// Raised to reload the payment history sub-table. The constructor attaches the handler
        /// that performs the reload, so payment and refresh code reach that sub-table by raising
        /// this event.
        /// </summary>
        public event EventHandler OnHistorySubTableRefreshTable;
        #endregion

        #region Controls
        /// <summary>
        /// Assigned to FilterControl in the constructor. Its FilterType and FilterText are read at
        /// the start of each table load.
        /// </summary>
        readonly PupilFilterControl _filter = new PupilFilterControl();
		/// <summary>
		/// Edit panel for the selected pupil. UpdateInputControls makes it the EditControl only
		/// while a row is selected, and sets EditControl to null otherwise.
		/// </summary>
		readonly PupilDataInputControl _editControl = new PupilDataInputControl();
        /// <summary>
        /// Plans sub-table, hosted in mhcScheme. It receives the selected row from
        /// UpdateInputControls.
        /// </summary>
        readonly SchemeSubTableControl _schemeSubTableControl = new SchemeSubTableControl();
        /// <summary>
        /// Payment history sub-table, hosted in mhcHistory. The handler on
        /// OnHistorySubTableRefreshTable reloads it.
        /// </summary>
        readonly PaymentSubTableControl _historySubTableControl = new PaymentSubTableControl();
        readonly ExaminationSubTableControl _examinationSubTableControl = new ExaminationSubTableControl();
        #endregion

        #region .ctor
        public PupilSectionControl()
        {
            InitializeComponent();
            // Wires the history refresh event to the history sub-table, so raising the event
            // reloads the payments list.
            OnHistorySubTableRefreshTable += new EventHandler(PupilSectionControl_OnHistorySubTableRefreshTable);

            // The designer leaves placeholder text in both labels. Clearing it keeps the header
            // blank until LoadLabel fills it for a selected row.
            lblComments.Text = String.Empty;
            lbPupilName.Text = String.Empty;

            // Registers a new PupilDataInputControl instance with the base input area; it is a
            // separate object from the _editControl field.
            base.AddInput(String.Empty,
                          new PupilDataInputControl());

            //New toolStrip buttons
            _btnInsertPupil =
                new ToolStripButton("Novo aluno", null);
            _btnDoPayment =
                new ToolStripButton("Pagamento", null);
            _btnPupilSchedule =
                new ToolStripButton("Matrículas", null);
            _btnPupilDependencies =
                new ToolStripButton("Dependentes", null);
            _btnRelationships =
                new ToolStripButton("Pessoas relacionadas", null);
            _btnReplacementSchedule =
                new ToolStripButton("Presenças/Reposições/Aulas Experimentais", null);
            _btnCreditCard =
                new ToolStripButton("Cartão de Crédito", null);
            // 'Outros' is a drop-down menu item. The money account, loyalty, relationships and
            // credit card entries are added under it further down.
            _btnOthers = new ToolStripMenuItem("Outros", null);
            _btnPersonMoneyAccount =
                new ToolStripMenuItem("Caderneta", null);
            _btnPersonLoyalty =
                new ToolStripMenuItem("Pontos Fidelidade", null);

            _btnReplacementSchedule.ToolTipText = "Presenças/Reposições/Aulas Experimentais";

            _btnViewPupilPresences =
                new ToolStripButton("Presenças", null);

            // Overlays shortcut hints on the toolbar at fixed offsets. The two key combinations
            // match the cases handled in SolveShortcut.
            ShortcutTips.Add(tlbToolbar,
                             new TipInfo("<CTRL + P>", new Point(0, 20)),
                             new TipInfo("<CTRL + M>",
                                         new Point(150, 20)));

            // Must run before any table load, because it sets _menuStatus.Tag, which
            // OnTableUpdateRequest casts to int[] and indexes.
            MakeStatusCombo2();
            // Order from the left: status menu, new pupil, payment, enrolments, attendance and
            // replacements, then 'Outros', with a separator after each. The indexes are
            // consecutive, so each insert lands right after the previous one.
            InsertToolItem(0, _menuStatus);
            InsertToolItem(1, new ToolStripSeparator());
            InsertToolItem(2, _btnInsertPupil);
            InsertToolItem(3, new ToolStripSeparator());
            InsertToolItem(4, _btnDoPayment);
            InsertToolItem(5, new ToolStripSeparator());
            InsertToolItem(6, _btnPupilSchedule);
            InsertToolItem(7, new ToolStripSeparator());
            InsertToolItem(8, _btnReplacementSchedule);
            InsertToolItem(9, new ToolStripSeparator());
            InsertToolItem(10, _btnOthers);
            _btnOthers.DropDownItems.Add(_btnPersonMoneyAccount);
            _btnOthers.DropDownItems.Add(_btnPersonLoyalty);
            _btnOthers.DropDownItems.Add(_btnRelationships);
            _btnOthers.DropDownItems.Add(_btnCreditCard);
            InsertToolItem(11, new ToolStripSeparator());
            // Row-dependent actions start disabled. OnRowSelectionChanged enables them once a row
            // is selected and disables them again when the selection is cleared.
            _btnDoPayment.Enabled = false;
            _btnPupilSchedule.Enabled = false;
            _btnReplacementSchedule.Enabled = false;
            _btnPupilDependencies.Enabled = false;
            _btnRelationships.Enabled = false;
            _btnViewPupilPresences.Enabled = false;
            _btnOthers.Enabled = false;

            _btnDoPayment.Click += OnDoPaymentClick;
            _btnInsertPupil.Click += OnInsertPupilClick;
            _btnPupilSchedule.Click += OnPupilScheduleClick;
            _btnReplacementSchedule.Click += OnReplacementScheduleClick;
            _btnPupilDependencies.Click += OnPupilDependenciesClick;
            _btnRelationships.Click += OnRelationshipsClick;
            _btnViewPupilPresences.Click += OnViewPupilPresencesClick;
            _btnPersonMoneyAccount.Click += OnPersonMoneyAccountClick;
            _btnPersonLoyalty.Click += OnPersonLoyaltyClick;
            _btnCreditCard.Click += OnCreditCardClick;
       
            DeactivateTabExControl();
       
            TabSelected = 0;        
            FilterControl = _filter;
            ConfigGridHeaders();

            // Puts the edit control in edit mode and sizes it to the edit area before it is ever
            // assigned as EditControl.
            _editControl.InputRole = PupilDataInputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            // Each sub-table is placed inside its collapsible container and given this section as
            // its owner.
            mhcScheme.InnerControl = _schemeSubTableControl;
            _schemeSubTableControl.SectionOwner = this;

            mhcHistory.InnerControl = _historySubTableControl;
            _historySubTableControl.SectionOwner = this;

            mhcExamination.InnerControl = _examinationSubTableControl;
            _examinationSubTableControl.SectionOwner = this;
        }
        #endregion

        #region MakeStatusCombo2
        void MakeStatusCombo2()
        {
            _menuStatus.BackColor = Color.White;
            _menuStatus.AutoSize = false;
            _menuStatus.Width = 200;
            _menuStatus.TextAlign = ContentAlignment.MiddleLeft;
            
            ToolStripMenuItem stripItemAll = new ToolStripMenuItem("Todos") {Tag = new int[]{-1, -1}};
            stripItemAll.Click += StripItemStatusOnClick;
            _menuStatus.DropDownItems.Add(stripItemAll);
            StatusSelect(stripItemAll);

            foreach (NameValue nameValue in Constants.GetPupilStatus())
            {
                // A status value that fails to convert becomes 0.
                int iStatus = DataConvert.ToInt32(nameValue.Value, 0);
                stripItemAll = new ToolStripMenuItem(nameValue.Name);
                stripItemAll.Tag = new int[]{iStatus, -1};
                _menuStatus.DropDownItems.Add(stripItemAll);
                stripItemAll.Click += StripItemStatusOnClick;

                // Example: a sub-status value of 20 is nested under status 2, while the value 0 is
                // skipped by the nonzero test.
                foreach (EnumPupilSubStatus enumSubStatus in Enum.GetValues(typeof (EnumPupilSubStatus)))
                {
                    if (DataConvert.ToDecimal((int) enumSubStatus, 0, int.MaxValue) != 0 &&
                        DataConvert.ToDecimal((int) enumSubStatus, 0, int.MaxValue)/10 == iStatus)
                    {
                        ToolStripMenuItem stripItemStatus =
                            new ToolStripMenuItem(nameValue.Name + " (" + enumSubStatus.GetDescription() +
                                                  ")");
                        stripItemStatus.Tag = new int[]{iStatus, (int) enumSubStatus};
                        stripItemAll.DropDownItems.Add(stripItemStatus);
                        stripItemStatus.Click += StripItemStatusOnClick;
                    }
                }
            }
        }
        #endregion

        #region StripItemStatusOnClick
        /// <summary>
        /// Shared handler for every status entry, parent or child. The clicked item carries its own
        /// int[] Tag.
        /// </summary>
        void StripItemStatusOnClick(object sender,
                                    EventArgs eventArgs)
        {
            ToolStripItem item =
                (ToolStripItem) sender;

            StatusSelect(item);
        }
        #endregion
        
        #region StatusSelect
        /// <summary>
        /// Shows the chosen entry in the caption as 'Status: ...' and copies its {status,
        /// subStatus} array into _menuStatus.Tag. It then closes the drop-down and reloads the
        /// grid, so the new filter applies at once.
        /// </summary>
        void StatusSelect(ToolStripItem toolStripItem)
        {
            _menuStatus.Text = "Status: " + toolStripItem.Text;
            _menuStatus.Tag = toolStripItem.Tag;
            _menuStatus.HideDropDown();
            RefreshTable();
        }
        #endregion

        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Handler attached in the constructor. It reloads the payment history for the row last
        /// given to the sub-table.
        /// </summary>
        private void PupilSectionControl_OnHistorySubTableRefreshTable(object sender, EventArgs e)
        {
            _historySubTableControl.RefreshTable();
        }
        #endregion        

        #region Permitted methods
        #region OnRelationshipsClick
        /// <summary>
        /// Does nothing without a selected row. Otherwise it runs DoRelationships through
        /// PermissionManager, using AppRegistry's normal session time in seconds.
        /// </summary>
        private void OnRelationshipsClick(object sender, EventArgs e)
        {
            DataRow dataRow = SelectedRow();

            if (dataRow == null)
                return;

            SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.DoRelationships(dataRow), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionNormal));
        }
        #endregion

        #region OnInsertPupilClick
        /// <summary>
        /// Opens the insert dialog modally, passing this section to it. No row needs to be
        /// selected.
        /// </summary>
        private void OnInsertPupilClick(object sender,
                                        EventArgs e)
        {
            DlgPupilInsert dlgPupilInsert = new DlgPupilInsert(this);
            dlgPupilInsert.ShowDialog();
        }
        #endregion      

        #region ConfigGridHeaders
        /// <summary>
        /// Defines the four grid columns with field names, headers and pixel widths, and gives the
        /// grid the designer's image list. OnItemFill later rewrites the status text.
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumnField("CODE", "Código", 80);
            AddColumnField("NAME", "Nome", 200);
            AddColumnField("STATUS", "Status", 150);
            AddColumnField("COMMENTS", "Lembrete", 380);
            SetImageIcon(imageListIcon);
        }
        #endregion

        #region OnTableUpdateRequest
        /// <summary>
        /// Queues the page-count and page queries on AsynchronousActionManager, showing a wait
        /// dialog while they run, and returns -2 at once. The completion callback fills the grid
        /// and updates the page control with the count. Filter and status values are copied to
        /// locals first, so the queued work uses the values current at call time.
        /// </summary>
        protected int OnTableUpdateRequestx(Int32 offset,
                                          Int32 rowsPerPage,
                                          Boolean hasFilter)
        {
            var iStatus = (((int[]) _menuStatus.Tag)[0]);
            var iSubStatus = (((int[]) _menuStatus.Tag)[1]);
            var udtFilterType = _filter.FilterType;
            var filterText = _filter.FilterText;
            int iPagesCount = -1;
            
            SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                                                                     {
                                                                         using (var dlgWaitThread = new DlgWaitThread())
                                                                         {
                                                                             dlgWaitThread.Show();
                                                                             iPagesCount = hasFilter
                                                                                               ? Pupil.GetPagesCount(rowsPerPage, udtFilterType, filterText, iStatus, iSubStatus)
                                                                                               : Pupil.GetPagesCount(rowsPerPage, Constants.FilterType.All, "", iStatus, iSubStatus);

                                                                             DataSet dsRetorno = hasFilter
                                                                                                     ? Pupil.SelectToGridView(offset, rowsPerPage, udtFilterType, filterText, iStatus, iSubStatus)
                                                                                                     : Pupil.SelectToGridView(offset, rowsPerPage, Constants.FilterType.All, "", iStatus, iSubStatus);
                                                                             return dsRetorno;                                                                             
                                                                         }
                                                                     },
                                                                                     state =>
                                                                                     {
                                                                                         FillTable(state as DataSet,
                                                                                          true);
                                                                                         UpdatePagesControl(iPagesCount);
                                                                                     });

            return -2;
        }

        /// <summary>
        /// Loads one page for the base grid and returns the page count. Filter and status values
        /// are read before the work starts. When hasFilter is false, the filter type is forced to
        /// All with empty text, but status and sub-status still apply. The count stays -1 until the
        /// delegate assigns it, and the DataSet returned through WaitThreadEx.Func is then put in
        /// the grid.
        /// </summary>
        protected override int OnTableUpdateRequest(Int32 offset, Int32 rowsPerPage, Boolean hasFilter)
        {
            var iStatus = (((int[]) _menuStatus.Tag)[0]);
            var iSubStatus = (((int[]) _menuStatus.Tag)[1]);
            var udtFilterType = _filter.FilterType;
            var filterText = _filter.FilterText;
            int iPagesCount = -1;
            Func<DataSet> f = delegate
                              {
                                  iPagesCount = hasFilter
                                                    ? Pupil.GetPagesCount(rowsPerPage, udtFilterType,
                                                                          filterText, iStatus, iSubStatus)
                                                    : Pupil.GetPagesCount(rowsPerPage, Constants.FilterType.All, "",
                                                                          iStatus, iSubStatus);
                                  var state = hasFilter
                                                  ? Pupil.SelectToGridView(offset, rowsPerPage, udtFilterType, filterText,
                                                                           iStatus, iSubStatus)
                                                  : Pupil.SelectToGridView(offset, rowsPerPage, Constants.FilterType.All,
                                                                           "", iStatus, iSubStatus);
                                  return state;
                              };
            DataSet res = WaitThreadEx.Func<DataSet>(f);
            FillTable(res, true);
            return iPagesCount;
        }
        #endregion

        #region OnItemFill
        /// <summary>
        /// Rows with a null STATUS are left untouched, and status Off gets a light grey background.
        /// The shown status is the status name, with the sub-status description in parentheses
        /// after it when present. The text goes in sub-item 3.
        /// </summary>
        protected override void OnItemFill(ListViewItem item,
                                           DataRow row)
        {
            if (row["STATUS"] == DBNull.Value)
                return;

            if (row["STATUS"] != DBNull.Value && Convert.ToInt64(row["STATUS"]) == Constants.PupilStatus.Off)
            {
                item.BackColor = Color.WhiteSmoke;
            }
            String sTextStatus = Constants.PupilStatusConst.GetNameByValue(Convert.ToInt32(row["STATUS"] == DBNull.Value ? 0 : row["STATUS"]));

            String sStatus =
                ((EnumPupilSubStatus)DataConvert.ToInt32(row["SUB_STATUS"], 0)).GetDescription();
            // A description of one character or less counts as none and is not appended.
            if (sStatus.Length > 1)
            {
                sTextStatus += " (" + sStatus + ")";
            }
            item.SubItems[3].Text = sTextStatus;            
        }
        #endregion

        #region OnRowUpdateRequest
        /// <summary>
        /// Re-reads the pupil from the database using the old row, refreshes the header labels and
        /// swaps the grid row. When an edit control is active, it also receives the fresh row.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            DataRow dataRow = Pupil.SelectRow(oldDataRow);

            LoadLabel(dataRow);
            UpdateRow(oldDataRow,
                      dataRow);

            if (EditControl != null)
                EditControl.InputDataRow = dataRow;
        }
        /// <summary>
        /// Same as the one-argument overload, except the edit control gets the fresh row only when
        /// updateInputControl is true.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow, Boolean updateInputControl)
        {
            DataRow dataRow = Pupil.SelectRow(oldDataRow);

            LoadLabel(dataRow);
            UpdateRow(oldDataRow,
                      dataRow);

            if (updateInputControl)
            {
                if (EditControl != null)
                    EditControl.InputDataRow = dataRow;
            }
        }
        #endregion

        #region OnAddNewRowRequest
        /// <summary>
        /// Reloads the newly saved row from the database, then shows it in the header labels and
        /// inserts it into the grid.
        /// </summary>
        protected override void OnAddNewRowRequest(DataRow newRow)
        {
            DataRow dataRow = Pupil.SelectRow(newRow);
            LoadLabel(dataRow);
            InsertRow(dataRow);
        }
        #endregion

        #region OnRowSelectionChanged
        /// <summary>
        /// All row actions share one enabled state, which is true exactly when a row is selected.
        /// On a null row the labels keep their previous text because LoadLabel returns early, while
        /// the edit control and the sub-tables are cleared.
        /// </summary>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            _btnViewPupilPresences.Enabled = 
            _btnReplacementSchedule.Enabled =
            _btnOthers.Enabled = 
            _btnPupilSchedule.Enabled = 
            _btnDoPayment.Enabled = 
            _btnRelationships.Enabled = 
            _btnPupilDependencies.Enabled = !(dataRow == null);

            LoadLabel(dataRow);
            UpdateInputControls(dataRow);
        }
        #endregion

        #region LoadLabel
        /// <summary>
        /// Fills the reminder and name labels. A null row leaves both labels as they were.
        /// </summary>
        private void LoadLabel(DataRow dataRow)
        {
            if (dataRow == null) return;
            // The prefix appears only when there is a reminder, so an empty COMMENTS clears the
            // label.
            lblComments.Text = dataRow["COMMENTS"].ToString().Length > 0
                               ? "Lembrete: "
                               : String.Empty;
            
            // Copies the reminder one character at a time. At every position that is a multiple of
            // 180, a line break is appended in place of that character. For a 400-character
            // reminder, positions 180 and 360 become line breaks and the other 398 characters are
            // copied.
            for (int i = 1; i <= dataRow["COMMENTS"].ToString().Length; i++)
            {
                lblComments.Text += (i%180) == 0
                                    ? Environment.NewLine
                                    : dataRow["COMMENTS"].ToString().Substring(i - 1, 1);
            }

            // An integer code is zero-padded to five digits, so code 42 shows as 'Aluno: 00042
            // name'. A promoters line is added only when PROMOTERS_NAME is non-empty.
            lbPupilName.Text = String.Format("Aluno: {0:d5}  {1}", dataRow["code"], dataRow["name"]);
            if (DataConvert.ToString(dataRow["PROMOTERS_NAME"], string.Empty) != string.Empty)
            {
                lbPupilName.Text += Environment.NewLine + "Promotores : " + dataRow["PROMOTERS_NAME"].ToString();
            }
        }
        #endregion

        #region OnRowRemoved
        /// <summary>
        /// Returns whether the pupil was removed. The flag is cleared first and set only by
        /// RemovePupil. If PermissionManager does not run RemovePupil before Evaluate returns, the
        /// base class is told nothing was removed.
        /// </summary>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            _wasPupilRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.RemovePupil(dataRow));
           return _wasPupilRemoved;
        }
        #endregion

        #region Shortcuts
        /// <summary>
        /// Base shortcuts are handled first. If the base consumed the key or Ctrl is not held,
        /// nothing else happens. Ctrl+P opens a payment and Ctrl+M the enrolments, and both mark
        /// the key as handled; both handlers return early without a selected row.
        /// </summary>
        public override void SolveShortcut(Object sender,
                                           KeyEventArgs e)
        {
            base.SolveShortcut(sender,
                               e);

            if (e.SuppressKeyPress || !e.Control)
                return;

            switch (e.KeyCode)
            {
                case Keys.P:
                {
                    OnDoPaymentClick(this, null);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.M:
                {
                    OnPupilScheduleClick(this, null);
                    e.SuppressKeyPress = true;
                    break;
                }
            }
        }
        #endregion

        #region Refresh
        public override void Refresh()
        {
            base.Refresh();
            _editControl.Refresh();
        }
        #endregion

        #region Command buttons

        #region OnPupilScheduleClick
        /// <summary>
        /// Does nothing without a selection. Otherwise it passes the row's id to the finances
        /// plugin's schedule view, or 0 if the id does not convert.
        /// </summary>
        private void OnPupilScheduleClick(object sender,
                                          EventArgs e)
        {
            DataRow dataRow = SelectedRow();
            if (dataRow == null)
                return;

            SingletonPattern<TeldazoPlugins>.Instance.
                FinancesPlugin.ShowPupilSchedule(DataConvert.ToInt64(dataRow["id"],0));
        }
        #endregion

        #region OnDoPaymentClick
        /// <summary>
        /// Payment uses AppRegistry's critical session time instead of the normal one used for
        /// relationships and dependents.
        /// </summary>
        private void OnDoPaymentClick(object sender,
                                      EventArgs e)
        {
            DataRow dataRow = SelectedRow();

            if (dataRow == null)
                return;

            SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.DoPupilPayment(dataRow), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical), true);
        }
        #endregion

        #region OnPupilFilterSelectedIndexChanged
        /// <summary>
        /// Reloads the grid, so the current filter and status values are read again.
        /// </summary>
        private void OnPupilFilterSelectedIndexChanged(object sender,
                                                       EventArgs e)
        {
            RefreshTable();
        }
        #endregion

        #region OnViewPupilPresencesClick
        /// <summary>
        /// Passes the selected pupil's ID to the attendance dialog and shows it modally. The dialog
        /// is disposed when it closes.
        /// </summary>
        private void OnViewPupilPresencesClick(object sender,
                                               EventArgs e)
        {
            using (
                DlgPupilAccessTicket dlgPupilAccessTicket =
                    new DlgPupilAccessTicket())
            {
                dlgPupilAccessTicket.PupilId = Convert.ToInt64(SelectedRow()["ID"]);
                dlgPupilAccessTicket.ShowDialog();
            }
        }
        #endregion
       
        #region UpdateInputControls
        /// <summary>
        /// Hands the row, or null, to all three sub-tables. With a row, _editControl becomes the
        /// active edit control loaded with that row, and every container caption shows the pupil
        /// name. Without one, EditControl is cleared and the generic captions return.
        /// </summary>
        public void UpdateInputControls(DataRow dataRow)
        {
            _schemeSubTableControl.Row =
            _historySubTableControl.Row =
            _examinationSubTableControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcEdit.Caption = String.Format("Alterar dados do aluno {0}",
                                                dataRow["NAME"]);
                mhcScheme.Caption = String.Format("Planos do aluno {0}",
                                                  dataRow["NAME"]);
                mhcHistory.Caption =
                    String.Format("Pagamentos do aluno {0}",
                                  dataRow["NAME"]);
                mhcExamination.Caption =
                    String.Format("Exames do aluno {0}",
                                  dataRow["NAME"]);
            }
            else
            {
                EditControl = null;
                mhcEdit.Caption = String.Format("Alterar dados do aluno");
                mhcScheme.Caption = String.Format("Planos do aluno");
                mhcHistory.Caption =
                    String.Format("Pagamentos de aluno");
                mhcExamination.Caption = 
                    String.Format("Exames");
            }
        }
        #endregion

        #region Auxliar methods
        #region RemovePupil
        /// <summary>
        /// Deletes the pupil by ID, records the outcome in _wasPupilRemoved for OnRowRemoved, and
        /// reloads the grid.
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Remover")]
        public void RemovePupil(DataRow dataRow)
        {
            _wasPupilRemoved = PupilUtil.RemovePupil(Convert.ToInt64(dataRow["ID"]));
            RefreshTable();
        }
        #endregion
        /// <summary>
        /// Requires a selected row. The finances plugin receives the whole row for the attendance,
        /// replacement and trial-class screen.
        /// </summary>
        public  void OnReplacementScheduleClick(object sender,
                                          EventArgs e)
        {
            DataRow dataRow = SelectedRow();
            if (dataRow == null)
                return;

            SingletonPattern<TeldazoPlugins>.Instance.
                FinancesPlugin.DoPupilReplacementSchedule(dataRow);
        }
        /// <summary>
        /// The money account, loyalty and credit card handlers only check for a selection before
        /// calling their Do methods; they do not go through PermissionManager.
        /// </summary>
        public void OnPersonMoneyAccountClick(object sender, EventArgs e)
        {
            var dataRow = SelectedRow();
            if (dataRow == null)
                return;
            DoPersonMoneyAccount(dataRow);
        }
        public void OnPersonLoyaltyClick(object sender, EventArgs e)
        {
            var dataRow = SelectedRow();
            if (dataRow == null)
                return;
            DoPersonLoyalty(dataRow);
        }
        public void OnCreditCardClick(object sender, EventArgs e)
        {
            var dataRow = SelectedRow();
            if (dataRow == null)
                return;
            DoCreditCard(dataRow);
        }
        #region OnPupilDependenciesClick
        /// <summary>
        /// Does nothing without a selection. Otherwise it runs DoPupilDependencies through
        /// PermissionManager with the normal session time.
        /// </summary>
        public void OnPupilDependenciesClick(object sender,
                                             EventArgs e)
        {
            var dataRow = SelectedRow();

            if (dataRow == null)
                return;

            SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.DoPupilDependencies(dataRow), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionNormal));
        }
        /// <summary>
        /// Loads the dependents dialog with the pupil ID of the current selection, not the
        /// argument.
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Dependentes\\Inserir")]
        public void DoPupilDependencies(DataRow dataRow)
        {
            using (DlgDependencies dlgDependencies = new DlgDependencies())
            {
                dlgDependencies.GetPupilId(Convert.ToInt64(SelectedRow()["ID"]));
                dlgDependencies.ShowDialog();
            }
        }
        #endregion
        #region DoPupilRelationships
        /// <summary>
        /// The relationships dialog works on people, so the pupil ID is mapped to its person ID
        /// first.
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Relacionamentos\\Inserir")]
        public void DoRelationships(DataRow dataRow)
        {
            using (
                DlgRelPersonWithPerson dlgRelPersonWithPerson
                    = new DlgRelPersonWithPerson())
            {
                dlgRelPersonWithPerson.PersonId = Person.GetFromPupilId(Convert.ToInt64(dataRow["ID"])).Id;
                dlgRelPersonWithPerson.ShowDialog();
            }
        }
        /// <summary>
        /// Maps the current selection from pupil ID to person ID and opens the money account dialog
        /// for that person.
        /// </summary>
        public void DoPersonMoneyAccount(DataRow dataRow)
        {
            using (var dlg = new DlgPersonMoneyAccount())
            {
                dlg.PersonId = Person.GetFromPupilId(Convert.ToInt64(SelectedRow()["id"])).Id;
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Reads the selection again and does nothing without one. The pupil's person ID selects
        /// the loyalty credit account, which is passed to the award dialog.
        /// </summary>
        public void DoPersonLoyalty(DataRow dataRow)
        {
            var dataRow1 = this.SelectedRow();
            if (dataRow1 != null)
            {
                var pointsAccount = PersonCreditUtil.GetPersonCredit(new Pupil(DataConvert.ToInt64(dataRow1["id"], 0)).PersonId, EnumCreditType.PersonLoyalty, null);
                using (var dlg = new DlgLoyaltyAward(pointsAccount))
                {
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Reads the selection again and does nothing without one. An id that fails to convert
        /// becomes 0 before the Pupil lookup.
        /// </summary>
        public void DoCreditCard(DataRow dataRow)
        {
            var dataRow1 = this.SelectedRow();
            if (dataRow1 != null)
            {
                var personId = new Pupil(DataConvert.ToInt64(dataRow1["id"], 0)).PersonId;
                using (var dlg = new DlgPersonCreditCard(personId))
                {
                    dlg.ShowDialog();
                }
            }
        }
        #endregion

        #region OnDoPaymentClick
        /// <summary>
        /// An open cashier is checked before anything else, even the null row. If the payment
        /// dialog does not return OK, nothing is refreshed. Otherwise, with a plan available, both
        /// payment history and plans reload; without one, only the history reloads. The pupil
        /// status is updated last in both cases.
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Pagamentos\\Receber")]
        public void DoPupilPayment(DataRow dataRow)
        {
            if (SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId == null)
            {
                MessageBox.Show(
                    "Não existe caixa aberto para realizar o pagamento do aluno. Certifique-se de ter um aberto antes de realizar a operação",
                    "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (dataRow == null)
                return;

            DlgPupilPayment dlgPupilPayment = new DlgPupilPayment();

            dlgPupilPayment.PupilId
                = Convert.ToInt64(dataRow["ID"]);

            if (dlgPupilPayment.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (VeryfyIfExistsPlans(Convert.ToInt64(dataRow["ID"])))
            {
                //The sub tables must be updated

                //Payment History
                if (OnHistorySubTableRefreshTable != null)
                    OnHistorySubTableRefreshTable(this, EventArgs.Empty);

                //Schemes
                if (OnSchemeSubTableRefreshTable != null)
                    OnSchemeSubTableRefreshTable(this, EventArgs.Empty);                   
            }
            else
            {
                if (OnHistorySubTableRefreshTable != null)
                    OnHistorySubTableRefreshTable(this, EventArgs.Empty);
            }

            PupilUtil.UpdatePupilStatus(this, dataRow);
        }

        /// <summary>
        /// Returns true when the pupil has a plan with status below 10. If plans exist but none is
        /// below 10, it asks to reactivate. On yes, the first plan in the list is restored and
        /// opened in the plan builder, and true is returned whatever the builder returns. With no
        /// plans, it asks to build one and returns true only when the builder closes with OK.
        /// </summary>
        private bool VeryfyIfExistsPlans(long lngPupilId)
        {
            var listSchemes = RelPupilScheme.GetByPupil(lngPupilId);
            if (listSchemes.Where(x => x.Status < 10).Count() > 0)
                return true; // has active schemes        

            if (listSchemes.Count() > 0)
            {
                if ( MessageBox.Show(
                        this, "O aluno encontra-se sem planos ativos. Deseja reativar o plano ?",
                        "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                        DialogResult.Yes)
                {
                    //Reactivate scheme
                    SchemeUtil.RestorePupilScheme(listSchemes[0].Id, 0);

                    using (DlgPupilSchemeBuilder dlg = new DlgPupilSchemeBuilder(listSchemes[0].Id))
                    {
                        dlg.PupilId = lngPupilId;
                        dlg.ShowDialog(this);
                    }

                    return true;
                }
                else
                    return false;
            }
            
            //Has no schemes
            if ( MessageBox.Show(
                    this, "O aluno encontra-se sem nenhum plano. Deseja montar um plano ?",
                    "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
            {
                using (DlgPupilSchemeBuilder dlg = new DlgPupilSchemeBuilder(-1))
                {
                    dlg.PupilId = lngPupilId;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        return true;
                }
            }
            return false;
        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region RefreshSubSections
        /// <summary>
        /// Raises both sub-table refresh events, then recomputes the status of the selected pupil
        /// if there is one.
        /// </summary>
        public override void RefreshSubSections()
        {
            if (OnHistorySubTableRefreshTable != null)
                OnHistorySubTableRefreshTable(this, EventArgs.Empty);

            if (this.OnSchemeSubTableRefreshTable != null)
                this.OnSchemeSubTableRefreshTable(this, EventArgs.Empty);

            var dataRow = SelectedRow();
            if (dataRow != null)
            {
                PupilUtil.UpdatePupilStatus(this, dataRow);
            }
        }
        #endregion

        #region ShowShortcuts
        public override void ShowShortcuts()
        {
            base.ShowShortcuts();
        }
        #endregion

        #region HideShortcuts
        public override void HideShortcuts()
        {
            base.HideShortcuts();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container, which owns the image list, before the base cleanup.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Variables
        readonly ToolStripButton _btnDoPayment;
        readonly ToolStripButton _btnInsertPupil;
        readonly ToolStripButton _btnPupilSchedule;
        readonly ToolStripButton _btnPupilDependencies;
        readonly ToolStripButton _btnRelationships;
        readonly ToolStripButton _btnCreditCard;
        readonly ToolStripButton _btnReplacementSchedule;
        readonly ToolStripMenuItem _btnPersonMoneyAccount;
        readonly ToolStripMenuItem _btnPersonLoyalty;
        readonly ToolStripMenuItem _btnOthers;
        readonly ToolStripButton _btnViewPupilPresences;
        /// <summary>
        /// Set by RemovePupil and read by OnRowRemoved right after the permission evaluation.
        /// </summary>
        bool _wasPupilRemoved = false;
        /// <summary>
        /// Status filter menu. Its Tag holds the {status, subStatus} array of the last chosen entry
        /// and is read on every table load.
        /// </summary>
        private ToolStripMenuItem _menuStatus = new ToolStripMenuItem();
    	#endregion


    }

}

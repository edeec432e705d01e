/*
 * Shows employees as a paged table with a status combo and a text filter, plus collapsible panels
 * for payment history and access profiles, and toolbar buttons that open pupil and schedule
 * dialogs for the selected row. Each page fetch combines the filter text with the selected combo
 * Tag as status, runs in a wait-thread helper and returns the page count. Selecting a row passes
 * it to both sub-tables and to the edit control. Removal runs under permission evaluation and
 * reports its result through a shared flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Filters;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections {
    [PermissionRequired(@"Secretaria\Funcionários\Visualizar Seção")]
    public partial class EmployeeSectionControl : TableSectionControl {
        private readonly VisitorFilterControl _filter = new VisitorFilterControl();
        /// <summary>
        /// One edit-role input control is reused for every row; UpdateInputControls sets it as
        /// EditControl only while a row is selected.
        /// </summary>
        private readonly EmployeeDataInputControl _editControl = new EmployeeDataInputControl();
        private readonly PaymentSubTableControl _historySubTableControl = new PaymentSubTableControl();
        private readonly AccessProfileSubTableControl _accessProfileSubTableControl = new AccessProfileSubTableControl(string.Empty);
        private readonly ToolStripComboBox _cmbFilter;
        /// <summary>
        /// Only RemoveEmployee sets this, and OnRowRemoved resets it before each attempt, so a
        /// removal that never runs reports false.
        /// </summary>
        private bool _wasEmployeeRemoved;
        private ToolStripButton _btnPupils;
        private ToolStripSeparator _separatorPupils;
        public event EventHandler OnHistorySubTableRefreshTable;

        public EmployeeSectionControl() {
            InitializeComponent();
            AddInput("", new EmployeeDataInputControl());

            this._btnPupils = new ToolStripButton("Alunos", null);
            this._separatorPupils = new ToolStripSeparator();
            // Once the status combo is inserted at 0 and 1 at the end of the constructor, these
            // move right and the final order is combo, separator, Alunos, separator, Agenda,
            // separator.
            InsertToolItem(0, _btnPupils);
            InsertToolItem(1, _separatorPupils);
            _btnPupils.Click += OnPupilsClick;

            ToolStripButton newItem = new ToolStripButton("Agenda", null);
            InsertToolItem(2, newItem);
            InsertToolItem(3, new ToolStripSeparator());
            newItem.Click += OnScheduleClick;
            
            DeactivateTabExControl();
            TabSelected = 0;
            FilterControl = _filter;

            ConfigGridHeaders();

            mhcHistory.InnerControl = _historySubTableControl;
            _historySubTableControl.SectionOwner = this;

            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            mhcAccessProfile.InnerControl = _accessProfileSubTableControl;

            _cmbFilter = new ToolStripComboBox();
            ToolStripMenuItem allStatus = new ToolStripMenuItem("Todos");
            // The Tag is what OnTableUpdateRequest and GetPagesCount pass as status: -1 for this
            // first item, otherwise the value from Constants.GetGeneralStatus.
            allStatus.Tag = -1;
            _cmbFilter.Items.Add(allStatus);

            foreach (TalnoZa.ConstantsList.NameValue nameValue in Constants.GetGeneralStatus()) {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(nameValue.Name);
                menuItem.Tag = nameValue.Value;
                _cmbFilter.Items.Add(menuItem);
            }

            _cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbFilter.SelectedIndexChanged += OnFilterSelectedIndexChanged;
            // This is set after the handler is attached, so moving from no selection to index 0
            // raises OnFilterSelectedIndexChanged and refreshes the table once here. The combo is
            // already assigned and filled because the page overrides read its SelectedItem.
            _cmbFilter.SelectedIndex = 0;
            InsertToolItem(0, _cmbFilter);
            InsertToolItem(1, new System.Windows.Forms.ToolStripSeparator());
        }
        private void OnFilterSelectedIndexChanged(object sender, EventArgs e) {
            RefreshTable();
        }

        private void OnPupilsClick(object sender, EventArgs e) {
            DataRow dataRow = SelectedRow();
            if (dataRow != null) {
                using (DlgPupilsByEmployee dlg = new DlgPupilsByEmployee()) {
                    dlg.EmployeeId = DataConvert.ToInt64(dataRow["id"], 0);
                    dlg.ShowDialog();
                }
            }
        }

        protected override int OnTableUpdateRequest(int offset, int rowsPerPage, bool hasFilter) {
            int status = Convert.ToInt32((_cmbFilter.SelectedItem as ToolStripMenuItem).Tag);
            string strFind = hasFilter ? _filter.FilterText : string.Empty;
            int iPagesCount = -1;
            // WaitThreadEx.Func runs both queries. The lambda writes the page count into the
            // captured local, which is returned after FillTable has loaded the rows.
            Func<DataSet> func = () => {
                iPagesCount = Employee.GetPagesCount(rowsPerPage, strFind, status);
                return Employee.SelectToGridView(offset, rowsPerPage, strFind, status);               
            };
            DataSet dsResult = WaitThreadEx.Func(func);
            FillTable(dsResult, true);

            return iPagesCount;
        }

        protected override int GetPagesCount(int rowsPerPage, bool hasFilter) {
            // This is the same count query as in OnTableUpdateRequest, with the same filter text
            // and status, but it fetches no rows; GetPagesCountHandler fixes the argument order.
            WaitThread<int, GetPagesCountHandler> waitThread = new WaitThread<int, GetPagesCountHandler>(this, Employee.GetPagesCount);
            return waitThread.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, Convert.ToInt32((_cmbFilter.SelectedItem as ToolStripMenuItem).Tag));
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow) {
            // Re-reads the row through Employee.SelectRow and swaps it into the grid. The edit
            // control then points at the fresh copy rather than the old row.
            DataRow newDataRow = Employee.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newDataRow);
            _editControl.InputDataRow = newDataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow) {
            // Access profiles are set here; UpdateInputControls handles history and the edit
            // control, including the null-row case.
            _accessProfileSubTableControl.Row = dataRow;
            UpdateInputControls(dataRow);
        }

        protected override bool OnRowRemoved(DataRow dataRow) {
            _wasEmployeeRemoved = false;
            // RemoveEmployee carries its own permission attribute. A false result means either the
            // call did not run or EmployeeUtil reported failure.
            PermissionManager.Instance.Evaluate(() => RemoveEmployee(dataRow));

            return _wasEmployeeRemoved;
        }

        private void ConfigGridHeaders() {
            // The column keys name the dataset fields; "status" is also the key that
            // dlvTable_ItemFill uses to replace the raw number with its name.
            AddColumnField("CODE", @"Código", 100);
            AddColumnField("NAME", "Nome", 330);
            AddColumnField("DESCRIPTION", "Cargo", 180);
            AddColumnField("status", "Status", 90);
            SetImageIcon(imageListIcon);
        }

        public void UpdateInputControls(DataRow dataRow) {
            _historySubTableControl.Row = dataRow;

            if (dataRow != null) {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcHistory.Caption = string.Format(@"Pagamentos do funcionário {0}", dataRow["NAME"]);
                mhcAccessProfile.Caption = string.Format(@"Perfis de acesso do funcionário '{0}'", dataRow["NAME"]);

                // The pupils button and its separator appear only when office_id equals 1; a null
                // row leaves their visibility unchanged.
                if (Convert.ToInt64(dataRow["office_id"]) == 1) {
                    _btnPupils.Visible = true;
                    _separatorPupils.Visible = true;
                } else {
                    _btnPupils.Visible = false;
                    _separatorPupils.Visible = false;
                }

            } else {
                EditControl = null;
                mhcHistory.Caption = string.Format(@"Pagamentos de funcionário");
                mhcAccessProfile.Caption = string.Format(@"Perfis de acesso");
            }
        }


        private delegate int GetPagesCountHandler(int rowsPerPage, string find, int status);
        [PermissionRequired(@"Secretaria\Funcionários\Remover")]
        public void RemoveEmployee(DataRow dataRow) {
            _wasEmployeeRemoved = EmployeeUtil.RemoveEmployee(Convert.ToInt64(dataRow[@"ID"]));
            RefreshTable();
        }


        private void dlvTable_ItemFill(object sender, TalnoZa.ListView.DataListViewArgs e) {
            // A missing or non-numeric status becomes 0 before the name lookup.
            e.Item.SubItems["status"].Text = Constants.StatusConst.GetNameByValue(DataConvert.ToInt32(e.Row["status"], 0));
        }

        protected override void OnAddNewRowRequest(DataRow newRow) {
            InsertRow(newRow);
        }

        private void OnScheduleClick(object sender, EventArgs e) {
            DataRow dataRow = SelectedRow();
            // No dialog opens when nothing is selected, and a missing id is passed as 0.
            if (dataRow != null) {
                using (Caldazo.Academy.Lib.Sections.Dialogs.DlgSchedule dlg = new Lib.Sections.Dialogs.DlgSchedule()) {
                    dlg.EmployeeId = DataConvert.ToInt64(dataRow["id"], 0);
                    dlg.ShowDialog();
                }
            }
        }
    }
}

/*
 * Teacher section: a table of employees filtered by free text and by a status combo, with an edit
 * panel and an access-profile sub-table that follow the selected row. The constructor builds the
 * toolbar with the filter combo, the Alunos and Agenda buttons, then loads the table.
 * OnTableUpdateRequest fills the table from Employee.SelectTeacherToGridView. Selection changes
 * feed the shared _editControl and _accessProfileSubTableControl. Row updates re-read the row
 * through Employee.SelectRow. Removal deletes the employee after confirmation but refuses to
 * remove the current user.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TalnoZa;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.BodyBuilderPlugin.Properties;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    [PermissionRequired("Musculação\\Professores\\Visualizar Seção")]
    public partial class TeacherSectionControl : TableSectionControl
    {
        /// <summary>
        /// Its FilterText is used only when OnTableUpdateRequest is told a filter is active.
        /// </summary>
        readonly TeacherFilterControl _filter = new TeacherFilterControl();
        readonly ToolStripComboBox _cmbFilter;

        /// <summary>
        /// One edit control reused for every selected row; OnRowUpdateRequest repoints it to the
        /// refreshed row. It is a different instance from the one passed to AddInput.
        /// </summary>
        readonly EmployeeDataInputControl _editControl = new EmployeeDataInputControl();
        /// <summary>
        /// Bound to the selected teacher through its Row property and shown inside
        /// mhcAccessProfile.
        /// </summary>
        readonly AccessProfileBodyBuilderSubTableControl _accessProfileSubTableControl = new AccessProfileBodyBuilderSubTableControl("Musculação");
        private ToolStripButton _btnPupils;

        public TeacherSectionControl()
        {
            InitializeComponent();

            // A new EmployeeDataInputControl, not _editControl, is registered as the Professores
            // input.
            this.AddInput("Professores", new EmployeeDataInputControl());

            this._btnPupils = new ToolStripButton("Alunos");
            // Indexes 0 to 3 go to Alunos, a separator, Agenda and a separator; the filter combo
            // added later also uses indexes 0 and 1.
            this.InsertToolItem(0, this._btnPupils);
            this.InsertToolItem(1, new ToolStripSeparator());
            this._btnPupils.Click += OnPupilsClick;
            
            ToolStripButton btnSchedule = new ToolStripButton("Agenda");
            this.InsertToolItem(2, btnSchedule);
            this.InsertToolItem(3, new ToolStripSeparator());
            btnSchedule.Click += OnScheduleClick;
            

            this.TabSelected = 0;

            this.FilterControl = _filter;
            this.ConfigGridHeaders();
            _editControl.InputRole = InputControl.InputRoles.Edit;
            this.AdjustEditBounds(_editControl);
            mhcAccessProfile.InnerControl = _accessProfileSubTableControl;

            this._cmbFilter = new ToolStripComboBox();
            ToolStripMenuItem item = new ToolStripMenuItem("Todos");
            item.Tag = -1;
            _cmbFilter.Items.Add(item);
            foreach (var stat in Constants.GetGeneralStatus())
            {
                item = new ToolStripMenuItem(stat.Name);
                item.Tag = stat.Value;
                _cmbFilter.Items.Add(item);
            }
            _cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbFilter.SelectedIndexChanged += OnFilterSelectedIndexChanged;
            _cmbFilter.SelectedIndex = 1;
            this.InsertToolItem(0, this._cmbFilter);
            this.InsertToolItem(1, new ToolStripSeparator());

            this.RefreshTable();
        }

        void OnScheduleClick(object sender, EventArgs e)
        {
            // With no selected row no dialog opens; otherwise the row's id is handed to
            // DlgSchedule as EmployeeId.
            DataRow selectedRow = this.SelectedRow();

            if (selectedRow != null)
            {
                using (DlgSchedule dlg = new DlgSchedule())
                {
                    dlg.EmployeeId = selectedRow["id"].ToInt64(0);
                    dlg.ShowDialog();
                }
            }
        }

        void OnFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshTable();
        }

        void ConfigGridHeaders()
        {
            this.AddColumnField("Code", "Código", 150);
            this.AddColumnField("Name", "Nome", 450);
            this.AddColumnField("status", "Status", 100);

            this.SetImageIcon(this.imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            this.FillTable(Employee.SelectTeacherToGridView(hasFilter ? _filter.FilterText:string.Empty,Convert.ToInt32(((ToolStripMenuItem)this._cmbFilter.SelectedItem).Tag)),false);
            return -1;
        }

       

        /// <summary>
        /// Re-reads the row, swaps it into the grid with UpdateRow, and repoints _editControl so
        /// the edit panel shows the new row instead of the replaced one.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {       
            DataRow dataRow = Caldazo.Academy.Lib.DataObjects.Employee.SelectRow(oldDataRow);
            this.UpdateRow(oldDataRow, dataRow);
            _editControl.InputDataRow = dataRow;            
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // The sub-table receives the row even when it is null, so it also follows deselection.
            _accessProfileSubTableControl.Row = dataRow;
            if (dataRow != null)
            {
                this.EditControl = _editControl;
                this.EditControl.InputDataRow = dataRow;
            }
            else
            {
                this.EditControl = null;
            }

            // UpdateInputControls repeats the EditControl assignment, then also sets the
            // access-profile caption and the Alunos button.
            this.UpdateInputControls(dataRow);
        }

        public void UpdateInputControls(DataRow dataRow) 
        {
            if (dataRow != null)
            {
                this.EditControl = _editControl;
                this.EditControl.InputDataRow = dataRow;
                // Caption names the teacher from the NAME column; with no row the generic caption
                // is restored.
                this.mhcAccessProfile.Caption = string.Format("Perfis de acesso do professor '{0}'", dataRow["NAME"]);
                this._btnPupils.Visible = true;
            }
            else
            {
                this.EditControl = null;
                this.mhcAccessProfile.Caption = string.Format("Perfis de acesso");
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Returns true only when the user confirms and Delete returns without throwing; an
            // exception from Delete is not caught here.
            if (dataRow != null)
            {
                // The self-removal check compares the current user's Name with the row's NAME
                // through Equals, so it matches by name, case-sensitively, not by ID.
                if (!CurrentUser.Instance.Name.Equals(dataRow["NAME"]))
                {
                    if (MessageBox.Show(this, 
                        string.Format("Você deseja remover o professor '{0}' ?",dataRow["NAME"]), 
                        "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        Employee user = new Employee(Convert.ToInt64(dataRow["ID"]));
                        user.Delete();
                        return true;
                    }
                }
                else
                {
                    MessageBox.Show("Impossível remover a si mesmo.", "Erro");
                }
            }
            return false;            
        }

        private void mhcEdit_Load(object sender, EventArgs e)
        {

        }

        private void dlvTable_ItemFill(object sender, TalnoZa.ListView.DataListViewArgs e)
        {
            // Replaces the raw status number in the status column with its display name from
            // StatusConst.GetNameByValue.
            e.Item.SubItems["status"].Text = Constants.StatusConst.GetNameByValue(e.Row["status"].ToInt32(0));
        }

        protected override void OnAddNewRowRequest(DataRow newRow)
        {
            // New rows go straight into the grid without reloading the table.
            this.InsertRow(newRow);
        }

        private void OnPupilsClick(object sender, EventArgs e)
        {
            // With no selected row nothing happens; otherwise DlgPupilsByEmployee opens modally
            // for that row's id.
            DataRow selectedRow = this.SelectedRow();

            if (selectedRow != null)
            {
                using (DlgPupilsByEmployee dlg = new DlgPupilsByEmployee())
                {
                    dlg.EmployeeId = selectedRow["id"].ToInt64(0);
                    dlg.ShowDialog();
                }
            }
        }
    }
}

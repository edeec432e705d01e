/*
 * A grid section for teachers that loads rows from Employee.SelectTeacherToGridView, using the
 * text filter and the status chosen in a toolbar combo. Selecting a row feeds the same row to a
 * reused edit control and to the access-profile sub table, and sets that panel's caption. Toolbar
 * buttons open the pupils or schedule dialog for the selected row's id. Removal asks for
 * confirmation, refuses when the row's NAME equals the current user's name, and deletes through an
 * Employee built from the row's ID.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Messages;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ListView;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Inputs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections;
using TalnoZa;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections
{
    /// <summary>
    /// Professores
    /// </summary>
    [PermissionRequired(@"Avaliação Física\Professores\Visualizar Seção")]
    public class TeacherSectionControl : TableSectionControl
    {
        // controles
        private readonly GenericFilterControl _filter = new GenericFilterControl();
        /// <summary>
        /// One edit control instance serves every selected row, separate from the control
        /// registered for insertion by AddInput.
        /// </summary>
        private readonly EmployeeDataInputControl _editControl = new EmployeeDataInputControl();
        private readonly AccessProfileBodyBuilderSubTableControl _accessProfileSubTableControl = 
            new AccessProfileBodyBuilderSubTableControl("Avaliação Física");
        private readonly ToolStripComboBox _cmbFilter;

        /// <summary>
        /// Default.
        /// </summary>
        public TeacherSectionControl()
        {
            InitializeComponent();

            // adiciona os controles de inserção nas caixas de insert e edit da section
            AddInput("Professores", new EmployeeDataInputControl());

            //Botao Alunos
            _btnPupils = new ToolStripButton("Alunos", null);
            InsertToolItem(0, _btnPupils);
            InsertToolItem(1, new ToolStripSeparator());
            _btnPupils.Click += OnPupilsClick;

            // Inserted at index 2, after the Pupils button and its separator.
            var btnSchedule = new ToolStripButton("Agenda", null);
            InsertToolItem(2, btnSchedule);
            InsertToolItem(3, new ToolStripSeparator());
            btnSchedule.Click += OnScheduleClick;

            // configura os botoes a esquerda
            TabSelected = 0;

            // adiciona o filtro
            FilterControl = _filter;

            // configura os headers do grid
            ConfigGridHeaders();

            // adiciona os inputs de edit
            _editControl.InputRole = EmployeeDataInputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            // Set after InitializeComponent, because the designer code leaves InnerControl null.
            mhcAccessProfile.InnerControl = _accessProfileSubTableControl;

            _cmbFilter = new ToolStripComboBox();
            var item = new ToolStripMenuItem("Todos") { Tag = -1 };
            _cmbFilter.Items.Add(item);
            foreach (var nameValue in Constants.GetGeneralStatus())
            {
                item = new ToolStripMenuItem(nameValue.Name);
                item.Tag = nameValue.Value;
                _cmbFilter.Items.Add(item);
            }

            _cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbFilter.SelectedIndexChanged += OnFilterSelectedIndexChanged;
            _cmbFilter.SelectedIndex = 1;
            // Index 0 pushes the earlier items right, giving this order: combo, separator, Alunos,
            // separator, Agenda, separator, then the base toolbar items.
            InsertToolItem(0, _cmbFilter);
            InsertToolItem(1, new ToolStripSeparator());

            RefreshTable();
        }

        private void OnScheduleClick(object sender, EventArgs e)
        {
            // Without a selected row the click does nothing.
            var row = SelectedRow();
            if (row != null)
            {
                using (var dlg = new DlgSchedule())
                {
                    // DataConvert falls back to 0 when "id" cannot be converted.
                    dlg.EmployeeId = DataConvert.ToInt64(row["id"], 0);
                    dlg.ShowDialog();
                }
            }
        }

        private void OnFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// Configura os headers do grid.
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumnField("Code", "Código", 150);
            AddColumnField("Name", "Nome", 450);
            AddColumnField("status", "Status", 100);
            SetImageIcon(imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // The offset and length arguments are ignored, and the whole filtered list is loaded.
            // With hasFilter false the text filter is the empty string. The status is the selected
            // combo item's Tag, converted to int.
            FillTable(Employee.SelectTeacherToGridView(hasFilter ? _filter.FilterText : string.Empty, Convert.ToInt32(((ToolStripMenuItem)_cmbFilter.SelectedItem).Tag)), false);
            return -1;
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Reads the record again through Employee.SelectRow, replaces the grid row, and points
            // the edit control at the fresh row.
            var row = Employee.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, row);
            _editControl.InputDataRow = row;
        }

        /// <summary>
        /// Método nativo chamado quando uma linha do grid é selecionada.
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // Receives null too when nothing is selected, so the sub table follows the selection.
            _accessProfileSubTableControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
            }
            else
                EditControl = null;


            // Repeats the edit-control assignment and also refreshes the caption and the Pupils
            // button.
            UpdateInputControls(dataRow);
        }

        public void UpdateInputControls(DataRow dataRow)
        {
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcAccessProfile.Caption = string.Format("Perfis de acesso do professor '{0}'", dataRow["NAME"]);
                // Visibility is only ever set to true here; nothing in this class hides the
                // button.
                _btnPupils.Visible = true;
            }
            else
            {
                EditControl = null;
                mhcAccessProfile.Caption = string.Format("Perfis de acesso");
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            if (dataRow != null)
            {
                // verifica se o professor não é ele mesmo
                if ((!CurrentUser.Instance.Name.Equals(dataRow["NAME"])))
                {
                    if (MessageBox.Show(this, string.Format("Você deseja remover o professor '{0}' ?", dataRow["NAME"]), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // constroi um objeto Employee com o Id do grid que foi selecionado e remove
                        IDbTransaction transaction = null;
                        // The record is loaded by ID with a null transaction before Delete is
                        // called.
                        var employee = new Employee(Convert.ToInt64(dataRow["ID"]), transaction);
                        employee.Delete();
                        // True is returned only after Delete returns; every other path falls
                        // through to false.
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

        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            // Replaces the numeric status shown in the grid with its name, using 0 when the value
            // cannot be converted.
            e.Item.SubItems["status"].Text = Constants.StatusConst.GetNameByValue(DataConvert.ToInt32(e.Row["status"], 0));
        }

        protected override void OnAddNewRowRequest(DataRow newRow)
        {
            // A row coming back from the insert panel is added to the grid as it is, without
            // reading it again from the database.
            InsertRow(newRow);
        }

        private void OnPupilsClick(object sender, EventArgs e)
        {
            DataRow row = SelectedRow();
            if (row != null)
            {
                using (var dlg = new DlgPupilsByEmployee { EmployeeId = DataConvert.ToInt64(row["id"], 0) })
                {
                    dlg.ShowDialog();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The components container owns imageListIcon, so disposing it releases that list.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeacherSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcAccessProfile = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os professores.";
            this.hdHeader.Image = Caldazo.Academy.Lib.Properties.Resources.teacher_48;
            this.hdHeader.Title = "Professores";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 133);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Load += new System.EventHandler(this.mhcEdit_Load);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 180);
            this.dlvTable.Size = new System.Drawing.Size(465, 206);
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 154);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.mhcAccessProfile);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcAccessProfile, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "teacher-16.png");
            // 
            // mhcAccessProfile
            // 
            this.mhcAccessProfile.Caption = "Perfis de Acesso";
            this.mhcAccessProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcAccessProfile.Expanded = false;
            this.mhcAccessProfile.InnerControl = null;
            this.mhcAccessProfile.Location = new System.Drawing.Point(0, 113);
            this.mhcAccessProfile.Name = "mhcAccessProfile";
            this.mhcAccessProfile.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcAccessProfile.Size = new System.Drawing.Size(465, 20);
            this.mhcAccessProfile.TabIndex = 12;
            // 
            // TeacherSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = Caldazo.Academy.Lib.Properties.Resources.teacher_32;
            this.Name = "TeacherSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListIcon;
        /// <summary>
        /// Declared with the designer fields but created in the constructor, not in
        /// InitializeComponent.
        /// </summary>
        private ToolStripButton _btnPupils;
        private MotionHiddenContainer mhcAccessProfile;

        #endregion
    }
}

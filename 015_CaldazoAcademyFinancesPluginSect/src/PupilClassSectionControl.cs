/*
 * Shows class records in a paged, filtered table section, with an edit panel for the selected row,
 * a collapsible waiting-list subtable, a status combo box and a details button on the toolbar.
 * Table fills and page counts both send the filter panel's values, plus the status held in the
 * selected combo item's Tag, to PupilClass queries. Rows are colored in bands by runs of equal
 * code, which depends on _lastItemInserted being cleared before each fill or row update. Removal
 * and details go through PermissionManager.Instance.Evaluate, and removal reports its outcome
 * through _wasPupilClassRemoved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.SubSections;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    /// <summary>
    /// Seção de Turmas
    /// </summary>
    [PermissionRequired("Secretaria\\Turmas\\Visualizar Seção")]
    [SectionPermissionRequired("Secretaria\\Seção de Turmas")]
    public class PupilClassSectionControl : TableSectionControl
    {
        /// <summary>
        /// Each item's Tag must convert to int, because three methods read it from SelectedItem;
        /// AddStatusFilter selects index 0 before the first query so SelectedItem is not null.
        /// </summary>
        private readonly ToolStripComboBox _cmbPupilClassStatusFilter;

        private readonly PupilClassFilterControl _filter = new PupilClassFilterControl();
        /// <summary>
        /// Separate from the "Turmas" input added in the constructor; this instance is set to the
        /// Edit role and shown only while a row is selected.
        /// </summary>
        private readonly PupilClassInputControl _editControl = new PupilClassInputControl();

        /// <summary>
        /// Its Row follows the table selection, including null when nothing is selected.
        /// </summary>
        private readonly QueuePupilSubTableControl _classQueue =
            new QueuePupilSubTableControl();

        /// <summary>
        /// Previous item filled into the table; null makes the next item start a new band in white.
        /// </summary>
        private ListViewItem _lastItemInserted;
        /// <summary>
        /// Written by RemovePupilClass and read by OnRowRemoved after Evaluate returns.
        /// </summary>
        private bool _wasPupilClassRemoved;

        private readonly ToolStripButton _tsDetails;

        private IContainer components;
        private ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcWaitingList;

        /// <summary>
        /// Signature matches PupilClass.GetPagesCount so WaitThread can call it with the ten
        /// arguments built in GetPagesCount.
        /// </summary>
        private delegate int GetPagesCountHandler(int rowsPerPage, string strFind,
            string strProductType, long activityId, long levelId, long roomId,
            long teacherEmployeeId, string strDayOfWeek, int status, string pupilClassCode);

        /// <summary>
        /// InitializeComponent must run first, since it creates mhcWaitingList, which is used
        /// further down, and the combo must exist before AddStatusFilter fills it.
        /// </summary>
        public PupilClassSectionControl()
        {
            InitializeComponent();

            _cmbPupilClassStatusFilter = new ToolStripComboBox();

            // Adiciona o controle de Inputs de turmas
            AddInput("Turmas", new PupilClassInputControl());

            // Número da aba que o painel de linha de comando está selecionado
            TabSelected = 0;

            // Associa o painel de filtro ao painel de filtro controlado pela seção
            FilterControl = _filter;

            //__________________________________________________________________
            // CONFIGURACÕES DO LISTVIEW_:

            // Configuração para as colunas
            ConfigGridHeaders();
            //__________________________________________________________________
            // CONFIGURACÕES DO INPUT_:

            _editControl.InputRole = InputControl.InputRoles.Edit;

            AdjustEditBounds(_editControl);

            // InitializeComponent leaves InnerControl null, so the queue subtable is placed into
            // the container here.
            ExpansionEx.Add(mhcWaitingList);
            mhcWaitingList.InnerControl = _classQueue;

            //________________________________________________________________
            // CONFIGURACÕES DO CONTROLE_:

            AddStatusFilter();

            _tsDetails = new ToolStripButton("Visualizar Detalhes", Properties.Resources.dealdetails_16){Enabled = true};
            tlbToolbar.Items.Add(new ToolStripSeparator());
            tlbToolbar.Items.Add(_tsDetails);
            _tsDetails.Click += OnDetailsClick;
            // Atualiza o painel (tabela) com seus respectivos valores
            RefreshTable();
        }

        private void AddStatusFilter()
        {
            var openStatus = new ToolStripMenuItem("Todos") { Tag = -1 };
            _cmbPupilClassStatusFilter.Items.Add(openStatus);

            foreach (var consts in Constants.GetGeneralStatus())
            {
                openStatus = new ToolStripMenuItem(consts.Name);
                openStatus.Tag = consts.Value;
                _cmbPupilClassStatusFilter.Items.Add(openStatus);
            }

            _cmbPupilClassStatusFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbPupilClassStatusFilter.SelectedIndexChanged += OnPupilClassStatusFilterSelectedIndexChanged;
            _cmbPupilClassStatusFilter.SelectedIndex = 0;
            InsertToolItem(0, _cmbPupilClassStatusFilter);
            InsertToolItem(1, new ToolStripSeparator());
        }

        private void OnPupilClassStatusFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// Sobrecarga os metodos abstratos para preenchimento da tabela com os dados do DB.
        /// </summary>
        /// <param name="offset">Início do preenchimento.</param>
        /// <param name="length">Número de registros.</param>
        /// <param name="hasFilter">Flag com operação de filtro.</param>
        /// <returns>Número de registros na consulta.</returns>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(PupilClass.SelectToGridView(offset, length, hasFilter ? _filter.FilterText : "",
                                               -1L, _filter.LevelId, -1L, -1L,
                                               _filter.DayOfWeek, Convert.ToInt32(((ToolStripMenuItem)_cmbPupilClassStatusFilter.SelectedItem).Tag),
                                                ""), false);
            // Cleared after the fill so banding in the next fill starts again from white.
            _lastItemInserted = null;
            // Não está sendo usado ordenação
            return -1;
        }

        /// <summary>
        /// Retorna o numero de paginas para retornar os dados em forma de paginação
        /// </summary>
        /// <param name="rowsPerPage"></param>
        /// <param name="hasFilter"></param>
        /// <returns></returns>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // Cria Thread para acesso ao banco em uma thread separada
            var th = new WaitThread<int, GetPagesCountHandler>(this, PupilClass.GetPagesCount);

            // With a filter, text, LevelId and DayOfWeek come from the filter panel; without one
            // they are empty or -1. The status from the combo is passed in both cases.
            if (hasFilter)
            {
                return th.Execute(rowsPerPage, _filter.FilterText, "1",
                                            -1, _filter.LevelId, -1,
                                            -1, _filter.DayOfWeek,
                                            Convert.ToInt32(((ToolStripMenuItem)_cmbPupilClassStatusFilter.SelectedItem).Tag), 
                                            string.Empty);
            }
            return th.Execute(rowsPerPage, string.Empty, "1", -1, -1, -1, -1, string.Empty, 
                Convert.ToInt32(((ToolStripMenuItem)_cmbPupilClassStatusFilter.SelectedItem).Tag), string.Empty);
        }
       
       
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Reads the current database values for the edited row so the table and the edit panel
            // show the same data.
            DataRow row = PupilClass.SelectRow(oldDataRow);

            // Atualiza a tabela
            UpdateRow(oldDataRow, row);

            // Atualiza os controles
            _editControl.InputDataRow = row;

            // Cleared so the banding of later fills does not continue from a stale item.
            _lastItemInserted = null;
        }

        /// <summary>
        /// Realiza tarefas quando a linha de comando é selecionada
        /// </summary>
        /// <param name="dataRow">Content the data to be inserted</param>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            _classQueue.Row = dataRow;

            if (dataRow != null)
            {
                // Disabilita o uso dos controles pelo modo de inserção
                EditControl = _editControl;

                // Atualiza os dados nas caixas de edição
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                // Habilita o uso dos controles pelo modo de inserção
                EditControl = null;
            }
        }

        /// <summary>
        /// Replaces the stored day-of-week value with its name, then chooses the color. The first
        /// item is white; an item whose code subitem string equals the previous one keeps its
        /// color, otherwise the color toggles between white and light blue (207, 226, 243).
        /// Example: codes A, A, B give white, white, blue.
        /// </summary>
        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            var codeActual = item.SubItems["CODE_CORRECT"].ToString();
            item.SubItems["DAY_OF_WEEK"].Text = Constants.DaysOfWeekConst.GetNameByValue(row["DAY_OF_WEEK"]);

            if (_lastItemInserted == null)
            {
                item.BackColor = Color.White;
            }
            else
            {

                var codeLast = _lastItemInserted.SubItems["CODE_CORRECT"].ToString();
                if (codeActual == codeLast)
                    item.BackColor = _lastItemInserted.BackColor;
                else
                    item.BackColor = _lastItemInserted.BackColor == Color.FromArgb(207, 226, 243) ? Color.White : Color.FromArgb(207, 226, 243);
            }
            
            // Disabled rows turn gray. Because the gray item becomes _lastItemInserted, a
            // following row with the same code also becomes gray, and a different code after gray
            // becomes light blue, since gray is not the blue value.
            if (row["status"].Equals(Constants.Status.Disable))
            {
                item.BackColor = Color.LightGray;
            }
            
            _lastItemInserted = item;
        }

        /// <summary>
        /// The flag is reset first so it stays false unless RemovePupilClass sets it during
        /// Evaluate.
        /// </summary>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            _wasPupilClassRemoved = false;
            PermissionManager.Instance.Evaluate(() => this.RemovePupilClass(dataRow));

            return _wasPupilClassRemoved;
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("ROOM_NAME", "Local", 100);
            AddColumnField("NAME", "Atividade", 100);
            AddColumnField("LEVEL_NAME", "Nível", 100);
            // OnItemFill compares this column between consecutive items to form the color bands.
            AddColumnField("CODE_CORRECT", "Código", 50);
            AddColumnField("DAY_OF_WEEK", "Dia da Semana", 100);
            AddColumnField("HORARIO", "Horário", 100);
            AddColumnField("VACANCIES_CORRECT", "V", 30);
            AddColumnField("OCCUPANCY_CORRECT", "O", 30);
            AddColumnField("REPLACEMENT_VACANCIES_CORRECT", "R", 30);

            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// Remove a turma informada
        /// </summary>
        /// <param name="dataRow">Linha com a turma a ser removida</param>
        [PermissionRequired("Secretaria\\Turmas\\Remover")]
        public void RemovePupilClass(DataRow dataRow)
        {
            // When dataRow is null or the user answers No, nothing is deleted and false is
            // reported.
            if (dataRow != null &&
                MessageBox.Show(this, string.Format("Você deseja remover a turma '{0} ({1})'?",
                        dataRow["NAME"], dataRow["LEVEL_NAME"]),
                        "Atenção", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Remove a turma
                var pupilClass = new PupilClass(Convert.ToInt64(dataRow["ID"]));
                // Any exception from Delete is shown as a dependency error, and false is reported
                // so the row stays in the table.
                try
                {
                    pupilClass.Delete();
                    _wasPupilClassRemoved = true;
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format("Não é possível remover a turma '{0} ({1})'.",
                        dataRow["NAME"], dataRow["LEVEL_NAME"]), "Erro de Dependência", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    _wasPupilClassRemoved = false;
                }
            }
            else
            {
                _wasPupilClassRemoved = false;
            }
        }

        /// <summary>
        /// Apresenta os detalhes da turma selecionada
        /// </summary>
        private void OnDetailsClick(object sender, EventArgs e)
        {
            // Runs ViewPupilClassDetails through PermissionManager so its PermissionRequired
            // attribute is applied.
            PermissionManager.Instance.Evaluate(() => this.ViewPupilClassDetails());
        }

        /// <summary>
        /// Returns the DataRow held in the Tag of the first selected item, or null when nothing is
        /// selected or the Tag is not a DataRow.
        /// </summary>
        public DataRow GetSelectedRow()
        {
            if (dlvTable.SelectedItems.Count > 0)
            {
                ListViewItem item = dlvTable.SelectedItems[0];
                return item.Tag as DataRow;
            }

            return null;
        }
        /// <summary>
        /// Apresenta os detalhes da turma selecionada
        /// </summary>
        [PermissionRequired("Secretaria\\Turmas\\Visualizar detalhes", TimeToExpireAction = 60)]
        public void ViewPupilClassDetails()
        {
            DataRow row = GetSelectedRow();
       
            if (row == null)
            {
                return;
            }

            // The dialog loads the class by its ID and is disposed in finally even if ShowDialog
            // throws.
            var dlg = new DlgViewPupilClassInfo {PupilClassId = Convert.ToInt64(row["ID"])};
            try
            {
                dlg.ShowDialog();
            }
            finally
            {
                if (dlg != null) dlg.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) moves that control to the front, so dlvTable ends frontmost;
        /// the order of these calls sets the docking order of the panels.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            imageListIcon = new ImageList(components);
            mhcWaitingList = new TalnoZa.MotionHiddenContainer();
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover as turmas existentes em sua academia.";
            hdHeader.Image = Properties.Resources.pupilclass_48;
            hdHeader.Title = "Turmas";
            // 
            // mhcFilter
            // 
            mhcFilter.Location = new Point(0, 133);
            // 
            // dlvTable
            // 
            dlvTable.Location = new Point(0, 180);
            dlvTable.Size = new Size(465, 206);
            // 
            // panel2
            // 
            panel2.Location = new Point(0, 154);
            // 
            // pnlUserArea
            // 
            pnlUserArea.Controls.Add(mhcWaitingList);
            pnlUserArea.Controls.SetChildIndex(pnlInputsArea, 0);
            pnlUserArea.Controls.SetChildIndex(mhcInsert, 0);
            pnlUserArea.Controls.SetChildIndex(mhcEdit, 0);
            pnlUserArea.Controls.SetChildIndex(mhcWaitingList, 0);
            pnlUserArea.Controls.SetChildIndex(mhcFilter, 0);
            pnlUserArea.Controls.SetChildIndex(panel2, 0);
            pnlUserArea.Controls.SetChildIndex(dlvTable, 0);
            // 
            // imageListIcon
            // 
            imageListIcon.ColorDepth = ColorDepth.Depth32Bit;
            imageListIcon.ImageSize = new Size(16, 16);
            imageListIcon.TransparentColor = Color.Transparent;
            // 
            // mhcWaitingList
            // 
            mhcWaitingList.Caption = "Lista de Espera";
            mhcWaitingList.Dock = DockStyle.Top;
            mhcWaitingList.Expanded = false;
            mhcWaitingList.InnerControl = null;
            mhcWaitingList.Location = new Point(0, 113);
            mhcWaitingList.Name = "mhcWaitingList";
            mhcWaitingList.Padding = new Padding(0, 20, 0, 0);
            mhcWaitingList.Size = new Size(465, 20);
            mhcWaitingList.TabIndex = 13;
            // 
            // PupilClassSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            this.Image = Properties.Resources.pupilclass_32;
            Name = "PupilClassSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

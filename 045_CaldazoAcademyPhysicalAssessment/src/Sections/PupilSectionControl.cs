/*
 * Pupil section: a paged grid of pupils with a status combo box, filter panel, edit panel,
 * reminder label and a collapsible list of the selected pupil's physical assessments. Both the
 * grid query and the page count take the status filter from the Tag of the combo's selected item.
 * Choosing a row fills the reminder label, the edit control and the assessment sub-table. Inserts
 * and edits reload the row from Pupil.SelectRow before it enters the grid. Removal passes through
 * PermissionManager, and the private flag _wasPupilRemoved carries the result of RemovePupil back
 * to OnRowRemoved.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Inputs;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Filters;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections
{
    [SectionPermissionRequired("Avaliação Física\\Seção de Alunos")]
    public partial class PupilSectionControl : TableSectionControl
    {
        /// <summary>
        /// Assigned as FilterControl; its FilterType and FilterText feed the grid query and the
        /// page count when a filter is active.
        /// </summary>
        private readonly PupilFilterControl _filter
            = new PupilFilterControl();

        /// <summary>
        /// Hosted inside mhcAssessment; its Row follows the grid selection through
        /// UpdateInputControls.
        /// </summary>
        private readonly AssessmentSubTableControl _assessmentControl
            = new AssessmentSubTableControl();

        /// <summary>
        /// Becomes EditControl only while a row is selected; UpdateInputControls sets EditControl
        /// back to null when no row is selected.
        /// </summary>
        readonly PupilDataInputControl _editControl = new PupilDataInputControl();

        /// <summary>
        /// Every item is a ToolStripMenuItem whose Tag holds a status value; the grid query and
        /// page count cast SelectedItem to that type.
        /// </summary>
        private readonly ToolStripComboBox _cmbPupilFilter;

        public PupilSectionControl()
        {
            InitializeComponent();
            this.lblComments.Text = string.Empty;
            this.AddInput("", new PupilDataInputControl());
           

            this._cmbPupilFilter = new ToolStripComboBox();
            
            // These tips match the Ctrl+P and Ctrl+M keys that SolveShortcut suppresses.
            this.ShortcutTips.Add(this.tlbToolbar, new TalnoZa.ToolTips.TipInfo[] {
                        new TalnoZa.ToolTips.TipInfo("<CTRL + P>", new System.Drawing.Point(0, 20)),
                        new TalnoZa.ToolTips.TipInfo("<CTRL + M>", new System.Drawing.Point(150, 20)),
            
            });

            var tsmItem = new ToolStripMenuItem("Todos") { Tag = -1 };
            this._cmbPupilFilter.Items.Add(tsmItem);
            // Each status entry adds one item: its Name becomes the text and its Value becomes the
            // Tag.
            var listSetFamily = Constants.GetPupilStatus();
            foreach (var setFamily in listSetFamily)
            {
                tsmItem = new ToolStripMenuItem(setFamily.Name) { Tag = setFamily.Value };
                this._cmbPupilFilter.Items.Add(tsmItem);
            }
            this._cmbPupilFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            // The handler is attached before SelectedIndex is set, so moving the index from -1 to
            // 0 raises the event and calls RefreshTable during construction.
            this._cmbPupilFilter.SelectedIndexChanged += this.OnPupilFilterSelectedIndexChanged;
            this._cmbPupilFilter.SelectedIndex = 0;
            this.InsertToolItem(0, this._cmbPupilFilter);
            this.InsertToolItem(1, new ToolStripSeparator());
            this.DeactivateTabExControl();
            this.TabSelected = 0;
            this.FilterControl = _filter;
            
            this.ConfigGridHeaders();
            this._editControl.InputRole
                = InputControl.InputRoles.Edit | InputControl.InputRoles.Insert;
            
            this.AdjustEditBounds(this._editControl);
            // The assessment list is created empty; it gets its pupil when a row is selected.
            mhcAssessment.InnerControl = _assessmentControl;
            this.MobjShortcutTips.Add(mhcAssessment, "<CTRL + I>");
            this.RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            this.AddColumnField("CODE", "Código", 80);
            this.AddColumnField("NAME", "Nome", 200);
            this.AddColumnField("STATUS", "Status", 80);
            this.AddColumnField("COMMENTS", "Lembrete", 380);
           
            
            // Gives the grid the image list whose keys are the blocked-pupil and teacher icons.
            this.SetImageIcon(imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // When no filter is active, the status from the combo still applies; only the filter
            // type and text fall back to All and "". The final -1 matches the subStatus argument
            // given to the page count.
            var ds = hasFilter ? Pupil.SelectToGridView(offset, length, this._filter.FilterType, this._filter.FilterText, Convert.ToInt32(((ToolStripMenuItem)this._cmbPupilFilter.SelectedItem).Tag), -1)
                : Pupil.SelectToGridView(offset, length, Constants.FilterType.All, "", Convert.ToInt32(((ToolStripMenuItem)this._cmbPupilFilter.SelectedItem).Tag), -1);
            
            this.FillTable(ds);
            return -1;
        }

        protected override void OnItemFill(ListViewItem item, System.Data.DataRow row)
        {
            // Rows without a status keep default colors and text.
            if (row["STATUS"] == DBNull.Value)
                return;

            // Pupils whose status equals PupilStatus.Off get a WhiteSmoke background.
            if (row["STATUS"] != DBNull.Value && Convert.ToInt64(row["STATUS"]) == Constants.PupilStatus.Off)
            {
                item.BackColor = System.Drawing.Color.WhiteSmoke;
            }

            string strStatus = Constants.PupilStatusConst.GetNameByValue(Convert.ToInt32(row["STATUS"] == DBNull.Value ? 0 : row["STATUS"]));

            string strSubStatus = ((Caldazo.Academy.Lib.EnumsUtil.EnumPupilSubStatus)DataConvert.ToInt32(row["SUB_STATUS"], 0)).GetDescription();

            // The sub-status is appended in parentheses only when its description is longer than
            // one character, giving for example "<status> (<sub-status>)".
            if (strSubStatus.Length > 1)
            {
                strStatus = strStatus + " (" + strSubStatus + ")";
            }

            item.SubItems[3].Text = strStatus;
        }

        public override void OnRowUpdateRequest(System.Data.DataRow oldDataRow)
        {
            // Reloads the row by its old values, then refreshes the label, the grid row and the
            // open edit control in that order.
            var row = Pupil.SelectRow(oldDataRow);
            this.LoadLabel(row);
            this.UpdateRow(oldDataRow, row);
            // EditControl is null while nothing is selected.
            if (this.EditControl != null)
            {
               this.EditControl.InputDataRow = row;
            }
        }

        protected override void OnAddNewRowRequest(System.Data.DataRow newRow)
        {
            // A new row is reloaded through Pupil.SelectRow before insertion, so the grid gets the
            // stored values.
            var tempRow = Pupil.SelectRow(newRow);
            this.LoadLabel(tempRow);
            this.InsertRow(tempRow);
        }

        protected override void OnRowSelectionChanged(System.Data.DataRow dataRow)
        {
            this.LoadLabel(dataRow);
            this.UpdateInputControls(dataRow);
        }

        private void LoadLabel(System.Data.DataRow dataRow)
        {
            if (dataRow == null)
                return;

            // The "Lembrete: " prefix appears only when the comment is not empty.
            this.lblComments.Text = dataRow["COMMENTS"].ToString().Length > 0 ? "Lembrete: " : string.Empty;

            // Copies the comment one character at a time, but each 100th position becomes a
            // newline in place of that character: a 250-character comment shows 248 characters on
            // three lines.
            for (int i = 1; i <= dataRow["COMMENTS"].ToString().Length; i++)
            {
                this.lblComments.Text += i % 100 == 0 ? Environment.NewLine : dataRow["COMMENTS"].ToString().Substring(i - 1, 1);
            }
        }

        private bool _wasPupilRemoved = false;
        protected override bool OnRowRemoved(System.Data.DataRow dataRow)
        {
            var row = dataRow;
            // Reset first; the flag stays false unless RemovePupil actually runs and sets it.
            this._wasPupilRemoved = false;
            SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => this.RemovePupil(row));
            return this._wasPupilRemoved;
        }

        public override void SolveShortcut(object sender, KeyEventArgs e)
        {
            // Base handling runs first; if it already suppressed the key, or Ctrl is not held,
            // nothing further is done.
            base.SolveShortcut(sender, e);

            if (e.SuppressKeyPress || !e.Control)
                return;

            switch (e.KeyCode)
            {
                case Keys.P:
                    e.SuppressKeyPress = true;
                    break;
                default:
                    break;
            }

            switch (e.KeyCode)
            {
                case Keys.M:
                    e.SuppressKeyPress = true;
                    break;
                default:
                    break;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            // Refreshes the edit control as well, since it may not be a child control while no row
            // is selected.
            this._editControl.Refresh();
        }

        private delegate int GetPagesCountHandler(int rowsPerPage, Constants.FilterType udtFilterType, string strFind, int status, int subStatus);
        
        /// <summary>
        /// The page count runs through WaitThread with Pupil.GetPagesCount. The filtered branch
        /// passes FilterType.All with the filter text, unlike OnTableUpdateRequest, which passes
        /// _filter.FilterType.
        /// </summary>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var waitThread = new WaitThread<int, GetPagesCountHandler>(this, Pupil.GetPagesCount);
            // Both branches use the combo's selected Tag as the status and -1 as the subStatus.
            return hasFilter ? waitThread.Execute(rowsPerPage, Constants.FilterType.All, this._filter.FilterText, Convert.ToInt32(((ToolStripMenuItem)this._cmbPupilFilter.SelectedItem).Tag), -1)
                : waitThread.Execute(rowsPerPage, Constants.FilterType.All, "", Convert.ToInt32(((ToolStripMenuItem)this._cmbPupilFilter.SelectedItem).Tag), -1);
        }

        private void OnPupilFilterSelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.RefreshTable();
        }

        /// <summary>
        /// Atualiza os controles do painel direito
        /// </summary>
        /// <param name="dataRow"></param>
        public void UpdateInputControls(System.Data.DataRow dataRow)
        {
            // Set even when dataRow is null, so the assessment list always tracks the current
            // selection.
            _assessmentControl.Row = dataRow;

            if (dataRow != null)
            {
                this.EditControl = this._editControl;
                this.EditControl.InputDataRow = dataRow;

                // The expander caption names the selected pupil.
                this.mhcAssessment.Caption = string.Format("Avaliações Físicas de {0}", dataRow["NAME"]);
            }
            else
            {
                this.EditControl = null;
                this.mhcAssessment.Caption = string.Format("Avaliações Físicas");
            }
        }

        [PermissionRequired("Secretaria\\Alunos\\Remover")]
        public void RemovePupil(System.Data.DataRow dataRow)
        {
            // The result is stored for OnRowRemoved, which returns it to the table.
            this._wasPupilRemoved = Caldazo.Academy.Lib.Util.PupilUtil.RemovePupil(Convert.ToInt64(dataRow["ID"]));
            this.RefreshTable();
        }

        [PermissionRequired("Secretaria\\Alunos\\Dependentes\\Inserir")]
        public void DoPupilDependencies(System.Data.DataRow dataRow)
        {
           
        }

    }
}

/*
 * Shows pupils in a paged grid, filtered by a status drop-down on the toolbar and by a filter
 * panel, with collapsible panels for the selected pupil's activities, anamnesis, goals, training
 * fiches and physical assessments. The constructor sets up the panels, grid columns, toolbar combo
 * and fiche event relays, then loads the first page. OnTableUpdateRequest runs the row query and
 * the page count through WaitThreadEx and fills the grid, and OnItemFill formats each row.
 * Selecting a row passes it to every panel and to the edit control. Removal goes through a
 * permission check, and its result comes back through a shared field.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using Control = System.Windows.Forms.Control;
using Bridevan.Biblioteca.DatabaseLib;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections;


namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    /// <summary>
    /// Conceito de seção. Para trabalhar com tabelas, devemos herdar de TableSectionControl
    /// </summary>
    [PermissionRequired(@"Musculação\Alunos\Visualizar Seção")]
    public class PupilSectionControl : TableSectionControl
    {
        /// <summary>
        /// Its values are read only in OnTableUpdateRequest, and only when hasFilter is true.
        /// </summary>
        readonly PupilFilterControl _filter = new PupilFilterControl();
        /// <summary>
        /// Becomes the section's EditControl while a row is selected and gets the re-read row in
        /// OnRowUpdateRequest.
        /// </summary>
        readonly PupilDataInputControl _editControl = new PupilDataInputControl();

        /// <summary>
        /// Each sub-table receives the selected row from UpdateInputControls and is hosted by one
        /// of the collapsible mhc panels.
        /// </summary>
        readonly ActivitySubTableControl _activityControl = new ActivitySubTableControl();
        readonly GoalSubTableControl _goalControl = new GoalSubTableControl();
        readonly IllnessSubTableControl _illnessControl = new IllnessSubTableControl();
        readonly FicheSubTableControl _ficheControl = new FicheSubTableControl();
        readonly AssessmentSubTableControl _assessmentControl = new AssessmentSubTableControl();

        private readonly ToolStripComboBox _cmbPupilFilter;

        /// <summary>
        /// Construtor padrão da classe.
        /// </summary>
        public PupilSectionControl()
        {
            InitializeComponent();

            // The same registry flag also removes the first toolbar item further down, so blocking
            // changes hides both the insert panel and that button.
            if (SingletonPattern<AppRegistry>.Instance.BlockChangePupilsInBodyBuilder)
                mhcInsert.Visible = false;

            AddInput("", new PupilDataInputControl());
            TabSelected = 0;

            DeactivateTabExControl();

            FilterControl = _filter;
            ConfigGridHeaders();

            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            // The fiche and assessment sub-tables also get this section as SectionOwner so they
            // can refer back to it.
            mhcActivity.InnerControl = _activityControl;
            mhcGoal.InnerControl = _goalControl;
            mhcIllness.InnerControl = _illnessControl;
            mhcFiche.InnerControl = _ficheControl;
            _ficheControl.SectionOwner = this;
            mhcPhysicalAssessment.InnerControl = _assessmentControl;
            _assessmentControl.SectionOwner = this;

            ExpansionEx.Add(mhcActivity);
            ExpansionEx.Add(mhcGoal);
            ExpansionEx.Add(mhcIllness);
            ExpansionEx.Add(mhcFiche);
            ExpansionEx.Add(mhcPhysicalAssessment);

            MobjShortcutTips.Add(mhcActivity, "<CTRL + A>");
            MobjShortcutTips.Add(mhcGoal, "<CTRL + N>");
            MobjShortcutTips.Add(mhcIllness, "<CTRL + D>");
            MobjShortcutTips.Add(mhcFiche, "<CTRL + I>");

            // Setando ownwer nos controles
            _ficheControl.SectionOwner = this;
            _assessmentControl.SectionOwner = this;

            _cmbPupilFilter = new ToolStripComboBox();

            // "Normal" goes in first and is selected before the handler is attached below, so
            // setting the default does not trigger an early RefreshTable.
            _cmbPupilFilter.Items.Add(new ToolStripMenuItem("Normal") {Tag = -2});
            _cmbPupilFilter.SelectedIndex = 0; // Default

            _cmbPupilFilter.Items.Add(new ToolStripMenuItem("Todos") { Tag = -1});

            foreach (var statusItem in Constants.GetPupilStatus())
                _cmbPupilFilter.Items.Add(new ToolStripMenuItem(statusItem.Name) { Tag = statusItem.Value });

            _cmbPupilFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbPupilFilter.SelectedIndexChanged += OnPupilFilterSelectedIndexChanged;

            // This removal has to run before the combo is inserted at index 0, or it would remove
            // the combo instead of the original first button.
            if (SingletonPattern<AppRegistry>.Instance.BlockChangePupilsInBodyBuilder)
                tlbToolbar.Items.RemoveAt(0);

            if (SingletonPattern<AppRegistry>.Instance.BlockAddPupilsInBodyBuilder)
                mhcInsert.Visible = false;

            InsertToolItem(0, _cmbPupilFilter);
            InsertToolItem(1, new ToolStripSeparator());

            // The fiche sub-table's events are re-raised by this section's own events, so outside
            // code only needs to subscribe here.
            _ficheControl.OnFicheRemoved += FicheControlOnFicheRemoved;
            _ficheControl.OnGoToFicheRequested += FicheControlOnGoToFicheRequested;

            // Loads the first page once everything above, including the combo's default selection,
            // is in place.
            RefreshTable();
        }

        /// <summary>
        /// Status Off takes precedence over a missing teacher for the row colour. The training text
        /// is chosen in a fixed order: scheduled (fp_count), then current (fv_count), then expired
        /// (fe_count), and otherwise "Sem treino".
        /// </summary>
        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            if (DataConvert.ToInt64(row["STATUS"]) == Constants.PupilStatus.Off)
                item.BackColor = System.Drawing.Color.Gainsboro;
            else if (row["TEACHER_EMP_ID"] == DBNull.Value)
                item.BackColor = System.Drawing.Color.FromArgb(255, 255, 200);

            item.SubItems[3].Text = Constants.PupilStatusConst.GetNameByValue(DataConvert.ToInt32(row["STATUS"]));

            if (DataConvert.ToInt32(row["fp_count"]) > 0)
            {
                item.SubItems[5].Text = "Programado";
            }
            else if (DataConvert.ToInt32(row["fv_count"]) > 0)
            {
                string strVigente = string.Empty; 
                
                int sessionMax = DataConvert.ToInt32(row["session_max"]);
                int sessionCount = DataConvert.ToInt32(row["session_count"]);
                
                DateTime expiration = DataConvert.ToDateTime(row["expiration"]);

                // A session_max of 0 or less, or of 1000 or more, is treated as having no session
                // limit, so no session warning is shown. For example, max 10 with count 8 gives "
                // 2 Sessões".
                if (sessionMax > 0 && sessionMax < 1000)
                {
                    if ((sessionMax - sessionCount) <= 3)
                    {
                        strVigente = String.Concat(" ", sessionMax - sessionCount,
                           (sessionMax - sessionCount) == 1 ? " Sessão" : " Sessões");
                    }
                }

                // TotalDays below 7 also covers dates already in the past, because the difference
                // is then negative.
                TimeSpan diff = expiration - DateTime.Now;

                if (diff.TotalDays < 7)
                {
                    strVigente += " " + expiration.ToString("dd/MM/yyyy");
                }

                // Both warnings can add to the text. With max 10, count 9 and expiry in three
                // days, the result is "Expira em " followed by " 1 Sessão" and then the date.
                if (strVigente != string.Empty)
                    strVigente = "Expira em " + strVigente;
                else
                    strVigente = "Vigente";
                
                item.SubItems[5].Text = strVigente;
            }
            else if (DataConvert.ToInt32(row["fe_count"]) > 0)
            {
                item.SubItems[5].Text = "Expirado";
            }
            else
            {
                item.SubItems[5].Text = "Sem treino";
            }
        }

        /// <summary>
        /// Forwards the sub-table's original sender, while FicheControlOnFicheRemoved below sends
        /// this section as the sender.
        /// </summary>
        private void FicheControlOnGoToFicheRequested(object sender, EventArgs e)
        {
            if (OnGoToFicheRequested != null)
                OnGoToFicheRequested(sender, e);
        }

        private void FicheControlOnFicheRemoved(object sender, EventArgs e)
        {
            if (OnFicheRemoved != null)
                OnFicheRemoved(this, EventArgs.Empty);
        }

        /// <summary>
        /// Any change in the status combo reloads the table from the current page settings.
        /// </summary>
        private void OnPupilFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            // The "Treino" column also uses the STATUS field, and OnItemFill writes the
            // training-state text for each row.
            AddColumnField("CODE", "Código", 80);
            AddColumnField("NAME", "Nome", 200);
            AddColumnField("STATUS", "Status", 80);
            AddColumnField("TEACHER_NAME", "Professor", 200);
            AddColumnField("STATUS", "Treino", 200);

            SetImageIcon(this.imageListIcon);
        }

        /// <summary>
        /// Without an active filter, each filter argument falls back to a neutral value (employee
        /// -1, empty text, fiche -2, days and sessions -1). The combo status is always applied.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            long emplyeeId = hasFilter ? _filter.EmplyeeId : -1L;
            string strFind = hasFilter ? _filter.FilterText : "";

            int ficheTab = !hasFilter ? -2 : _filter.FicheStatus;

            int daysToExpire = !hasFilter ? -1 : _filter.Days;
            int sessionToExpire = !hasFilter ? -1 : _filter.Sessions;

            var status = Convert.ToInt32(((ToolStripMenuItem)_cmbPupilFilter.SelectedItem).Tag);

            const Constants.FilterType filter = Constants.FilterType.All;

            DataSet data = null;

            // Both queries run inside this delegate. The rows come out through the captured data
            // variable and the page count through the return value.
            Func<int> f = delegate
            {
                data = Pupil.SelectToIntelliBodyGridView(
                    offset,
                    length,
                    filter,
                    strFind,
                    status,
                    emplyeeId,
                    ficheTab,
                    daysToExpire,
                    sessionToExpire);

                return Pupil.GetBodyBuilderPagesCount(
                    length, 
                    filter,
                    strFind,
                    status,
                    emplyeeId,
                    ficheTab,
                    daysToExpire,
                    sessionToExpire);
            };

            // The page count returned to the base class comes from the second query, not from the
            // number of rows in data.
            int pageCount = WaitThreadEx.Func(f);

            // FillTable is skipped if the delegate did not assign data.
            if (data != null)
                FillTable(data);

            return pageCount;
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Reads the pupil again from the database, replaces the old row in the grid and points
            // the edit control at the new row.
            DataRow dataRow = Pupil.SelecBodyBuildertRow(oldDataRow);
            UpdateRow(oldDataRow, dataRow);

            _editControl.InputDataRow = dataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            UpdateInputControls(dataRow);
        }

        /// <summary>
        /// A null row clears the edit control and resets the panel captions, and every sub-table
        /// still receives that null.
        /// </summary>
        public void UpdateInputControls(DataRow dataRow)
        {
            _activityControl.Row = dataRow;
            _illnessControl.Row = dataRow;
            _goalControl.Row = dataRow;
            _ficheControl.Row = dataRow;
            _assessmentControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;

                mhcActivity.Caption = string.Format("Atividades de {0}", dataRow["NAME"]);
                mhcIllness.Caption = string.Format("Anamnese de {0}", dataRow["NAME"]);
                mhcGoal.Caption = string.Format("Objetivos de {0}", dataRow["NAME"]);
                mhcFiche.Caption = string.Format("Fichas de treinamento de {0}", dataRow["NAME"]);
                mhcPhysicalAssessment.Caption = string.Format("Avaliações Físicas de {0}", dataRow["NAME"]);
            }
            else
            {
                EditControl = null;
                mhcActivity.Caption = string.Format("Atividades");
                mhcIllness.Caption = string.Format("Anamnese");
                mhcGoal.Caption = string.Format("Objetivos");
                mhcFiche.Caption = string.Format("Fichas de Treinamento");
                mhcPhysicalAssessment.Caption = string.Format("Avaliações Físicas");
            }
        }

        /// <summary>
        /// The base class handles the key first; if it already suppressed the key, this method does
        /// nothing.
        /// </summary>
        public override void SolveShortcut(object sender, KeyEventArgs e)
        {
            base.SolveShortcut(sender, e);

            if (e.SuppressKeyPress) return;

            if (!e.Control) return;

            if (e.KeyCode == Keys.O)
            {
                // Each Ctrl shortcut expands its panel only if the other three of activity, goal,
                // illness and fiche are all collapsed; otherwise it collapses it. For example,
                // Ctrl+A while the goal panel is open sets mhcActivity.Expanded to false.
                mhcGoal.Expanded = (!mhcActivity.Expanded && !mhcIllness.Expanded && !mhcFiche.Expanded);
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.A)
            {
                mhcActivity.Expanded = (!mhcGoal.Expanded && !mhcIllness.Expanded && !mhcFiche.Expanded);
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.N)
            {
                mhcIllness.Expanded = (!mhcGoal.Expanded && !mhcActivity.Expanded && !mhcFiche.Expanded);
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.I)
            {
                mhcFiche.Expanded = (!mhcGoal.Expanded && !mhcActivity.Expanded && !mhcIllness.Expanded);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Carries RemovePupil's outcome back to OnRowRemoved, because the permission evaluator
        /// runs the call without returning its result.
        /// </summary>
        bool _wasPupilRemoved;

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Reset first, so a true left over from an earlier removal cannot be reported for this
            // row.
            _wasPupilRemoved = false;
            SingletonPattern<PermissionManager>.Instance.
                Evaluate(() => RemovePupil(dataRow));

            // RemovePupil runs only if the permission check passes, so the result comes through
            // this field. If permission is denied, the field stays false.
            return _wasPupilRemoved;
        }
        [PermissionRequired(@"Musculação\Alunos\Remover")]
        public void RemovePupil(DataRow dataRow)
        {
            // Stores the outcome of PupilUtil.RemovePupil for the row's ID; the table is refreshed
            // whether or not the removal succeeded.
            _wasPupilRemoved = PupilUtil.RemovePupil(Convert.ToInt64(dataRow["ID"]));

            RefreshTable();
        }

        /// <summary>
        /// Attached to hdHeader.Load in InitializeComponent and has no body.
        /// </summary>
        private void hdHeader_Load(object sender, EventArgs e)
        {

        }

        #region Dispose

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcActivity = new TalnoZa.MotionHiddenContainer();
            this.mhcIllness = new TalnoZa.MotionHiddenContainer();
            this.mhcGoal = new TalnoZa.MotionHiddenContainer();
            this.mhcFiche = new TalnoZa.MotionHiddenContainer();
            this.mhcPhysicalAssessment = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os alunos.";
            this.hdHeader.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.pupil_48;
            this.hdHeader.Size = new System.Drawing.Size(804, 73);
            this.hdHeader.Title = "Alunos";
            this.hdHeader.Load += new System.EventHandler(this.hdHeader_Load);
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 213);
            this.mhcFilter.Size = new System.Drawing.Size(804, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.Size = new System.Drawing.Size(804, 20);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Size = new System.Drawing.Size(804, 20);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Size = new System.Drawing.Size(804, 73);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 260);
            this.dlvTable.Size = new System.Drawing.Size(804, 200);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 234);
            this.panel2.Size = new System.Drawing.Size(804, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 460);
            this.pnlUserArea.Controls.Add(this.mhcPhysicalAssessment);
            this.pnlUserArea.Controls.Add(this.mhcFiche);
            this.pnlUserArea.Controls.Add(this.mhcGoal);
            this.pnlUserArea.Controls.Add(this.mhcActivity);
            this.pnlUserArea.Controls.Add(this.mhcIllness);
            this.pnlUserArea.Size = new System.Drawing.Size(821, 393);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcIllness, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcActivity, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcGoal, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFiche, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcPhysicalAssessment, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "pupil-16.png");
            // 
            // mhcActivity
            // 
            this.mhcActivity.Caption = "Atividades";
            this.mhcActivity.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcActivity.Expanded = false;
            this.mhcActivity.InnerControl = null;
            this.mhcActivity.Location = new System.Drawing.Point(0, 133);
            this.mhcActivity.Name = "mhcActivity";
            this.mhcActivity.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcActivity.Size = new System.Drawing.Size(804, 20);
            this.mhcActivity.TabIndex = 8;
            // 
            // mhcIllness
            // 
            this.mhcIllness.Caption = "Anamnese";
            this.mhcIllness.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcIllness.Expanded = false;
            this.mhcIllness.InnerControl = null;
            this.mhcIllness.Location = new System.Drawing.Point(0, 113);
            this.mhcIllness.Name = "mhcIllness";
            this.mhcIllness.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcIllness.Size = new System.Drawing.Size(804, 20);
            this.mhcIllness.TabIndex = 9;
            // 
            // mhcGoal
            // 
            this.mhcGoal.Caption = "Objetivos";
            this.mhcGoal.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcGoal.Expanded = false;
            this.mhcGoal.InnerControl = null;
            this.mhcGoal.Location = new System.Drawing.Point(0, 153);
            this.mhcGoal.Name = "mhcGoal";
            this.mhcGoal.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcGoal.Size = new System.Drawing.Size(804, 20);
            this.mhcGoal.TabIndex = 10;
            // 
            // mhcFiche
            // 
            this.mhcFiche.Caption = "Fichas de Treinamento";
            this.mhcFiche.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcFiche.Expanded = false;
            this.mhcFiche.InnerControl = null;
            this.mhcFiche.Location = new System.Drawing.Point(0, 173);
            this.mhcFiche.Name = "mhcFiche";
            this.mhcFiche.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcFiche.Size = new System.Drawing.Size(804, 20);
            this.mhcFiche.TabIndex = 11;
            // 
            // mhcPhysicalAssessment
            // 
            this.mhcPhysicalAssessment.Caption = "Avaliações Físicas";
            this.mhcPhysicalAssessment.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcPhysicalAssessment.Expanded = false;
            this.mhcPhysicalAssessment.InnerControl = null;
            this.mhcPhysicalAssessment.Location = new System.Drawing.Point(0, 193);
            this.mhcPhysicalAssessment.Name = "mhcPhysicalAssessment";
            this.mhcPhysicalAssessment.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcPhysicalAssessment.Size = new System.Drawing.Size(804, 20);
            this.mhcPhysicalAssessment.TabIndex = 12;
            // 
            // PupilSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.pupil_32;
            this.Name = "PupilSectionControl";
            this.Size = new System.Drawing.Size(821, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Owns imageListIcon and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ImageList imageListIcon;
        /// <summary>
        /// Panels created and docked to the top in InitializeComponent; their inner controls are
        /// assigned in the constructor.
        /// </summary>
        private TalnoZa.MotionHiddenContainer mhcActivity;
        private TalnoZa.MotionHiddenContainer mhcIllness;
        private TalnoZa.MotionHiddenContainer mhcGoal;
        private TalnoZa.MotionHiddenContainer mhcFiche;
        private TalnoZa.MotionHiddenContainer mhcPhysicalAssessment;

        /// <summary>
        /// Raised by the relays of the fiche sub-table's removal and go-to requests.
        /// </summary>
        public event EventHandler OnFicheRemoved;
        public event EventHandler OnGoToFicheRequested;

    }
}

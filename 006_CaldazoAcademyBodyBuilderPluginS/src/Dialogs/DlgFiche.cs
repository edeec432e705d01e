/*
 * Shows and edits the exercises of one training sheet (fiche) in the grid that the TableForm base
 * supplies. Each of the three training kinds (training, pre-training, post-training) has its own
 * insert control and edit control. Setting FicheId pushes the id into those six controls, rebuilds
 * the header and pupil panel, and then reloads the grid through FillFicheTable. FillFicheTable
 * runs its queries on a pool thread behind a modal wait dialog. Selection changes choose the edit
 * control and enable the grouping and move buttons, and moves and groupings are saved through
 * RelExerciseTraining before rows are rearranged in the grid. Confirmed edits, deletions, moves
 * and grouping changes raise a flag, and OnClosing turns that flag into a timeline notification.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Properties;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Extensions;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.BodyBuilderPlugin.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.ComboBox;
using TalnoZa.ListView;
using ElleFen.Assessments;
using ControlsLib.Date;
using TalnoZa.Patterns;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs
{
    /// <summary>
    /// Form for one fiche, built on TableForm: the base class supplies dlvTable, the mhc panels,
    /// EditControl, FillTable and the row request hooks that this class overrides.
    /// </summary>
    public class DlgFiche : TableForm
    {
        /// <summary>
        /// The GroupingButtonState setter maps each state to the grouping button's Enabled flag and
        /// caption.
        /// </summary>
        private enum GroupingButtonStates { Disabled, Group, Ungroup };

        /// <summary>
        /// Each training kind has one insert control and one edit control. UpdateInputControls
        /// assigns one of the edit controls to EditControl according to TRAINING_TYPE, and all six
        /// controls receive the fiche id and the shared confirmation handler from the constructor.
        /// </summary>
        private readonly TrainingInputControl _afterTraningEditControl = new AfterTrainingInputControl();
        private readonly TrainingInputControl _afterTraningInsertControl = new AfterTrainingInputControl();
        private readonly TrainingInputControl _beforeTraningEditControl = new BeforeTrainingInputControl();
        private readonly TrainingInputControl _beforeTraningInsertControl = new BeforeTrainingInputControl();
        /// <summary>
        /// Reset at the start of every FillFicheTable; OnItemFill asks it for a color per
        /// TRAINING_NAME so that the rows of one training share a foreground color.
        /// </summary>
        private readonly TrainingColors _colors = new TrainingColors();
        private readonly FicheFilterControl _mobjFilter = new FicheFilterControl();
        private readonly TrainingInputControl _traningEditControl = new TrainingInputControl();
        private readonly TrainingInputControl _traningInsertControl = new TrainingInputControl();
        private readonly ToolStripButton _tsbButtonDown;
        private readonly ToolStripButton _tsbButtonGrouping;
        private readonly ToolStripButton _tsbButtonUp;
        /// <summary>
        /// Shown modally by Async while background work runs, and closed from the worker through
        /// Invoke.
        /// </summary>
        private readonly Lib.Util.DlgWaitThread _dlgWaitThread = new Lib.Util.DlgWaitThread();
        /// <summary>
        /// Keyed by grid row id. Entries are added on the first move of a row and are not removed
        /// in this class, so repeated up/down clicks on one row reuse the same RelExerciseTraining
        /// instance.
        /// </summary>
        private readonly Dictionary<long, RelExerciseTraining> _relExerciseTrainingsCache = new Dictionary<long, RelExerciseTraining>();

        /// <summary>
        /// Set by ApplySync and read only in OnClosing, where it decides whether TimelinePersonSync
        /// is notified.
        /// </summary>
        private bool _ficheNeedsSync;
        private GroupingButtonStates _groupingButtonState;
        /// <summary>
        /// Filled by SelectFicheById when the fiche has a pupil; passed to the fiche editing
        /// control opened from the header label.
        /// </summary>
        private string _pupilName = string.Empty;

        public string mstrFicheFullDate = string.Empty;
        /// <summary>Id da ficha selecionada</summary>
        public long _lngFicheID;
        /// <summary>
        /// Set by SelectFicheById from the fiche's pupil. Previous/next navigation and
        /// LoadPhysicalAssessments query by this id.
        /// </summary>
        public long _lngPupilId;

        public long mlngFicheSelect;

        private System.ComponentModel.IContainer components;
        private ImageList imageListIcon;
        private Panel pnlFicheData;
        private Label lbInitialDate;
        private Button btnPrevFiche;
        private Button btnNextFiche;
        private Panel panelPupilData;
        private Label lbPupilYears;
        private Label lbPupilData;
        protected PictureBox pbPicture;
        private Panel panel1;
        private Button btOK;
        private ListBox listBox1;
        private Label label2;

        /// <summary>.ctor</summary>
        public DlgFiche()
        {
            // Must run first: it creates the designer controls that later steps in this
            // constructor use, such as listBox1 in LoadPhysicalAssessments.
            InitializeComponent();

            // A chained assignment that gives all six input controls this form as their
            // SectionOwner.
            _traningInsertControl.SectionOwner = _traningEditControl.SectionOwner = _afterTraningEditControl.SectionOwner = _afterTraningInsertControl.SectionOwner = _beforeTraningInsertControl.SectionOwner = _beforeTraningEditControl.SectionOwner = this;

            dlvTable.SelectFirstRowOnFill = false;

            // One handler is shared by all six controls. A successful confirmation only marks the
            // sheet as changed, and the actual notification waits until the form closes.
            EventHandler handler = (sender, args) => ApplySync();
            _traningInsertControl.OnSuccessConfirmed += handler;
            _traningEditControl.OnSuccessConfirmed += handler;
            _afterTraningEditControl.OnSuccessConfirmed += handler;
            _afterTraningInsertControl.OnSuccessConfirmed += handler;
            _beforeTraningInsertControl.OnSuccessConfirmed += handler;
            _beforeTraningEditControl.OnSuccessConfirmed += handler;

            // A training inserted through the insert control is forwarded to the training edit
            // control's TrainingInserted.
            _traningInsertControl.OnTrainingInserted += _traningEditControl.TrainingInserted;
            // Only the insert controls become tabs. The edit controls are shown by assigning them
            // to EditControl when rows are selected.
            AddInput("Treino", _traningInsertControl);
            AddInput("Pré-Treino", _beforeTraningInsertControl);
            AddInput("Pós-Treino", _afterTraningInsertControl);

            // Kept in fields because the selection handlers and the GroupingButtonState setter
            // change their state later.
            _tsbButtonUp = new ToolStripButton(string.Empty, Resources.up_16);
            _tsbButtonDown = new ToolStripButton(string.Empty, Resources.down_16);
            _tsbButtonGrouping = new ToolStripButton("Agrupar");

            ToolStripButton btnPrint = new ToolStripButton("Imprimir", Resources.printer_16);

            InsertMenuButton(btnPrint);
            InsertMenuButton(_tsbButtonUp);
            InsertMenuButton(_tsbButtonDown);
            InsertSeparator();
            InsertMenuButton(_tsbButtonGrouping);
            InsertSeparator();

            var cloneExercises = new ToolStripButton("Clonar Exercícios", Resources.clonefiche_16);
            InsertMenuButton(cloneExercises);
            cloneExercises.Click += tsbButtonCloneFiche_Click;

            _tsbButtonUp.Click += OnButtonUpClick;
            _tsbButtonDown.Click += OnButtonDownClick;
            btnPrint.Click += OnButtonPrintClick;
            _tsbButtonGrouping.Click += OnButtonGroupingClick;

            TabSelected = 0;

            FilterControl = _mobjFilter;

            ConfigGridHeaders();

            // The edit controls get the Edit role; the insert controls keep their default role.
            _traningEditControl.InputRole = InputControl.InputRoles.Edit;
            _beforeTraningEditControl.InputRole = InputControl.InputRoles.Edit;
            _afterTraningEditControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_traningEditControl);
            // Multi-selection is needed for OnMultiRowSelectionChanged, grouping several exercises
            // and deleting several rows at once.
            dlvTable.MultiSelect = true;

            dlvTable.ItemFill += dlvTable_ItemFill;

            // Grouping and moving stay unavailable until a selection change recomputes their
            // state.
            GroupingButtonState = GroupingButtonStates.Disabled;
            _tsbButtonDown.Enabled = _tsbButtonUp.Enabled = false;

            // Adds the confirm-and-delete logic of TlbtRemoveOnClick to the base toolbar's remove
            // button.
            tlbtRemove.Click += TlbtRemoveOnClick;

            LoadPhysicalAssessments();
        }

        /// <summary>
        /// Assigning a value reloads everything through LoadFiche. The previous/next buttons
        /// navigate by going through this setter.
        /// </summary>
        public long FicheId
        {
            get { return _lngFicheID; }
            set
            {
                _lngFicheID = value;
                LoadFiche();
            }
        }

        /// <summary>
        /// When set, its table is refreshed in OnClosing so the list that opened this dialog shows
        /// current data.
        /// </summary>
        public ITableSection SectionOwner { get; set; }

        /// <summary>
        /// Opens CloneExercisesInputControl for the current fiche in a modal container. After the
        /// dialog closes, for any result, RefreshAll reloads the grid. The sync flag is not set
        /// here.
        /// </summary>
        private void tsbButtonCloneFiche_Click(object sender, EventArgs e)
        {
            using (var dialog = new Lib.Sections.Dialogs.DlgFastInputControlContainer())
            {
                dialog.Text = "Clone os Exercícios de outro treino...";
                dialog.Description = "Informe os dados pedidos abaixo.";
                var cloneExercisesControl = new CloneExercisesInputControl(FicheId, false);
                // Clearing these buttons means Enter and Escape do not trigger any button of the
                // container dialog.
                dialog.AcceptButton = null;
                dialog.CancelButton = null;
                dialog.InnerControl = cloneExercisesControl;
                dialog.ShowDialog(this);
                RefreshAll();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Lists the pupil's physical assessments, newest first. Each item carries its formatted
        /// date as text and the assessment id. The list and its label start hidden in the designer.
        /// </summary>
        private void LoadPhysicalAssessments()
        {
            foreach (var physicalAssessment in PhysicalAssessment.SelectByPupil(_lngPupilId).OrderByDescending(item => item.PhysicalAssessmentDate))
            {
                listBox1.Items.Add(new ComboBoxItem(physicalAssessment.PhysicalAssessmentDate.ToString("dd/MM/yyyy"), physicalAssessment.Id));
            }

            // A double-click opens a non-modal report for the selected assessment id; an id that
            // cannot be converted becomes 0.
            listBox1.DoubleClick += (sender, args) =>
            {
                if (listBox1.SelectedItem != null)
                {
                    var physicalAssessmentReport = new DlgPhysicalAssessmentReport(DataConvert.ToInt64(((ComboBoxItem)listBox1.SelectedItem).Id, 0L));
                    physicalAssessmentReport.Show();
                }
            };
        }

        /// <summary>
        /// Only raises the flag; the notification itself happens in OnClosing.
        /// </summary>
        private void ApplySync()
        {
            _ficheNeedsSync = true;
        }

        /// <summary>
        /// Draws an etched line along the top edge of the fiche data strip.
        /// </summary>
        private void pnlFicheData_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlFicheData.Width, pnlFicheData.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        /// <summary>
        /// Clicking the header label opens the fiche editor on a freshly selected DataRow. After
        /// the dialog closes, LoadFiche rebuilds the header, the pupil panel and the grid whether
        /// or not anything was saved.
        /// </summary>
        private void lbChangeFiche_Click(object sender, EventArgs e)
        {
            using (var dialog = new Lib.Sections.Dialogs.DlgFastInputControlContainer())
            {
                dialog.Text = "Alterar dados do Treino...";
                dialog.Description = "Os campos em negrito são de preenchimento obrigatório.";
                var ficheEdit = new FicheInputControl { InputRole = InputControl.InputRoles.Edit, InputDataRow = Fiche.SelectRow(_lngFicheID), PupilName = _pupilName };
                dialog.InnerControl = ficheEdit;
                dialog.ShowDialog(this);
                LoadFiche();
            }
        }

        /// <summary>
        /// Navigation follows Id order, not dates. With pupil fiche ids 3, 7 and 12 and current id
        /// 7, the ids below 7 are [3] and the last of them, 3, is loaded. At id 3 the list is empty
        /// and nothing changes.
        /// </summary>
        private void btnPrevFiche_Click_1(object sender, EventArgs e)
        {
            var fichesList = Fiche.SelectByPupil(_lngPupilId).OrderBy(x => x.Id).ToList();
            fichesList = fichesList.Where(x => x.Id < _lngFicheID).ToList();
            if (fichesList.Count > 0)
            {
                FicheId = fichesList.Last().Id;
            }
        }

        /// <summary>
        /// Mirrors the previous button: with ids 3, 7 and 12 and current id 7, the first id above
        /// it, 12, is loaded. At the highest id nothing changes.
        /// </summary>
        private void btnNextFiche_Click(object sender, EventArgs e)
        {
            var fichesList = Fiche.SelectByPupil(_lngPupilId).OrderBy(x => x.Id).ToList();
            fichesList = fichesList.Where(x => x.Id > _lngFicheID).ToList();
            if (fichesList.Count > 0)
            {
                FicheId = fichesList.First().Id;
            }
        }

        /// <summary>
        /// Etches the top and right edges, separating the pupil column from the header and from the
        /// grid area.
        /// </summary>
        private void panelPupilData_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, panelPupilData.Width, panelPupilData.Height), Border3DStyle.Etched, Border3DSide.Top);
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, panelPupilData.Width, panelPupilData.Height), Border3DStyle.Etched, Border3DSide.Right);
        }

        /// <summary>
        /// Runs after the base closing logic. It notifies the timeline only if something was
        /// changed, refreshes the owner section, and empties the exercise order cache that
        /// FillFicheTable filled through LoadExerciseOrderCache.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (_ficheNeedsSync)
            {
                TimelinePersonSync.NotifyFicheChangedByFicheId(FicheId);
            }
            if (SectionOwner != null)
            {
                SectionOwner.RefreshTable();
            }
            RelExerciseTraining.ClearExerciseOrderCache();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, panel1.Width, panel1.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        /// <summary>
        /// btOK also carries DialogResult.OK, so a modal caller receives OK when the form closes.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Chooses the edit control from the row's TRAINING_TYPE: Training selects the training
        /// control, BeforeTraining selects the pre-training control, and any other value selects
        /// the post-training control. A null row removes the edit control.
        /// </summary>
        public void UpdateInputControls(DataRow dataRow)
        {
            if (dataRow != null)
            {
                if (Convert.ToInt16(dataRow["TRAINING_TYPE"]) == Constants.TraningType.Training)
                {
                    EditControl = _traningEditControl;
                }
                else if (Convert.ToInt16(dataRow["TRAINING_TYPE"]) == Constants.TraningType.BeforeTraining)
                {
                    EditControl = _beforeTraningEditControl;
                }
                else
                {
                    EditControl = _afterTraningEditControl;
                }

                EditControl.InputDataRow = dataRow;
            }
            else
            {
                EditControl = null;
            }
        }

        /// <summary>
        /// The edit control kind is taken from the first row only, so the array is expected to hold
        /// at least one row. InputDataRow is cleared before InputDataRows is set, which leaves the
        /// control in multi-row mode.
        /// </summary>
        public void UpdateInputControls(DataRow[] dataRows)
        {
            if (dataRows != null)
            {
                if (Convert.ToInt16(dataRows[0]["TRAINING_TYPE"]) == Constants.TraningType.Training)
                {
                    EditControl = _traningEditControl;
                }
                else if (Convert.ToInt16(dataRows[0]["TRAINING_TYPE"]) == Constants.TraningType.BeforeTraining)
                {
                    EditControl = _beforeTraningEditControl;
                }
                else
                {
                    EditControl = _afterTraningEditControl;
                }

                EditControl.InputDataRow = null;
                EditControl.InputDataRows = dataRows;
            }
            else
            {
                EditControl = null;
            }
        }

        /// <summary>
        /// Column order matters: UpdateItemOrderText rewrites sub-item 2 by position, so a column
        /// added before EXERCISE_ORDER changes which cell it overwrites.
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumnField("TRAINING_NAME", "Treino", 50);
            AddColumnField("EXERCISE_ORDER", "Ordem", 50);
            AddColumnField("EXERCISE_NAME", "Exercicio", 100);
            AddColumnField("GROUP_NAME", "Grupo", 100);
            AddColumnField("EXERCISE_REPEAT", "Séries", 100);
            AddColumnField("EXERCISE_LOAD", "Cargas", 100);
            AddColumnField("EQUIPMENT_NAME", "Equipamento", 100);
            AddColumnField("OBSERVATIONS", "Observações", 130);

            // Optional columns depend on the app registry. REST_INTERVAL is formatted as
            // minutes:seconds. LOAD_PERCEPTION is not read from the database directly but is
            // filled by PostProcessingRow.
            if (SingletonPattern<AppRegistry>.Instance.UseRestIntervalPerExercise)
            {
                AddColumnField("REST_INTERVAL", "Intervalo de Descanso", "{0:mm:ss}", 100);
            }
            if (SingletonPattern<AppRegistry>.Instance.UseMeasurementBehavior)
            {
                AddColumnField("LOAD_PERCEPTION", "Percepção de Cargas", 130);
                AddColumnField("MEASUREMENT_DATE", "Data de Aferição", "{0:dd/MM/yyyy}", 130);
            }      

            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// The paging offset and length are not used: the whole fiche is reloaded, with the filter
        /// text applied only when hasFilter is true.
        /// </summary>
        protected override void OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillFicheTable(hasFilter, _mobjFilter.FilterText);
        }

        /// <summary>
        /// Reloads the changed row from the database, derives LOAD_PERCEPTION, and replaces the
        /// grid row that has the same id.
        /// </summary>
        protected override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var dtRelExerciseTraining = RelExerciseTraining.SelectRow(oldDataRow);
            PostProcessingRow(dtRelExerciseTraining);
            UpdateRow(DataConvert.ToInt64(oldDataRow["id"], 0L), dtRelExerciseTraining);

            // The edit controls receive the fresh row only when at most one row is selected, so a
            // multi-row edit keeps its InputDataRows.
            if (dlvTable.SelectedItems.Count <= 1)
            {
                _traningEditControl.InputDataRow = dtRelExerciseTraining;
                _beforeTraningEditControl.InputDataRow = dtRelExerciseTraining;
                _afterTraningEditControl.InputDataRow = dtRelExerciseTraining;
            }
        }

        /// <summary>
        /// A row inserted this way is placed at the top of the grid, at index 0.
        /// </summary>
        protected override void OnAddNewRowRequest(DataRow row)
        {
            base.OnAddNewRowRequest(row);

            var dtRelExerciseTraining = RelExerciseTraining.SelectRow(row);
            InsertRow(dtRelExerciseTraining, 0);
        }

        protected override void OnAddNewRowRequest(long id)
        {
            // quando adicionar novos exercícios deverá retornar na ultima posição do treino
            var trainingNames = dlvTable.Items.Cast<ListViewItem>().Select(item => ((DataRow)item.Tag)["TRAINING_NAME"]).ToList();
            var newRow = RelExerciseTraining.SelectRow(id);
            // Places the row after the last row with the same TRAINING_NAME. With names [A, A, B]:
            // a new A finds index 1 and goes to 2; a new B finds 2 and goes to 3; an unknown name
            // C goes after the last row, at 3; a "PRÉ-TREINO" name, compared in upper case, goes
            // to 0.
            var lastIndexIters = trainingNames.FindLastIndex(item => item.Equals(newRow["TRAINING_NAME"]));
            if (!trainingNames.Any(item => item.Equals(newRow["TRAINING_NAME"])))
            {
                if(DataConvert.ToString(newRow["TRAINING_NAME"], "").ToUpper() == "PRÉ-TREINO")
                {
                    lastIndexIters = -1;
                }
                else
                {
                    lastIndexIters = trainingNames.Count - 1;
                }
            }
            InsertRow(newRow, lastIndexIters+1);
        }

        /// <summary>
        /// Converts the nullable EXERCISE_LOAD_PERCEPTION into its display name in LOAD_PERCEPTION,
        /// or an empty string when it is null. The row is changed in place; this runs for every row
        /// during a fill and for each updated row.
        /// </summary>
        private void PostProcessingRow(DataRow dataRow)
        {
            var exerciseLoadPerception = dataRow["EXERCISE_LOAD_PERCEPTION"].To<int?>();
            string loadPerceptionText = "";
            if (exerciseLoadPerception.HasValue)
            { 
                loadPerceptionText = Constants.LoadPerceptionConst.GetNameByValue(exerciseLoadPerception.Value);
            }

            dataRow["LOAD_PERCEPTION"] = loadPerceptionText;
        }

        /// <summary>
        /// Button states come from all selected rows, while the edit control follows the row passed
        /// in by the base class.
        /// </summary>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            var rows = GetSelectedRowsDynamic();

            UpdateGroupingButtonState(rows);
            UpdateUpDownButtonStates(rows);

            UpdateInputControls(dataRow);
        }

        protected override void OnMultiRowSelectionChanged(DataRow[] dataRows)
        {
            var rows = GetSelectedRowsDynamic();

            UpdateGroupingButtonState(rows);
            UpdateUpDownButtonStates(rows);

            UpdateInputControls(dataRows);
        }

        /// <summary>
        /// Turns both move buttons on whenever the selection changes.
        /// </summary>
        private void UpdateUpDownButtonStates(IEnumerable<dynamic> rows)
        {
            _tsbButtonDown.Enabled = _tsbButtonUp.Enabled = true;
        }

        /// <summary>
        /// numberOfTrainings counts distinct exercise_order values and numberOfDifferentExercises
        /// counts distinct training_id values. No rows, or rows from more than one training_id,
        /// disable the button. A single order value allows Ungroup only when some row has a sub
        /// order. Several order values allow Group.
        /// </summary>
        private void UpdateGroupingButtonState(IEnumerable<dynamic> rows)
        {
            int numberOfTrainings = rows.Select(row => row.exercise_order).Distinct().Count();    // agrupa por ordem de treino exemplo c/ ExerciseOrder
            int numberOfDifferentExercises = rows.Select(row => row.training_id).Distinct().Count();

            var allItemsInvalid = numberOfTrainings == 0;
            var sameExerciseDifferentTraining = numberOfDifferentExercises > 1; // para cenario em q o user selecione exercicios com mesma ordem (ex. aquecimento) porem se agrupar os mesmo ele quebra dps de alguns pontos

            var onlyOneTrainingSelected = numberOfTrainings == 1;
            var multipleTrainingSelected = numberOfTrainings > 1;

            var hasSubOrders = rows.Any(row => !Convert.IsDBNull(row.exercise_sub_order));

            // Examples within one training: orders 3.1 and 3.2 give Ungroup; orders 3 and 4 give
            // Group; a single plain order 3 gives Disabled. Rows with order 3 from trainings 10
            // and 11 give Disabled.
            if (allItemsInvalid || sameExerciseDifferentTraining)
            {
                GroupingButtonState = GroupingButtonStates.Disabled;
            }
            else if (onlyOneTrainingSelected)
            {
                if (hasSubOrders)
                {
                    GroupingButtonState = GroupingButtonStates.Ungroup;
                }
                else
                {
                    GroupingButtonState = GroupingButtonStates.Disabled;
                }
            }
            else if (multipleTrainingSelected)
            {
                GroupingButtonState = GroupingButtonStates.Group;
            }
        }

        /// <summary>
        /// The selection is captured before the question is shown. Each deleted row is followed by
        /// a renumbering of its training's exercise order, then the grid is reloaded, the training
        /// edit fields are cleared and the sync flag is set.
        /// </summary>
        private void TlbtRemoveOnClick(object sender, EventArgs eventArgs)
        {
            var selectedItems = dlvTable.SelectedItems.Cast<ListViewItem>().ToList();
            if (MessageBox.Show(this, string.Format("Você tem certeza que deseja excluir os exercícios selecionados ?"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (var item in selectedItems)
                {
                    var row = item.Tag as DataRow;
                    // The id is taken from the DataRow stored in the item's Tag, and the instance
                    // loaded by that id is then deleted.
                    var table = new RelExerciseTraining(Convert.ToInt64(row["ID"]));
                    table.Delete();
                    RelExerciseTraining.UpdateAllTrainingExerciseOrder(table.TrainingId);
                }

                RefreshAll();
                _traningEditControl.ClearFields();

                ApplySync();
            }
        }

        /// <summary>
        /// Disabled and Group share the merge caption and differ only in Enabled; Ungroup shows the
        /// split caption. Any value outside the enum throws.
        /// </summary>
        private GroupingButtonStates GroupingButtonState
        {
            get { return _groupingButtonState; }
            set
            {
                _groupingButtonState = value;
                switch (_groupingButtonState)
                {
                    case GroupingButtonStates.Disabled:
                        _tsbButtonGrouping.Enabled = false;
                        _tsbButtonGrouping.Text = @"Mesclar Exercícios (bi,tri e superset)";
                        break;
                    case GroupingButtonStates.Group:
                        _tsbButtonGrouping.Enabled = true;
                        _tsbButtonGrouping.Text = @"Mesclar Exercícios (bi,tri e superset)";
                        break;
                    case GroupingButtonStates.Ungroup:
                        _tsbButtonGrouping.Enabled = true;
                        _tsbButtonGrouping.Text = @"Separar Execícios";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Pushes the id into all six input controls and refreshes the header. PupilId is nullable,
        /// so a null id fails the "&gt; 0" test and takes the else branch. That branch hides the
        /// picture and the fiche strip, including the previous/next buttons, and titles the form
        /// with the fiche name.
        /// </summary>
        public void SelectFicheById(long lngFicheId)
        {
            _traningInsertControl.FicheId = lngFicheId;
            _traningEditControl.FicheId = lngFicheId;
            _afterTraningInsertControl.FicheId = lngFicheId;
            _afterTraningEditControl.FicheId = lngFicheId;
            _beforeTraningInsertControl.FicheId = lngFicheId;
            _beforeTraningEditControl.FicheId = lngFicheId;

            var fiche = new Fiche(lngFicheId);
            UpdateHeader(fiche);

            if (fiche.PupilId > 0)
            {
                var pupil = new Pupil(fiche.PupilId.Value);
                LoadPupil(pupil);
                _lngPupilId = pupil.Id;
                _pupilName = Person.GetFromPupilId(pupil.Id).Name;
                hdHeader.Title = @"Ficha de Treinamento de  " + _pupilName;
                Text = @"Treino de " + Person.GetFromPupilId(pupil.Id).Name;
            }
            else
            {
                pbPicture.Visible = false;
                pnlFicheData.Visible = false;
                lbPupilYears.Text = string.Empty;
                lbPupilData.Text = string.Empty;
                hdHeader.Title = @"Treinamento : " + fiche.Name;                
                Text = @"Treinamento : " + fiche.Name;
            }
        }

        public void SelectDefaultFicheByID(long lngFicheID)
        {
        }

        /// <summary>
        /// The insert and edit panels are shown only for a positive fiche id, so UnselectFiche's -1
        /// hides them before the reload.
        /// </summary>
        public void RefreshAll()
        {
            if (_lngFicheID > 0)
            {
                mhcEdit.Visible = true;
                mhcInsert.Visible = true;
            }
            else
            {
                mhcInsert.Visible = false;
                mhcEdit.Visible = false;
            }

            FillFicheTable();
        }

        public void UnselectFiche()
        {
            _lngFicheID = -1;
            RefreshAll();
        }

        /// <summary>
        /// ToArray takes a snapshot, so later selection changes do not alter the returned rows.
        /// </summary>
        private IEnumerable<DataRow> GetSelectedRows()
        {
            var items = dlvTable.SelectedItems.Cast<ListViewItem>().Select(item => (DataRow)item.Tag);
            return items.ToArray();
        }

        /// <summary>
        /// Wraps the rows as dynamic objects; callers in this class read columns through lowercase
        /// member names such as id, exercise_order, training_id and exercise_sub_order.
        /// </summary>
        private IEnumerable<dynamic> GetSelectedRowsDynamic()
        {
            return GetSelectedRows().Select(row => row.ToDynamic()).ToArray();
        }

        /// <summary>
        /// SelectFicheById runs before RefreshAll so the controls and header hold the new id before
        /// the grid reloads. The header is then rebuilt from a freshly loaded Fiche.
        /// </summary>
        private void LoadFiche()
        {
            SelectFicheById(_lngFicheID);
            RefreshAll();
            UpdateHeader(new Fiche(_lngFicheID));
        }

        /// <summary>
        /// Builds one line: start date (or "Aguardando..." for status Next), duration, executed
        /// sessions, rest interval and status. Status is converted with Current passed as the
        /// default for ToEnum. With SessionMax 24 and Days 30, the duration reads "24 sessões ou 4
        /// semanas (até start+30 days)".
        /// </summary>
        private void UpdateHeader(Fiche fiche)
        {
            var strHeader = string.Empty;
            var withData = string.Empty;
            var theData = string.Empty;
            var sessionmax = Convert.ToInt32(fiche.SessionMax);
            var fichestatus = Convert.ToInt16(fiche.Status).ToEnum(Lib.EnumsUtil.EnumFicheStatus.Current);
            strHeader = "Data de Início: ";

            if (fichestatus == Lib.EnumsUtil.EnumFicheStatus.Next)
            {
                strHeader += "Aguardando...";
            }
            else
            {
                strHeader += fiche.InitialDate.ToString("dd/MM/yyyy");
            }

            strHeader += "     Duração: ";

            // Session counts are shown only between 1 and 999.
            if (sessionmax < 1000 && sessionmax > 0)
            {
                withData += sessionmax + " sessões ";
            }

            var days = Convert.ToInt32(fiche.Days);
            if (days > 0)
            {
                try
                {
                    // Weeks are whole weeks: 30 days gives 4 and 10 days gives 1, and only values
                    // above 1 take the plural "s".
                    var semana = (int)(days / 7.0);
                    theData += string.Format("{0} semana{1}", semana, semana > 1 ? "s" : "");
                }
                catch { }
                if (fichestatus != Lib.EnumsUtil.EnumFicheStatus.Next)
                {
                    var startDate = DataConvert.ToDateTime(fiche.InitialDate);
                    // A start date stuck at DateTime.MaxValue's date is replaced with now. The
                    // fiche is then saved, including any replaced start date, whenever this branch
                    // runs.
                    if (startDate.Date >= DateTime.MaxValue.Date) fiche.InitialDate = startDate = DateTime.Now;
                    fiche.Update();
                    var endDate = startDate.AddDays(days);
                    theData += string.Format(" (até {0:dd/MM/yyyy})", endDate);
                }
            }

            var sessions = withData.Trim();
            // " ou " joins the two duration parts only when both are present; otherwise whichever
            // part exists is used alone.
            if (withData.Trim() != string.Empty && theData.Trim() != string.Empty)
            {
                sessions += " ou ";
            }
            sessions += theData;

            strHeader += sessions;

            strHeader += "     Sessões executadas: " + fiche.SessionCount;
            strHeader += "     Descanso: " + fiche.Interval;
            strHeader += "     Status: " + fichestatus.GetDescription();
            lbInitialDate.Text = strHeader;
        }

        /// <summary>
        /// Shows the photo resized to the picture box, with the avatar resource used when there is
        /// none, and the age. It then appends goals, activities and anamnesis answers, one line
        /// each, under their own headings. Every relation row loads its Goal, Activity, or
        /// IllnessAnswer and Illness separately.
        /// </summary>
        private void LoadPupil(Pupil pupil)
        {
            var person = Person.GetFromPupilId(pupil.Id);
            var personPicture = PersonPicture.SelectByPerson(person.Id).Picture;
            pbPicture.Image = ImageUtil.Resizer(personPicture ?? Resources.avatar, pbPicture.Width, pbPicture.Height);
            lbPupilYears.Text = @"Idade: " + DateTimeUtil.CalcAge(person.BirthDate) + @" anos ";

            lbPupilData.Text = @"Objetivos:" + "\r\n";
            RelPupilGoal.SelectByPupil(pupil.Id).ForEach(relPupilGoal =>
            {
                lbPupilData.Text += new Goal(relPupilGoal.GoalID).Name + "\r\n";
            });
            lbPupilData.Text += "\r\n";
            lbPupilData.Text += @"Atividades:" + "\r\n";
            RelPupilActivity.SelectByPupil(pupil.Id).ForEach(relPupilActivity =>
            {
                lbPupilData.Text += new Activity(relPupilActivity.ActivityId).Name + "\r\n";
            });
            lbPupilData.Text += "\r\n";
            lbPupilData.Text += @"Anamenese:" + "\r\n";
            RelPupilIllnessAnswer.SelectByPupil(pupil.Id).ForEach(relPupilIlnessAnswer =>
            {
                var illnessAnswer = new IllnessAnswer(relPupilIlnessAnswer.IllnessAnswerID);
                var illness = new Illness(illnessAnswer.IllnessID);
                lbPupilData.Text += illness.Question + " " + illnessAnswer.Answer + "\r\n";
            });
        }

        /// <summary>
        /// FillFicheTable depends on ShowDialog not returning until the worker has closed the
        /// dialog: values assigned inside the action, such as its DataSet, are read right after
        /// Async returns. The close goes through Invoke because the dialog belongs to the UI
        /// thread.
        /// </summary>
        private void Async(Action action)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    action();
                }
                catch (Exception)
                {
                    // The caller sees the missing result instead of the process ending.
                }
                finally
                {
                    Invoke(new EventHandler((sender, args) => _dlgWaitThread.Close()));
                }
            });

            // Blocks here until the worker closes the dialog; any exception thrown by the action
            // is caught on the pool thread and not raised on this caller.
            _dlgWaitThread.ShowDialog(this);
        }
        
        /// <summary>
        /// Runs the controls' handle creation and fiche id assignment on the UI thread. The query,
        /// row post-processing, order cache loading and LoadRequiredData run on the worker, and
        /// FillTable then fills the grid back on the UI thread.
        /// </summary>
        private void FillFicheTable(bool hasFilter = false, string filterText = "")
        {
            // Resetting the colors lets the training names receive their colors again in the order
            // of the new fill.
            _colors.Reset();

            DataSet ficheDataSet = null;

            var inputControls = new[] { _traningInsertControl, _traningEditControl, _afterTraningInsertControl, _afterTraningEditControl, _beforeTraningInsertControl, _beforeTraningEditControl };
            foreach (var control in inputControls)
            {
                control.CreateControl();
                control.FicheId = _lngFicheID;
            }

            Async(() =>
            {
                // The filter text is sent only when hasFilter is true; otherwise an empty string
                // is passed.
                ficheDataSet = Fiche.SelectToGridView(hasFilter ? filterText : string.Empty, _lngFicheID, -1);

                // Collects the distinct values of the id column of the first table; each value is
                // passed to LoadExerciseOrderCache below.
                var trainingIds = ficheDataSet.Tables[0].Rows.Cast<DataRow>().Select(row => row["id"].To<long>()).Distinct().ToArray();

                var dataTable = ficheDataSet.Tables.Cast<DataTable>().First();
                foreach (DataRow row in dataTable.Rows)
                {
                    PostProcessingRow(row);
                }

                foreach (var trainingId in trainingIds)
                {
                    RelExerciseTraining.LoadExerciseOrderCache(trainingId);
                }

                foreach (var control in inputControls)
                {
                    control.LoadRequiredData(true);
                }
            });

            
            FillTable(ficheDataSet);
        }

        /// <summary>
        /// Colors the row by its training name and writes its order text. dlvTable_ItemFill also
        /// writes the order text for the same items.
        /// </summary>
        protected override void OnItemFill(ListViewItem item, DataRow dataRow)
        {
            base.OnItemFill(item, dataRow);

            item.ForeColor = _colors.GetColor(dataRow["TRAINING_NAME"].ToString());
            UpdateItemOrderText(item, dataRow);
        }

        /// <summary>
        /// func moves one record and returns the ids of the rows it affected. The up button passes
        /// DescendOrder with direction 1 and the down button passes AscendOrder with -1; direction
        /// &lt; 0 is what SelectedRow receives. The sync flag is set whenever a row was selected,
        /// even if nothing moved.
        /// </summary>
        private void MoveSelectedItem(Func<RelExerciseTraining, long[]> func, int direction)
        {
            if (func == null)
            {
                throw new ArgumentNullException("func");
            }

            var row = SelectedRow(direction < 0);
            if (row != null)
            {
                // Id
                var id = row["ID"].To<long>();
                var exerciseTrainingId = row["TRAINING_ID"].To<long>();

                // Tabela de referencia (simples) recuperada do cache (ou nova instancia)
                var rel = GetRelExerciseTraining(id);

                // Executa a funcao de manipulacao de posicao e pede para reordenar os itens
                long[] indexes = func(rel);

                // An empty result skips the reorder, and then nothing new is selected.
                if (indexes.Any())
                {
                    ReorderTable(exerciseTrainingId);
                }

                // Seleciona os novos itens envolvidos pela movimentacao
                var toSelect = dlvTable.Items.Cast<ListViewItem>().Where(item => indexes.Contains(((DataRow)item.Tag)["id"].To<long>())).ToArray();
                // Adds the affected rows to the selection; selections already present are not
                // cleared here.
                foreach (var item in toSelect)
                {
                    item.Selected = true;
                }

                ApplySync();
            }
        }

        /// <summary>
        /// Rebuilds one training's block using the order returned by GetExerciseOrderInfos. The
        /// rows of that training are expected to sit together, starting at the first one found in
        /// the grid. EndUpdate in finally restores painting if a step inside throws.
        /// </summary>
        private void ReorderTable(long trainingId)
        {
            var relatedItems = dlvTable.Items.Cast<ListViewItem>().Where(item => ((DataRow)item.Tag)["TRAINING_ID"].Equals(trainingId));
            var ficheItemIndex = relatedItems.Select(item => (int?)item.Index).FirstOrDefault();
            if (ficheItemIndex != null)
            {
                try
                {
                    var orderInfos = RelExerciseTraining.GetExerciseOrderInfos(trainingId);
                    // Maps each order entry, in order, to the current grid index of the row with
                    // that ID. Example: rows A, B and C at 4, 5 and 6 with new order B, A, C give
                    // [5, 4, 6].
                    var reorderedIndexes = orderInfos.Select(orderInfo => dlvTable.Items.Cast<ListViewItem>().First(item => ((DataRow)item.Tag)["ID"].Equals(orderInfo.Id)).Index).ToArray();

                    dlvTable.BeginUpdate();

                    var relatedLisViewItems = reorderedIndexes.Select(orderIndex => dlvTable.Items[orderIndex]).ToArray();

                    // remove os items da lista
                    foreach (var item in relatedLisViewItems)
                    {
                        dlvTable.Items.Remove(item);
                    }

                    // (re)adiciona os items na nova ordem
                    for (var i = 0; i < relatedLisViewItems.Length; i++)
                    {
                        var item = relatedLisViewItems[i];
                        // Continuing the example: B goes back at 4 and A at 5; both positions
                        // changed, so their order columns are rewritten. C stays at 6 and keeps
                        // its values.
                        dlvTable.Items.Insert(ficheItemIndex.Value + i, item);

                        if (reorderedIndexes[i] != (i + ficheItemIndex))
                        {
                            var row = (DataRow)item.Tag;
                            row["exercise_order"] = orderInfos[i].Order;
                            // A missing sub order is stored as DBNull, which UpdateItemOrderText
                            // treats as "no sub order".
                            row["exercise_sub_order"] = orderInfos[i].SubOrder.HasValue ? orderInfos[i].SubOrder.Value : (object)DBNull.Value;
                            UpdateItemOrderText(item, row);
                        }
                    }
                }
                finally
                {
                    dlvTable.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Writes "3" for a plain order and "3.2" when a sub order exists, into sub-item 2.
        /// </summary>
        private void UpdateItemOrderText(ListViewItem item, DataRow row)
        {
            dynamic itemOrder = row.ToDynamic();
            var exerciseOrderText = string.Empty;

            if (!Convert.IsDBNull(itemOrder.exercise_sub_order))
            {
                exerciseOrderText = Convert.ToString(itemOrder.exercise_sub_order);
            }

            if (!exerciseOrderText.IsEmpty())
            {
                item.SubItems[2].Text = string.Format("{0}.{1}", itemOrder.exercise_order, exerciseOrderText);
            }
            else
            {
                item.SubItems[2].Text = string.Format("{0}", itemOrder.exercise_order);
            }
        }

        /// <summary>
        /// Returns the cached instance for a row id, creating and storing it on first request.
        /// </summary>
        private RelExerciseTraining GetRelExerciseTraining(long id)
        {
            if (!_relExerciseTrainingsCache.ContainsKey(id))
            {
                var rel = new RelExerciseTraining(id);
                _relExerciseTrainingsCache[id] = rel;
            }

            return _relExerciseTrainingsCache[id];
        }

        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            UpdateItemOrderText(e.Item, e.Row);
        }

        /// <summary>
        /// Called from HtbFicheSelectionChanged. If the fiche is found, it collapses the panels,
        /// removes the edit control and passes the id to the input controls; otherwise the id
        /// becomes -1. RefreshAll then shows or hides the panels to match.
        /// </summary>
        private void OnButtonRefreshClick(object sender, EventArgs e)
        {
            var ficheId = _lngFicheID;
            var fiche = Fiche.GetFromFiche(ficheId);

            if (fiche != null)
            {
                mhcEdit.Expanded = false;
                mhcInsert.Expanded = false;
                mhcFilter.Expanded = false;

                EditControl = null;

                _lngFicheID = fiche.Id;

                UpdateIputControls();
            }
            else
            {
                _lngFicheID = -1;
            }

            RefreshAll();
        }

        /// <summary>
        /// Group or Ungroup is chosen from the state computed at the last selection change. The
        /// Disabled state throws, and the disabled button normally prevents it from being reached.
        /// The table is reloaded and the sync flag is set.
        /// </summary>
        private void OnButtonGroupingClick(object sender, EventArgs e)
        {
            var rows = GetSelectedRowsDynamic();
            if (rows.Any())
            {
                var indicesToRestore = dlvTable.SelectedIndices;
                // Ids are converted to int before they are passed to GroupExercises or
                // UngroupExercises.
                var ids = rows.Select(row => Convert.ToInt32(row.id)).Cast<int>().ToArray();

                switch (_groupingButtonState)
                {
                    case GroupingButtonStates.Group:
                        RelExerciseTraining.GroupExercises(ids);
                        break;
                    case GroupingButtonStates.Ungroup:
                        RelExerciseTraining.UngroupExercises(ids);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                base.RefreshTable();

                foreach (int indexToRestore in indicesToRestore)
                {
                    dlvTable.Items[indexToRestore].Selected = true;
                }

                ApplySync();                
            }
        }

        /// <summary>
        /// Chained assignment that gives all six input controls the current fiche id.
        /// </summary>
        private void UpdateIputControls()
        {
            _afterTraningInsertControl.FicheId = _afterTraningEditControl.FicheId = _beforeTraningInsertControl.FicheId = _beforeTraningEditControl.FicheId = _traningInsertControl.FicheId = _traningEditControl.FicheId = _lngFicheID;
        }

        /// <summary>
        /// Prints the trainings picked in DlgSelectTrainning. When PrintAllTrains is set, its
        /// selection is replaced by every training of the fiche. Cancelling the dialog prints
        /// nothing.
        /// </summary>
        private void OnButtonPrintClick(object sender, EventArgs e)
        {
            PrintFiche printUtil = new PrintFiche();
            using (var printSelectTrainingDialog = new DlgSelectTrainning(_lngFicheID))
            {
                if (printSelectTrainingDialog.ShowDialog() == DialogResult.OK)
                {
                    var trainingIds = printSelectTrainingDialog.TrainningIds;
                    if (printSelectTrainingDialog.PrintAllTrains)
                    {
                        trainingIds = Training.GetFromFiche(_lngFicheID).Select(training => training.Id).ToArray();
                    }
                    printUtil.Print(_lngFicheID, trainingIds);
                }
            }

        }

        private void HtbFicheSelectionChanged(object sender, EventArgs e)
        {
            OnButtonRefreshClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// The up button goes through DescendOrder and the down button through AscendOrder, as
        /// their names stand.
        /// </summary>
        private void OnButtonUpClick(object sender, EventArgs e)
        {
            MoveSelectedItem(rel => rel.DescendOrder(), 1);
        }

        private void OnButtonDownClick(object sender, EventArgs e)
        {
            MoveSelectedItem(rel => rel.AscendOrder(), -1);
        }

        private void dlvTable_SelectedIndexChanged(object sender, EventArgs e)
        {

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
        /// Designer layout: the pupil column is docked left at 200 pixels, the grid area is offset
        /// by the same width, and the bottom panel holds the Fechar button. The form opens
        /// maximized.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFiche));
            imageListIcon = new ImageList(components);
            pnlFicheData = new Panel();
            btnPrevFiche = new Button();
            btnNextFiche = new Button();
            lbInitialDate = new Label();
            panelPupilData = new Panel();
            listBox1 = new ListBox();
            label2 = new Label();
            pbPicture = new PictureBox();
            lbPupilData = new Label();
            lbPupilYears = new Label();
            panel1 = new Panel();
            btOK = new Button();
            pnlInputsArea.SuspendLayout();
            panelTop.SuspendLayout();
            pnlUserArea.SuspendLayout();
            pnlFicheData.SuspendLayout();
            panelPupilData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbPicture).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta janela você pode visualizar, inserir, alterar ou remover os dados do Treino de treinamento do aluno.";
            hdHeader.Image = Resources.fiche_48;
            hdHeader.Size = new Size(1085, 73);
            // 
            // mhcFilter
            // 
            mhcFilter.Location = new Point(0, 79);
            mhcFilter.Size = new Size(885, 21);
            mhcFilter.Visible = false;
            // 
            // mhcInsert
            // 
            mhcInsert.Caption = "Inserir Exercício...";
            mhcInsert.Location = new Point(0, 39);
            mhcInsert.Size = new Size(885, 20);
            mhcInsert.TabIndex = 0;
            mhcInsert.Visible = false;
            // 
            // mhcEdit
            // 
            mhcEdit.Location = new Point(0, 59);
            mhcEdit.Size = new Size(885, 20);
            mhcEdit.TabIndex = 1;
            mhcEdit.Visible = false;
            // 
            // pnlInputsArea
            // 
            pnlInputsArea.Size = new Size(1085, 73);
            // 
            // dlvTable
            // 
            dlvTable.BorderStyle = BorderStyle.None;
            dlvTable.Location = new Point(0, 126);
            dlvTable.Size = new Size(885, 307);
            dlvTable.SelectedIndexChanged += dlvTable_SelectedIndexChanged;
            // 
            // panel2
            // 
            panel2.Location = new Point(0, 100);
            panel2.Size = new Size(885, 26);
            // 
            // panelTop
            // 
            panelTop.Size = new Size(1085, 74);
            // 
            // lnkPageControl
            // 
            lnkPageControl.Location = new Point(0, 507);
            lnkPageControl.Size = new Size(1085, 42);
            lnkPageControl.Visible = false;
            // 
            // pnlUserArea
            // 
            pnlUserArea.Controls.Add(pnlFicheData);
            pnlUserArea.Location = new Point(200, 74);
            pnlUserArea.Size = new Size(885, 433);
            pnlUserArea.Controls.SetChildIndex(pnlFicheData, 0);
            pnlUserArea.Controls.SetChildIndex(mhcInsert, 0);
            pnlUserArea.Controls.SetChildIndex(mhcEdit, 0);
            pnlUserArea.Controls.SetChildIndex(mhcFilter, 0);
            pnlUserArea.Controls.SetChildIndex(panel2, 0);
            pnlUserArea.Controls.SetChildIndex(dlvTable, 0);
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");
            imageListIcon.TransparentColor = Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // pnlFicheData
            // 
            pnlFicheData.BackColor = SystemColors.Control;
            pnlFicheData.Controls.Add(btnPrevFiche);
            pnlFicheData.Controls.Add(btnNextFiche);
            pnlFicheData.Controls.Add(lbInitialDate);
            pnlFicheData.Dock = DockStyle.Top;
            pnlFicheData.Location = new Point(0, 0);
            pnlFicheData.Name = "pnlFicheData";
            pnlFicheData.Size = new Size(885, 39);
            pnlFicheData.TabIndex = 0;
            pnlFicheData.Paint += pnlFicheData_Paint;
            // 
            // btnPrevFiche
            // 
            btnPrevFiche.Location = new Point(774, 7);
            btnPrevFiche.Name = "btnPrevFiche";
            btnPrevFiche.Size = new Size(28, 23);
            btnPrevFiche.TabIndex = 7;
            btnPrevFiche.Text = "<";
            btnPrevFiche.UseVisualStyleBackColor = true;
            btnPrevFiche.Click += btnPrevFiche_Click_1;
            // 
            // btnNextFiche
            // 
            btnNextFiche.Location = new Point(808, 7);
            btnNextFiche.Name = "btnNextFiche";
            btnNextFiche.Size = new Size(28, 23);
            btnNextFiche.TabIndex = 6;
            btnNextFiche.Text = ">";
            btnNextFiche.UseVisualStyleBackColor = true;
            btnNextFiche.Click += btnNextFiche_Click;
            // 
            // lbInitialDate
            // 
            lbInitialDate.AutoSize = true;
            lbInitialDate.Cursor = Cursors.Hand;
            lbInitialDate.Location = new Point(7, 12);
            lbInitialDate.Name = "lbInitialDate";
            lbInitialDate.Size = new Size(35, 13);
            lbInitialDate.TabIndex = 0;
            lbInitialDate.Text = "label2";
            lbInitialDate.Click += lbChangeFiche_Click;
            // 
            // panelPupilData
            // 
            panelPupilData.AllowDrop = true;
            panelPupilData.BackColor = Color.White;
            panelPupilData.Controls.Add(listBox1);
            panelPupilData.Controls.Add(label2);
            panelPupilData.Controls.Add(pbPicture);
            panelPupilData.Controls.Add(lbPupilData);
            panelPupilData.Controls.Add(lbPupilYears);
            panelPupilData.Dock = DockStyle.Left;
            panelPupilData.Location = new Point(0, 74);
            panelPupilData.Name = "panelPupilData";
            panelPupilData.Size = new Size(200, 433);
            panelPupilData.TabIndex = 8;
            panelPupilData.Paint += panelPupilData_Paint;
            // 
            // listBox1
            // 
            listBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            listBox1.FormattingEnabled = true;
            listBox1.Location = new Point(15, 335);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(160, 82);
            listBox1.TabIndex = 81;
            listBox1.Visible = false;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new Point(12, 319);
            label2.Name = "label2";
            label2.Size = new Size(96, 13);
            label2.TabIndex = 80;
            label2.Text = "Avaliações Físicas:";
            label2.Visible = false;
            // 
            // pbPicture
            // 
            pbPicture.BorderStyle = BorderStyle.Fixed3D;
            pbPicture.Location = new Point(15, 12);
            pbPicture.Name = "pbPicture";
            pbPicture.Size = new Size(160, 120);
            pbPicture.TabIndex = 79;
            pbPicture.TabStop = false;
            // 
            // lbPupilData
            // 
            lbPupilData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lbPupilData.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbPupilData.Location = new Point(12, 175);
            lbPupilData.Name = "lbPupilData";
            lbPupilData.Size = new Size(163, 132);
            lbPupilData.TabIndex = 1;
            lbPupilData.Text = "Dados";
            // 
            // lbPupilYears
            // 
            lbPupilYears.AutoSize = true;
            lbPupilYears.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbPupilYears.Location = new Point(12, 146);
            lbPupilYears.Name = "lbPupilYears";
            lbPupilYears.Size = new Size(72, 18);
            lbPupilYears.TabIndex = 0;
            lbPupilYears.Text = "Idade: 38";
            // 
            // panel1
            // 
            panel1.Controls.Add(btOK);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 549);
            panel1.Name = "panel1";
            panel1.Size = new Size(1085, 44);
            panel1.TabIndex = 9;
            panel1.Paint += panel1_Paint;
            // 
            // btOK
            // 
            btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btOK.DialogResult = DialogResult.OK;
            btOK.Location = new Point(986, 9);
            btOK.Name = "btOK";
            btOK.Size = new Size(75, 23);
            btOK.TabIndex = 0;
            btOK.Text = "Fechar";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += btOK_Click;
            // 
            // DlgFiche
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(1085, 593);
            Controls.Add(panelPupilData);
            Controls.Add(panel1);
            Name = "DlgFiche";
            Text = "Ficha de Treinamento";
            WindowState = FormWindowState.Maximized;
            Controls.SetChildIndex(panelTop, 0);
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(lnkPageControl, 0);
            Controls.SetChildIndex(panelPupilData, 0);
            Controls.SetChildIndex(pnlUserArea, 0);
            pnlInputsArea.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            pnlFicheData.ResumeLayout(false);
            pnlFicheData.PerformLayout();
            panelPupilData.ResumeLayout(false);
            panelPupilData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbPicture).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

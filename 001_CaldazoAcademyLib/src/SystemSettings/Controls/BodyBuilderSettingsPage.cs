/*
 * Loads the body-builder module's options from the AppRegistry singleton into WinForms controls
 * when the page is constructed, and writes them back in FlushInformation. The constructor order
 * matters. InitializeComponent creates the controls, and InitializeEvents wires the checkbox
 * handlers before InitializeFields sets the checkboxes, so loading stored values also enables or
 * disables their dependent panels. The proposed-days combo is filled from Illness.SelectAll, with
 * each record wrapped in ProposedDaysQuestionInfo. The combo then displays the question text, and
 * FlushInformation reads the id back from the selected item.
 */
using System;
using System.Linq;

namespace Caldazo.Academy.Lib.SystemSettings.Controls
{
    using TalnoZa.Patterns;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.RegistryData;
    using Bridevan.Biblioteca.DatabaseLib.Util;

    [SettingsPage("Musculação", "Configurações da Musculação", 5)]
    public class BodyBuilderSettingsPage : SettingsPageUserControl
    {
        #region private classes
        /// <summary>
        /// Pairs an Illness id with its question text so a ComboBox can hold it as an item.
        /// ToString returns the question, which is what the combo displays, and QuestionId is what
        /// FlushInformation stores and InitializeFields matches against.
        /// </summary>
        private class ProposedDaysQuestionInfo
        {
            private readonly long _id;
            private readonly string _question;

            public ProposedDaysQuestionInfo(long id, string question)
            {
                // A null question is rejected here, so ToString, and therefore the combo's display
                // text, never returns null.
                if (question == null)
                {
                    throw new ArgumentNullException("question");
                }

                _id = id;
                _question = question;
            }

            public long QuestionId
            {
                get { return _id; }
            }

            public string Question
            {
                get { return _question; }
            }

            public override string ToString()
            {
                return _question;
            }
        }
        #endregion

        #region Constructor
        public BodyBuilderSettingsPage()
        {
            InitializeComponent();
            InitializeEvents();
            InitializeFields();
            InitialLoad();
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Each handler copies a checkbox's state to the Enabled flag of the controls it governs.
        /// CheckedChanged fires only when the value actually changes, which is why InitializeFields
        /// still calls UpdateMeasurementBehaviorUi explicitly.
        /// </summary>
        private void InitializeEvents()
        {
            chkMeasurementBehavior.CheckedChanged += (sender,
                args) => { UpdateMeasurementBehaviorUi(); };
            chkProposedDaysQuestion.CheckedChanged += (sender, args) => UpdateProposedDaysQuestionUi();
        }

        private void UpdateProposedDaysQuestionUi()
        {
            pnlProposedDaysQuestion.Enabled = chkProposedDaysQuestion.Checked;
        }

        /// <summary>
        /// Returns the value it assigns, but the callers shown ignore the result.
        /// </summary>
        private Boolean UpdateMeasurementBehaviorUi()
        {
            return grpMeasurementBehavior.Enabled = chkMeasurementBehavior.Checked;
        }


        /// <summary>
        /// Only the measurement interval is checked. numMeasurementDays keeps the NumericUpDown
        /// default range of 0 to 100, so 0 is the one in-range value that fails here, for example
        /// when the registry held 0.
        /// </summary>
        public override bool ValidateFields()
        {
            if (numMeasurementDays.Value <= 0)
            {
                return false;
            }

            return true;
        }

        public override void FlushInformation()
        {
            // Convert.ToInt32 on a null SelectedValue yields 0, so an empty activity selection is
            // stored as id 0.
            SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId = Convert.ToInt32(dataHyperTextBoxActivity.SelectedValue);
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowCode = cbShowCode.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowExpiration = cbShowExpiration.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowInterval = cbShowInterval.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowMuscleGroup = cbShowMuscleGroup.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowName = cbShowName.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowTeacher = cbShowTeacher.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowTraining = cbShowTraining.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowLastTraining = cbShowLastTraining.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowSessionCount = cbShowSessionCount.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheNumber = cbShowFicheNumber.Checked;
            SingletonPattern<AppRegistry>.Instance.ViewPersonalInfoInBodyBuilder = cbViewPersonalInfo.Checked;
            SingletonPattern<AppRegistry>.Instance.BlockChangePupilsInBodyBuilder = chkBlockChangePupilsInBodyBuilder.Checked;
            SingletonPattern<AppRegistry>.Instance.BlockAddPupilsInBodyBuilder = chkBlockAddPupilsInBodyBuilder.Checked;
            SingletonPattern<AppRegistry>.Instance.TotemKeyboard = chkTotemKeyBoard.Checked;
            SingletonPattern<AppRegistry>.Instance.TotemBiometric = chkTotemBiometric.Checked;
            SingletonPattern<AppRegistry>.Instance.TotemTouchscreen = chkTotemTouch.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheExerciseLineBreaks = DataConvert.ToInt16(numInterExercLines.Text, 0);
            SingletonPattern<AppRegistry>.Instance.FicheTeacherConfirm = chkConfirmTeacher.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheShowJoinExercises = chkJoinExercises.Checked;
            SingletonPattern<AppRegistry>.Instance.PrintFicheJoinedExerciseLineBreaks =
                DataConvert.ToInt16(numInterJoinedExercLines.Value, 0);
            SingletonPattern<AppRegistry>.Instance.PrintFicheCharLineSeparator = tbCharLineSeparator.Text;
            // Item 0 is the "1" entry, meaning one line, which saves true. Index 1 saves false,
            // and so does -1, which is possible because the combo is not a DropDownList and the
            // user can type free text.
            SingletonPattern<AppRegistry>.Instance.PrintFicheExerciseInOneLine =
                cmbPrintFicheInOneLine.SelectedIndex == 0;
            SingletonPattern<AppRegistry>.Instance.BodyBuilderPrintFicheName = chkBodyBuilderPrintFicheName.Checked;
            SingletonPattern<AppRegistry>.Instance.DontAllowPupilPrintConsecutive = chkDontAllowPupilPrintConsecutive.Checked;

            // Equals compares the two boxed bools by value. The sync notification therefore fires
            // only when the flag really changes, not on every save.
            if (!Equals(SingletonPattern<AppRegistry>.Instance.UseMeasurementBehavior, chkMeasurementBehavior.Checked))
            {
                SingletonPattern<AppRegistry>.Instance.UseMeasurementBehavior = chkMeasurementBehavior.Checked;
                TimelineAcademySync.NotifyAcademyChanged();
            }

            SingletonPattern<AppRegistry>.Instance.UseRestIntervalPerExercise =
                chkUseRestIntervalPerExercise.Checked;
            // The decimal-to-int cast truncates, but the control shows no decimal places, so the
            // value is already whole.
            SingletonPattern<AppRegistry>.Instance.MeasurementDaysForSchedule = (int)numMeasurementDays.Value;
            SingletonPattern<AppRegistry>.Instance.BodyBuilderVisibilityFactor =
                (int)numericUpDownVisibilityFactor.Value;
            SingletonPattern<AppRegistry>.Instance.BodyBuilderRemoveTeacherDays = numericRemoveTeacherDays.Value;

            // The cast succeeds when nothing is selected because SelectedItem is then null. It is
            // also safe otherwise, because FillProposedDaysCombo adds only
            // ProposedDaysQuestionInfo items.
            SingletonPattern<AppRegistry>.Instance.ProposedDaysQuestionId =
                ((ProposedDaysQuestionInfo)cmbProposedDaysQuestion.SelectedItem).IfNotNull(o => o.QuestionId);
            SingletonPattern<AppRegistry>.Instance.PrintProposedDaysQuestion = chkProposedDaysQuestion.Checked;
        }

        private void InitializeFields()
        {
            // Builds an Activity from the stored id only to show its name in the text box.
            dataHyperTextBoxActivity.Text = new Activity(SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId).Name;
            cbShowCode.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowCode;
            cbShowExpiration.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowExpiration;
            cbShowInterval.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowInterval;
            cbShowMuscleGroup.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowMuscleGroup;
            cbShowName.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowName;
            cbShowTeacher.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowTeacher;
            cbShowTraining.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowTraining;
            cbShowLastTraining.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowLastTraining;
            cbShowSessionCount.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowSessionCount;
            cbShowFicheNumber.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheNumber;
            chkTotemKeyBoard.Checked = SingletonPattern<AppRegistry>.Instance.TotemKeyboard;
            chkTotemBiometric.Checked = SingletonPattern<AppRegistry>.Instance.TotemBiometric;
            chkTotemTouch.Checked = SingletonPattern<AppRegistry>.Instance.TotemTouchscreen;
            // Assigning NumericUpDown.Value outside Minimum..Maximum throws
            // ArgumentOutOfRangeException. Stored values must therefore fit each control's range:
            // 0–100 here and for the measurement days, 0–200 for the visibility factor and 0–3600
            // for the teacher days.
            numInterExercLines.Value = SingletonPattern<AppRegistry>.Instance.PrintFicheExerciseLineBreaks;
            cbViewPersonalInfo.Checked = SingletonPattern<AppRegistry>.Instance.ViewPersonalInfoInBodyBuilder;
            chkConfirmTeacher.Checked = SingletonPattern<AppRegistry>.Instance.FicheTeacherConfirm;
            chkJoinExercises.Checked = SingletonPattern<AppRegistry>.Instance.PrintFicheShowJoinExercises;
            numInterJoinedExercLines.Value =
                SingletonPattern<AppRegistry>.Instance.PrintFicheJoinedExerciseLineBreaks;
            tbCharLineSeparator.Text = SingletonPattern<AppRegistry>.Instance.PrintFicheCharLineSeparator;
            // Maps true to index 0 (the "1" item) and false to index 1, the inverse of the mapping
            // in FlushInformation.
            cmbPrintFicheInOneLine.SelectedIndex = SingletonPattern<AppRegistry>.Instance.PrintFicheExerciseInOneLine
                                                       ? 0
                                                       : 1;
            chkBlockChangePupilsInBodyBuilder.Checked = SingletonPattern<AppRegistry>.Instance.BlockChangePupilsInBodyBuilder;
            chkBlockAddPupilsInBodyBuilder.Checked = SingletonPattern<AppRegistry>.Instance.BlockAddPupilsInBodyBuilder;
            chkBodyBuilderPrintFicheName.Checked = SingletonPattern<AppRegistry>.Instance.BodyBuilderPrintFicheName;
            chkDontAllowPupilPrintConsecutive.Checked = SingletonPattern<AppRegistry>.Instance.DontAllowPupilPrintConsecutive;
            // Setting Checked here fires the handler only if the stored value differs from the
            // current state, which starts unchecked.
            chkMeasurementBehavior.Checked = SingletonPattern<AppRegistry>.Instance.UseMeasurementBehavior;
            chkUseRestIntervalPerExercise.Checked = SingletonPattern<AppRegistry>.Instance.UseRestIntervalPerExercise;
            numMeasurementDays.Value = SingletonPattern<AppRegistry>.Instance.MeasurementDaysForSchedule;
            numericUpDownVisibilityFactor.Value = SingletonPattern<AppRegistry>.Instance.BodyBuilderVisibilityFactor;
            numericRemoveTeacherDays.Value = SingletonPattern<AppRegistry>.Instance.BodyBuilderRemoveTeacherDays;

            // Needed when UseMeasurementBehavior is false. The checkbox starts unchecked, so no
            // CheckedChanged fires, and without this call grpMeasurementBehavior would keep its
            // designer default of Enabled = true.
            UpdateMeasurementBehaviorUi();
            // The combo must be filled before the lookup below, or the match would search an empty
            // item list.
            FillProposedDaysCombo();
            // FirstOrDefault returns null when no loaded question has the stored id, which leaves
            // the combo with no selection instead of throwing.
            cmbProposedDaysQuestion.SelectedItem =
                cmbProposedDaysQuestion.Items.Cast<ProposedDaysQuestionInfo>().FirstOrDefault(
                    info => info.QuestionId == SingletonPattern<AppRegistry>.Instance.ProposedDaysQuestionId);

            // Runs after the combo is set. If the stored flag is true, the change from unchecked
            // fires the handler and enables pnlProposedDaysQuestion, which the designer starts
            // disabled.
            chkProposedDaysQuestion.Checked = SingletonPattern<AppRegistry>.Instance.PrintProposedDaysQuestion;
        }

        /// <summary>
        /// Rebuilds the combo from every Illness record, one ProposedDaysQuestionInfo per record,
        /// keeping the SelectAll order.
        /// </summary>
        private void FillProposedDaysCombo()
        {
            var allIllnesses = Illness.SelectAll();

            var questionsInfo =
                (from illness in allIllnesses
                 select new ProposedDaysQuestionInfo(illness.Id, illness.Question)).ToArray();

            // Clearing first keeps a repeated fill from duplicating entries.
            cmbProposedDaysQuestion.Items.Clear();
            cmbProposedDaysQuestion.Items.AddRange(questionsInfo);
        }

        /// <summary>
        /// Runs last in the constructor, so the activity name written here is what the text box
        /// finally shows.
        /// </summary>
        protected void InitialLoad()
        {
            dataHyperTextBoxActivity.Text = new Activity(SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId).Name;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The designer code never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dataHyperTextBoxActivity = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.cbViewPersonalInfo = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.videoLink1 = new ControlsLib.Video.VideoLink();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkProposedDaysQuestion = new System.Windows.Forms.CheckBox();
            this.grpProposedDaysQuestion = new System.Windows.Forms.GroupBox();
            this.pnlProposedDaysQuestion = new System.Windows.Forms.FlowLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbProposedDaysQuestion = new System.Windows.Forms.ComboBox();
            this.chkMeasurementBehavior = new System.Windows.Forms.CheckBox();
            this.grpMeasurementBehavior = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.numMeasurementDays = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.chkConfirmTeacher = new System.Windows.Forms.CheckBox();
            this.chkBlockAddPupilsInBodyBuilder = new System.Windows.Forms.CheckBox();
            this.chkBlockChangePupilsInBodyBuilder = new System.Windows.Forms.CheckBox();
            this.chkUseRestIntervalPerExercise = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkTotemTouch = new System.Windows.Forms.CheckBox();
            this.chkTotemKeyBoard = new System.Windows.Forms.CheckBox();
            this.chkTotemBiometric = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.grpInterExercLines = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.numericRemoveTeacherDays = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownVisibilityFactor = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblInterExercText1 = new System.Windows.Forms.Label();
            this.numInterExercLines = new System.Windows.Forms.NumericUpDown();
            this.lblInterExercText2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbPrintFicheInOneLine = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.numInterJoinedExercLines = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCharLineSeparator = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkBodyBuilderPrintFicheName = new System.Windows.Forms.CheckBox();
            this.chkJoinExercises = new System.Windows.Forms.CheckBox();
            this.cbShowCode = new System.Windows.Forms.CheckBox();
            this.cbShowLastTraining = new System.Windows.Forms.CheckBox();
            this.cbShowName = new System.Windows.Forms.CheckBox();
            this.cbShowMuscleGroup = new System.Windows.Forms.CheckBox();
            this.cbShowTeacher = new System.Windows.Forms.CheckBox();
            this.cbShowFicheNumber = new System.Windows.Forms.CheckBox();
            this.cbShowSessionCount = new System.Windows.Forms.CheckBox();
            this.cbShowInterval = new System.Windows.Forms.CheckBox();
            this.cbShowTraining = new System.Windows.Forms.CheckBox();
            this.cbShowExpiration = new System.Windows.Forms.CheckBox();
            this.chkDontAllowPupilPrintConsecutive = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpProposedDaysQuestion.SuspendLayout();
            this.pnlProposedDaysQuestion.SuspendLayout();
            this.grpMeasurementBehavior.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMeasurementDays)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.grpInterExercLines.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRemoveTeacherDays)).BeginInit();
            this.flowLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVisibilityFactor)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterExercLines)).BeginInit();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterJoinedExercLines)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(381, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Selecione a atividade  que libera  o aluno a ter treinos no módulo musculação :";
            // 
            // dataHyperTextBoxActivity
            // 
            this.dataHyperTextBoxActivity.Blocked = false;
            this.dataHyperTextBoxActivity.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.dataHyperTextBoxActivity.DataFieldText = "NAME";
            this.dataHyperTextBoxActivity.DataFieldValue = "ID";
            this.dataHyperTextBoxActivity.DataTable = "ACTIVITY";
            this.dataHyperTextBoxActivity.DontProcessValidating = false;
            this.dataHyperTextBoxActivity.DontValidate = false;
            this.dataHyperTextBoxActivity.IsDigits = false;
            this.dataHyperTextBoxActivity.IsDropDown = false;
            this.dataHyperTextBoxActivity.Limit = 20;
            this.dataHyperTextBoxActivity.Location = new System.Drawing.Point(14, 32);
            this.dataHyperTextBoxActivity.MaxTextLength = 2147483647;
            this.dataHyperTextBoxActivity.Name = "dataHyperTextBoxActivity";
            this.dataHyperTextBoxActivity.SelectedItem = null;
            this.dataHyperTextBoxActivity.ShowPopDown = true;
            this.dataHyperTextBoxActivity.Size = new System.Drawing.Size(205, 20);
            this.dataHyperTextBoxActivity.TabIndex = 0;
            // 
            // cbViewPersonalInfo
            // 
            this.cbViewPersonalInfo.AutoSize = true;
            this.cbViewPersonalInfo.Location = new System.Drawing.Point(8, 31);
            this.cbViewPersonalInfo.Name = "cbViewPersonalInfo";
            this.cbViewPersonalInfo.Size = new System.Drawing.Size(252, 17);
            this.cbViewPersonalInfo.TabIndex = 0;
            this.cbViewPersonalInfo.Text = "Visualizar Informações para contato com Alunos";
            this.cbViewPersonalInfo.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.videoLink1);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(514, 814);
            this.panel1.TabIndex = 7;
            // 
            // videoLink1
            // 
            this.videoLink1.Location = new System.Drawing.Point(476, 4);
            this.videoLink1.Name = "videoLink1";
            this.videoLink1.Size = new System.Drawing.Size(23, 19);
            this.videoLink1.TabIndex = 27;
            this.videoLink1.UrlVideo = "https://www.youtube.com/watch?v=weMeaWynPtU";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(22, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(479, 799);
            this.tabControl1.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chkProposedDaysQuestion);
            this.tabPage1.Controls.Add(this.grpProposedDaysQuestion);
            this.tabPage1.Controls.Add(this.chkMeasurementBehavior);
            this.tabPage1.Controls.Add(this.grpMeasurementBehavior);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.dataHyperTextBoxActivity);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(471, 773);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Geral";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkProposedDaysQuestion
            // 
            this.chkProposedDaysQuestion.AutoSize = true;
            this.chkProposedDaysQuestion.Location = new System.Drawing.Point(24, 295);
            this.chkProposedDaysQuestion.Name = "chkProposedDaysQuestion";
            this.chkProposedDaysQuestion.Size = new System.Drawing.Size(128, 17);
            this.chkProposedDaysQuestion.TabIndex = 0;
            this.chkProposedDaysQuestion.Text = "Utilizar dias propostos";
            this.chkProposedDaysQuestion.UseVisualStyleBackColor = true;
            // 
            // grpProposedDaysQuestion
            // 
            this.grpProposedDaysQuestion.Controls.Add(this.pnlProposedDaysQuestion);
            this.grpProposedDaysQuestion.Location = new System.Drawing.Point(14, 297);
            this.grpProposedDaysQuestion.Name = "grpProposedDaysQuestion";
            this.grpProposedDaysQuestion.Size = new System.Drawing.Size(379, 82);
            this.grpProposedDaysQuestion.TabIndex = 21;
            this.grpProposedDaysQuestion.TabStop = false;
            // 
            // pnlProposedDaysQuestion
            // 
            this.pnlProposedDaysQuestion.Controls.Add(this.label14);
            this.pnlProposedDaysQuestion.Controls.Add(this.cmbProposedDaysQuestion);
            this.pnlProposedDaysQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProposedDaysQuestion.Enabled = false;
            this.pnlProposedDaysQuestion.Location = new System.Drawing.Point(3, 16);
            this.pnlProposedDaysQuestion.Name = "pnlProposedDaysQuestion";
            this.pnlProposedDaysQuestion.Padding = new System.Windows.Forms.Padding(5);
            this.pnlProposedDaysQuestion.Size = new System.Drawing.Size(373, 63);
            this.pnlProposedDaysQuestion.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(345, 26);
            this.label14.TabIndex = 0;
            this.label14.Text = "Selecione abaixo a pergunta que será feita para saber a quantidade de presenças propostas por mês, dos alunos.";
            // 
            // cmbProposedDaysQuestion
            // 
            this.cmbProposedDaysQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProposedDaysQuestion.FormattingEnabled = true;
            this.cmbProposedDaysQuestion.Location = new System.Drawing.Point(8, 34);
            this.cmbProposedDaysQuestion.Name = "cmbProposedDaysQuestion";
            this.cmbProposedDaysQuestion.Size = new System.Drawing.Size(343, 21);
            this.cmbProposedDaysQuestion.TabIndex = 1;
            // 
            // chkMeasurementBehavior
            // 
            this.chkMeasurementBehavior.AutoSize = true;
            this.chkMeasurementBehavior.BackColor = System.Drawing.SystemColors.Window;
            this.chkMeasurementBehavior.Location = new System.Drawing.Point(24, 57);
            this.chkMeasurementBehavior.Name = "chkMeasurementBehavior";
            this.chkMeasurementBehavior.Size = new System.Drawing.Size(254, 17);
            this.chkMeasurementBehavior.TabIndex = 18;
            this.chkMeasurementBehavior.Text = "Utilizar comportamento de aferição de exercicios";
            this.chkMeasurementBehavior.UseVisualStyleBackColor = false;
            // 
            // grpMeasurementBehavior
            // 
            this.grpMeasurementBehavior.Controls.Add(this.flowLayoutPanel6);
            this.grpMeasurementBehavior.Location = new System.Drawing.Point(14, 58);
            this.grpMeasurementBehavior.Name = "grpMeasurementBehavior";
            this.grpMeasurementBehavior.Size = new System.Drawing.Size(378, 59);
            this.grpMeasurementBehavior.TabIndex = 19;
            this.grpMeasurementBehavior.TabStop = false;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.AutoSize = true;
            this.flowLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel6.Controls.Add(this.label6);
            this.flowLayoutPanel6.Controls.Add(this.numMeasurementDays);
            this.flowLayoutPanel6.Controls.Add(this.label9);
            this.flowLayoutPanel6.Location = new System.Drawing.Point(11, 23);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(300, 26);
            this.flowLayoutPanel6.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 6);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Intervalo de";
            // 
            // numMeasurementDays
            // 
            this.numMeasurementDays.Location = new System.Drawing.Point(72, 3);
            this.numMeasurementDays.Name = "numMeasurementDays";
            this.numMeasurementDays.Size = new System.Drawing.Size(60, 20);
            this.numMeasurementDays.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(138, 6);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(159, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "dias, entre uma aferição e outra.";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.flowLayoutPanel5);
            this.groupBox2.Location = new System.Drawing.Point(14, 123);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(379, 168);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Opções";
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.chkConfirmTeacher);
            this.flowLayoutPanel5.Controls.Add(this.cbViewPersonalInfo);
            this.flowLayoutPanel5.Controls.Add(this.chkBlockAddPupilsInBodyBuilder);
            this.flowLayoutPanel5.Controls.Add(this.chkBlockChangePupilsInBodyBuilder);
            this.flowLayoutPanel5.Controls.Add(this.chkUseRestIntervalPerExercise);
            this.flowLayoutPanel5.Controls.Add(this.chkDontAllowPupilPrintConsecutive);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Padding = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel5.Size = new System.Drawing.Size(373, 149);
            this.flowLayoutPanel5.TabIndex = 0;
            // 
            // chkConfirmTeacher
            // 
            this.chkConfirmTeacher.AutoSize = true;
            this.chkConfirmTeacher.Location = new System.Drawing.Point(8, 8);
            this.chkConfirmTeacher.Name = "chkConfirmTeacher";
            this.chkConfirmTeacher.Size = new System.Drawing.Size(338, 17);
            this.chkConfirmTeacher.TabIndex = 10;
            this.chkConfirmTeacher.Text = "Solicitar senha do professor pra inserção de Ficha de Treinamento";
            this.chkConfirmTeacher.UseVisualStyleBackColor = true;
            // 
            // chkBlockAddPupilsInBodyBuilder
            // 
            this.chkBlockAddPupilsInBodyBuilder.AutoSize = true;
            this.chkBlockAddPupilsInBodyBuilder.Location = new System.Drawing.Point(8, 54);
            this.chkBlockAddPupilsInBodyBuilder.Name = "chkBlockAddPupilsInBodyBuilder";
            this.chkBlockAddPupilsInBodyBuilder.Size = new System.Drawing.Size(282, 17);
            this.chkBlockAddPupilsInBodyBuilder.TabIndex = 17;
            this.chkBlockAddPupilsInBodyBuilder.Text = "Bloquear a inserção de alunos no módulo Musculação";
            this.chkBlockAddPupilsInBodyBuilder.UseVisualStyleBackColor = true;
            // 
            // chkBlockChangePupilsInBodyBuilder
            // 
            this.chkBlockChangePupilsInBodyBuilder.AutoSize = true;
            this.chkBlockChangePupilsInBodyBuilder.Location = new System.Drawing.Point(8, 77);
            this.chkBlockChangePupilsInBodyBuilder.Name = "chkBlockChangePupilsInBodyBuilder";
            this.chkBlockChangePupilsInBodyBuilder.Size = new System.Drawing.Size(333, 17);
            this.chkBlockChangePupilsInBodyBuilder.TabIndex = 16;
            this.chkBlockChangePupilsInBodyBuilder.Text = "Bloquear a alteração de dados de alunos no módulo Musculação";
            this.chkBlockChangePupilsInBodyBuilder.UseVisualStyleBackColor = true;
            this.chkBlockChangePupilsInBodyBuilder.Visible = false;
            // 
            // chkUseRestIntervalPerExercise
            // 
            this.chkUseRestIntervalPerExercise.AutoSize = true;
            this.chkUseRestIntervalPerExercise.Location = new System.Drawing.Point(8, 100);
            this.chkUseRestIntervalPerExercise.Name = "chkUseRestIntervalPerExercise";
            this.chkUseRestIntervalPerExercise.Size = new System.Drawing.Size(227, 17);
            this.chkUseRestIntervalPerExercise.TabIndex = 19;
            this.chkUseRestIntervalPerExercise.Text = "Utilizar intervalo de descanso por exercicio";
            this.chkUseRestIntervalPerExercise.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chkTotemTouch);
            this.tabPage2.Controls.Add(this.chkTotemKeyBoard);
            this.tabPage2.Controls.Add(this.chkTotemBiometric);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(471, 773);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Totem";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chkTotemTouch
            // 
            this.chkTotemTouch.AutoSize = true;
            this.chkTotemTouch.Location = new System.Drawing.Point(25, 70);
            this.chkTotemTouch.Name = "chkTotemTouch";
            this.chkTotemTouch.Size = new System.Drawing.Size(123, 17);
            this.chkTotemTouch.TabIndex = 14;
            this.chkTotemTouch.Text = "Utilizar Touchscreen";
            this.chkTotemTouch.UseVisualStyleBackColor = true;
            // 
            // chkTotemKeyBoard
            // 
            this.chkTotemKeyBoard.AutoSize = true;
            this.chkTotemKeyBoard.Location = new System.Drawing.Point(25, 24);
            this.chkTotemKeyBoard.Name = "chkTotemKeyBoard";
            this.chkTotemKeyBoard.Size = new System.Drawing.Size(147, 17);
            this.chkTotemKeyBoard.TabIndex = 13;
            this.chkTotemKeyBoard.Text = "Utilizar Teclado Numérico";
            this.chkTotemKeyBoard.UseVisualStyleBackColor = true;
            // 
            // chkTotemBiometric
            // 
            this.chkTotemBiometric.AutoSize = true;
            this.chkTotemBiometric.Location = new System.Drawing.Point(25, 47);
            this.chkTotemBiometric.Name = "chkTotemBiometric";
            this.chkTotemBiometric.Size = new System.Drawing.Size(103, 17);
            this.chkTotemBiometric.TabIndex = 12;
            this.chkTotemBiometric.Text = "Utilizar Biometria";
            this.chkTotemBiometric.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.grpInterExercLines);
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(471, 773);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Impressão de Treinos";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // grpInterExercLines
            // 
            this.grpInterExercLines.Controls.Add(this.flowLayoutPanel8);
            this.grpInterExercLines.Controls.Add(this.flowLayoutPanel7);
            this.grpInterExercLines.Controls.Add(this.flowLayoutPanel1);
            this.grpInterExercLines.Controls.Add(this.flowLayoutPanel4);
            this.grpInterExercLines.Controls.Add(this.flowLayoutPanel2);
            this.grpInterExercLines.Controls.Add(this.flowLayoutPanel3);
            this.grpInterExercLines.Location = new System.Drawing.Point(11, 167);
            this.grpInterExercLines.Name = "grpInterExercLines";
            this.grpInterExercLines.Size = new System.Drawing.Size(379, 217);
            this.grpInterExercLines.TabIndex = 7;
            this.grpInterExercLines.TabStop = false;
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.AutoSize = true;
            this.flowLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel8.Controls.Add(this.label12);
            this.flowLayoutPanel8.Controls.Add(this.numericRemoveTeacherDays);
            this.flowLayoutPanel8.Controls.Add(this.label13);
            this.flowLayoutPanel8.Location = new System.Drawing.Point(11, 181);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(346, 26);
            this.flowLayoutPanel8.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 5);
            this.label12.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(138, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Desvincular professor após:";
            // 
            // numericRemoveTeacherDays
            // 
            this.numericRemoveTeacherDays.Location = new System.Drawing.Point(147, 3);
            this.numericRemoveTeacherDays.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericRemoveTeacherDays.Name = "numericRemoveTeacherDays";
            this.numericRemoveTeacherDays.Size = new System.Drawing.Size(47, 20);
            this.numericRemoveTeacherDays.TabIndex = 1;
            this.numericRemoveTeacherDays.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(200, 5);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(143, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "dias de vencimento do treino";
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.AutoSize = true;
            this.flowLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel7.Controls.Add(this.label10);
            this.flowLayoutPanel7.Controls.Add(this.numericUpDownVisibilityFactor);
            this.flowLayoutPanel7.Controls.Add(this.label11);
            this.flowLayoutPanel7.Location = new System.Drawing.Point(11, 146);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(283, 26);
            this.flowLayoutPanel7.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 5);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(206, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Tamanho da fonte de impressão do treino:";
            // 
            // numericUpDownVisibilityFactor
            // 
            this.numericUpDownVisibilityFactor.Location = new System.Drawing.Point(215, 3);
            this.numericUpDownVisibilityFactor.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownVisibilityFactor.Name = "numericUpDownVisibilityFactor";
            this.numericUpDownVisibilityFactor.Size = new System.Drawing.Size(44, 20);
            this.numericUpDownVisibilityFactor.TabIndex = 1;
            this.numericUpDownVisibilityFactor.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(265, 5);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "%";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.lblInterExercText1);
            this.flowLayoutPanel1.Controls.Add(this.numInterExercLines);
            this.flowLayoutPanel1.Controls.Add(this.lblInterExercText2);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(11, 44);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(211, 26);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // lblInterExercText1
            // 
            this.lblInterExercText1.AutoSize = true;
            this.lblInterExercText1.Location = new System.Drawing.Point(3, 5);
            this.lblInterExercText1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblInterExercText1.Name = "lblInterExercText1";
            this.lblInterExercText1.Size = new System.Drawing.Size(35, 13);
            this.lblInterExercText1.TabIndex = 0;
            this.lblInterExercText1.Text = "Inserir";
            // 
            // numInterExercLines
            // 
            this.numInterExercLines.Location = new System.Drawing.Point(44, 3);
            this.numInterExercLines.Name = "numInterExercLines";
            this.numInterExercLines.Size = new System.Drawing.Size(44, 20);
            this.numInterExercLines.TabIndex = 1;
            // 
            // lblInterExercText2
            // 
            this.lblInterExercText2.AutoSize = true;
            this.lblInterExercText2.Location = new System.Drawing.Point(94, 5);
            this.lblInterExercText2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblInterExercText2.Name = "lblInterExercText2";
            this.lblInterExercText2.Size = new System.Drawing.Size(114, 13);
            this.lblInterExercText2.TabIndex = 2;
            this.lblInterExercText2.Text = "linhas entre exercicios.";
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel4.Controls.Add(this.label7);
            this.flowLayoutPanel4.Controls.Add(this.cmbPrintFicheInOneLine);
            this.flowLayoutPanel4.Controls.Add(this.label8);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(11, 14);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(226, 27);
            this.flowLayoutPanel4.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 5);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Imprimir exercícios em";
            // 
            // cmbPrintFicheInOneLine
            // 
            this.cmbPrintFicheInOneLine.FormattingEnabled = true;
            this.cmbPrintFicheInOneLine.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cmbPrintFicheInOneLine.Location = new System.Drawing.Point(120, 3);
            this.cmbPrintFicheInOneLine.Name = "cmbPrintFicheInOneLine";
            this.cmbPrintFicheInOneLine.Size = new System.Drawing.Size(54, 21);
            this.cmbPrintFicheInOneLine.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(180, 5);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "linha(s).";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.label2);
            this.flowLayoutPanel2.Controls.Add(this.numInterJoinedExercLines);
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(11, 112);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(264, 26);
            this.flowLayoutPanel2.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Inserir";
            // 
            // numInterJoinedExercLines
            // 
            this.numInterJoinedExercLines.Location = new System.Drawing.Point(44, 3);
            this.numInterJoinedExercLines.Name = "numInterJoinedExercLines";
            this.numInterJoinedExercLines.Size = new System.Drawing.Size(44, 20);
            this.numInterJoinedExercLines.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(94, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(167, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "linhas entre exercicios mesclados.";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.Controls.Add(this.label4);
            this.flowLayoutPanel3.Controls.Add(this.tbCharLineSeparator);
            this.flowLayoutPanel3.Controls.Add(this.label5);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(11, 76);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(233, 26);
            this.flowLayoutPanel3.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 5);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Utilizar o caracter:";
            // 
            // tbCharLineSeparator
            // 
            this.tbCharLineSeparator.Location = new System.Drawing.Point(101, 3);
            this.tbCharLineSeparator.MaxLength = 1;
            this.tbCharLineSeparator.Name = "tbCharLineSeparator";
            this.tbCharLineSeparator.Size = new System.Drawing.Size(23, 20);
            this.tbCharLineSeparator.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(130, 5);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "na linha separadora";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkBodyBuilderPrintFicheName);
            this.groupBox1.Controls.Add(this.chkJoinExercises);
            this.groupBox1.Controls.Add(this.cbShowCode);
            this.groupBox1.Controls.Add(this.cbShowLastTraining);
            this.groupBox1.Controls.Add(this.cbShowName);
            this.groupBox1.Controls.Add(this.cbShowMuscleGroup);
            this.groupBox1.Controls.Add(this.cbShowTeacher);
            this.groupBox1.Controls.Add(this.cbShowFicheNumber);
            this.groupBox1.Controls.Add(this.cbShowSessionCount);
            this.groupBox1.Controls.Add(this.cbShowInterval);
            this.groupBox1.Controls.Add(this.cbShowTraining);
            this.groupBox1.Controls.Add(this.cbShowExpiration);
            this.groupBox1.Location = new System.Drawing.Point(11, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(379, 145);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione os dados que devem ser impressos no Treino";
            // 
            // chkBodyBuilderPrintFicheName
            // 
            this.chkBodyBuilderPrintFicheName.AutoSize = true;
            this.chkBodyBuilderPrintFicheName.Location = new System.Drawing.Point(20, 122);
            this.chkBodyBuilderPrintFicheName.Name = "chkBodyBuilderPrintFicheName";
            this.chkBodyBuilderPrintFicheName.Size = new System.Drawing.Size(87, 17);
            this.chkBodyBuilderPrintFicheName.TabIndex = 11;
            this.chkBodyBuilderPrintFicheName.Text = "Nome Treino";
            this.chkBodyBuilderPrintFicheName.UseVisualStyleBackColor = true;
            // 
            // chkJoinExercises
            // 
            this.chkJoinExercises.AutoSize = true;
            this.chkJoinExercises.Location = new System.Drawing.Point(186, 99);
            this.chkJoinExercises.Name = "chkJoinExercises";
            this.chkJoinExercises.Size = new System.Drawing.Size(130, 17);
            this.chkJoinExercises.TabIndex = 10;
            this.chkJoinExercises.Text = "Exercícios Mesclados";
            this.chkJoinExercises.UseVisualStyleBackColor = true;
            // 
            // cbShowCode
            // 
            this.cbShowCode.AutoSize = true;
            this.cbShowCode.Checked = true;
            this.cbShowCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowCode.Location = new System.Drawing.Point(20, 30);
            this.cbShowCode.Name = "cbShowCode";
            this.cbShowCode.Size = new System.Drawing.Size(71, 17);
            this.cbShowCode.TabIndex = 0;
            this.cbShowCode.Text = "Matrícula";
            this.cbShowCode.UseVisualStyleBackColor = true;
            // 
            // cbShowLastTraining
            // 
            this.cbShowLastTraining.AutoSize = true;
            this.cbShowLastTraining.Checked = true;
            this.cbShowLastTraining.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowLastTraining.Location = new System.Drawing.Point(186, 53);
            this.cbShowLastTraining.Name = "cbShowLastTraining";
            this.cbShowLastTraining.Size = new System.Drawing.Size(88, 17);
            this.cbShowLastTraining.TabIndex = 7;
            this.cbShowLastTraining.Text = "Último Treino";
            this.cbShowLastTraining.UseVisualStyleBackColor = true;
            // 
            // cbShowName
            // 
            this.cbShowName.AutoSize = true;
            this.cbShowName.Checked = true;
            this.cbShowName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowName.Location = new System.Drawing.Point(20, 53);
            this.cbShowName.Name = "cbShowName";
            this.cbShowName.Size = new System.Drawing.Size(54, 17);
            this.cbShowName.TabIndex = 1;
            this.cbShowName.Text = "Nome";
            this.cbShowName.UseVisualStyleBackColor = true;
            // 
            // cbShowMuscleGroup
            // 
            this.cbShowMuscleGroup.AutoSize = true;
            this.cbShowMuscleGroup.Location = new System.Drawing.Point(186, 30);
            this.cbShowMuscleGroup.Name = "cbShowMuscleGroup";
            this.cbShowMuscleGroup.Size = new System.Drawing.Size(101, 17);
            this.cbShowMuscleGroup.TabIndex = 6;
            this.cbShowMuscleGroup.Text = "Grupo Muscular";
            this.cbShowMuscleGroup.UseVisualStyleBackColor = true;
            // 
            // cbShowTeacher
            // 
            this.cbShowTeacher.AutoSize = true;
            this.cbShowTeacher.Checked = true;
            this.cbShowTeacher.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowTeacher.Location = new System.Drawing.Point(20, 76);
            this.cbShowTeacher.Name = "cbShowTeacher";
            this.cbShowTeacher.Size = new System.Drawing.Size(70, 17);
            this.cbShowTeacher.TabIndex = 2;
            this.cbShowTeacher.Text = "Professor";
            this.cbShowTeacher.UseVisualStyleBackColor = true;
            // 
            // cbShowFicheNumber
            // 
            this.cbShowFicheNumber.AutoSize = true;
            this.cbShowFicheNumber.Checked = true;
            this.cbShowFicheNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowFicheNumber.Location = new System.Drawing.Point(20, 99);
            this.cbShowFicheNumber.Name = "cbShowFicheNumber";
            this.cbShowFicheNumber.Size = new System.Drawing.Size(111, 17);
            this.cbShowFicheNumber.TabIndex = 9;
            this.cbShowFicheNumber.Text = "Número do Treino";
            this.cbShowFicheNumber.UseVisualStyleBackColor = true;
            // 
            // cbShowSessionCount
            // 
            this.cbShowSessionCount.AutoSize = true;
            this.cbShowSessionCount.Checked = true;
            this.cbShowSessionCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowSessionCount.Location = new System.Drawing.Point(186, 76);
            this.cbShowSessionCount.Name = "cbShowSessionCount";
            this.cbShowSessionCount.Size = new System.Drawing.Size(193, 17);
            this.cbShowSessionCount.TabIndex = 8;
            this.cbShowSessionCount.Text = "Quantidade de Treinos Executados";
            this.cbShowSessionCount.UseVisualStyleBackColor = true;
            // 
            // cbShowInterval
            // 
            this.cbShowInterval.AutoSize = true;
            this.cbShowInterval.Checked = true;
            this.cbShowInterval.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowInterval.Location = new System.Drawing.Point(103, 76);
            this.cbShowInterval.Name = "cbShowInterval";
            this.cbShowInterval.Size = new System.Drawing.Size(67, 17);
            this.cbShowInterval.TabIndex = 5;
            this.cbShowInterval.Text = "Intervalo";
            this.cbShowInterval.UseVisualStyleBackColor = true;
            // 
            // cbShowTraining
            // 
            this.cbShowTraining.AutoSize = true;
            this.cbShowTraining.Checked = true;
            this.cbShowTraining.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowTraining.Location = new System.Drawing.Point(103, 30);
            this.cbShowTraining.Name = "cbShowTraining";
            this.cbShowTraining.Size = new System.Drawing.Size(56, 17);
            this.cbShowTraining.TabIndex = 3;
            this.cbShowTraining.Text = "Treino";
            this.cbShowTraining.UseVisualStyleBackColor = true;
            // 
            // cbShowExpiration
            // 
            this.cbShowExpiration.AutoSize = true;
            this.cbShowExpiration.Checked = true;
            this.cbShowExpiration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowExpiration.Location = new System.Drawing.Point(103, 53);
            this.cbShowExpiration.Name = "cbShowExpiration";
            this.cbShowExpiration.Size = new System.Drawing.Size(82, 17);
            this.cbShowExpiration.TabIndex = 4;
            this.cbShowExpiration.Text = "Vencimento";
            this.cbShowExpiration.UseVisualStyleBackColor = true;
            // 
            // chkDontAllowPupilPrintConsecutive
            // 
            this.chkDontAllowPupilPrintConsecutive.AutoSize = true;
            this.chkDontAllowPupilPrintConsecutive.Location = new System.Drawing.Point(8, 123);
            this.chkDontAllowPupilPrintConsecutive.Name = "chkDontAllowPupilPrintConsecutive";
            this.chkDontAllowPupilPrintConsecutive.Size = new System.Drawing.Size(298, 17);
            this.chkDontAllowPupilPrintConsecutive.TabIndex = 20;
            this.chkDontAllowPupilPrintConsecutive.Text = "Não permitir que o aluno imprima dis treinos consecutivos.";
            this.chkDontAllowPupilPrintConsecutive.UseVisualStyleBackColor = true;
            // 
            // BodyBuilderSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(438, 434);
            this.Controls.Add(this.panel1);
            this.Name = "BodyBuilderSettingsPage";
            this.Size = new System.Drawing.Size(514, 842);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.grpProposedDaysQuestion.ResumeLayout(false);
            this.pnlProposedDaysQuestion.ResumeLayout(false);
            this.pnlProposedDaysQuestion.PerformLayout();
            this.grpMeasurementBehavior.ResumeLayout(false);
            this.grpMeasurementBehavior.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMeasurementDays)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.grpInterExercLines.ResumeLayout(false);
            this.grpInterExercLines.PerformLayout();
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRemoveTeacherDays)).EndInit();
            this.flowLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVisibilityFactor)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterExercLines)).EndInit();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterJoinedExercLines)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private TalnoZa.Data.TextBox.DataHyperTextBox dataHyperTextBoxActivity;
        private System.Windows.Forms.CheckBox cbViewPersonalInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkConfirmTeacher;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox chkTotemKeyBoard;
        private System.Windows.Forms.CheckBox chkTotemBiometric;
        private System.Windows.Forms.CheckBox chkBlockAddPupilsInBodyBuilder;
        /// <summary>
        /// The designer hides this checkbox (Visible = false), yet InitializeFields and
        /// FlushInformation still load and save its value.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBlockChangePupilsInBodyBuilder;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.CheckBox chkMeasurementBehavior;
        private System.Windows.Forms.CheckBox chkUseRestIntervalPerExercise;
        private System.Windows.Forms.GroupBox grpMeasurementBehavior;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// No Minimum or Maximum is set, so the default 0–100 range applies, and ValidateFields
        /// additionally rejects 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numMeasurementDays;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox grpProposedDaysQuestion;
        private System.Windows.Forms.CheckBox chkProposedDaysQuestion;
        private System.Windows.Forms.FlowLayoutPanel pnlProposedDaysQuestion;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbProposedDaysQuestion;
        private System.Windows.Forms.CheckBox chkTotemTouch;
        private ControlsLib.Video.VideoLink videoLink1;
        private System.Windows.Forms.CheckBox chkDontAllowPupilPrintConsecutive;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox grpInterExercLines;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// The designer sets the range to 0–3600 with a starting value of 100. FlushInformation
        /// stores the decimal Value without casting.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericRemoveTeacherDays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// The designer allows 0–200 with a starting value of 100, and the adjacent label shows it
        /// as a percentage.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownVisibilityFactor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblInterExercText1;
        private System.Windows.Forms.NumericUpDown numInterExercLines;
        private System.Windows.Forms.Label lblInterExercText2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Holds the two entries "1" and "2". Only the selected index, never the text, is read or
        /// written.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPrintFicheInOneLine;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numInterJoinedExercLines;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// MaxLength 1 limits typed input to one character. It does not limit Text assigned from
        /// the registry in InitializeFields, so a longer stored separator is shown and saved back
        /// unchanged.
        /// </summary>
        private System.Windows.Forms.TextBox tbCharLineSeparator;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkBodyBuilderPrintFicheName;
        private System.Windows.Forms.CheckBox chkJoinExercises;
        private System.Windows.Forms.CheckBox cbShowCode;
        private System.Windows.Forms.CheckBox cbShowLastTraining;
        private System.Windows.Forms.CheckBox cbShowName;
        private System.Windows.Forms.CheckBox cbShowMuscleGroup;
        private System.Windows.Forms.CheckBox cbShowTeacher;
        private System.Windows.Forms.CheckBox cbShowFicheNumber;
        private System.Windows.Forms.CheckBox cbShowSessionCount;
        private System.Windows.Forms.CheckBox cbShowInterval;
        private System.Windows.Forms.CheckBox cbShowTraining;
        private System.Windows.Forms.CheckBox cbShowExpiration;

        #endregion
    }
}

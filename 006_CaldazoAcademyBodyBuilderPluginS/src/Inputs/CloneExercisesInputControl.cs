/*
 * A WinForms input control that copies the trainings of a chosen source fiche, with each
 * training's exercise rows, into the fiche whose id it was built with. Two tabs switch a panel
 * between a pupil-based picker and a default-workout picker, and _objCurrentUserControl records
 * whichever picker is shown. On confirm, the shown picker is checked for a selection and its
 * FicheId is read through ICloneExercisesInputControl. CloneExercises then writes the copies, and
 * the input row is handed to the base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa;
namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public class CloneExercisesInputControl : Caldazo.Academy.Lib.Sections.Inputs.InputControl
    {
        private TalnoZa.TabExItem _teiFromPupil;
        private TalnoZa.TabExItem _teiFromDefault;

        private readonly ExercisesFromPupilUserControl _objFicheFromPupilUserControl;
        private readonly ExercisesFromDefaultUserControl _objFicheFromDefaultUserControl;
        
        /// <summary>
        /// Whichever picker ShowUserControl last put into pnlMain; ValidateFields and
        /// OnConfirmClicked act on it.
        /// </summary>
        private UserControl _objCurrentUserControl;
        private long? _lngPupilId;
        private readonly bool _basic;

        private System.ComponentModel.IContainer components;
        protected TalnoZa.TabExControl tecTabs;
        protected System.Windows.Forms.Panel pnlMain;

        public long? PupilId
        {
            get { return _lngPupilId; }
            set { _lngPupilId = value; }
        }

        /// <summary>
        /// The default picker is given the pupil of the target fiche, loaded here from ficheId,
        /// together with the basic flag.
        /// </summary>
        public CloneExercisesInputControl(long ficheId, bool basic = false)
        {
            _basic = basic;
            FicheId = ficheId;
            InitializeComponent();

            _objFicheFromPupilUserControl = new ExercisesFromPupilUserControl();
            _objFicheFromDefaultUserControl = new ExercisesFromDefaultUserControl(new Fiche(ficheId).PupilId, basic);
            LoadTabExControl();
            // InitializeComponent left SelectedIndex at -1. The pupil picker is then shown
            // directly, so it is in place whether or not setting 0 raises SelectedIndexChanged.
            tecTabs.SelectedIndex = 0;
            ShowUserControl(_objFicheFromPupilUserControl);
        }

        public long FicheId { get; set; }
        
        private void tecTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 and any unexpected index show the pupil picker; only index 1 shows the
            // default picker.
            switch (tecTabs.SelectedIndex)
            {
                case 0: //fiche from pupil
                    ShowUserControl(_objFicheFromPupilUserControl);
                    break;
                case 1: //fiche from default
                    ShowUserControl(_objFicheFromDefaultUserControl);
                    break;
                default:
                    ShowUserControl(_objFicheFromPupilUserControl);
                    break;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel reloads the fields from the bound row to discard edits; with no row there is
            // nothing to restore.
            if (InputDataRow != null) LoadFields();
        }

        /// <summary>
        /// Returns false and shows an error only when the shown picker has empty FicheText; a
        /// current control of any other type passes.
        /// </summary>
        private bool ValidateFields()
        {
            HideMessage();

            if (_objCurrentUserControl is ExercisesFromPupilUserControl)
            {
                if (_objFicheFromPupilUserControl.FicheText == string.Empty)
                {
                    ShowMessage(MessageTypes.Error, "Selecione algumo Treino na lista");
                    return false;
                }
            }
            else if (_objCurrentUserControl is ExercisesFromDefaultUserControl)
            {
                if (_objFicheFromDefaultUserControl.FicheText == string.Empty)
                {
                    ShowMessage(MessageTypes.Error, "Selecione algumo Treino na lista");
                    return false;
                }
            }
            return true;
        }

        private void LoadTabExControl()
        {
            // Each tab's Tag holds its picker, and the order of the Add calls fixes the indexes 0
            // and 1 that tecTabs_SelectedIndexChanged switches on.
            _teiFromPupil = new TabExItem("Do Aluno", "") { Tag = _objFicheFromPupilUserControl };
            _teiFromDefault = new TabExItem("Do Treino Pré-Elaborado", "") { Tag = _objFicheFromDefaultUserControl };
            
            tecTabs.Items.Add(_teiFromPupil);
            tecTabs.Items.Add(_teiFromDefault);
        }

        private void ShowUserControl(UserControl objUserControl)
        {
            // Layout is suspended while the panel is cleared and the new picker is added, so the
            // panel holds one picker at a time.
            pnlMain.Select();
            pnlMain.SuspendLayout();
            pnlMain.Controls.Clear();
            pnlMain.Controls.Add(objUserControl);
            pnlMain.ResumeLayout();
            this._objCurrentUserControl = objUserControl;
            _objCurrentUserControl.Select();

            if (_objCurrentUserControl is FicheFromPupilUserControl)
            {
                _objFicheFromPupilUserControl.HtbPupil.Focus();
            }
            else if (_objCurrentUserControl is FicheFromDefaultUserControl)
            {
                _objFicheFromDefaultUserControl.HtbFiche.Focus();
            }
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // A picker that does not implement ICloneExercisesInputControl skips the copy, but
                // the row is still added below.
                var objCurrentUserControl = _objCurrentUserControl as ICloneExercisesInputControl;
                if (objCurrentUserControl != null)
                    CloneExercises(objCurrentUserControl.FicheId);
               
                AddNewRow(InputDataRow);
                HideMessage();
            }
        }

        /// <summary>
        /// Copies into the fiche named by the FicheId property; lngFicheId is the source. For each
        /// source training, a new training is inserted first, because its Id becomes the TrainingId
        /// of the copied exercise rows. For example, a source with 2 trainings of 3 exercises each
        /// gives 2 training inserts and 6 exercise inserts. An empty source inserts nothing, and
        /// the target id is returned either way.
        /// </summary>
        public long CloneExercises(long lngFicheId)
        {
            var objFiche = new Fiche(FicheId);

            var objOriginalFichesTrainings = Training.GetFromFiche(lngFicheId);
            
            foreach (var objFicheDay in objOriginalFichesTrainings)
            {
                var objNewTraining = new Training()
                {
                    FicheId = objFiche.Id,
                    Name = objFicheDay.Name,
                    TrainingType = objFicheDay.TrainingType
                };
                objNewTraining.Insert();

                var lstFromTraining = RelExerciseTraining.GetFromTraining(objFicheDay.Id);
                foreach (var objOriginalRelExerciseTraining in lstFromTraining)
                {
                    var objNewRelExerciseTraining = new RelExerciseTraining()
                    {
                        TrainingId = objNewTraining.Id,
                        EquipmentId = objOriginalRelExerciseTraining.EquipmentId,
                        ExerciseId = objOriginalRelExerciseTraining.ExerciseId,
                        ExerciseLoad = objOriginalRelExerciseTraining.ExerciseLoad,
                        ExerciseOrder = objOriginalRelExerciseTraining.ExerciseOrder,
                        ExerciseRepeat = objOriginalRelExerciseTraining.ExerciseRepeat,
                        Observations = objOriginalRelExerciseTraining.Observations
                    };
                    objNewRelExerciseTraining.Insert();
                }
            }

            return objFiche.Id;
        }
        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks tecTabs at the top, 45 pixels high, and has pnlMain fill the remaining 141 of the
        /// 186-pixel user area. Also wires the tab, cancel and paint handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tecTabs = new TalnoZa.TabExControl();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.pnlMain);
            this.pnlUserArea.Controls.Add(this.tecTabs);
            this.pnlUserArea.Size = new System.Drawing.Size(533, 186);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 186);
            this.pnlButtons.Size = new System.Drawing.Size(533, 57);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(418, 3);
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(312, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 215);
            this.msgCtrl.Size = new System.Drawing.Size(533, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(533, 243);
            // 
            // tecTabs
            // 
            this.tecTabs.BackColor = System.Drawing.Color.White;
            this.tecTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tecTabs.Location = new System.Drawing.Point(0, 0);
            this.tecTabs.Name = "tecTabs";
            this.tecTabs.SelectedIndex = -1;
            this.tecTabs.Size = new System.Drawing.Size(533, 45);
            this.tecTabs.TabIndex = 6;
            this.tecTabs.SelectedIndexChanged += new System.EventHandler(this.tecTabs_SelectedIndexChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 45);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(533, 141);
            this.pnlMain.TabIndex = 7;
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // CloneExercisesInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CloneExercisesInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(533, 243);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Copies an existing fiche, picked from a pupil's fiches or from the pre-built ones, into a new
 * fiche. The tab strip swaps two selector controls into pnlMain, and _objCurrentUserControl tracks
 * the visible one. On confirm, the visible selector's FicheId is validated and CloneFiche copies
 * the fiche with its trainings and exercise links. The copy is then updated with dates, counters
 * and details from the selector, and its row goes to AddNewRow.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class CloneFicheInputControl : InputControl
    {
        /// <summary>
        /// When true, the copy is saved without a pupil and without the selector's dates and
        /// details; it is also passed on to both selectors.
        /// </summary>
        private readonly bool _basic;
        private readonly FicheFromDefaultUserControl _objFicheFromDefaultUserControl;
        private readonly FicheFromPupilUserControl _objFicheFromPupilUserControl;
        /// <summary>
        /// Pupil the clone is first inserted under; it is set only through PupilId, not from the
        /// constructor argument.
        /// </summary>
        private long? _lngPupilId;
        private UserControl _objCurrentUserControl;
        private TabExItem _teiFromDefault;
        private TabExItem _teiFromPupil;

        public CloneFicheInputControl(long? pupilId, bool basic = false)
        {
            _basic = basic;
            InitializeComponent();
            _objFicheFromPupilUserControl = new FicheFromPupilUserControl(pupilId, basic);
            _objFicheFromDefaultUserControl = new FicheFromDefaultUserControl(pupilId, basic);

            LoadTabExControl();

            tecTabs.SelectedIndex = 0;

            ShowUserControl(_objFicheFromPupilUserControl);
        }

        public long? PupilId
        {
            get { return _lngPupilId; }
            set { _lngPupilId = value; }
        }

        /// <summary>
        /// Inserts parents before children so each new Id exists before it is referenced: first a
        /// Fiche with only PupilId and CreateDate, then every source Training, then each training's
        /// exercise links pointed at the new training. A source with no trainings yields an empty
        /// fiche. Returns the new fiche's Id.
        /// </summary>
        public long CloneFiche(long lngFicheId)
        {
            var f = new Fiche()
            {
                PupilId = _lngPupilId,
                CreateDate = DateTime.Now
            };

            f.Insert();

            var sessions = Training.GetFromFiche(lngFicheId);

            foreach (var buScr in sessions)
            {
                var s = new Training()
                {
                    FicheId = f.Id,
                    Name = buScr.Name,
                    TrainingType = buScr.TrainingType
                };

                s.Insert();

                var exercises = RelExerciseTraining.GetFromTraining(buScr.Id);

                foreach (var re in exercises)
                {
                    var r = new RelExerciseTraining()
                    {
                        TrainingId = s.Id,
                        EquipmentId = re.EquipmentId,
                        ExerciseId = re.ExerciseId,
                        ExerciseLoad = re.ExerciseLoad,
                        ExerciseOrder = re.ExerciseOrder,
                        ExerciseRepeat = re.ExerciseRepeat,
                        Observations = re.Observations,
                        RestInterval = re.RestInterval,
                        ExerciseSubOrder = re.ExerciseSubOrder
                    };

                    r.Insert();
                }
            }

            return f.Id;
        }

        /// <summary>
        /// Maps the tab index to a selector in the order LoadTabExControl adds them; any other
        /// index, such as -1, falls back to the pupil selector.
        /// </summary>
        private void tecTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tecTabs.SelectedIndex)
            {
                case 0:
                    ShowUserControl(_objFicheFromPupilUserControl);
                    break;
                case 1:
                    ShowUserControl(_objFicheFromDefaultUserControl);
                    break;
                default:
                    ShowUserControl(_objFicheFromPupilUserControl);
                    break;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            if (InputDataRow != null)
            {
                LoadFields();
            }
        }

        /// <summary>
        /// A FicheId of zero or less means nothing is picked in the visible selector; if neither
        /// selector is current, validation passes.
        /// </summary>
        private bool ValidateFields()
        {
            HideMessage();

            if (_objCurrentUserControl is FicheFromPupilUserControl)
            {
                if (_objFicheFromPupilUserControl.FicheId <= 0)
                {
                    ShowMessage(MessageTypes.Warning, "Selecione algumo Treino na lista");
                    return false;
                }
            }
            else if ((_objCurrentUserControl is FicheFromDefaultUserControl))
            {
                if (_objFicheFromDefaultUserControl.FicheId <= 0)
                {
                    ShowMessage(MessageTypes.Warning, "Selecione algumo Treino na lista");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tab order must stay pupil first, then pre-built, because the index switch in
        /// tecTabs_SelectedIndexChanged depends on it.
        /// </summary>
        private void LoadTabExControl()
        {
            _teiFromPupil = new TabExItem("Do Aluno", "")
            {
                Tag = _objFicheFromPupilUserControl
            };

            _teiFromDefault = new TabExItem("Do Treino Pré-Elaborado", "")
            {
                Tag = _objFicheFromDefaultUserControl
            };

            tecTabs.Items.Add(_teiFromPupil);
            tecTabs.Items.Add(_teiFromDefault);
        }

        /// <summary>
        /// Swaps the visible selector inside a suspended layout, then focuses its search box.
        /// Controls.Clear detaches without disposing, so each selector keeps its state in its field
        /// across tab switches.
        /// </summary>
        private void ShowUserControl(UserControl objUserControl)
        {
            pnlMain.Select();
            pnlMain.SuspendLayout();
            pnlMain.Controls.Clear();
            pnlMain.Controls.Add(objUserControl);
            pnlMain.ResumeLayout();

            _objCurrentUserControl = objUserControl;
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
                var objCloneFicheInputControl = _objCurrentUserControl as ICloneFicheInputControl;

                if (objCloneFicheInputControl != null)
                {
                    DateTime dtmInitialDate = objCloneFicheInputControl.InitialDate;
                    // Status 100 forces the initial date to DateTime.MaxValue, which in turn keeps
                    // the expiration date at MaxValue.
                    if (objCloneFicheInputControl.Status == 100)
                    {
                        dtmInitialDate = DateTime.MaxValue;
                    }
                    // Expiration is the initial date plus Days; for Days 30 it falls 30 days after
                    // the initial date. A MaxValue initial date is never offset, since AddDays
                    // past MaxValue would throw.
                    DateTime dtmExpirationDate = DateTime.MaxValue;
                    if (dtmInitialDate != DateTime.MaxValue)
                    {
                        dtmExpirationDate = dtmInitialDate.AddDays(objCloneFicheInputControl.Days);
                    }

                    // The clone is inserted first and reloaded by Id, so the details below are
                    // written with a single Update.
                    long intFicheId = CloneFiche(objCloneFicheInputControl.FicheId);
                    var obj = new Fiche(intFicheId);

                    // Basic mode keeps only the copied structure and clears PupilId, so the
                    // selector's dates and counters are not used.
                    if (_basic == false)
                    {
                        obj.PupilId = PupilId;
                        obj.InitialDate = dtmInitialDate;
                        obj.ExpirationDate = dtmExpirationDate;
                        obj.Days = objCloneFicheInputControl.Days;
                        obj.Interval = objCloneFicheInputControl.Interval;
                        obj.SessionMax = objCloneFicheInputControl.SessionMax;
                        obj.SessionCount = objCloneFicheInputControl.SessionCount;
                        obj.Status = objCloneFicheInputControl.Status;
                        obj.Comment = objCloneFicheInputControl.Comment;
                        obj.Name = objCloneFicheInputControl.NewFicheName;
                        obj.EmployeeId = objCloneFicheInputControl.EmployeeId;
                    }
                    else
                    {
                        obj.PupilId = null;
                    }

                    obj.Update();

                    InputDataRow = Fiche.SelectRow(obj.Id);
                }

                // If the current control does not implement ICloneFicheInputControl, nothing is
                // cloned and the existing InputDataRow is passed on unchanged.
                AddNewRow(InputDataRow);
                HideMessage();
            }
        }

        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}

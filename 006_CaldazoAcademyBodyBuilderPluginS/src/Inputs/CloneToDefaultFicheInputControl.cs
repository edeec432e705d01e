/*
 * Lets the user pick an existing fiche, either one belonging to a pupil or a pre-built one, and
 * saves a deep copy of it as a new fiche. Two tabs in tecTabs each swap their own user control
 * into pnlMain through ShowUserControl, and _objCurrentUserControl records which one is showing.
 * On confirm, the visible control's inputs are validated and read through ICloneFicheInputControl.
 * CloneFiche then copies the fiche's trainings and their exercise links, the copy is filled in and
 * updated, and its row is added to the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa;


namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class CloneToDefaultFicheInputControl : InputControl
    {
        #region | Fields |

        private TabExItem _teiFromPupil;
        private TabExItem _teiFromDefault;

        /// <summary>
        /// Both controls live for the whole life of this input, so switching tabs only moves them
        /// in and out of pnlMain and keeps whatever the user entered on each.
        /// </summary>
        private readonly FicheFromPupilUserControlEx _objFicheFromPupilUserControl;
        private readonly FicheFromDefaultUserControlEx _objFicheFromDefaultUserControl;
        private UserControl _objCurrentUserControl;
        /// <summary>
        /// Used twice: as the owner of the fiche inserted by CloneFiche, and again on the same
        /// fiche in OnConfirmClicked unless _basic is set.
        /// </summary>
        private long? _lngPupilId;
        private bool _basic = false;
        #endregion

        #region | Properties |

        public long? PupilId
        {
            get { return _lngPupilId; }
            set { _lngPupilId = value; }
        }

        #endregion

        
        #region | Constructors |

        public CloneToDefaultFicheInputControl()
        {
            // InitializeComponent must run first because it creates tecTabs and pnlMain. The user
            // controls must exist before LoadTabExControl, which stores them in the tab Tags.
            InitializeComponent();

            _objFicheFromPupilUserControl = new FicheFromPupilUserControlEx(0);
            _objFicheFromDefaultUserControl = new FicheFromDefaultUserControlEx(0);

            LoadTabExControl();

            tecTabs.SelectedIndex = 0;   
            // Called directly so the pupil control is shown whether or not setting SelectedIndex
            // raises SelectedIndexChanged.
            ShowUserControl(_objFicheFromPupilUserControl);         
        }
        #endregion

        #region | Event Handlers |

        private void tecTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch(tecTabs.SelectedIndex)
            {
                case 0: ShowUserControl(_objFicheFromPupilUserControl); break;
                case 1: ShowUserControl(_objFicheFromDefaultUserControl); break;

                // Also covers -1, the index the designer sets when no tab is selected, and falls
                // back to the pupil control.
                default: ShowUserControl(_objFicheFromPupilUserControl); break;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // On cancel, an edited row is reloaded into the fields to undo unsaved changes. In
            // insert mode there is no row, so nothing is reloaded.
            if(InputDataRow != null)
            {
                LoadFields();
            }
        }
        #endregion

        #region | Methods |

        private bool ValidateFields()
        {
            HideMessage();

            // Only the control that is showing is checked. A FicheId of zero or less means no
            // fiche was picked in its list.
            if (_objCurrentUserControl is FicheFromPupilUserControl)
            {
                if (_objFicheFromPupilUserControl.FicheId <= 0)
                {
                    this.ShowMessage(MessageTypes.Warning, "Selecione algumo Treino na lista");

                    return false;
                }
            }
            else
            {
                if (_objCurrentUserControl is FicheFromDefaultUserControl)
                {
                    if (_objFicheFromDefaultUserControl.FicheId <= 0)
                    {
                        this.ShowMessage(MessageTypes.Warning, "Selecione algumo Treino na lista");

                        return false;
                    }
                }
            }
             
            return true;
        }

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

        private void ShowUserControl(UserControl objUserControl)
        {
            pnlMain.Select();
            pnlMain.SuspendLayout();
            // The previous control is only removed, not disposed, because it stays referenced in
            // its readonly field and is shown again when its tab is reselected.
            pnlMain.Controls.Clear();
            pnlMain.Controls.Add(objUserControl);
            pnlMain.ResumeLayout();

            _objCurrentUserControl = objUserControl;
            _objCurrentUserControl.Select();

            // Focus goes to the first lookup box of the control just shown.
            if (_objCurrentUserControl is FicheFromPupilUserControl)
            {
                _objFicheFromPupilUserControl.HtbPupil.Focus();
            }
            else
            {
                if (_objCurrentUserControl is FicheFromDefaultUserControl)
                {
                    _objFicheFromDefaultUserControl.HtbFiche.Focus();
                }
            }          
        }

        protected override void OnConfirmClicked()
        {
            if(ValidateFields())
            {
                // If the control does not implement ICloneFicheInputControl, nothing is cloned,
                // but the message is still hidden below.
                var objCloneInput = _objCurrentUserControl as ICloneFicheInputControl;

                if(objCloneInput != null)
                {
                    DateTime dtInitialDate = objCloneInput.InitialDate;

                    // A status of 100 forces the initial date to DateTime.MaxValue, which keeps
                    // the expiration at MaxValue as well.
                    if(objCloneInput.Status == 100)
                    {
                        dtInitialDate = DateTime.MaxValue;
                    }

                    DateTime dtExpirationDate = DateTime.MaxValue;

                    if(dtInitialDate != DateTime.MaxValue)
                    {
                        // For example, an initial date D with Days = 30 gives an expiration of D
                        // plus 30 days.
                        dtExpirationDate = dtInitialDate.AddDays(objCloneInput.Days);
                    }

                    // The copy is inserted first and then reloaded by Id, so the values set below
                    // are written with Update instead of a second insert.
                    var lngFichaID = CloneFiche(objCloneInput.FicheId);
                    var objNovaFiche = new Fiche(lngFichaID);

                    if (!_basic)
                    {
                        objNovaFiche.PupilId = this.PupilId;

                        objNovaFiche.InitialDate = dtInitialDate;
                        objNovaFiche.ExpirationDate = dtExpirationDate;
                        objNovaFiche.Days = objCloneInput.Days;
                        objNovaFiche.Interval = objCloneInput.Interval;
                        objNovaFiche.SessionMax = objCloneInput.SessionMax;
                        objNovaFiche.SessionCount = objCloneInput.SessionCount;
                        objNovaFiche.Status = objCloneInput.Status;
                        objNovaFiche.Comment = objCloneInput.Comment;
                        objNovaFiche.Name = objCloneInput.NewFicheName;
                        objNovaFiche.EmployeeId = objCloneInput.EmployeeId;
                    }
                    else
                    {
                        objNovaFiche.PupilId = null; 
                    }

                    objNovaFiche.Update();
                    // Adds the saved fiche to the grid by reading it back by its new Id.
                    this.AddNewRow(Fiche.SelectRow(objNovaFiche.Id));                    
                }

                this.HideMessage();
            }
        }

        /// <summary>
        /// Builds a deep copy on three levels: a new fiche, a new Training for each training of the
        /// source, and a new RelExerciseTraining for each exercise link of that training. Returns
        /// the new fiche's Id.
        /// </summary>
        public long CloneFiche(long lngFicheId)
        {
            var objFicha = new Fiche() 
            {
                PupilId = _lngPupilId
            };
            objFicha.CreateDate = DateTime.Now;
            // Insert must come before the loop because objFicha.Id becomes each copied training's
            // FicheId.
            objFicha.Insert();

            var lstTraining = Training.GetFromFiche(lngFicheId);

            foreach(var objNewTraining in lstTraining)
            {
                var objInnerTraining = new Training() { FicheId = objFicha.Id, Name = objNewTraining.Name, TrainingType = objNewTraining.TrainingType };
                // Each training is inserted before its exercises so that objInnerTraining.Id
                // exists as their TrainingId.
                objInnerTraining.Insert();

                // Exercises are read from the source training's Id, not from the copy's.
                var lstExercise = RelExerciseTraining.GetFromTraining(objNewTraining.Id);

                foreach(var objExercise in lstExercise)
                {
                    var objInnerExercise = new RelExerciseTraining()
                    {
                        TrainingId = objInnerTraining.Id,
                        EquipmentId = objExercise.EquipmentId,
                        ExerciseId = objExercise.ExerciseId,
                        ExerciseLoad = objExercise.ExerciseLoad,
                        ExerciseOrder = objExercise.ExerciseOrder,
                        ExerciseRepeat = objExercise.ExerciseRepeat,
                        Observations = objExercise.Observations,
                    };

                    objInnerExercise.Insert();
                }
            }

            return objFicha.Id;
        }
        #endregion

        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {

        }

    }
}

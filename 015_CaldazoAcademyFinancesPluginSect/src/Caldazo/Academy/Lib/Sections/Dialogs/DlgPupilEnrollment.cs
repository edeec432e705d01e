/*
 * Lets a user build a pupil's class schedule: six combo boxes filter the classes shown in a
 * schedule control, and clicking a class enrolls or disenrolls the pupil. Load fills the combos in
 * dependency order, plan item first and activity next, builds per-day time ranges for the chosen
 * category, then loads the filtered classes into _pupilScheduleDataModel. A single click opens an
 * information dialog whose previous/next buttons step through classes sharing the clicked class's
 * code. A double click requests the operation directly. Every request, from here or a child
 * dialog, ends in OnEnrollmentRequested, which applies it and reloads the schedule.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.ScheduleActions;
using TalnoZa;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Linq;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.Controls.Helpers;
using PupilClassStatus = Caldazo.Academy.Lib.Controls.Helpers.PupilClassStatus;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    public class DlgPupilEnrollment : Form
    {
        /// <summary>
        /// Raised by the double-click handlers with the operation and class id. The constructor
        /// subscribes this form's own OnEnrollmentRequested, so raising it always performs the
        /// enrollment here, plus whatever outside subscribers do.
        /// </summary>
        public event EventHandler<PupilEnrollmentEventArgs> EnrollmentRequested;

        protected long _pupilId = 0;
        /// <summary>
        /// Cached id of the last plan item seen in cmbSchemeItems, used to skip redundant refreshes
        /// and to restore the selection after the combo is rebound. It starts at -1000, which
        /// matches neither fixed entry (-10 and 0), so the first refresh falls back to index-based
        /// selection unless PreSetParams changed it.
        /// </summary>
        protected long _selectedSchemeItemId = -1000;
        protected long _selectedActivityId;
        protected long _selectedLevelId;
        protected long _selectedRoomId;
        private long _selectedTeacherId;
        private long _selectedCategoryId;
        /// <summary>
        /// Kept in a field, not only in the using block, so the previous/next and refresh handlers
        /// can read and replace the class shown by the dialog that is currently open.
        /// </summary>
        private DlgPupilEnrollmentInformation _dlgPupilClassInformation;
        private DlgViewPupilClassNoEnrollmentInformation _dlgPupilClassNoEnrollmentInformation;
        protected List<PupilClassEx> _pupilClasses;
        /// <summary>
        /// The model last pushed to the schedule control. Navigation and refresh look classes up
        /// here, so a class hidden by the current filters cannot be reached from the information
        /// dialog.
        /// </summary>
        protected PupilScheduleDataModel _pupilScheduleDataModel;
        private string _pupilName;
        /// <summary>
        /// Built by LoadPupilClassesEnumerators from the day numbers of all classes sharing one
        /// code; the forward one drives "next", the backward one "previous".
        /// </summary>
        protected RoundEnumerableDecorator<int> _pupilClassesDaysOfWeekForwardEnum;
        protected RoundEnumerableDecorator<int> _pupilClassesDaysOfWeekBackwardEnum;
        /// <summary>
        /// Classes sharing the clicked class's code, used to map a day number from the enumerators
        /// back to a class id.
        /// </summary>
        protected List<PupilClass> _pupilClassByCode;
        /// <summary>
        /// Holds the last created container dialog; the field keeps its reference after the using
        /// block ends, so the null checks in the refresh and enrollment handlers pass once any
        /// container has been opened.
        /// </summary>
        private DlgScheduleContainer _dlgScheduleContainer;

        public long PupilId { get { return _pupilId; } set { _pupilId = value; } }
        /// <summary>
        /// Keyed by DaysOfWeek; each value is a List&lt;string[]&gt; of {start, end} pairs in
        /// "HH:mm" form for the selected category, rebuilt by RefreshScheduleRules.
        /// </summary>
        private Hashtable _scheduleRules = new Hashtable();
        private long _schemeItem;
        /// <summary>
        /// Date of the container opened by OpenClassContainer, attached to enrollments requested
        /// from inside that container.
        /// </summary>
        private DateTime _scheduleContainerDate;

        /// <summary>
        /// Read only by RefreshSchemeItemComboBox: a value of -10 makes the combo start on its
        /// first entry, the "Reserva" item, instead of the last one.
        /// </summary>
        public long SchemeItemValue
        {
            get { return _schemeItem; }
            set { _schemeItem = value; }
        }

        /// <summary>
        /// Wires the schedule control's click events and the form's own enrollment event; combo
        /// handlers are attached later in OnLoad, after the combos are first filled.
        /// </summary>
        public DlgPupilEnrollment()
        {
            InitializeComponent();
            pupilScheduleUserControl.ClassDisplayLeftButtonMouseClick += OnClassDisplayLeftButtonMouseClick;
            pupilScheduleUserControl.ClassDisplayMouseDoubleClick += OnClassDisplayMouseDoubleClick;
            EnrollmentRequested += OnEnrollmentRequested;
        }

        /// <summary>
        /// Draws an etched line along the bottom edge of the white header panel to separate it from
        /// the filters.
        /// </summary>
        private void OnPnlHeaderPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlHeader.Width, pnlHeader.Height), Border3DStyle.Etched, Border3DSide.Bottom);
        }

        /// <summary>
        /// Double-click on the main schedule. A class box needing enrollment toggles directly:
        /// Enrolled becomes a disenrollment, Available an enrollment, any other status does
        /// nothing. A container with exactly one Available class enrolls it; a container with
        /// several classes, or with one class in another status, opens the nested container dialog.
        /// A single Available class that does not need enrollment does neither.
        /// </summary>
        private void OnClassDisplayMouseDoubleClick(object sender, PupilScheduleEventArgs e)
        {
            if (e.ClassDisplay is PupilClassBox)
            {
                PupilClassBox pupilClassBox = e.ClassDisplay as PupilClassBox;
                var pupilClass = pupilClassBox.PupilClassEx;

                if (pupilClass.TypeOfClass == EnumTypeOfClass.EnrollmentRequired && EnrollmentRequested != null &&
                    (pupilClass.Status == PupilClassStatus.Enrolled || pupilClass.Status == PupilClassStatus.Available))
                {
                    EnrollmentRequested(sender, new PupilEnrollmentEventArgs
                    {
                        Operation =
                            pupilClass.Status == PupilClassStatus.Enrolled
                                ? PupilEnrollmentEventArgs.Operations.Disenrollment
                                : PupilEnrollmentEventArgs.Operations.Enrollment,
                        PupilClassId = pupilClass.Id
                    });
                }
            }
            else if (e.ClassDisplay is PupilClassContainer)
            {
                PupilClassContainer pupilClassContainer = e.ClassDisplay as PupilClassContainer;

                if (pupilClassContainer.PupilClasses.Count == 1 && pupilClassContainer.PupilClasses[0].Status == PupilClassStatus.Available)
                {
                    var pupilClass = pupilClassContainer.PupilClasses[0];
                    if (pupilClass.TypeOfClass == EnumTypeOfClass.EnrollmentRequired && EnrollmentRequested != null)
                    {
                        EnrollmentRequested(sender, new PupilEnrollmentEventArgs
                        {
                            Operation = PupilEnrollmentEventArgs.Operations.Enrollment,
                            PupilClassId = pupilClass.Id
                        });
                    }
                }
                else
                {
                    OpenClassContainer(pupilClassContainer);
                }
            }
        }

        /// <summary>
        /// Shows the classes of one container cell in a modal dialog. Its double-clicks go to
        /// OnScheduleContainerMouseDoubleClick so the cell's date can be attached, and its
        /// enrollment and refresh requests come back to this form's handlers. The date is stored
        /// before ShowDialog because the handlers run while the dialog is open.
        /// </summary>
        private void OpenClassContainer(PupilClassContainer pupilClassContainer)
        {
            using (_dlgScheduleContainer = new DlgScheduleContainer())
            {
                _dlgScheduleContainer.DataModel = new PupilScheduleDataModel
                {
                    PupilId = _pupilId,
                    PupilClasses = pupilClassContainer.PupilClasses
                };
                _dlgScheduleContainer.EnrollmentRequested += OnEnrollmentRequested;
                _dlgScheduleContainer.RefreshRequested += OnRefreshRequested;
                _dlgScheduleContainer.ClassDisplayLeftButtonMouseClick += OnClassDisplayLeftButtonMouseClick;
                _dlgScheduleContainer.ClassDisplayMouseDoubleClick += OnScheduleContainerMouseDoubleClick;
                _scheduleContainerDate = pupilClassContainer.Date;
                _dlgScheduleContainer.ShowDialog(this);
            }
        }

        /// <summary>
        /// Inside a container, a double-click always asks for an enrollment regardless of the
        /// class's status, carrying the container's date as AttachedDay.
        /// </summary>
        private void OnScheduleContainerMouseDoubleClick(object sender, PupilScheduleEventArgs e)
        {
            if (e.ClassDisplay is PupilClassBox)
            {
                PupilClassBox pupilClassBox = e.ClassDisplay as PupilClassBox;
                var pupilClass = pupilClassBox.PupilClassEx;

                if (pupilClass.TypeOfClass == EnumTypeOfClass.EnrollmentRequired && EnrollmentRequested != null)
                {
                    EnrollmentRequested(sender, new PupilEnrollmentEventArgs
                    {
                        Operation = PupilEnrollmentEventArgs.Operations.Enrollment,
                        PupilClassId = pupilClass.Id,
                        AttachedDay = _scheduleContainerDate
                    });
                }
            }
        }

        /// <summary>
        /// Single click opens the information dialog for a class that needs enrollment. For a class
        /// box the offered operation follows its status; for a one-class container it is always
        /// Enrollment. A container with several classes opens the container dialog instead. Unlike
        /// OpenClassContainer, that branch wires the main double-click handler and leaves
        /// _scheduleContainerDate unchanged.
        /// </summary>
        private void OnClassDisplayLeftButtonMouseClick(object sender, PupilScheduleEventArgs e)
        {
            if (e.ClassDisplay is PupilClassBox)
            {
                PupilClassBox pupilClassBox = e.ClassDisplay as PupilClassBox;
                var pupilClass = pupilClassBox.PupilClassEx;

                if (pupilClass.TypeOfClass == EnumTypeOfClass.EnrollmentRequired)
                {
                    using (_dlgPupilClassInformation = new DlgPupilEnrollmentInformation())
                    {
                        _dlgPupilClassInformation.PreviousPupilClassExRequested += OnPreviousPupilClassExRequested;
                        _dlgPupilClassInformation.NextPupilClassExRequested += OnNextPupilClassExRequested;
                        _dlgPupilClassInformation.RefreshRequested += OnRefreshRequested;

                        // Must run before ShowDialog: the previous/next handlers use the
                        // enumerators and _pupilClassByCode built here while the dialog is open.
                        LoadPupilClassesEnumerators(pupilClass);

                        _dlgPupilClassInformation.Operation =
                            pupilClass.Status == PupilClassStatus.Enrolled
                                ? PupilEnrollmentEventArgs.Operations.Disenrollment
                                : PupilEnrollmentEventArgs.Operations.Enrollment;
                        _dlgPupilClassInformation.PupilName = _pupilName;
                        _dlgPupilClassInformation.EnrollmentRequested += OnEnrollmentRequested;
                        _dlgPupilClassInformation.PupilClassEx = pupilClass;
                        _dlgPupilClassInformation.ShowDialog();
                    }
                }
            }
            else if (e.ClassDisplay is PupilClassContainer)
            {
                PupilClassContainer pupilClassContainer = e.ClassDisplay as PupilClassContainer;

                if (pupilClassContainer.PupilClasses.Count == 1)
                {
                    var pupilClass = pupilClassContainer.PupilClasses[0];

                    if (pupilClass.TypeOfClass == EnumTypeOfClass.EnrollmentRequired)
                    {
                        // Same setup as the class-box branch, but the operation is fixed to
                        // Enrollment because the container is only entered with a single class.
                        using (_dlgPupilClassInformation = new DlgPupilEnrollmentInformation())
                        {
                            _dlgPupilClassInformation.PreviousPupilClassExRequested += OnPreviousPupilClassExRequested;
                            _dlgPupilClassInformation.NextPupilClassExRequested += OnNextPupilClassExRequested;
                            _dlgPupilClassInformation.RefreshRequested += OnRefreshRequested;

                            LoadPupilClassesEnumerators(pupilClass);

                            _dlgPupilClassInformation.Operation = PupilEnrollmentEventArgs.Operations.Enrollment;

                            _dlgPupilClassInformation.PupilName = _pupilName;
                            _dlgPupilClassInformation.EnrollmentRequested += OnEnrollmentRequested;
                            _dlgPupilClassInformation.PupilClassEx = pupilClass;
                            _dlgPupilClassInformation.ShowDialog();
                        }
                    }
                }
                else
                {
                    using (_dlgScheduleContainer = new DlgScheduleContainer())
                    {
                        _dlgScheduleContainer.DataModel = new PupilScheduleDataModel
                        {
                            PupilId = _pupilId,
                            PupilClasses = pupilClassContainer.PupilClasses
                        };
                        _dlgScheduleContainer.EnrollmentRequested += OnEnrollmentRequested;
                        _dlgScheduleContainer.RefreshRequested += OnRefreshRequested;
                        _dlgScheduleContainer.ClassDisplayLeftButtonMouseClick += OnClassDisplayLeftButtonMouseClick;
                        _dlgScheduleContainer.ClassDisplayMouseDoubleClick += OnClassDisplayMouseDoubleClick;
                        _dlgScheduleContainer.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// Loads every class with the same code and type, and wraps their day numbers in two
        /// RoundEnumerableDecorator instances, built with 0 and 1, for forward and backward
        /// stepping. Virtual so derived forms can choose the sibling set differently.
        /// </summary>
        protected virtual void LoadPupilClassesEnumerators(PupilClassEx pupilClass)
        {
            _pupilClassByCode = PupilClass.SelectPupilClassByCode(pupilClass.Code, 1, (int)pupilClass.TypeOfClass);
            var pupilClassesDaysOfWeek = _pupilClassByCode.Select(x => x.DayOfWeek).ToList();
            _pupilClassesDaysOfWeekForwardEnum = new RoundEnumerableDecorator<int>(pupilClassesDaysOfWeek, 0);
            _pupilClassesDaysOfWeekBackwardEnum = new RoundEnumerableDecorator<int>(pupilClassesDaysOfWeek, 1);
        }

        /// <summary>
        /// Moves the information dialog to the sibling class on an earlier day. The shown date is
        /// only recalculated when the dialog already has one (not DateTime.MinValue). Nothing
        /// changes when no sibling is found in the current model.
        /// </summary>
        private void OnPreviousPupilClassExRequested(object sender, EventArgs e)
        {
            var pupilClassEx = GetNextOrPreviousPupilClassEx(_pupilClassesDaysOfWeekBackwardEnum.GetEnumerator());
            if (pupilClassEx == null)
                return;

            if (_dlgPupilClassInformation.PupilClassDate != DateTime.MinValue)
            {
                var previousPupilClassDate = GetPreviousPupilClassDate(pupilClassEx);
                _dlgPupilClassInformation.PupilClassDate = previousPupilClassDate;
            }
            _dlgPupilClassInformation.PupilClassEx = pupilClassEx;
        }

        /// <summary>
        /// Mirror of the previous handler, stepping forward and moving the date forward to the new
        /// class's weekday.
        /// </summary>
        private void OnNextPupilClassExRequested(object sender, EventArgs e)
        {
            var pupilClassEx = GetNextOrPreviousPupilClassEx(_pupilClassesDaysOfWeekForwardEnum.GetEnumerator());
            if (pupilClassEx == null)
                return;

            if (_dlgPupilClassInformation.PupilClassDate != DateTime.MinValue)
            {
                var nextPupilClassDate = GetNextPupilClassDate(pupilClassEx);
                _dlgPupilClassInformation.PupilClassDate = nextPupilClassDate;
            }
            _dlgPupilClassInformation.PupilClassEx = pupilClassEx;
        }

        /// <summary>
        /// Days to add are the class's day number minus the date's System.DayOfWeek number, plus 7
        /// if negative, so the result is the same or a later date. Example: date on a Friday (5)
        /// and class day 1 gives 1 - 5 = -4, then 3, landing on the following Monday; equal days
        /// give 0 and the same date.
        /// </summary>
        private DateTime GetNextPupilClassDate(PupilClassEx nextPupilClassEx)
        {
            var dayDif = Convert.ToInt32(nextPupilClassEx.DayOfWeek) -
                         Convert.ToInt32(_dlgPupilClassInformation.PupilClassDate.DayOfWeek);

            if (dayDif < 0)
            {
                dayDif += 7;
            }
            return _dlgPupilClassInformation.PupilClassDate.AddDays(dayDif);
        }

        /// <summary>
        /// Reverse of GetNextPupilClassDate: the date's day number minus the class's, plus 7 if
        /// negative, then subtracted. Example: date on a Monday (1) and class day 5 gives -4, then
        /// 3, moving back to the previous Friday.
        /// </summary>
        private DateTime GetPreviousPupilClassDate(PupilClassEx nextPupilClassEx)
        {
            int dayDif = Convert.ToInt32(_dlgPupilClassInformation.PupilClassDate.DayOfWeek) -
                         Convert.ToInt32(nextPupilClassEx.DayOfWeek);

            if (dayDif < 0)
            {
                dayDif += 7;
            }
            return _dlgPupilClassInformation.PupilClassDate.AddDays(-dayDif);
        }

        /// <summary>
        /// Walks the enumerator until its current day equals the day of the class shown in the
        /// dialog, then takes one more step and uses that day to find the sibling's id in
        /// _pupilClassByCode. The result is looked up in the displayed model, so it is null when
        /// that class is filtered out, or when the enumerator ends before a step past the match and
        /// the id stays 0.
        /// </summary>
        private PupilClassEx GetNextOrPreviousPupilClassEx(IEnumerator<int> enumerator)
        {
            long nextPupilClassId = 0;
            bool isMatch = false;

            do
            {
                // Checked before the day comparison so the lookup uses the element after the
                // matching one, not the match itself.
                if (isMatch)
                {
                    nextPupilClassId = _pupilClassByCode.Find(x => Convert.ToInt32(x.DayOfWeek) == enumerator.Current).Id;
                    break;
                }
                if (enumerator.Current == Convert.ToInt32(_dlgPupilClassInformation.PupilClassEx.DayOfWeek))
                {
                    isMatch = true;
                }
            }
            while (enumerator.MoveNext());

            return _pupilScheduleDataModel.PupilClasses.Find(x => x.Id == nextPupilClassId);
        }

        /// <summary>
        /// Reloads the schedule and then pushes fresh copies of the classes into any open child
        /// dialog. The container keeps only the classes whose ids it already showed, taken from the
        /// new model. The information dialog gets its class re-fetched by id, which yields null if
        /// the current filters no longer include it.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            RefreshScheduleUserControl();

            if (_dlgScheduleContainer != null)
            {
                var pupilClassesEx = _pupilScheduleDataModel.PupilClasses.FindAll(x =>
                        _dlgScheduleContainer.DataModel.PupilClasses.Exists(y => y.Id == x.Id));

                _dlgScheduleContainer.DataModel = new PupilScheduleDataModel
                {
                    PupilClasses = pupilClassesEx
                };
            }
            if (_dlgPupilClassInformation != null)
            {
                _dlgPupilClassInformation.PupilClassEx =
                    _pupilScheduleDataModel.PupilClasses.Find(
                        x => x.Id == _dlgPupilClassInformation.PupilClassEx.Id);
            }
        }

        /// <summary>
        /// Single sink for every enrollment request. After the change, disposing the container
        /// dialog closes it, so its now-stale contents are not left on screen, and the main
        /// schedule is reloaded to show the new statuses.
        /// </summary>
        private void OnEnrollmentRequested(object sender, PupilEnrollmentEventArgs e)
        {
            switch (e.Operation)
            {
                case PupilEnrollmentEventArgs.Operations.Enrollment:
                    EnrollPupil(_pupilId, e.PupilClassId);
                    break;
                case PupilEnrollmentEventArgs.Operations.Disenrollment:
                    DisenrollPupil(_pupilId, e.PupilClassId);
                    break;
            }

            if (_dlgScheduleContainer != null)
                _dlgScheduleContainer.Dispose();

            RefreshScheduleUserControl();
        }

        /// <summary>
        /// Fills the title and all six combos, then attaches their change handlers. Attaching
        /// afterwards keeps the initial bindings from firing cascading refreshes. Schedule rules
        /// are built before the schedule because RefreshScheduleUserControl filters through them
        /// when a category is selected.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            var data = Pupil.SelectPupilToControl(_pupilId);
            _pupilName = data["NAME"].ToString();
            Text += _pupilName;
            lblTitle.Text += _pupilName;

            // Order matters: activities depend on the selected plan item, and the level, room,
            // category and teacher lists depend on the selected activity.
            RefreshSchemeItemComboBox();
            RefreshActivityComboBox();
            RefreshLevelComboBox();
            RefreshRoomComboBox();
            RefreshCategoryComboBox();
            RefreshTeacherComboBox();
            cmbSchemeItems.SelectedValueChanged += OnCmbSchemeItemsSelectedValueChanged;
            cmbActivity.SelectedValueChanged += OnCmbActivitySelectedValueChanged;
            cmbLevel.SelectedValueChanged += OnCmbLevelSelectedValueChanged;
            cmbRoom.SelectedValueChanged += OnCmbRoomSelectedValueChanged;
            cmbTeacher.SelectedValueChanged += OnCmbTeacherSelectedValueChanged;
            cmbCategory.SelectedValueChanged += OnCmbCategorySelectedValueChanged;

            RefreshScheduleRules();
            RefreshScheduleUserControl();
        }

        /// <summary>
        /// Rebinding the combos raises SelectedValueChanged even when the value does not change, so
        /// each handler compares against its cached id first. A new plan item changes the available
        /// activities; rebinding cmbActivity can in turn raise the activity handler and cascade
        /// further.
        /// </summary>
        private void OnCmbSchemeItemsSelectedValueChanged(object sender, EventArgs e)
        {
            if (_selectedSchemeItemId != GetSelectedSchemeItemId())
            {
                RefreshActivityComboBox();
                RefreshScheduleUserControl();
                _selectedSchemeItemId = GetSelectedSchemeItemId();
            }
        }

        /// <summary>
        /// A new activity rebinds every dependent filter, then reloads the schedule; the cached id
        /// is updated only after a real change.
        /// </summary>
        private void OnCmbActivitySelectedValueChanged(object sender, EventArgs e)
        {
            if (_selectedActivityId != GetSelectedActivityId())
            {
                RefreshLevelComboBox();
                RefreshRoomComboBox();
                RefreshTeacherComboBox();
                RefreshCategoryComboBox();
                RefreshScheduleUserControl();
                _selectedActivityId = GetSelectedActivityId();
            }
        }

        /// <summary>
        /// Level, room and teacher only filter the schedule and have no dependent combos, so a
        /// change just reloads it.
        /// </summary>
        private void OnCmbLevelSelectedValueChanged(object sender, EventArgs e)
        {
            if (_selectedLevelId != GetSelectedLevelId())
            {
                RefreshScheduleUserControl();
            }
            _selectedLevelId = GetSelectedLevelId();
        }

        private void OnCmbRoomSelectedValueChanged(object sender, EventArgs e)
        {
            if (_selectedRoomId != GetSelectedRoomId())
            {
                RefreshScheduleUserControl();
            }
            _selectedRoomId = GetSelectedRoomId();
        }

        private void OnCmbTeacherSelectedValueChanged(object sender, EventArgs e)
        {
            if (_selectedTeacherId != GetSelectedTeacherId())
            {
                RefreshScheduleUserControl();
            }
            _selectedTeacherId = GetSelectedTeacherId();
        }

        /// <summary>
        /// Rules are rebuilt on every event, before the comparison, so _scheduleRules always
        /// matches the category currently selected.
        /// </summary>
        private void OnCmbCategorySelectedValueChanged(object sender, EventArgs e)
        {
            RefreshScheduleRules();
            if (_selectedCategoryId != GetSelectedCategoryId())
            {
                RefreshScheduleUserControl();
            }
            _selectedCategoryId = GetSelectedCategoryId();
        }

        /// <summary>
        /// Behaviour depends on the selected plan item. A positive id enrolls only while the
        /// pupil's enrollments under that item stay below the product's weekly frequency: with
        /// Frequency 2, one existing enrollment allows a second, two blocks it with a message. An
        /// id of 0 asks for confirmation first. A negative id, the "Reserva" entry, goes through
        /// the reservation dialog.
        /// </summary>
        protected virtual void EnrollPupil(long pupilId, long pupilClassId)
        {
            long schemeItemId = GetSelectedSchemeItemId();

            // Matrícula para um item do plano selecionado.
            if (schemeItemId > 0)
            {
                var si = new SchemeItem(schemeItemId);
                var product = new Product(si.ProductId);

                int enrolledPupilClasses = Pupil.GetEnrolledPupilClassesCountFromSchemeItemId(_pupilId, schemeItemId);

                // Count is read fresh on each request, so enrollments made earlier in this session
                // are included.
                if (enrolledPupilClasses < product.Frequency)
                {
                    PupilUtil.EnrollPupil(pupilId, pupilClassId, schemeItemId);
                }
                else
                {
                    var activityName = new Activity(product.ActivityId).Name;
                    string message = string.Format("O Aluno não pode mais ser matriculado na turma pelo item de plano '{0}'",
                        string.Format("{0} {1} vezes/semana", activityName,
                            product.Frequency));
                    MessageBox.Show(message, @"Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (schemeItemId == 0) // Matrículas sem vinculo ao item do plano
            {
                if (MessageBox.Show(@"Esta matrícula não está vinculada a nenhum item de pacote do aluno. Deseja continuar assim mesmo?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    PupilUtil.EnrollPupil(pupilId, pupilClassId, schemeItemId);
                }
            }
            else // Reserva de Vaga
            {
                // Reservation path: only if the dialog confirms, the enrollment is created, a
                // ReserveRelease is saved for the returned relation id with the chosen release
                // date, and the same date is written to that RelPupilClass record.
                var dlg = new DlgReserve();
                dlg.ShowDialog();
                if (dlg.enroll)
                {
                    // The returned value is the id of the new pupil-class relation, needed to link
                    // both the release record and the reload below.
                    var srrcid = Caldazo.Academy.Lib.Util.PupilUtil.EnrollPupil(pupilId, pupilClassId, schemeItemId);
                    var srr = new ReserveRelease()
                    {
                        ExecuteDate = dlg.ReleaseDate,
                        RelPupilClassId = srrcid
                    };
                    srr.Save();
                    var rpc = new RelPupilClass(srrcid);
                    rpc.ReserveDate = dlg.ReleaseDate;
                    rpc.Update();
                }
            }
        }

        /// <summary>
        /// Disenrollment uses no plan item from the combos; the fixed value is passed as is.
        /// </summary>
        private void DisenrollPupil(long pupilId, long pupilClassId)
        {
            PupilUtil.DisenrollPupil(pupilId, pupilClassId, -1000);
        }

        /// <summary>
        /// The previously selected entry is located before rebinding, because the lookup uses the
        /// cached id. Selection precedence, lowest to highest: the last entry, the first entry when
        /// SchemeItemValue is -10, then the cached selection if still present. The list always has
        /// at least the two fixed entries, so Count - 1 is never negative.
        /// </summary>
        private void RefreshSchemeItemComboBox()
        {
            List<HyperTextItem> schemeItems = GetPupilSchemeItems();
            var selectedHyperTextItem = schemeItems.Find(x => Convert.ToInt64(x.Tag) == _selectedSchemeItemId);
            cmbSchemeItems.DataSource = schemeItems;

            //Seleciona o último item ao abrir o planos
            cmbSchemeItems.SelectedIndex = cmbSchemeItems.Items.Count - 1;


            if (SchemeItemValue == -10)
                cmbSchemeItems.SelectedIndex = 0;


            if (selectedHyperTextItem != null)
                cmbSchemeItems.SelectedItem = selectedHyperTextItem;

            _selectedSchemeItemId = GetSelectedSchemeItemId();
        }

        /// <summary>
        /// When a real plan item is selected its last activity is preselected; a remembered
        /// activity still in the new list wins. The cached activity id is not updated here but by
        /// the change handler.
        /// </summary>
        protected void RefreshActivityComboBox()
        {
            List<HyperTextItem> activities = GetPupilActivities();
            var selectedHyperTextItem = activities.Find(x => Convert.ToInt64(x.Tag) == _selectedActivityId);
            cmbActivity.DataSource = activities;

            if (GetSelectedSchemeItemId() > 0)
                cmbActivity.SelectedIndex = cmbActivity.Items.Count - 1;

            if (selectedHyperTextItem != null)
                cmbActivity.SelectedItem = selectedHyperTextItem;
        }

        protected void RefreshLevelComboBox()
        {
            List<HyperTextItem> classLevels = GetClassLevels();
            var selectedHyperTextItem = classLevels.Find(x => Convert.ToInt64(x.Tag) == _selectedLevelId);
            cmbLevel.DataSource = classLevels;
            if (selectedHyperTextItem != null)
                cmbLevel.SelectedItem = selectedHyperTextItem;
        }

        protected void RefreshRoomComboBox()
        {
            List<HyperTextItem> classRooms = GetClassRooms();
            var selectedHyperTextItem = classRooms.Find(x => Convert.ToInt64(x.Tag) == _selectedRoomId);
            cmbRoom.DataSource = classRooms;
            if (selectedHyperTextItem != null)
                cmbRoom.SelectedItem = selectedHyperTextItem;
        }

        /// <summary>
        /// Same restore pattern as the level and room combos, applied to the sorted teacher list.
        /// </summary>
        private void RefreshTeacherComboBox()
        {
            List<HyperTextItem> teachers = GetTeachers();
            var selectedHyperTextItem = teachers.Find(x => Convert.ToInt64(x.Tag) == _selectedTeacherId);
            cmbTeacher.DataSource = teachers;
            if (selectedHyperTextItem != null)
                cmbTeacher.SelectedItem = selectedHyperTextItem;
        }

        private void RefreshCategoryComboBox()
        {
            List<HyperTextItem> categories = GetCategories();
            var selectedHyperTextItem = categories.Find(x => Convert.ToInt64(x.Tag) == _selectedCategoryId);
            cmbCategory.DataSource = categories;
            if (selectedHyperTextItem != null)
                cmbCategory.SelectedItem = selectedHyperTextItem;
        }

        /// <summary>
        /// Starts with two fixed entries tagged -10 ("Reserva") and 0 ("Bolsa Integral"), which
        /// EnrollPupil maps to the reservation and unlinked paths. Each of the pupil's plan items
        /// whose product has a nonzero activity follows, labelled as activity name, frequency and
        /// frequency-type name and tagged with the plan item id. Products with activity -2 get a
        /// fixed multi-activity label instead of an activity name.
        /// </summary>
        private List<HyperTextItem> GetPupilSchemeItems()
        {
            List<HyperTextItem> schemeItems = new List<HyperTextItem> { new HyperTextItem("Reserva", -10), new HyperTextItem("Bolsa Integral", 0) };

            SchemeItem.GetFromPupil(PupilId, true).ForEach(x =>
            {
                Product product = new Product(x.ProductId);
                if (product.ActivityId != 0)
                {
                    string text = new Activity(product.ActivityId).Name;
                    if (product.ActivityId == -2)
                    {
                        text = "Várias Atividades";
                    }
                    int frequency = product.Frequency;
                    schemeItems.Add(new HyperTextItem(string.Format("{0} {1} vezes/{2}", text, frequency,
                        Caldazo.Academy.Lib.Util.Constants.FrequencyTypeConst.GetNameByValue(product.FrequencyType)), x.Id));
                }
            });
            return schemeItems;
        }

        /// <summary>
        /// With no real plan item (id 0 or -10) the list starts with "Todas" (0) and loads
        /// activities for that id. A plan item whose product activity is -2 also gets "Todas" and
        /// then loads the list as for id 0. Any other plan item offers only its own activities,
        /// with no "Todas" entry.
        /// </summary>
        private List<HyperTextItem> GetPupilActivities()
        {
            List<HyperTextItem> activities = new List<HyperTextItem>();
            long schemeItemId = GetSelectedSchemeItemId();

            if (schemeItemId <= 0)
            {
                activities.Add(new HyperTextItem("Todas", 0));
            }
            else
            {
                long activityIdFromSchemeItem = new Product(new SchemeItem(schemeItemId).ProductId).ActivityId;
                if (activityIdFromSchemeItem == -2)
                {
                    activities.Add(new HyperTextItem("Todas", 0));
                    schemeItemId = 0;
                }
            }

            Activity.GetFromSchemeItemId(schemeItemId).ForEach(activity => activities.Add(new HyperTextItem(activity.Name, activity.Id)));
            return activities;
        }

        private List<HyperTextItem> GetClassLevels()
        {
            List<HyperTextItem> classLevels = new List<HyperTextItem> { new HyperTextItem("Todos", 0) };
            long activityId = GetSelectedActivityId();
            ClassLevel.GetFromActivityId(activityId).ForEach(classLevel => classLevels.Add(new HyperTextItem(classLevel.Description, classLevel.Id)));
            return classLevels;
        }

        private List<HyperTextItem> GetClassRooms()
        {
            List<HyperTextItem> classRooms = new List<HyperTextItem> { new HyperTextItem("Todos", 0) };
            long activityId = GetSelectedActivityId();
            Room.GetFromActivityId(activityId).ForEach(classLevel => classRooms.Add(new HyperTextItem(classLevel.Description, classLevel.Id)));
            return classRooms;
        }

        private List<HyperTextItem> GetCategories()
        {
            List<HyperTextItem> categories = new List<HyperTextItem> { new HyperTextItem("Todos", 0) };
            long activityId = GetSelectedActivityId();
            Category.SelectAll().ForEach(category => {
                categories.Add(new HyperTextItem(category.Description, category.Id));
            });
            return categories;
        }

        private List<HyperTextItem> GetTeachers()
        {
            List<HyperTextItem> teachers = new List<HyperTextItem> { new HyperTextItem("Todos", 0) };
            long activityId = GetSelectedActivityId();
            var employeePersons = Person.SelectAllEmployeePersons();

            Employee.GetFromActivityId(activityId, false).ForEach(employee =>
            {
                if (employee.OfficeId == 1)
                {
                    var personData = employeePersons.Find(x => Convert.ToInt64(x["ID"]) == employee.PersonId)["NAME"].ToString();
                    teachers.Add(new HyperTextItem(personData, employee.Id));
                }
            });

            var firstElement = teachers.GetRange(0, 1);
            firstElement.AddRange(teachers.GetRange(1, teachers.Count - 1).OrderBy(x => x.Text));

            return firstElement;
        }

        protected long GetSelectedSchemeItemId()
        {
            return Convert.ToInt64(cmbSchemeItems.SelectedValue);
        }

        protected long GetSelectedActivityId()
        {
            return Convert.ToInt64(cmbActivity.SelectedValue);
        }

        protected long GetSelectedLevelId()
        {
            return Convert.ToInt64(cmbLevel.SelectedValue);
        }

        protected long GetSelectedRoomId()
        {
            return Convert.ToInt64(cmbRoom.SelectedValue);
        }

        protected long GetSelectedTeacherId()
        {
            return Convert.ToInt64(cmbTeacher.SelectedValue);
        }

        protected long GetSelectedCategoryId()
        {
            return Convert.ToInt64(cmbCategory.SelectedValue);
        }

        /// <summary>
        /// Reads all six filters. Five go to the class query; the category is applied locally,
        /// keeping a class only if its start time falls inside one of the category's ranges for its
        /// weekday. The resulting model is stored for navigation and refresh and then handed to the
        /// schedule control. Virtual so derived forms can load classes differently.
        /// </summary>
        protected virtual void RefreshScheduleUserControl()
        {
            long schemeItemId = GetSelectedSchemeItemId();
            long teacherId = GetSelectedTeacherId();
            long roomId = GetSelectedRoomId();
            long levelId = GetSelectedLevelId();
            long activityId = GetSelectedActivityId();
            long categoryId = GetSelectedCategoryId();

            _pupilClasses = PupilClassHelper.GetFromPupilClassFilter(new PupilClassHelper.PupilClassFilter
            {
                PupilId = _pupilId,
                SelectedActivityId = activityId,
                SelectedLevelId = levelId,
                SelectedRoomId = roomId,
                SelectedSchemeItemId = schemeItemId,
                SelectedTeacherId = teacherId
            });

            if (categoryId > 0)
            {
                _pupilScheduleDataModel = new PupilScheduleDataModel
                {
                    PupilId = _pupilId,
                    PupilClasses = _pupilClasses.Where(x => VerifyScheduleRules(x.InitialSchedule, x.DayOfWeek)).ToList()
                };
            }
            else
            {
                _pupilScheduleDataModel = new PupilScheduleDataModel
                {
                    PupilId = _pupilId,
                    PupilClasses = _pupilClasses
                };
            }
            pupilScheduleUserControl.DataModel = _pupilScheduleDataModel;
        }

        /// <summary>
        /// Returns true if strTime lies within any range for that day, both ends inclusive.
        /// Comparison is by string, so it relies on both sides sharing the zero-padded "HH:mm"
        /// shape: with range {"08:00", "12:00"}, "09:30" and "12:00" pass, "13:00" fails. A day
        /// with no ranges rejects all its classes.
        /// </summary>
        protected bool VerifyScheduleRules(string strTime, DaysOfWeek daysOfWeek)
        {
            // The cast cannot find a missing key for any DaysOfWeek value because
            // RefreshScheduleRules creates an empty list for every one.
            foreach (var range in (List<string[]>)_scheduleRules[daysOfWeek])
            {
                if (range[0].CompareTo(strTime) <= 0 &&
                    strTime.CompareTo(range[1]) <= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears and recreates one list per DaysOfWeek value before adding rules, so days without
        /// rules still have an empty list rather than no entry.
        /// </summary>
        private void RefreshScheduleRules()
        {
            _scheduleRules.Clear();

            var daysOfWeeks = Enum.GetValues(typeof (DaysOfWeek)).Cast<DaysOfWeek>();
            foreach (var dayOfWeek in daysOfWeeks)
            {
                _scheduleRules[dayOfWeek] = new List<string[]>();
            }

            var categoryId = GetSelectedCategoryId();
            var categoryScheduleRules = CategorySchedule.SelectByCategory(categoryId);
            List<string[]> range;
            foreach (var categoryScheduleRule in categoryScheduleRules)
            {
                // The rule's stored day number is cast to DaysOfWeek to pick the list; times are
                // stored as "HH:mm" strings to match the string comparison in VerifyScheduleRules.
                range = (List<string[]>)_scheduleRules[(DaysOfWeek)categoryScheduleRule.DayOfWeek];
                range.Add(new string[]
                {
                    categoryScheduleRule.InitialTimetable.ToString("HH:mm"),
                    categoryScheduleRule.FinalTimetable.ToString("HH:mm")
                });
            }
        }

        /// <summary>
        /// Seeds the cached selections that the combo refreshes restore during OnLoad, so it must
        /// be called before the form is shown. It also forces the plan item to -10, the "Reserva"
        /// entry.
        /// </summary>
        internal void PreSetParams(long lngActivityId, long lngCategoryId, long lngLevelId, long lngRoomId, long lngTeacherId, long lngViewMode)
        {
            _selectedLevelId = lngLevelId;
            _selectedCategoryId = lngCategoryId;
            _selectedActivityId = lngActivityId;
            _selectedSchemeItemId = -10;
            _selectedTeacherId = lngTeacherId;
            _selectedRoomId = lngRoomId;
        }

        /// <summary>
        /// Opens the enrollment history for the same pupil as a modal dialog and disposes it when
        /// it closes.
        /// </summary>
        private void lnkEnrollHistory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var dlg = new DlgEnrollHistory())
            {
                dlg.PupilId = this.PupilId;
                dlg.ShowDialog();
            }
        }


        #region "Visual Studio Code"
        /// <summary>
        /// Disposes designer-created components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: header panel, filter panel with the six combos bound by "Text" and
        /// "Tag", and the schedule control filling the remaining space. OnLoad and the header paint
        /// handler are hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Caldazo.Academy.Lib.Sections.Dialogs.DlgPupilEnrollment));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSchemeItems = new System.Windows.Forms.ComboBox();
            this.cmbTeacher = new System.Windows.Forms.ComboBox();
            this.cmbRoom = new System.Windows.Forms.ComboBox();
            this.cmbLevel = new System.Windows.Forms.ComboBox();
            this.cmbActivity = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSchemeItem = new System.Windows.Forms.Label();
            this.pupilScheduleUserControl = new Caldazo.Academy.Lib.Controls.PupilScheduleUserControl();
            this.lnkEnrollHistory = new System.Windows.Forms.LinkLabel();
            this.pnlHeader.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1082, 50);
            this.pnlHeader.TabIndex = 2;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlHeaderPaint);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(461, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nesta janela você pode montar a grade do aluno de acordo com as turmas que ele par" +
    "ticipa.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(96, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Grade do Aluno ";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkEnrollHistory);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.cmbCategory);
            this.pnlTop.Controls.Add(this.label7);
            this.pnlTop.Controls.Add(this.cmbSchemeItems);
            this.pnlTop.Controls.Add(this.cmbTeacher);
            this.pnlTop.Controls.Add(this.cmbRoom);
            this.pnlTop.Controls.Add(this.cmbLevel);
            this.pnlTop.Controls.Add(this.cmbActivity);
            this.pnlTop.Controls.Add(this.label6);
            this.pnlTop.Controls.Add(this.label5);
            this.pnlTop.Controls.Add(this.label4);
            this.pnlTop.Controls.Add(this.lblSchemeItem);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 50);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1082, 62);
            this.pnlTop.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(754, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 98;
            this.label1.Text = "Regra de Horário";
            // 
            // cmbCategory
            // 
            this.cmbCategory.DisplayMember = "Text";
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(757, 19);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(117, 21);
            this.cmbCategory.TabIndex = 97;
            this.cmbCategory.ValueMember = "Tag";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 13);
            this.label7.TabIndex = 86;
            this.label7.Text = "Item do Plano";
            // 
            // cmbSchemeItems
            // 
            this.cmbSchemeItems.DisplayMember = "Text";
            this.cmbSchemeItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchemeItems.FormattingEnabled = true;
            this.cmbSchemeItems.Location = new System.Drawing.Point(15, 19);
            this.cmbSchemeItems.Name = "cmbSchemeItems";
            this.cmbSchemeItems.Size = new System.Drawing.Size(154, 21);
            this.cmbSchemeItems.TabIndex = 85;
            this.cmbSchemeItems.ValueMember = "Tag";
            // 
            // cmbTeacher
            // 
            this.cmbTeacher.DisplayMember = "Text";
            this.cmbTeacher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTeacher.FormattingEnabled = true;
            this.cmbTeacher.Location = new System.Drawing.Point(611, 19);
            this.cmbTeacher.Name = "cmbTeacher";
            this.cmbTeacher.Size = new System.Drawing.Size(140, 21);
            this.cmbTeacher.TabIndex = 78;
            this.cmbTeacher.ValueMember = "Tag";
            // 
            // cmbRoom
            // 
            this.cmbRoom.DisplayMember = "Text";
            this.cmbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoom.FormattingEnabled = true;
            this.cmbRoom.Location = new System.Drawing.Point(472, 19);
            this.cmbRoom.Name = "cmbRoom";
            this.cmbRoom.Size = new System.Drawing.Size(133, 21);
            this.cmbRoom.TabIndex = 77;
            this.cmbRoom.ValueMember = "Tag";
            // 
            // cmbLevel
            // 
            this.cmbLevel.DisplayMember = "Text";
            this.cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Location = new System.Drawing.Point(328, 19);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(138, 21);
            this.cmbLevel.TabIndex = 76;
            this.cmbLevel.ValueMember = "Tag";
            // 
            // cmbActivity
            // 
            this.cmbActivity.DisplayMember = "Text";
            this.cmbActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActivity.FormattingEnabled = true;
            this.cmbActivity.Location = new System.Drawing.Point(175, 19);
            this.cmbActivity.Name = "cmbActivity";
            this.cmbActivity.Size = new System.Drawing.Size(147, 21);
            this.cmbActivity.TabIndex = 75;
            this.cmbActivity.ValueMember = "Tag";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(608, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Professor";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(469, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Local";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(325, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Nível";
            // 
            // lblSchemeItem
            // 
            this.lblSchemeItem.AutoSize = true;
            this.lblSchemeItem.Location = new System.Drawing.Point(172, 3);
            this.lblSchemeItem.Name = "lblSchemeItem";
            this.lblSchemeItem.Size = new System.Drawing.Size(52, 13);
            this.lblSchemeItem.TabIndex = 4;
            this.lblSchemeItem.Text = "Atividade";
            // 
            // pupilScheduleUserControl
            // 
            this.pupilScheduleUserControl.DataModel = null;
            this.pupilScheduleUserControl.DisplayMode = Caldazo.Academy.Lib.Controls.PupilScheduleUserControl.DisplayModes.Grid;
            this.pupilScheduleUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pupilScheduleUserControl.Location = new System.Drawing.Point(0, 112);
            this.pupilScheduleUserControl.Name = "pupilScheduleUserControl";
            this.pupilScheduleUserControl.RowHeight = 40;
            this.pupilScheduleUserControl.Size = new System.Drawing.Size(1082, 360);
            this.pupilScheduleUserControl.TabIndex = 9;
            this.pupilScheduleUserControl.ViewMode = Caldazo.Academy.Lib.Controls.PupilScheduleViewModes.HalfRowDisplay;
			// 
			// lnkEnrollHistory
			// 
			this.lnkEnrollHistory.AutoSize = true;
			this.lnkEnrollHistory.Location = new System.Drawing.Point(907, 26);
			this.lnkEnrollHistory.Name = "lnkEnrollHistory";
			this.lnkEnrollHistory.Size = new System.Drawing.Size(114, 13);
			this.lnkEnrollHistory.TabIndex = 99;
			this.lnkEnrollHistory.TabStop = true;
			this.lnkEnrollHistory.Text = "Histórico de Matrículas";
			this.lnkEnrollHistory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEnrollHistory_LinkClicked);
			// 
			// DlgPupilEnrollment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1082, 472);
			this.Controls.Add(this.pupilScheduleUserControl);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlHeader);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(910, 500);
			this.Name = "DlgPupilEnrollment";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Montar grade do aluno ";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.OnLoad);
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeader.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ComboBox cmbTeacher;
        /// <summary>
        /// Several combos and the schedule control are protected so derived forms can read filters
        /// and replace the data model.
        /// </summary>
        protected System.Windows.Forms.ComboBox cmbRoom;
        protected System.Windows.Forms.ComboBox cmbLevel;
        protected System.Windows.Forms.ComboBox cmbActivity;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSchemeItem;
        private System.Windows.Forms.Label label7;
        protected System.Windows.Forms.ComboBox cmbSchemeItems;
        protected Caldazo.Academy.Lib.Controls.PupilScheduleUserControl pupilScheduleUserControl;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.LinkLabel lnkEnrollHistory;
        #endregion
    }
}

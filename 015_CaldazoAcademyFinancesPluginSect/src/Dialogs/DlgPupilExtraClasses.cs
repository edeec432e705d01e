/*
 * A Windows Forms dialog that shows one week of classes for a single pupil, filtered by activity,
 * level, room, teacher, schedule-rule category and week, and lets the user schedule or unschedule
 * extra classes or disenroll the pupil. OnLoad fills the filter combos, hooks their change
 * handlers and builds the grid through RefreshScheduleUserControl. That method stores the result
 * in _pupilScheduleDataModel, which the navigation and refresh handlers later search by class id.
 * Clicks on the grid, or on the nested container dialog, either raise EnrollmentRequested or open
 * an information dialog. Every enrollment request reaches OnEnrollmentRequested, which does the
 * database work and rebuilds the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.Controls.Helpers;
using PupilClassStatus = Caldazo.Academy.Lib.Controls.Helpers.PupilClassStatus;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Callers set PupilId, and optionally Reason, PupilAbsenceId or ActivityId, before showing the
    /// form, because OnLoad and the scheduling code read them from then on.
    /// </summary>
    public class DlgPupilExtraClasses : Form
    {
        #region Eventos

        /// <summary>
        /// The constructor subscribes OnEnrollmentRequested to this event, so raising it from the
        /// double-click handlers runs the database operation here as well as in any outside
        /// subscriber.
        /// </summary>
        public event EventHandler<PupilEnrollmentEventArgs> EnrollmentRequested;

        #endregion

        #region Propriedades

        public long PupilId
        {
            get { return _pupilId; }
            set { _pupilId = value; }
        }

        /// <summary>
        /// Disabling cmbReason is what stops the click handlers from overwriting _reason with the
        /// combo's index, so a preset reason is the one ScheduleExtraClass saves.
        /// </summary>
        public ExtraClassesReasons Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                cmbReason.Enabled = false;
            }
        }

        /// <summary>
        /// When non-zero, ScheduleExtraClass stores the new extra class id on this absence record.
        /// </summary>
        public long PupilAbsenceId
        {
            get { return _pupilAbsenceId; }
            set { _pupilAbsenceId = value; }
        }

        public long LevelId
        {
            get { return _levelId; }
            set { _levelId = value; }
        }

        /// <summary>
        /// When non-zero, RefreshActivityComboBox preselects this activity on load.
        /// </summary>
        public long ActivityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        #endregion

        #region Variáveis privadas

        private long _pupilId;
        /// <summary>
        /// These last-seen filter ids let the change handlers rebuild the grid only when the id
        /// really changed, and let the Refresh*ComboBox methods restore the selection after
        /// rebinding.
        /// </summary>
        private long _selectedActivityId;
        private long _selectedLevelId;
        private long _selectedRoomId;
        private long _selectedTeacherId;
        private ExtraClassesReasons _reason;
        /// <summary>
        /// Holds the most recently opened information dialog; the previous/next and refresh
        /// handlers write the date and class into it while it is shown.
        /// </summary>
        private DlgPupilEnrollmentInformation _dlgPupilClassInformation;
        private long _pupilAbsenceId;
        private long _levelId;
        private long _activityId;
        private long _selectedCategoryId;
        /// <summary>
        /// Holds the most recently opened nested dialog for a grid slot with several classes; a
        /// Visible check on it tells whether a click came from inside it.
        /// </summary>
        private DlgScheduleContainer _dlgScheduleContainer;
        /// <summary>
        /// Maps every DaysOfWeek value to a List&lt;string[]&gt; of {start, end} "HH:mm" pairs for
        /// the selected category; RefreshScheduleRules fills it and VerifyScheduleRules reads it.
        /// </summary>
        private Hashtable _scheduleRules = new Hashtable();
        /// <summary>
        /// Both enumerators walk the day-of-week values of the classes sharing one code, and
        /// GetNextOrPreviousPupilClassEx steps through them; the backward one is built with an
        /// extra argument of 1.
        /// </summary>
        private RoundEnumerableDecorator<int> _pupilClassesDaysOfWeekForwardEnum;
        private RoundEnumerableDecorator<int> _pupilClassesDaysOfWeekBackwardEnum;
        /// <summary>
        /// Classes that share the code of the class opened in the information dialog, loaded by
        /// LoadPupilClassesEnumerators.
        /// </summary>
        private List<PupilClass> _pupilClassByCode;
        /// <summary>
        /// The data last shown in the main grid; lookups by id in navigation and refresh search
        /// only this list, so a class outside the current filters and week is not found.
        /// </summary>
        private PupilScheduleDataModel _pupilScheduleDataModel;
        private string _pupilName;
        /// <summary>
        /// Date of the slot whose container dialog was opened; clicks inside that dialog use it as
        /// the class date.
        /// </summary>
        private DateTime _scheduleContainerDate;
        private readonly IContainer components = null;
        private Panel pnlHeader;
        private Label label2;
        private Label lblTitle;
        private Panel pnlTop;
        private PupilScheduleUserControl pupilScheduleUserControl;
        private Label label3;
        private ComboBox cmbReason;
        private DateTimePicker dtpInitialWeekDay;
        private Label lblInitialWeeDay;
        private ComboBox cmbTeacher;
        private ComboBox cmbRoom;
        private ComboBox cmbLevel;
        private ComboBox cmbActivity;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label lblSchemeItem;
        private Label label1;
        private ComboBox cmbCategory;
        private Button button1;
        private Button btnNextWeek;
        private Button btnPreviousWeek;

        #endregion

        #region Construtor

        /// <summary>
        /// InitializeComponent must run first so that pupilScheduleUserControl exists before its
        /// events are hooked.
        /// </summary>
        public DlgPupilExtraClasses()
        {
            InitializeComponent();
            pupilScheduleUserControl.ClassDisplayLeftButtonMouseClick += OnClassDisplayLeftButtonMouseClick;
            pupilScheduleUserControl.ClassDisplayMouseDoubleClick += OnClassDisplayMouseDoubleClick;
            EnrollmentRequested += OnEnrollmentRequested;
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// A double click on a class box of type EnrollmentRequired asks to unschedule that class
        /// on the box's date. A double click on a container holding exactly one Available
        /// EnrollmentRequired class asks to schedule it on the container's date. Any other
        /// container opens the nested dialog.
        /// </summary>
        private void OnClassDisplayMouseDoubleClick(object sender, PupilScheduleEventArgs e)
        {
            if (e.ClassDisplay is PupilClassBox)
            {
                PupilClassBox pupilClassBox = e.ClassDisplay as PupilClassBox;
                PupilClassEx pupilClassEx1 = pupilClassBox.PupilClassEx;
                EnumTypeOfClass? typeOfClass = pupilClassEx1.TypeOfClass;
                EnumTypeOfClass enumTypeOfClass = EnumTypeOfClass.EnrollmentRequired;

                // This is true only when TypeOfClass has a value equal to EnrollmentRequired; a
                // null TypeOfClass never matches, even if the enum's default value would.
                if ((typeOfClass.GetValueOrDefault() == enumTypeOfClass) && typeOfClass.HasValue)
                {
                    if (EnrollmentRequested != null)
                    {
                        EnrollmentRequested(sender, new PupilEnrollmentEventArgs
                        {
                            Operation = PupilEnrollmentEventArgs.Operations.UnscheduleExtraClass,
                            PupilClassId = pupilClassEx1.Id,
                            AttachedDay = pupilClassBox.Date
                        });
                    }
                }
            }
            else if (e.ClassDisplay is PupilClassContainer)
            {
                PupilClassContainer pupilClassContainer = e.ClassDisplay as PupilClassContainer;

                if (pupilClassContainer.PupilClasses.Count == 1)
                {
                    PupilClassEx pupilClassEx = pupilClassContainer.PupilClasses[0];

                    // Classes in any status other than Available are ignored here, so a double
                    // click on a full or enrolled class does nothing.
                    if (EnrollmentRequested != null && pupilClassEx.Status == PupilClassStatus.Available)
                    {
                        // Unless a reason was preset, the reason is read from the combo's position
                        // at click time and is what ScheduleExtraClass saves.
                        if (cmbReason.Enabled)
                        {
                            // The cast relies on each reason item's position matching its enum
                            // number, as GetExtraClassesReasons builds them.
                            _reason = (ExtraClassesReasons) cmbReason.SelectedIndex;
                        }

                        EnumTypeOfClass? typeOfClass = pupilClassEx.TypeOfClass;
                        EnumTypeOfClass enumTypeOfClass = EnumTypeOfClass.EnrollmentRequired;

                        if ((typeOfClass.GetValueOrDefault() == enumTypeOfClass) && typeOfClass.HasValue)
                        {
                            EnrollmentRequested(sender,
                                new PupilEnrollmentEventArgs
                                {
                                    AttachedDay = pupilClassContainer.Date,
                                    Operation = PupilEnrollmentEventArgs.Operations.ScheduleExtraClass,
                                    PupilClassId = pupilClassEx.Id
                                });
                        }
                    }
                }
                else
                {
                    // Reached for containers with zero or several classes, which are shown in a
                    // separate modal dialog.
                    OpenClassContainer(pupilClassContainer);
                }
            }
        }

        /// <summary>
        /// Builds a modal DlgScheduleContainer over the container's classes and routes its
        /// enrollment, refresh and click events back into this form's handlers. The dialog is
        /// disposed when ShowDialog returns, but the field keeps the reference.
        /// </summary>
        private void OpenClassContainer(PupilClassContainer pupilClassContainer)
        {
            DlgScheduleContainer dlgScheduleContainer;
            _dlgScheduleContainer = dlgScheduleContainer = new DlgScheduleContainer();
            // The local copy is the instance that the finally block disposes, even if the field is
            // pointed at another dialog while this one is open.
            DlgScheduleContainer dlgScheduleContainer1 = dlgScheduleContainer;

            try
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
                // Set before ShowDialog because the handlers that run while the modal dialog is
                // open read this date.
                _scheduleContainerDate = pupilClassContainer.Date;
                _dlgScheduleContainer.ShowDialog(this);
            }
            finally
            {
                if (dlgScheduleContainer1 != null)
                {
                    dlgScheduleContainer1.Dispose();
                }
            }
        }

        /// <summary>
        /// Inside the container dialog only class boxes respond, and an Available one is scheduled
        /// on the container's date without checking TypeOfClass.
        /// </summary>
        private void OnScheduleContainerMouseDoubleClick(object sender, PupilScheduleEventArgs e)
        {
            if (e.ClassDisplay is PupilClassBox)
            {
                PupilClassBox pupilClassBox = e.ClassDisplay as PupilClassBox;
                PupilClassEx pupilClassEx = pupilClassBox.PupilClassEx;

                if (EnrollmentRequested != null && pupilClassEx.Status == PupilClassStatus.Available)
                {
                    if (cmbReason.Enabled)
                    {
                        _reason = (ExtraClassesReasons) cmbReason.SelectedIndex;
                    }

                    EnrollmentRequested(sender, new PupilEnrollmentEventArgs
                    {
                        Operation = PupilEnrollmentEventArgs.Operations.ScheduleExtraClass,
                        PupilClassId = pupilClassEx.Id,
                        AttachedDay = _scheduleContainerDate
                    });
                }
            }
        }

        /// <summary>
        /// A left click on an EnrollmentRequired class box opens the information dialog. Its
        /// operation is picked from the class status: Enrolled leads to Disenrollment, ExtraClass
        /// to UnscheduleExtraClass, and any other status to ScheduleExtraClass. A container with
        /// one such class does the same without the ExtraClass case, and other containers open the
        /// nested dialog.
        /// </summary>
        private void OnClassDisplayLeftButtonMouseClick(object sender, PupilScheduleEventArgs e)
        {
            if (e.ClassDisplay is PupilClassBox)
            {
                PupilClassBox pupilClassBox = e.ClassDisplay as PupilClassBox;
                PupilClassEx pupilClassEx1 = pupilClassBox.PupilClassEx;
                EnumTypeOfClass? typeOfClass1 = pupilClassEx1.TypeOfClass;
                EnumTypeOfClass enumTypeOfClass1 = EnumTypeOfClass.EnrollmentRequired;

                if ((typeOfClass1.GetValueOrDefault() == enumTypeOfClass1) && typeOfClass1.HasValue)
                {
                    DlgPupilEnrollmentInformation enrollmentInformation;
                    _dlgPupilClassInformation = enrollmentInformation = new DlgPupilEnrollmentInformation();

                    using (enrollmentInformation)
                    {
                        _dlgPupilClassInformation.PreviousPupilClassExRequested += OnPreviousPupilClassExRequested;
                        _dlgPupilClassInformation.NextPupilClassExRequested += OnNextPupilClassExRequested;
                        _dlgPupilClassInformation.RefreshRequested += OnRefreshRequested;
                        // This must run before the dialog is shown, because its previous and next
                        // events step through the enumerators built here.
                        LoadPupilClassesEnumerators(pupilClassEx1);
                        _dlgPupilClassInformation.Operation = pupilClassEx1.Status == PupilClassStatus.Enrolled
                            ? PupilEnrollmentEventArgs.Operations.Disenrollment
                            : (pupilClassEx1.Status == PupilClassStatus.ExtraClass
                                ? PupilEnrollmentEventArgs.Operations.UnscheduleExtraClass
                                : PupilEnrollmentEventArgs.Operations.ScheduleExtraClass);
                        _dlgPupilClassInformation.PupilName = _pupilName;
                        // While the modal container dialog is visible, the click can only have
                        // come from it, so that dialog's date is used instead of the box's own
                        // date.
                        _dlgPupilClassInformation.PupilClassDate =
                            _dlgScheduleContainer != null && _dlgScheduleContainer.Visible
                                ? _scheduleContainerDate
                                : pupilClassBox.Date;
                        _dlgPupilClassInformation.EnrollmentRequested += OnEnrollmentRequested;
                        _dlgPupilClassInformation.PupilClassEx = pupilClassEx1;
                        _dlgPupilClassInformation.ShowDialog();
                    }
                }
            }
            else if (e.ClassDisplay is PupilClassContainer)
            {
                PupilClassContainer pupilClassContainer = e.ClassDisplay as PupilClassContainer;

                // Unlike the class box branch, the container branch takes the reason from the
                // combo, even when no dialog ends up opening.
                if (cmbReason.Enabled)
                {
                    _reason = (ExtraClassesReasons) cmbReason.SelectedIndex;
                }

                if (pupilClassContainer.PupilClasses.Count == 1)
                {
                    PupilClassEx pupilClassEx = pupilClassContainer.PupilClasses[0];
                    EnumTypeOfClass? typeOfClass = pupilClassEx.TypeOfClass;
                    EnumTypeOfClass enumTypeOfClass = EnumTypeOfClass.EnrollmentRequired;

                    if ((typeOfClass.GetValueOrDefault() == enumTypeOfClass) && typeOfClass.HasValue)
                    {
                        DlgPupilEnrollmentInformation enrollmentInformation;
                        _dlgPupilClassInformation = enrollmentInformation = new DlgPupilEnrollmentInformation();

                        using (enrollmentInformation)
                        {
                            _dlgPupilClassInformation.PreviousPupilClassExRequested += OnPreviousPupilClassExRequested;
                            _dlgPupilClassInformation.NextPupilClassExRequested += OnNextPupilClassExRequested;
                            _dlgPupilClassInformation.RefreshRequested += OnRefreshRequested;
                            LoadPupilClassesEnumerators(pupilClassEx);
                            _dlgPupilClassInformation.Operation = pupilClassEx.Status == PupilClassStatus.Enrolled
                                ? PupilEnrollmentEventArgs.Operations.Disenrollment
                                : PupilEnrollmentEventArgs.Operations.ScheduleExtraClass;
                            _dlgPupilClassInformation.PupilName = _pupilName;
                            _dlgPupilClassInformation.PupilClassDate = pupilClassContainer.Date;
                            _dlgPupilClassInformation.EnrollmentRequested += OnEnrollmentRequested;
                            _dlgPupilClassInformation.PupilClassEx = pupilClassEx;
                            _dlgPupilClassInformation.ShowDialog();
                        }
                    }
                }
                else
                {
                    OpenClassContainer(pupilClassContainer);
                }
            }
        }

        /// <summary>
        /// Loads every class sharing the given class's code and keeps their DayOfWeek values in
        /// query order. For example, classes on Monday (1) and Wednesday (3) give [1, 3]. Both
        /// enumerators wrap that same list.
        /// </summary>
        private void LoadPupilClassesEnumerators(PupilClassEx pupilClass)
        {
            _pupilClassByCode = PupilClass.SelectPupilClassByCode(pupilClass.Code);
            List<int> list = _pupilClassByCode.Select(x => x.DayOfWeek).ToList();
            _pupilClassesDaysOfWeekForwardEnum = new RoundEnumerableDecorator<int>(list);
            _pupilClassesDaysOfWeekBackwardEnum = new RoundEnumerableDecorator<int>(list, 1);
        }

        /// <summary>
        /// Moves the information dialog to the class before the current one. If that class is not
        /// in the current grid data, the lookup returns null and the dialog is left unchanged.
        /// </summary>
        private void OnPreviousPupilClassExRequested(object sender, EventArgs e)
        {
            PupilClassEx nextOrPreviousPupilClassEx =
                GetNextOrPreviousPupilClassEx(_pupilClassesDaysOfWeekBackwardEnum.GetEnumerator());

            if (nextOrPreviousPupilClassEx == null)
            {
                return;
            }

            // The date must be computed before PupilClassEx is replaced, because
            // GetPreviousPupilClassDate reads the dialog's current date.
            DateTime previousPupilClassDate = GetPreviousPupilClassDate(nextOrPreviousPupilClassEx);
            _dlgPupilClassInformation.PupilClassDate = previousPupilClassDate;
            _dlgPupilClassInformation.PupilClassEx = nextOrPreviousPupilClassEx;
        }

        /// <summary>
        /// Same as the previous handler, but uses the forward enumerator and moves the date ahead
        /// to the next class's day.
        /// </summary>
        private void OnNextPupilClassExRequested(object sender, EventArgs e)
        {
            PupilClassEx nextOrPreviousPupilClassEx =
                GetNextOrPreviousPupilClassEx(_pupilClassesDaysOfWeekForwardEnum.GetEnumerator());

            if (nextOrPreviousPupilClassEx == null)
            {
                return;
            }

            DateTime nextPupilClassDate = GetNextPupilClassDate(nextOrPreviousPupilClassEx);
            _dlgPupilClassInformation.PupilClassDate = nextPupilClassDate;
            _dlgPupilClassInformation.PupilClassEx = nextOrPreviousPupilClassEx;
        }

        /// <summary>
        /// Counts days forward from the dialog's date to the target weekday, wrapping into the next
        /// week. Example: from Wednesday (3) to Monday (1) gives 1-3 = -2, plus 7 = 5, so the next
        /// Monday. The same weekday gives 0 and keeps the date. Both day values are compared as
        /// integers, so they must number days the same way.
        /// </summary>
        private DateTime GetNextPupilClassDate(PupilClassEx nextPupilClassEx)
        {
            int days = Convert.ToInt32(nextPupilClassEx.DayOfWeek) -
                       Convert.ToInt32(_dlgPupilClassInformation.PupilClassDate.DayOfWeek);

            if (days < 0)
            {
                days += 7;
            }

            return _dlgPupilClassInformation.PupilClassDate.AddDays(days);
        }

        /// <summary>
        /// Counts days back from the dialog's date to the target weekday. Example: from Monday (1)
        /// to Wednesday (3) gives 1-3 = -2, plus 7 = 5, so five days earlier, the previous
        /// Wednesday.
        /// </summary>
        private DateTime GetPreviousPupilClassDate(PupilClassEx nextPupilClassEx)
        {
            DateTime pupilClassDate = _dlgPupilClassInformation.PupilClassDate;
            int days = Convert.ToInt32(pupilClassDate.DayOfWeek) - Convert.ToInt32(nextPupilClassEx.DayOfWeek);

            if (days < 0)
            {
                days += 7;
            }

            return _dlgPupilClassInformation.PupilClassDate.AddDays(-days);
        }

        /// <summary>
        /// Walks the enumerator until it meets the day of the class now shown, then takes the
        /// following day. The first class in _pupilClassByCode on that day supplies the id, which
        /// is looked up in the grid data. If no match occurs before the enumerator ends, the id
        /// stays 0 and the lookup normally yields null.
        /// </summary>
        private PupilClassEx GetNextOrPreviousPupilClassEx(IEnumerator<int> enumerator)
        {
            bool currentDayFound = false;

            long nextPupilClassId = 0L;

            do
            {
                if (currentDayFound)
                {
                    nextPupilClassId = _pupilClassByCode.Find(x =>
                        Convert.ToInt32(x.DayOfWeek) ==
                        enumerator.Current).Id;

                    break;
                }

                if (enumerator.Current == Convert.ToInt32(_dlgPupilClassInformation.PupilClassEx.DayOfWeek))
                {
                    currentDayFound = true;
                }
            } while (enumerator.MoveNext());

            return _pupilScheduleDataModel.PupilClasses.Find(x =>
                x.Id == nextPupilClassId);
        }

        /// <summary>
        /// Rebuilds the main grid, then updates any open dialogs from the new data. The container
        /// dialog keeps only its classes whose ids are still present, and the information dialog's
        /// class is fetched again by id so it shows the current status.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            RefreshScheduleUserControl();

            if (_dlgScheduleContainer != null)
            {
                List<PupilClassEx> pupilClassExList = _pupilScheduleDataModel.PupilClasses.FindAll(x =>
                    _dlgScheduleContainer.DataModel.PupilClasses.Exists(y =>
                        y.Id == x.Id));
                _dlgScheduleContainer.DataModel = new PupilScheduleDataModel
                {
                    PupilClasses = pupilClassExList,
                    DayOfTheWeek = GetSelectedFirstDayOfTheWeek()
                };
            }

            if (_dlgPupilClassInformation != null)
            {
                _dlgPupilClassInformation.PupilClassEx = _pupilScheduleDataModel.PupilClasses.Find(x =>
                    x.Id == _dlgPupilClassInformation.PupilClassEx.Id);
            }
        }

        /// <summary>
        /// Runs the database operation chosen by the event, then disposes any container dialog and
        /// rebuilds the grid. An operation not listed here still triggers the dispose and the
        /// rebuild.
        /// </summary>
        private void OnEnrollmentRequested(object sender, PupilEnrollmentEventArgs e)
        {
            switch (e.Operation)
            {
                case PupilEnrollmentEventArgs.Operations.ScheduleExtraClass:
                    ScheduleExtraClass(_pupilId, e.PupilClassId, e.AttachedDay);

                    break;
                case PupilEnrollmentEventArgs.Operations.UnscheduleExtraClass:
                    UnscheduleExtraClass(_pupilId, e.PupilClassId, e.AttachedDay);

                    break;
                case PupilEnrollmentEventArgs.Operations.Disenrollment:
                    DisenrollPupil(_pupilId, e.PupilClassId);

                    break;
            }

            if (_dlgScheduleContainer != null)
            {
                _dlgScheduleContainer.Dispose();
            }

            RefreshScheduleUserControl();
        }

        private void DisenrollPupil(long pupilId, long pupilClassId)
        {
            // Passes this dialog's pupil and class straight to PupilUtil, with zero as the third
            // argument.
            PupilUtil.DisenrollPupil(pupilId, pupilClassId, 0L);
        }

        /// <summary>
        /// Looks up the extra class for this pupil, class and day. An Id of 0 is taken to mean no
        /// record exists, so the user gets a warning that the class is not a replacement and
        /// nothing is deleted.
        /// </summary>
        private void UnscheduleExtraClass(long pupilId, long pupilClassId, DateTime attachedDay)
        {
            PupilExtraClass pupilExtraClass = PupilExtraClass.SelectByPupilAndDate(pupilId, pupilClassId, attachedDay);

            if (pupilExtraClass.Id == 0L)
            {
                MessageBox.Show("A turma que você está tentando desmatricular não é uma reposição.", "Atenção",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                pupilExtraClass.Delete();
            }
        }

        /// <summary>
        /// After a yes/no confirmation, inserts an extra class record holding _reason as an int. It
        /// may then offer printing, link the record to the pending absence, and for the
        /// Experimental reason offer to open enrollment. The pupilId argument is used only for the
        /// name in the prompt; the record itself uses _pupilId.
        /// </summary>
        private void ScheduleExtraClass(long pupilId, long pupilClassId, DateTime attachedDay)
        {
            Person pupil = Person.GetFromPupilId(pupilId);
            DateTime dateTime = attachedDay;

            if (MessageBox.Show(string.Format("Deseja marcar a aula extra para o aluno '{0}' para o dia {1} ?",
                        pupil.Name, dateTime.ToString("dd/MM/yyyy")), "Atenção", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PupilExtraClass pupilExtraClass = new PupilExtraClass
                {
                    PupilId = _pupilId,
                    PupilClassId = pupilClassId,
                    ExtraClassesDate = dateTime,
                    Reason = Convert.ToInt32(_reason)
                };
                pupilExtraClass.Insert();

                // Printing is offered only when the registry flag is set. OK prints once, and a
                // PrintOption of 1 prints a second copy, both using the Id of the record just
                // inserted.
                if (SingletonPattern<AppRegistry>.Instance.PrintExtraClasses)
                {
                    using (DlgConfirmPrint dlgConfirmPrint = new DlgConfirmPrint())
                    {
                        dlgConfirmPrint.PupilName = Person.GetFromPupilId(_pupilId).Name;
                        DialogResult dialogResult = dlgConfirmPrint.ShowDialog();

                        if (dialogResult == DialogResult.OK)
                        {
                            PupilUtil.PrintExtraClass(pupilExtraClass.Id);

                            if (dlgConfirmPrint.PrintOption == 1)
                            {
                                PupilUtil.PrintExtraClass(pupilExtraClass.Id);
                            }
                        }
                    }
                }

                if (_pupilAbsenceId != 0L)
                {
                    PupilAbsence pupilAbsence = new PupilAbsence(_pupilAbsenceId)
                    {
                        PupilExtraClassId = pupilExtraClass.Id
                    };
                    pupilAbsence.Update();
                }

                // This reads the combo's selected value, not _reason, so it reflects the combo
                // even when Reason was preset.
                if ((ExtraClassesReasons) cmbReason.SelectedValue == ExtraClassesReasons.Experimental)
                {
                    // This dialog is asked to close before asking about the enrollment.
                    Close();

                    if (MessageBox.Show(
                            "A aula experimental não garante a reserva das vagas do aluno. Deseja fazer a reserva de vagas?",
                            "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The enrollment dialog opens modally for the same pupil and is not
                        // disposed here.
                        DlgPupilEnrollment dlgPupilEnrollment = new DlgPupilEnrollment
                        {
                            PupilId = _pupilId,
                            SchemeItemValue = -10L
                        };
                        dlgPupilEnrollment.ShowDialog();
                        // Refresh here is the Control repaint method, not
                        // RefreshScheduleUserControl.
                        Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// The activity combo is filled before level, room, teacher and category because those
        /// lists depend on the selected activity. Change handlers are hooked only after all combos
        /// are bound, so binding does not trigger rebuilds. RelPupilClassFilter runs last, so its
        /// selections fire those handlers and rebuild the grid.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // The pupil name is appended to both the window caption and the header title, whose
            // designer texts end with a space.
            _pupilName = Pupil.SelectPupilToControl(_pupilId)["NAME"].ToString();
            Text += _pupilName;
            lblTitle.Text += _pupilName;
            RefreshExtraClassesReasonsComboBox();
            RefreshActivityComboBox();
            RefreshLevelComboBox();
            RefreshRoomComboBox();
            RefreshTeacherComboBox();
            RefreshCategoryComboBox();
            cmbActivity.SelectedValueChanged += OnCmbActivitySelectedValueChanged;
            cmbLevel.SelectedValueChanged += OnCmbLevelSelectedValueChanged;
            cmbRoom.SelectedValueChanged += OnCmbRoomSelectedValueChanged;
            cmbTeacher.SelectedValueChanged += OnCmbTeacherSelectedValueChanged;
            cmbCategory.SelectedValueChanged += OnCmbCategorySelectedValueChanged;
            RefreshScheduleUserControl();
            RelPupilClassFilter();
        }

        /// <summary>
        /// Preselects the activity and level of the pupil's first class relation; the loop bound of
        /// 1 means only index 0 is used. Setting SelectedValue raises the change handlers hooked in
        /// OnLoad.
        /// </summary>
        private void RelPupilClassFilter()
        {
            if (_pupilId != 0L)
            {
                List<RelPupilClass> relPupilClassList = RelPupilClass.SelectByPupil(_pupilId);

                if (relPupilClassList.Count > 0)
                {
                    for (int index = 0;
                        index < 1;
                        index++)
                    {
                        PupilClass pupilClass = new PupilClass(relPupilClassList[index].PupilClassId);
                        cmbActivity.SelectedValue = pupilClass.ActivityId;
                        cmbLevel.SelectedValue = pupilClass.LevelId;
                    }
                }
            }
        }

        private void OnInitialWeekDayValueChanged(object sender, EventArgs e)
        {
            RefreshScheduleUserControl();
        }

        /// <summary>
        /// A new activity rebinds the dependent combos before the grid is rebuilt, so the rebuild
        /// reads their restored or reset selections. The stored id is updated only when it changed.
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

        /// <summary>
        /// The schedule rules depend only on the category, but they are rebuilt here too before the
        /// grid refresh.
        /// </summary>
        private void OnCmbTeacherSelectedValueChanged(object sender, EventArgs e)
        {
            RefreshScheduleRules();

            if (_selectedTeacherId != GetSelectedTeacherId())
            {
                RefreshScheduleUserControl();
            }

            _selectedTeacherId = GetSelectedTeacherId();
        }

        /// <summary>
        /// Rules are rebuilt before the grid so that VerifyScheduleRules sees the newly selected
        /// category; this and the teacher handler are the only callers of RefreshScheduleRules.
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

        private void RefreshExtraClassesReasonsComboBox()
        {
            object extraClassesReasons = GetExtraClassesReasons();
            cmbReason.DataSource = extraClassesReasons;
            // Index 1, the second reason, is the default selection.
            cmbReason.SelectedIndex = 1;
        }

        private void RefreshActivityComboBox()
        {
            List<HyperTextItem> pupilActivities = GetPupilActivities();
            cmbActivity.DataSource = pupilActivities;

            if (_activityId != 0L)
            {
                Activity activity = new Activity(_activityId);
                // A new item is built from the stored activity so the combo can select the
                // matching entry.
                cmbActivity.SelectedItem = new HyperTextItem(activity.Name, activity.Id);
            }
        }

        /// <summary>
        /// The previous selection is looked up before rebinding, because assigning DataSource
        /// changes the selection. If the old id is absent from the new list, the binding's own
        /// selection stays. The room, teacher and category refreshes follow the same pattern.
        /// </summary>
        private void RefreshLevelComboBox()
        {
            List<HyperTextItem> classLevels = GetClassLevels();

            HyperTextItem hyperTextItem =
                classLevels.Find(x => Convert.ToInt64(x.Tag) == _selectedLevelId);

            cmbLevel.DataSource = classLevels;

            if (hyperTextItem != null)
            {
                cmbLevel.SelectedItem = hyperTextItem;
            }
        }

        private void RefreshRoomComboBox()
        {
            List<HyperTextItem> classRooms = GetClassRooms();

            HyperTextItem hyperTextItem =
                classRooms.Find(x => Convert.ToInt64(x.Tag) == _selectedRoomId);

            cmbRoom.DataSource = classRooms;

            if (hyperTextItem != null)
            {
                cmbRoom.SelectedItem = hyperTextItem;
            }
        }

        private void RefreshTeacherComboBox()
        {
            List<HyperTextItem> teachers = GetTeachers();

            HyperTextItem hyperTextItem =
                teachers.Find(x => Convert.ToInt64(x.Tag) == _selectedTeacherId);

            cmbTeacher.DataSource = teachers;

            if (hyperTextItem != null)
            {
                cmbTeacher.SelectedItem = hyperTextItem;
            }
        }

        private void RefreshCategoryComboBox()
        {
            List<HyperTextItem> categories = GetCategories();

            HyperTextItem hyperTextItem =
                categories.Find(x => Convert.ToInt64(x.Tag) == _selectedCategoryId);

            cmbCategory.DataSource = categories;

            if (hyperTextItem != null)
            {
                cmbCategory.SelectedItem = hyperTextItem;
            }
        }

        private object GetExtraClassesReasons()
        {
            List<HyperTextItem> extraClassesReasons = new List<HyperTextItem>();
            // Each item's Tag is its position in Names, so SelectedIndex and SelectedValue give
            // the same number. With duplicate names, IndexOf returns the first position, so later
            // duplicates would share an earlier tag.
            ExtraClassesReasonsConst.Names.ToList<string>().ForEach(x =>
                extraClassesReasons.Add(new HyperTextItem(x,
                    ExtraClassesReasonsConst.Names.ToList<string>().IndexOf(x))));

            return extraClassesReasons;
        }

        private List<HyperTextItem> GetPupilActivities()
        {
            // The leading item has tag 0, which is what the filter receives while it is selected;
            // the level, room, teacher and category lists start the same way.
            List<HyperTextItem> activities = new List<HyperTextItem>
                {new HyperTextItem("Todas", 0)};

            Activity.SelectWhenHavePupilClass().ForEach(activity =>
                activities.Add(new HyperTextItem(activity.Name, activity.Id)));

            return activities;
        }

        private List<HyperTextItem> GetClassLevels()
        {
            List<HyperTextItem> classLevels = new List<HyperTextItem>
                {new HyperTextItem("Todos", 0)};
            long selectedActivityId = GetSelectedActivityId();

            ClassLevel.GetFromActivityId(selectedActivityId).ForEach(classLevel =>
                classLevels.Add(new HyperTextItem(classLevel.Description, classLevel.Id)));

            return classLevels;
        }

        private List<HyperTextItem> GetClassRooms()
        {
            List<HyperTextItem> classRooms = new List<HyperTextItem>
                {new HyperTextItem("Todos", 0)};
            long selectedActivityId = GetSelectedActivityId();

            Room.GetFromActivityId(selectedActivityId).ForEach(classLevel =>
                classRooms.Add(new HyperTextItem(classLevel.Description, classLevel.Id)));

            return classRooms;
        }

        /// <summary>
        /// Keeps only employees of the selected activity whose OfficeId is 1, and takes each name
        /// from the matching person row. Entry 0 stays first and the rest are sorted by display
        /// text.
        /// </summary>
        private List<HyperTextItem> GetTeachers()
        {
            List<HyperTextItem> teachers = new List<HyperTextItem>
                {new HyperTextItem("Todos", 0)};
            long selectedActivityId = GetSelectedActivityId();
            List<DataRow> allEmployeePersons = Person.SelectAllEmployeePersons();
            Employee.GetFromActivityId(selectedActivityId, false).ForEach(employee =>
            {
                if (employee.OfficeId == 1L)
                {
                    string text = allEmployeePersons.Find(x => Convert.ToInt64(x["ID"]) == employee.PersonId)["NAME"]
                        .ToString();
                    teachers.Add(new HyperTextItem(text, employee.Id));
                }
            });
            List<HyperTextItem> hyperTextItemList = teachers.GetRange(0, 1);
            hyperTextItemList.AddRange(teachers.GetRange(1,
                    teachers.Count -
                    1)
                .OrderBy(x => x.Text));

            return hyperTextItemList;
        }

        private List<HyperTextItem> GetCategories()
        {
            List<HyperTextItem> categories = new List<HyperTextItem>
                {new HyperTextItem("Todos", 0)};
            GetSelectedActivityId();

            // Categories are loaded regardless of the selected activity.
            Category.SelectAll().ForEach(category =>
                categories.Add(new HyperTextItem(category.Description, category.Id)));

            return categories;
        }

        private long GetSelectedActivityId()
        {
            // Convert.ToInt64 turns a null SelectedValue (no selection) into 0, the same id as the
            // leading entry.
            return Convert.ToInt64(cmbActivity.SelectedValue);
        }

        private long GetSelectedLevelId()
        {
            return Convert.ToInt64(cmbLevel.SelectedValue);
        }

        private long GetSelectedRoomId()
        {
            return Convert.ToInt64(cmbRoom.SelectedValue);
        }

        private long GetSelectedTeacherId()
        {
            return Convert.ToInt64(cmbTeacher.SelectedValue);
        }

        private long GetSelectedCategoryId()
        {
            return Convert.ToInt64(cmbCategory.SelectedValue);
        }

        /// <summary>
        /// Builds the grid for the seven days from the week's first day, passing every filter id
        /// with no scheme item. When a category is selected, only classes whose start time falls
        /// inside one of that category's ranges for their weekday are kept.
        /// </summary>
        private void RefreshScheduleUserControl()
        {
            long minValue1 = GetSelectedTeacherId();
            long minValue2 = GetSelectedRoomId();
            long selectedLevelId = GetSelectedLevelId();
            long selectedActivityId = GetSelectedActivityId();
            DateTime selectedFirstDayOfTheWeek = GetSelectedFirstDayOfTheWeek();
            long selectedCategoryId = GetSelectedCategoryId();

            List<PupilClassEx> pupilClassExList =
                PupilClassHelper.GetExtrasFromPupilClassFilter(new
                    PupilClassHelper.PupilClassFilter
                    {
                        MinDate = selectedFirstDayOfTheWeek,
                        MaxDate = selectedFirstDayOfTheWeek.AddDays(7.0),
                        PupilId = _pupilId,
                        SelectedActivityId = selectedActivityId,
                        SelectedLevelId = selectedLevelId,
                        SelectedRoomId = minValue2,
                        SelectedSchemeItemId = 0L,
                        SelectedTeacherId = minValue1
                    });

            if (selectedCategoryId > 0L)
            {
                _pupilScheduleDataModel = new PupilScheduleDataModel
                {
                    PupilId = _pupilId,
                    PupilClasses = pupilClassExList.Where(x => VerifyScheduleRules(x.InitialSchedule, x.DayOfWeek))
                        .ToList(),
                    DayOfTheWeek = selectedFirstDayOfTheWeek
                };
            }
            else
            {
                _pupilScheduleDataModel = new PupilScheduleDataModel
                {
                    PupilId = _pupilId,
                    PupilClasses = pupilClassExList,
                    DayOfTheWeek = selectedFirstDayOfTheWeek
                };
            }

            pupilScheduleUserControl.DataModel = _pupilScheduleDataModel;
        }

        /// <summary>
        /// Compares the times as text, which orders correctly only for zero-padded "HH:mm" strings,
        /// and both ends are inclusive. Example: with the range 08:00-12:00, 09:30 and 12:00 pass
        /// but 12:30 fails. The rules must have been built by RefreshScheduleRules first.
        /// </summary>
        private bool VerifyScheduleRules(string strTime, DaysOfWeek daysOfWeek)
        {
            foreach (string[] scheduleRule in (List<string[]>) _scheduleRules[daysOfWeek])
            {
                if (scheduleRule[0].CompareTo(strTime) <= 0 &&
                    strTime.CompareTo(scheduleRule[1]) <= 0)
                {
                    return true;
                }
            }

            return false;
        }

        private void RefreshScheduleRules()
        {
            // Each DaysOfWeek key gets an empty list before the category rows are added, so a day
            // without ranges filters out all of its classes instead of lacking a key.
            _scheduleRules.Clear();
            IEnumerable<DaysOfWeek> cast = Enum.GetValues(typeof(DaysOfWeek)).Cast<DaysOfWeek>();

            foreach (DaysOfWeek daysOfWeek in cast)
                _scheduleRules[daysOfWeek] = new List<string[]>();

            foreach (CategorySchedule categorySchedule in
                CategorySchedule.SelectByCategory(GetSelectedCategoryId()))
            {
                List<string[]> stringArrayList =
                    (List<string[]>) _scheduleRules[(DaysOfWeek) categorySchedule.DayOfWeek];
                stringArrayList.Add(new string[2]
                {
                    categorySchedule.InitialTimetable.ToString("HH:mm"),
                    categorySchedule.FinalTimetable.ToString("HH:mm")
                });
            }
        }

        /// <summary>
        /// Subtracts the weekday number, where Sunday is 0, so any date moves back to the Sunday of
        /// its week. For example, a Wednesday (3) goes back three days. The picker's time of day is
        /// kept.
        /// </summary>
        private DateTime GetSelectedFirstDayOfTheWeek()
        {
            DateTime dateTime = dtpInitialWeekDay.Value;
            return dateTime.AddDays(-Convert.ToInt32(dtpInitialWeekDay.Value.DayOfWeek));
        }

        private void OnPreviousWeekClick(object sender, EventArgs e)
        {
            // Changing Value raises ValueChanged, which rebuilds the grid; the next-week button
            // works the same way.
            dtpInitialWeekDay.Value = dtpInitialWeekDay.Value.AddDays(-7.0);
        }

        private void OnNextWeekClick(object sender, EventArgs e)
        {
            dtpInitialWeekDay.Value = dtpInitialWeekDay.Value.AddDays(7.0);
        }

        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            // Vacancies are recalculated before the grid is rebuilt so the rebuilt grid reads the
            // new counts.
            PupilClass.RecalcAllVacancies();
            RefreshScheduleUserControl();
        }

        protected override void Dispose(bool disposing)
        {
            // components is a readonly field set to null and assigned nowhere else, so in practice
            // only the base disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every filter combo binds DisplayMember to Text and ValueMember to Tag,
        /// so SelectedValue returns the item's Tag. The grid is added before the two top-docked
        /// panels, so it fills the space left below them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgPupilExtraClasses));
            pnlHeader = new Panel();
            label2 = new Label();
            lblTitle = new Label();
            pnlTop = new Panel();
            button1 = new Button();
            btnNextWeek = new Button();
            btnPreviousWeek = new Button();
            label1 = new Label();
            cmbCategory = new ComboBox();
            lblInitialWeeDay = new Label();
            dtpInitialWeekDay = new DateTimePicker();
            cmbTeacher = new ComboBox();
            cmbRoom = new ComboBox();
            cmbLevel = new ComboBox();
            cmbActivity = new ComboBox();
            label6 = new Label();
            label5 = new Label();
            label4 = new Label();
            lblSchemeItem = new Label();
            label3 = new Label();
            cmbReason = new ComboBox();
            pupilScheduleUserControl = new PupilScheduleUserControl();
            pnlHeader.SuspendLayout();
            pnlTop.SuspendLayout();
            SuspendLayout();
            pnlHeader.BackColor = Color.White;
            pnlHeader.Controls.Add(label2);
            pnlHeader.Controls.Add(lblTitle);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(1059, 50);
            pnlHeader.TabIndex = 2;
            label2.Location = new Point(12, 23);
            label2.Name = "label2";
            label2.Size = new Size(461, 18);
            label2.TabIndex = 1;
            label2.Text = "Nesta janela você pode montar a grade do aluno de acordo com as turmas que ele participa.";
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.Location = new Point(12, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(96, 13);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Grade de Aluno ";
            pnlTop.Controls.Add(button1);
            pnlTop.Controls.Add(btnNextWeek);
            pnlTop.Controls.Add(btnPreviousWeek);
            pnlTop.Controls.Add(label1);
            pnlTop.Controls.Add(cmbCategory);
            pnlTop.Controls.Add(lblInitialWeeDay);
            pnlTop.Controls.Add(dtpInitialWeekDay);
            pnlTop.Controls.Add(cmbTeacher);
            pnlTop.Controls.Add(cmbRoom);
            pnlTop.Controls.Add(cmbLevel);
            pnlTop.Controls.Add(cmbActivity);
            pnlTop.Controls.Add(label6);
            pnlTop.Controls.Add(label5);
            pnlTop.Controls.Add(label4);
            pnlTop.Controls.Add(lblSchemeItem);
            pnlTop.Controls.Add(label3);
            pnlTop.Controls.Add(cmbReason);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 50);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(1059, 55);
            pnlTop.TabIndex = 8;
            button1.AutoSize = true;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Location = new Point(954, 16);
            button1.Name = "button1";
            button1.Size = new Size(93, 25);
            button1.TabIndex = 109;
            button1.Text = "Atualizar vagas";
            button1.UseVisualStyleBackColor = true;
            button1.Click += OnRefreshButtonClick;
            btnNextWeek.FlatStyle = FlatStyle.Flat;
            btnNextWeek.Location = new Point(914, 17);
            btnNextWeek.Name = "btnNextWeek";
            btnNextWeek.Size = new Size(34, 23);
            btnNextWeek.TabIndex = 108;
            btnNextWeek.Text = ">";
            btnNextWeek.UseVisualStyleBackColor = true;
            btnNextWeek.Click += OnNextWeekClick;
            btnPreviousWeek.FlatStyle = FlatStyle.Flat;
            btnPreviousWeek.Location = new Point(874, 17);
            btnPreviousWeek.Name = "btnPreviousWeek";
            btnPreviousWeek.Size = new Size(34, 23);
            btnPreviousWeek.TabIndex = 107;
            btnPreviousWeek.Text = "<";
            btnPreviousWeek.UseVisualStyleBackColor = true;
            btnPreviousWeek.Click += OnPreviousWeekClick;
            label1.AutoSize = true;
            label1.Location = new Point(493, 3);
            label1.Name = "label1";
            label1.Size = new Size(89, 13);
            label1.TabIndex = 106;
            label1.Text = "Regra de Horário";
            cmbCategory.DisplayMember = "Text";
            cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategory.FormattingEnabled = true;
            cmbCategory.Location = new Point(496, 19);
            cmbCategory.Name = "cmbCategory";
            cmbCategory.Size = new Size(117, 21);
            cmbCategory.TabIndex = 105;
            cmbCategory.ValueMember = "Tag";
            lblInitialWeeDay.AutoSize = true;
            lblInitialWeeDay.Location = new Point(771, 3);
            lblInitialWeeDay.Name = "lblInitialWeeDay";
            lblInitialWeeDay.Size = new Size(77, 13);
            lblInitialWeeDay.TabIndex = 89;
            lblInitialWeeDay.Text = "Semana do dia";
            dtpInitialWeekDay.Format = DateTimePickerFormat.Short;
            dtpInitialWeekDay.Location = new Point(774, 19);
            dtpInitialWeekDay.Name = "dtpInitialWeekDay";
            dtpInitialWeekDay.Size = new Size(94, 21);
            dtpInitialWeekDay.TabIndex = 90;
            dtpInitialWeekDay.ValueChanged += OnInitialWeekDayValueChanged;
            cmbTeacher.DisplayMember = "Text";
            cmbTeacher.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTeacher.FormattingEnabled = true;
            cmbTeacher.Location = new Point(353, 19);
            cmbTeacher.Name = "cmbTeacher";
            cmbTeacher.Size = new Size(137, 21);
            cmbTeacher.TabIndex = 104;
            cmbTeacher.ValueMember = "Tag";
            cmbRoom.DisplayMember = "Text";
            cmbRoom.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRoom.FormattingEnabled = true;
            cmbRoom.Location = new Point(246, 19);
            cmbRoom.Name = "cmbRoom";
            cmbRoom.Size = new Size(101, 21);
            cmbRoom.TabIndex = 103;
            cmbRoom.ValueMember = "Tag";
            cmbLevel.DisplayMember = "Text";
            cmbLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLevel.FormattingEnabled = true;
            cmbLevel.Location = new Point(134, 19);
            cmbLevel.Name = "cmbLevel";
            cmbLevel.Size = new Size(106, 21);
            cmbLevel.TabIndex = 102;
            cmbLevel.ValueMember = "Tag";
            cmbActivity.DisplayMember = "Text";
            cmbActivity.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbActivity.FormattingEnabled = true;
            cmbActivity.Location = new Point(15, 19);
            cmbActivity.Name = "cmbActivity";
            cmbActivity.Size = new Size(113, 21);
            cmbActivity.TabIndex = 101;
            cmbActivity.ValueMember = "Tag";
            label6.AutoSize = true;
            label6.Location = new Point(353, 3);
            label6.Name = "label6";
            label6.Size = new Size(53, 13);
            label6.TabIndex = 100;
            label6.Text = "Professor";
            label5.AutoSize = true;
            label5.Location = new Point(246, 3);
            label5.Name = "label5";
            label5.Size = new Size(31, 13);
            label5.TabIndex = 99;
            label5.Text = "Local";
            label4.AutoSize = true;
            label4.Location = new Point(131, 3);
            label4.Name = "label4";
            label4.Size = new Size(30, 13);
            label4.TabIndex = 98;
            label4.Text = "Nível";
            lblSchemeItem.AutoSize = true;
            lblSchemeItem.Location = new Point(12, 3);
            lblSchemeItem.Name = "lblSchemeItem";
            lblSchemeItem.Size = new Size(52, 13);
            lblSchemeItem.TabIndex = 97;
            lblSchemeItem.Text = "Atividade";
            label3.AutoSize = true;
            label3.Location = new Point(619, 3);
            label3.Name = "label3";
            label3.Size = new Size(39, 13);
            label3.TabIndex = 88;
            label3.Text = "Motivo";
            cmbReason.DisplayMember = "Text";
            cmbReason.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReason.FormattingEnabled = true;
            cmbReason.Location = new Point(622, 19);
            cmbReason.Name = "cmbReason";
            cmbReason.Size = new Size(146, 21);
            cmbReason.TabIndex = 87;
            cmbReason.ValueMember = "Tag";
            pupilScheduleUserControl.DataModel = null;
            pupilScheduleUserControl.DisplayMode = PupilScheduleUserControl.DisplayModes.Grid;
            pupilScheduleUserControl.Dock = DockStyle.Fill;
            pupilScheduleUserControl.Location = new Point(0, 105);
            pupilScheduleUserControl.Name = "pupilScheduleUserControl";
            pupilScheduleUserControl.RowHeight = 40;
            pupilScheduleUserControl.Size = new Size(1059, 357);
            pupilScheduleUserControl.TabIndex = 9;
            pupilScheduleUserControl.ViewMode = PupilScheduleViewModes.HalfRowDisplay;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1059, 462);
            Controls.Add(pupilScheduleUserControl);
            Controls.Add(pnlTop);
            Controls.Add(pnlHeader);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon) resources.GetObject("$this.Icon");
            MinimumSize = new Size(1040, 500);
            Name = "DlgPupilExtraClasses";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Montar grade do aluno ";
            WindowState = FormWindowState.Maximized;
            Load += OnLoad;
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Shows a weekly schedule grid of classes, filtered by activity, level, room, teacher,
 * schedule-rule category, view mode and week, and opens detail dialogs for the classes the user
 * clicks. Each filter combo loads its items asynchronously and stays disabled while loading.
 * RefreshScheduleUserControl does nothing until every combo is enabled again, so the grid is
 * rebuilt from the complete set of filters once the loads have landed. The grid's current model is
 * kept in _pupilScheduleDataModel. The detail dialogs' previous, next and refresh events read that
 * model back. A clicked class also loads every session that shares its code, so a dialog can step
 * between those sessions by weekday and move its shown date to match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ControlsLib.Date;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.FinancesPlugin.Wizzard.ReserveVacancies;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.Controls.Helpers;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using PupilClass = Caldazo.Academy.Lib.DataObjects.PupilClass;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired("Secretaria\\Turmas\\Visualizar Seção de Matrículas")]
    [SectionPermissionRequired("Secretaria\\Seção de Visualização de Turmas")]
    public class ViewPupilClassesSectionControl : SectionControl
    {
        /// <summary>
        /// Each dialog field holds the dialog opened last, so the navigation and refresh handlers
        /// can reach it while it is shown modally. The field is not cleared after the using block
        /// disposes the dialog.
        /// </summary>
        private DlgViewPupilClassInformation _dlgPupilClassInformation;
        private DlgViewPupilClassNoEnrollmentInformation _dlgPupilClassNoEnrollmentInformation;

        /// <summary>
        /// The last filter values the change handlers have seen. Each handler compares the combo's
        /// current value with its field and reloads the grid only when they differ.
        /// </summary>
        private long _selectedActivityId;
        private long _selectedLevelId;
        private long _selectedRoomId;
        private long _selectedTeacherId;
        private long _selectedCategoryId;

        /// <summary>
        /// The selected view mode, compared against Constants.ViewPupilClassesModes. In General
        /// mode the dialogs' dates are derived from the week start rather than taken from the
        /// clicked cell.
        /// </summary>
        private int _selectedViewModeId;

        /// <summary>
        /// Stores the week start (the Sunday) rather than the raw picker value, so picking another
        /// day in the same week does not reload the grid.
        /// </summary>
        private DateTime _selectedFirstDayOfTheWeek;

        /// <summary>
        /// Maps each Constants.DaysOfWeek value to a List&lt;string[]&gt; of {start, end} pairs in
        /// "HH:mm" form, built from the selected category's schedules. It is empty until
        /// RefreshScheduleRules first runs.
        /// </summary>
        private readonly Hashtable _scheduleRules = new Hashtable();

        private DlgScheduleContainer _dlgScheduleContainer;

        /// <summary>
        /// Both enumerators are built over the same list of weekdays, one for each session sharing
        /// the clicked class's code. The backward one is constructed with an extra argument of 1.
        /// </summary>
        private RoundEnumerableDecorator<int> _pupilClassesDaysOfWeekForwardEnum;
        private RoundEnumerableDecorator<int> _pupilClassesDaysOfWeekBackwardEnum;
        /// <summary>
        /// Holds the sessions sharing the clicked class's code. Navigation maps a weekday back to
        /// one of these sessions, then looks that session's Id up in the grid's model.
        /// </summary>
        private List<PupilClass> _pupilClassByCode;

        /// <summary>
        /// The model last handed to the grid. Navigation and refresh look classes up here by Id, so
        /// only classes that pass the current filters can be reached.
        /// </summary>
        private PupilScheduleDataModel _pupilScheduleDataModel;

        /// <summary>
        /// Single clicks and double clicks on a grid cell both go to one handler, which opens the
        /// detail dialog.
        /// </summary>
        public ViewPupilClassesSectionControl()
        {
            InitializeComponent();
            pupilScheduleUserControl.ClassDisplayLeftButtonMouseClick += OnClassDisplayMouseClick;
            pupilScheduleUserControl.ClassDisplayMouseDoubleClick += OnClassDisplayMouseClick;
        }

        #region Events

        /// <summary>
        /// Draws an etched line along the bottom edge of the header as a separator.
        /// </summary>
        private void OnHeaderPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, hdrHeader.ClientRectangle, Border3DStyle.Etched, Border3DSide.Bottom);
        }

        /// <summary>
        /// Handles a single class box, or a container of classes on one cell. A container holding
        /// exactly one class is handled like a box, using the container's date. A container with
        /// more opens DlgScheduleContainer. Clicks inside that dialog come back into this same
        /// handler, so a detail dialog can open over it. Classes of type NoEnrollment open the
        /// no-enrollment dialog; every other type opens the regular one.
        /// </summary>
        private void OnClassDisplayMouseClick(object sender, PupilScheduleEventArgs e)
        {
            if (e.ClassDisplay is PupilClassBox)
            {
                var pupilClassBox = e.ClassDisplay as PupilClassBox;

                var pupilClassEx = pupilClassBox.PupilClassEx; 
                // The dialog chosen here has to match the Type the dialog later puts in its
                // previous/next event args. The navigation handlers pick which dialog field to
                // read from that Type.
                if (pupilClassEx.TypeOfClass == EnumTypeOfClass.NoEnrollment)
                {
                    using (_dlgPupilClassNoEnrollmentInformation = new DlgViewPupilClassNoEnrollmentInformation())
                    {
                        _dlgPupilClassNoEnrollmentInformation.PreviousPupilClassExRequested += OnPreviousPupilClassExRequested;
                        _dlgPupilClassNoEnrollmentInformation.NextPupilClassExRequested += OnNextPupilClassExRequested;
                        _dlgPupilClassNoEnrollmentInformation.RefreshRequested += OnRefreshRequested;

                        // Outside General mode, the date comes from the clicked cell. In General
                        // mode it is the week's Sunday plus the class's weekday value: a week
                        // start on Sunday with value 2 gives the Tuesday. .Date drops the time of
                        // day carried over from the date picker.
                        if (_selectedViewModeId != Convert.ToInt32(Constants.ViewPupilClassesModes.General))
                            _dlgPupilClassNoEnrollmentInformation.PupilClassDate = pupilClassBox.Date;
                        else
                            _dlgPupilClassNoEnrollmentInformation.PupilClassDate =
                                GetSelectedFirstDayOfTheWeek().AddDays(DataConvert.ToInt32(pupilClassEx.DayOfWeek, 0)).Date;

                        // The enumerators must be loaded before the dialog is shown, because its
                        // previous/next requests walk them and _pupilClassByCode.
                        LoadPupilClassesEnumerators(pupilClassEx);
                        _dlgPupilClassNoEnrollmentInformation.PupilClassEx = pupilClassEx;

                        _dlgPupilClassNoEnrollmentInformation.ShowDialog();
                    }
                }
                else
                {
                    using (_dlgPupilClassInformation = new DlgViewPupilClassInformation())
                    {
                        _dlgPupilClassInformation.PreviousPupilClassExRequested += OnPreviousPupilClassExRequested;
                        _dlgPupilClassInformation.NextPupilClassExRequested += OnNextPupilClassExRequested;
                        _dlgPupilClassInformation.RefreshRequested += OnRefreshRequested;

                        LoadPupilClassesEnumerators(pupilClassEx);

                        // In General mode the regular dialog gets no date here. Whether its date
                        // equals DateTime.MinValue decides whether the navigation handlers move it
                        // later.
                        if (_selectedViewModeId != Convert.ToInt32(Constants.ViewPupilClassesModes.General))
                            _dlgPupilClassInformation.PupilClassDate = pupilClassBox.Date;

                        _dlgPupilClassInformation.PupilClassEx = pupilClassEx;

                        _dlgPupilClassInformation.ShowDialog(this);
                    }
                }
            }
            else if (e.ClassDisplay is PupilClassContainer)
            {
                var pupilClassContainer = e.ClassDisplay as PupilClassContainer;
                if (pupilClassContainer.PupilClasses.Count == 1)
                {
                    var pupilClassEx = pupilClassContainer.PupilClasses[0];

                    if (pupilClassEx.TypeOfClass == EnumTypeOfClass.NoEnrollment)
                    {
                        using (_dlgPupilClassNoEnrollmentInformation = new DlgViewPupilClassNoEnrollmentInformation())
                        {
                            _dlgPupilClassNoEnrollmentInformation.PreviousPupilClassExRequested += OnPreviousPupilClassExRequested;
                            _dlgPupilClassNoEnrollmentInformation.NextPupilClassExRequested += OnNextPupilClassExRequested;
                            _dlgPupilClassNoEnrollmentInformation.RefreshRequested += OnRefreshRequested;

                            if (_selectedViewModeId != Convert.ToInt32(Constants.ViewPupilClassesModes.General))
                                _dlgPupilClassNoEnrollmentInformation.PupilClassDate = pupilClassContainer.Date;
                            else
                                _dlgPupilClassNoEnrollmentInformation.PupilClassDate =
                                    GetSelectedFirstDayOfTheWeek().AddDays(DataConvert.ToInt32(pupilClassEx.DayOfWeek, 0)).Date;

                            LoadPupilClassesEnumerators(pupilClassEx);
                            _dlgPupilClassNoEnrollmentInformation.PupilClassEx = pupilClassEx;

                            _dlgPupilClassNoEnrollmentInformation.ShowDialog();
                        }
                    }
                    else
                    {
                        using (_dlgPupilClassInformation = new DlgViewPupilClassInformation())
                        {
                            _dlgPupilClassInformation.PreviousPupilClassExRequested += OnPreviousPupilClassExRequested;
                            _dlgPupilClassInformation.NextPupilClassExRequested += OnNextPupilClassExRequested;
                            _dlgPupilClassInformation.RefreshRequested += OnRefreshRequested;

                            if (_selectedViewModeId != Convert.ToInt32(Constants.ViewPupilClassesModes.General))
                                _dlgPupilClassInformation.PupilClassDate = pupilClassContainer.Date;

                            LoadPupilClassesEnumerators(pupilClassEx);
                            _dlgPupilClassInformation.PupilClassEx = pupilClassEx;

                            _dlgPupilClassInformation.ShowDialog();
                        }
                    }
                }
                else
                {
                    // The container dialog gets its own model holding only this cell's classes.
                    // OnRefreshRequested later rebuilds that model from the refreshed grid data.
                    using (_dlgScheduleContainer = new DlgScheduleContainer())
                    {
                        _dlgScheduleContainer.DataModel = new PupilScheduleDataModel
                        {
                            PupilClasses = pupilClassContainer.PupilClasses,
                            DayOfTheWeek = GetSelectedFirstDayOfTheWeek()
                        };

                        _dlgScheduleContainer.RefreshRequested += OnRefreshRequested;

                        _dlgScheduleContainer.ClassDisplayLeftButtonMouseClick += OnClassDisplayMouseClick;
                        _dlgScheduleContainer.ClassDisplayMouseDoubleClick += OnClassDisplayMouseClick;

                        _dlgScheduleContainer.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Queries every session sharing the class's code, passing 1 and the class's type as the
        /// other arguments. It keeps the list for Id lookup and builds both weekday enumerators
        /// over the sessions' DayOfWeek values.
        /// </summary>
        private void LoadPupilClassesEnumerators(PupilClassEx pupilClass)
        {
            _pupilClassByCode = PupilClass.SelectPupilClassByCode(pupilClass.Code, 1, (int)pupilClass.TypeOfClass);
            var pupilClassesDaysOfWeek = _pupilClassByCode.Select(x => x.DayOfWeek).ToList();
            _pupilClassesDaysOfWeekForwardEnum = new RoundEnumerableDecorator<int>(pupilClassesDaysOfWeek);
            _pupilClassesDaysOfWeekBackwardEnum = new RoundEnumerableDecorator<int>(pupilClassesDaysOfWeek, 1);
        }

        /// <summary>
        /// Type 0 targets the regular dialog; any other Type targets the no-enrollment dialog. The
        /// lookup reads the dialog's current class, so the class is replaced only after the new
        /// session and its date have been computed.
        /// </summary>
        private void OnPreviousPupilClassExRequested(object sender, EventArgs e)
        {
            var ex = e as PreviousPupilClassEventArgs;
            if (ex.Type == 0)
            {
                var nextPupilClassEx = GetNextOrPreviousPupilClassEx(_pupilClassesDaysOfWeekBackwardEnum.GetEnumerator());
                // Only a dialog that already shows a date has it moved. The new date is the
                // closest earlier day that falls on the new session's weekday.
                if (_dlgPupilClassInformation.PupilClassDate != DateTime.MinValue)
                {
                    var date = GetPreviousPupilClassDate(nextPupilClassEx, ex.Type);
                    _dlgPupilClassInformation.PupilClassDate = date;
                }

                _dlgPupilClassInformation.PupilClassEx = nextPupilClassEx;
            }
            else
            {
                var nextPupilClassEx = GetNextOrPreviousPupilClassEx(_pupilClassesDaysOfWeekBackwardEnum.GetEnumerator(), 1);
                if (_dlgPupilClassNoEnrollmentInformation.PupilClassDate != DateTime.MinValue)
                {
                    var date = GetPreviousPupilClassDate(nextPupilClassEx, ex.Type);
                    _dlgPupilClassNoEnrollmentInformation.PupilClassDate = date;
                }

                _dlgPupilClassNoEnrollmentInformation.PupilClassEx = nextPupilClassEx;
            }
        }

        /// <summary>
        /// Mirrors the previous-request handler. It walks the forward enumerator and moves the date
        /// ahead to the new session's weekday.
        /// </summary>
        private void OnNextPupilClassExRequested(object sender, EventArgs e)
        {
            var ex = e as NextPupilClassEventArgs;
            if (ex.Type == 0)
            {
                var nextPupilClassEx = GetNextOrPreviousPupilClassEx(_pupilClassesDaysOfWeekForwardEnum.GetEnumerator());
                if (_dlgPupilClassInformation.PupilClassDate != DateTime.MinValue)
                {
                    var date = GetNextPupilClassDate(nextPupilClassEx, ex.Type);
                    _dlgPupilClassInformation.PupilClassDate = date;
                }

                _dlgPupilClassInformation.PupilClassEx = nextPupilClassEx;
            }
            else
            {
                var nextPupilClassEx = GetNextOrPreviousPupilClassEx(_pupilClassesDaysOfWeekForwardEnum.GetEnumerator(), 1);
                if (_dlgPupilClassNoEnrollmentInformation.PupilClassDate != DateTime.MinValue)
                {
                    var date = GetNextPupilClassDate(nextPupilClassEx, ex.Type);
                    _dlgPupilClassNoEnrollmentInformation.PupilClassDate = date;
                }

                _dlgPupilClassNoEnrollmentInformation.PupilClassEx = nextPupilClassEx;
            }
        }

        /// <summary>
        /// Counts the days forward from the dialog's current date to the target weekday. Example:
        /// the current date is a Wednesday (3) and the next session is on Monday (1). Then 1 - 3 =
        /// -2, plus 7 is 5, so the result is the Monday five days later. The same weekday gives 0,
        /// which keeps the date. The subtraction relies on the integer value of
        /// Constants.DaysOfWeek lining up with DayOfWeek's numbering, where Sunday is 0.
        /// </summary>
        private DateTime GetNextPupilClassDate(PupilClassEx nextPupilClassEx, int typeOfClass = 0)
        {
            var count =0;
            if (typeOfClass == 0)
            {
                count =
                    Convert.ToInt32(nextPupilClassEx.DayOfWeek) -
                    Convert.ToInt32(_dlgPupilClassInformation.PupilClassDate.DayOfWeek);
                if (count < 0) count += 7;
                return _dlgPupilClassInformation.PupilClassDate.AddDays(count);
            }

            count =
                Convert.ToInt32(nextPupilClassEx.DayOfWeek) -
                Convert.ToInt32(_dlgPupilClassNoEnrollmentInformation.PupilClassDate.DayOfWeek);
            if (count < 0) count += 7;
            return _dlgPupilClassNoEnrollmentInformation.PupilClassDate.AddDays(count);
        }

        /// <summary>
        /// Counts the days backward from the dialog's current date to the target weekday. Example:
        /// the current date is a Monday (1) and the previous session is on Friday (5). Then 1 - 5 =
        /// -4, plus 7 is 3, so the result is the Friday three days earlier. The same weekday gives
        /// 0.
        /// </summary>
        private DateTime GetPreviousPupilClassDate(PupilClassEx nextPupilClassEx, int typeOfClass = 0)
        {
            var count = 0;
            if (typeOfClass == 0)
            {
                count =
                    Convert.ToInt32(_dlgPupilClassInformation.PupilClassDate.DayOfWeek) -
                    Convert.ToInt32(nextPupilClassEx.DayOfWeek);
                if (count < 0) count += 7;
                return _dlgPupilClassInformation.PupilClassDate.AddDays(-count);
            }

            count =
                Convert.ToInt32(_dlgPupilClassNoEnrollmentInformation.PupilClassDate.DayOfWeek) -
                Convert.ToInt32(nextPupilClassEx.DayOfWeek);
            if (count < 0) count += 7;
            return _dlgPupilClassNoEnrollmentInformation.PupilClassDate.AddDays(-count);
        }

        /// <summary>
        /// Walks the enumerator until Current equals the weekday of the class the dialog shows. It
        /// then advances once more and takes the session on that following weekday. Example: the
        /// days are 1, 3, 5 and the dialog shows day 3, so the session on day 5 is chosen. When two
        /// sessions share a weekday, Find returns the first of them in _pupilClassByCode.
        /// </summary>
        private PupilClassEx GetNextOrPreviousPupilClassEx(IEnumerator<int> enumerator, int typeOfClass = 0)
        {
            var found = false;
            var nextPupilClassId = 0L;
            do
            {
                if (found)
                {
                    nextPupilClassId = _pupilClassByCode.Find(x => Convert.ToInt32(x.DayOfWeek) == enumerator.Current).Id;
                    break;
                }

                if (typeOfClass == 0)
                {
                    if (enumerator.Current == Convert.ToInt32(_dlgPupilClassInformation.PupilClassEx.DayOfWeek))
                        found = true;
                }
                else
                {
                    if (enumerator.Current == Convert.ToInt32(_dlgPupilClassNoEnrollmentInformation.PupilClassEx.DayOfWeek))
                        found = true;
                }
            } while (enumerator.MoveNext());
            
            // The result comes from the grid's current model, not from _pupilClassByCode. A
            // session hidden by the active filters keeps the class the dialog shows. If the current
            // day was never met before the sequence ended, the id stays 0.
            var result = _pupilScheduleDataModel.PupilClasses.Find(x => x.Id == nextPupilClassId);
            if (result != null)
                return result;
            return typeOfClass == 0 ? _dlgPupilClassInformation.PupilClassEx : _dlgPupilClassNoEnrollmentInformation.PupilClassEx;
        }

        /// <summary>
        /// Reloads the grid first, so that the dialogs below are refreshed from the new model.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            RefreshScheduleUserControl();

            // The container dialog keeps only classes whose Id was already in its model and that
            // are still in the refreshed grid. Classes the grid has dropped disappear from it.
            if (_dlgScheduleContainer != null)
            {
                var pupilClasses = _pupilScheduleDataModel.PupilClasses.FindAll(
                    x => _dlgScheduleContainer.DataModel.PupilClasses.Exists(y => y.Id == x.Id));
                _dlgScheduleContainer.DataModel = new PupilScheduleDataModel
                {
                    PupilClasses = pupilClasses,
                    DayOfTheWeek = GetSelectedFirstDayOfTheWeek()
                };
            }

            // The field outlives the using block, so IsDisposed tells whether the dialog is still
            // open.
            if (_dlgPupilClassInformation != null && !_dlgPupilClassInformation.IsDisposed)
            {
                // Re-fetches the shown class by Id from the refreshed data. A class no longer in
                // the grid keeps the one the dialog shows.
                var pupilClassEx =
                    _pupilScheduleDataModel.PupilClasses.Find(x => x.Id == _dlgPupilClassInformation.PupilClassEx.Id);
                if (pupilClassEx != null)
                    _dlgPupilClassInformation.PupilClassEx = pupilClassEx;
            }
        }

        /// <summary>
        /// Starts the async load of the activity list, which chains the other combo loads. The
        /// filter combos' change handlers are attached here. The view mode combo and the date
        /// picker are wired in the designer.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            RefreshActivityComboBox();
            cmbActivity.SelectedValueChanged += OnCmbActivitySelectedValueChanged;
            cmbLevel.SelectedValueChanged += OnCmbLevelSelectedValueChanged;
            cmbRoom.SelectedValueChanged += OnCmbRoomSelectedValueChanged;
            cmbTeacher.SelectedValueChanged += OnCmbTeacherSelectedValueChanged;
            cmbCategory.SelectedValueChanged += OnCmbCategorySelectedValueChanged;
        }

        /// <summary>
        /// An activity change reloads the level, room, teacher and category lists. Each of those
        /// loads reselects its previously tracked value if that value is still in the new list. The
        /// grid reload here is skipped while those combos are disabled.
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

        private void OnCmbTeacherSelectedValueChanged(object sender, EventArgs e)
        {
            if (_selectedTeacherId != GetSelectedTeacherId())
            {
                RefreshScheduleUserControl();
            }

            _selectedTeacherId = GetSelectedTeacherId();
        }

        /// <summary>
        /// The rules are rebuilt before the grid reloads, because RefreshScheduleUserControl
        /// filters with them whenever the category id is above 0. The rebuild runs even when the id
        /// has not changed.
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

        private void OnCmbViewModeSelectedValueChanged(object sender, EventArgs e)
        {
            if (_selectedViewModeId != GetSelectedViewModeId())
            {
                RefreshScheduleUserControl();
            }

            _selectedViewModeId = GetSelectedViewModeId();
        }

        /// <summary>
        /// Fires for any picker change, including the week buttons. The grid reloads only when the
        /// change lands in a different week.
        /// </summary>
        private void OnInitialWeekDayValueChanged(object sender, EventArgs e)
        {
            if (_selectedFirstDayOfTheWeek != GetSelectedFirstDayOfTheWeek())
            {
                RefreshScheduleUserControl();
            }

            _selectedFirstDayOfTheWeek = GetSelectedFirstDayOfTheWeek();
        }

        private void OnPreviousWeekClick(object sender, EventArgs e)
        {
            // Shifting the picker by 7 days always changes its week, so
            // OnInitialWeekDayValueChanged reloads the grid.
            dtpInitialWeekDay.Value = dtpInitialWeekDay.Value.AddDays(-7);
        }

        private void OnNextWeekClick(object sender, EventArgs e)
        {
            dtpInitialWeekDay.Value = dtpInitialWeekDay.Value.AddDays(7);
        }

        /// <summary>
        /// Recalculates vacancies for every class before reloading, so the grid shows current
        /// vacancy counts.
        /// </summary>
        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            PupilClass.RecalcAllVacancies();
            RefreshScheduleUserControl();
        }

        /// <summary>
        /// Runs on every visibility change, hiding included. Each change triggers the same vacancy
        /// recalculation and grid reload as the refresh button.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            PupilClass.RecalcAllVacancies();
            RefreshScheduleUserControl();
            base.OnVisibleChanged(e);
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// All five filter combos are disabled first, which keeps RefreshScheduleUserControl from
        /// running with partial data. The callback receives the list from GetPupilActivities as its
        /// state. It then re-enables the activity combo and starts the dependent loads, each of
        /// which re-enables its own combo.
        /// </summary>
        private void RefreshActivityComboBox()
        {
            cmbActivity.Enabled = false;
            cmbCategory.Enabled = false;
            cmbLevel.Enabled = false;
            cmbRoom.Enabled = false;
            cmbTeacher.Enabled = false;

            // A null state leaves the old items in place, but the chain of dependent loads still
            // runs.
            SingletonPattern<AsynchronousActionManager>.Instance.Add(GetPupilActivities, delegate(object state)
            {
                if (state != null)
                    cmbActivity.DataSource = state as List<HyperTextItem>;
                                                                                                
                cmbActivity.Enabled = true;
                RefreshLevelComboBox();
                RefreshRoomComboBox();
                RefreshTeacherComboBox();
                RefreshCategoryComboBox();
                RefreshViewModeComboBox();
                RefreshScheduleUserControl();
            });
        }

        /// <summary>
        /// The activity id is read before the async call, so the loader uses the activity that was
        /// selected when the load was queued.
        /// </summary>
        private void RefreshLevelComboBox()
        {
            var selectedActivityId = GetSelectedActivityId();
            cmbLevel.Enabled = false;
            SingletonPattern<AsynchronousActionManager>.Instance.Add(delegate { return GetClassLevels(selectedActivityId); }, delegate(object state)
            {
                var classLevels = state as List<HyperTextItem>;
                if (classLevels != null)
                {
                    // Finds the previously tracked level in the new list before DataSource
                    // replaces the items. Binding the new list can change the selection, and the
                    // old choice is restored only if it is still present.
                    var levelSelected = classLevels.Find(x => Convert.ToInt64(x.Tag) == _selectedLevelId);
                    cmbLevel.DataSource = classLevels;
                    if (levelSelected != null)
                        cmbLevel.SelectedItem = levelSelected;
                }

                cmbLevel.Enabled = true;
                RefreshScheduleUserControl();
            });
        }

        private void RefreshRoomComboBox()
        {
            cmbRoom.Enabled = false;
            var selectedActivityId = GetSelectedActivityId();
            SingletonPattern<AsynchronousActionManager>.Instance.Add(delegate { return GetClassRooms(selectedActivityId); }, delegate(object state)
            {
                var classRooms = state as List<HyperTextItem>;
                if (classRooms != null)
                {
                    var roomSelected = classRooms.Find(x => Convert.ToInt64(x.Tag) == _selectedRoomId);
                    cmbRoom.DataSource = classRooms;
                    if (roomSelected != null)
                        cmbRoom.SelectedItem = roomSelected;
                }

                cmbRoom.Enabled = true;
                RefreshScheduleUserControl();
            });
        }

        private void RefreshTeacherComboBox()
        {
            cmbTeacher.Enabled = false;
            var selectedActivityId = GetSelectedActivityId();
            SingletonPattern<AsynchronousActionManager>.Instance.Add(delegate { return GetTeachers(selectedActivityId); }, delegate(object state)
            {
                var teachers = state as List<HyperTextItem>;
                if (teachers != null)
                {
                    var roomSelected = teachers.Find(x => Convert.ToInt64(x.Tag) == _selectedTeacherId);
                    cmbTeacher.DataSource = teachers;
                    if (roomSelected != null)
                        cmbTeacher.SelectedItem = roomSelected;
                }

                cmbTeacher.Enabled = true;
                RefreshScheduleUserControl();
            });
        }

        /// <summary>
        /// Categories do not depend on the activity; the combo is reloaded with the others so that
        /// its previous choice is restored.
        /// </summary>
        private void RefreshCategoryComboBox()
        {
            cmbCategory.Enabled = false;
            SingletonPattern<AsynchronousActionManager>.Instance.Add(GetCategories, delegate(object state)
            {
                var categories = state as List<HyperTextItem>;
                if (categories != null)
                {
                    var roomSelected = categories.Find(x => Convert.ToInt64(x.Tag) == _selectedCategoryId);
                    cmbCategory.DataSource = categories;
                    if (roomSelected != null)
                        cmbCategory.SelectedItem = roomSelected;
                }

                cmbCategory.Enabled = true;
                RefreshScheduleUserControl();
            });
        }

        /// <summary>
        /// The view mode combo is not disabled while it loads, so this callback's grid reload is
        /// gated only by the other combos.
        /// </summary>
        private void RefreshViewModeComboBox()
        {
            SingletonPattern<AsynchronousActionManager>.Instance.Add(GetViewModes, delegate(object state)
            {
                cmbViewMode.DataSource = state as List<HyperTextItem>;
                RefreshScheduleUserControl();
            });
        }

        /// <summary>
        /// Every filter list starts with an entry tagged 0 ahead of the real items. The activity
        /// list only includes activities returned by SelectWhenHavePupilClass.
        /// </summary>
        private List<HyperTextItem> GetPupilActivities()
        {
            var activities = new List<HyperTextItem> { new HyperTextItem("Todas", 0) };
            Activity.SelectWhenHavePupilClass().ForEach(delegate(Activity activity)
            {
                activities.Add(new HyperTextItem(activity.Name, activity.Id));
            });
            return activities;
        }

        private List<HyperTextItem> GetClassLevels(long selectedActivityId)
        {
            var classLevels = new List<HyperTextItem> {new HyperTextItem("Todos", 0)};
            ClassLevel.GetFromActivityId(selectedActivityId).ForEach(delegate(ClassLevel classLevel)
            {
                classLevels.Add(new HyperTextItem(classLevel.Description, classLevel.Id));
            });
            return classLevels;
        }

        private List<HyperTextItem> GetClassRooms(long selectedActivityId)
        {
            var classRooms = new List<HyperTextItem> { new HyperTextItem("Todos", 0) };
            Room.GetFromActivityId(selectedActivityId).ForEach(delegate (Room classLevel)
            {
                classRooms.Add(new HyperTextItem(classLevel.Description, classLevel.Id));
            });
            return classRooms;
        }

        /// <summary>
        /// Keeps only employees whose OfficeId is 1. Each name comes from the employee-person row
        /// whose "ID" matches the employee's PersonId. With no matching row, the name is empty.
        /// </summary>
        private List<HyperTextItem> GetTeachers(long selectedActivityId)
        {
            var teachers = new List<HyperTextItem> { new HyperTextItem("Todos", 0) };
            var employeePersons = Person.SelectAllEmployeePersons();
            Employee.GetFromActivityId(selectedActivityId, false).ForEach(delegate(Employee employee)
            {
                if (employee.OfficeId == 1)
                {
                    var employeePerson = employeePersons.FirstOrDefault(x => DataConvert.ToInt64(x["ID"], 0L) == employee.PersonId);
                    var personName = string.Empty;
                    if (employeePerson != null)
                        personName = DataConvert.ToString(employeePerson["NAME"], "");

                    teachers.Add(new HyperTextItem(personName, employee.Id));
                }
            });
            // Keeps the 0-tagged first entry in front and sorts the rest by display text.
            // GetRange(1, Count - 1) returns an empty range when no teacher was added.
            var returnList = teachers.GetRange(0, 1);
            returnList.AddRange(teachers.GetRange(1, teachers.Count - 1).OrderBy(x=>x.Text));
            return returnList;
        }

        private List<HyperTextItem> GetCategories()
        {
            var categories = new List<HyperTextItem> { new HyperTextItem("Todos", 0) };
            Category.SelectAll().ForEach(delegate (Category category)
            {
                categories.Add(new HyperTextItem(category.Description, category.Id));
            });
            return categories;
        }

        /// <summary>
        /// Each mode's Tag is its position in Names. That position is the id the code compares
        /// against Constants.ViewPupilClassesModes. A name listed twice would take the index of its
        /// first occurrence.
        /// </summary>
        private List<HyperTextItem> GetViewModes()
        {
            var viewModes = new List<HyperTextItem>();
            Constants.ViewPupilClassesModesConst.Names.ToList().ForEach(delegate(string x)
            {
                viewModes.Add(
                    new HyperTextItem(x, Constants.ViewPupilClassesModesConst.Names.ToList().IndexOf(x)));
            });

            return viewModes;
        }

        private long GetSelectedActivityId()
        {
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

        private int GetSelectedViewModeId()
        {
            return Convert.ToInt32(cmbViewMode.SelectedValue);
        }

        /// <summary>
        /// Steps back by the picker day's DayOfWeek value to reach that week's Sunday. Example: a
        /// Wednesday (3) goes back 3 days. The picker's time of day is kept.
        /// </summary>
        private DateTime GetSelectedFirstDayOfTheWeek()
        {
            var now = dtpInitialWeekDay.Value;
            return now.AddDays(-Convert.ToInt32(dtpInitialWeekDay.Value.DayOfWeek));
        }

        /// <summary>
        /// Any combo that is still loading disables itself, so this returns early. The last async
        /// callback to finish performs the actual reload.
        /// </summary>
        private void RefreshScheduleUserControl()
        {
            if (!cmbActivity.Enabled || !cmbLevel.Enabled || !cmbCategory.Enabled || !cmbRoom.Enabled || !cmbTeacher.Enabled || !cmbViewMode.Enabled)
                return;
            
            var selectedActivityId = GetSelectedActivityId();
            var selectedLevelId = GetSelectedLevelId();
            var selectedRoomId = GetSelectedRoomId();
            var selectedTeacherId = GetSelectedTeacherId();
            var selectedCategoryId = GetSelectedCategoryId();
            var selectedViewModeId = GetSelectedViewModeId();

            var selectedFirstDayOfTheWeek = GetSelectedFirstDayOfTheWeek();
            
            var pupilClassesEx = new List<PupilClassEx>();
            // In ExtraClasses mode the query is bounded to the selected week, Sunday through
            // Sunday + 6. In other modes only a minimum date is given: the week start, or
            // DateTime.MinValue in General mode.
            if(selectedViewModeId != Convert.ToInt32(Constants.ViewPupilClassesModes.ExtraClasses))
                pupilClassesEx = PupilClassHelper.GetFromPupilClassFilter(new PupilClassHelper.PupilClassFilter
                {
                    SelectedActivityId = selectedActivityId,
                    SelectedLevelId = selectedLevelId,
                    SelectedRoomId = selectedRoomId,
                    SelectedSchemeItemId = 0,
                    SelectedTeacherId = selectedTeacherId,
                    SelectedViewMode = selectedViewModeId,
                    MinDate = selectedViewModeId != Convert.ToInt32(Constants.ViewPupilClassesModes.General) ? selectedFirstDayOfTheWeek : DateTime.MinValue
                });
            else
                pupilClassesEx = PupilClassHelper.GetExtrasFromPupilClassFilter(new PupilClassHelper.PupilClassFilter
                {
                    MinDate = selectedFirstDayOfTheWeek,
                    MaxDate = selectedFirstDayOfTheWeek.AddDays(6),
                    SelectedActivityId = selectedActivityId,
                    SelectedLevelId = selectedLevelId,
                    SelectedRoomId = selectedRoomId,
                    SelectedSchemeItemId = 0,
                    SelectedTeacherId = selectedTeacherId,
                    SelectedViewMode = selectedViewModeId
                });

            // A category id above 0 keeps only classes whose start time falls inside one of that
            // category's ranges for the class's weekday. With 0, no rule filter is applied.
            _pupilScheduleDataModel = selectedCategoryId > 0 ? 
                new PupilScheduleDataModel { PupilClasses = pupilClassesEx.Where(x => VerifyScheduleRules(x.InitialSchedule, x.DayOfWeek)).ToList()} :
                new PupilScheduleDataModel { PupilClasses = pupilClassesEx };

            // Week navigation is enabled for every view mode id other than 0. The designer starts
            // these controls disabled.
            btnPreviousWeek.Enabled = btnNextWeek.Enabled = dtpInitialWeekDay.Enabled = !(selectedViewModeId == 0);

            // Outside General mode the grid model gets the week's Sunday as its anchor date. In
            // General mode DayOfTheWeek is left unset.
            if (selectedViewModeId != Convert.ToInt32(Constants.ViewPupilClassesModes.General))
                _pupilScheduleDataModel.DayOfTheWeek = selectedFirstDayOfTheWeek;
                        
            pupilScheduleUserControl.DataModel = _pupilScheduleDataModel;
        }

        /// <summary>
        /// Ordinal comparison works here because "HH:mm" strings are zero-padded 24-hour times.
        /// Both ends are inclusive: "08:00" &lt;= "09:30" &lt;= "10:00" passes. A weekday with no
        /// ranges has an empty list, so its classes fail. This needs RefreshScheduleRules to have
        /// filled the table first.
        /// </summary>
        private bool VerifyScheduleRules(string strTime, Constants.DaysOfWeek daysOfWeek)
        {
            return ((List<string[]>) _scheduleRules[daysOfWeek]).Any(
                strTimes => string.Compare(strTimes[0], strTime, StringComparison.Ordinal) <= 0 && !(string.Compare(strTime, strTimes[1], StringComparison.Ordinal) > 0));
        }

        /// <summary>
        /// Every weekday first gets an empty list, so the lookups in VerifyScheduleRules find an
        /// entry even for days without schedules. Each category schedule then adds its start and
        /// end times formatted as "HH:mm".
        /// </summary>
        private void RefreshScheduleRules()
        {
            _scheduleRules.Clear();
            var values = Enum.GetValues(typeof (Constants.DaysOfWeek)).Cast<Constants.DaysOfWeek>();
            foreach (var value in values)
            {
                _scheduleRules[value] = new List<string[]>();
            }
            
            foreach (var categorySchedule in CategorySchedule.SelectByCategory(GetSelectedCategoryId()))
            {
                var strTimes = (List<string[]>) _scheduleRules[(Constants.DaysOfWeek) categorySchedule.DayOfWeek];
                strTimes.Add(new[]
                {
                    DateTimeUtil.TimeSpanToString(categorySchedule.InitialTimetable, "HH:mm"),
                    DateTimeUtil.TimeSpanToString(categorySchedule.FinalTimetable, "HH:mm")
                });
            }
        }

        /// <summary>
        /// Passes the Tag of each combo's selected item to the wizard, so every combo must have a
        /// selection. The grid is reloaded after the wizard closes.
        /// </summary>
        private void btnReserveVacancies_Click(object sender, EventArgs e)
        {
            var wizard = new ReserveVacanciesData
                                             {
                                                 ActivityId = Convert.ToInt64(((HyperTextItem)cmbActivity.SelectedItem).Tag),
                                                 LevelId = Convert.ToInt64(((HyperTextItem)cmbLevel.SelectedItem).Tag),
                                                 RoomId = Convert.ToInt64(((HyperTextItem)cmbRoom.SelectedItem).Tag),
                                                 TeacherId = Convert.ToInt64(((HyperTextItem)cmbTeacher.SelectedItem).Tag),
                                                 CategoryId = Convert.ToInt64(((HyperTextItem)cmbCategory.SelectedItem).Tag),
                                                 ViewMode = Convert.ToInt64(((HyperTextItem)cmbViewMode.SelectedItem).Tag)
                                             };
            wizard.ShowWizard();

            RefreshScheduleUserControl();
        }

        #endregion Methods
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Panel pnlTop;
        private ComboBox cmbTeacher;
        private ComboBox cmbRoom;
        private ComboBox cmbLevel;
        private ComboBox cmbActivity;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label lblSchemeItem;
        private PupilScheduleUserControl pupilScheduleUserControl;
        private HeaderControl hdrHeader;
        private ComboBox cmbViewMode;
        private Label label1;
        /// <summary>
        /// The picker may hold any day of a week; GetSelectedFirstDayOfTheWeek derives that week's
        /// Sunday from it.
        /// </summary>
        private DateTimePicker dtpInitialWeekDay;
        private Label lblInitialWeeDay;
        private Button btnNextWeek;
        private Button btnPreviousWeek;
        /// <summary>
        /// The "Atualizar vagas" button, wired to OnRefreshButtonClick.
        /// </summary>
        private Button button1;
        private Label label2;
        private ComboBox cmbCategory;
        private Button btnReserveVacancies;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnReserveVacancies = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnNextWeek = new System.Windows.Forms.Button();
            this.btnPreviousWeek = new System.Windows.Forms.Button();
            this.lblInitialWeeDay = new System.Windows.Forms.Label();
            this.dtpInitialWeekDay = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbViewMode = new System.Windows.Forms.ComboBox();
            this.cmbTeacher = new System.Windows.Forms.ComboBox();
            this.cmbRoom = new System.Windows.Forms.ComboBox();
            this.cmbLevel = new System.Windows.Forms.ComboBox();
            this.cmbActivity = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSchemeItem = new System.Windows.Forms.Label();
            this.pupilScheduleUserControl = new Caldazo.Academy.Lib.Controls.PupilScheduleUserControl();
            this.hdrHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlUserArea.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.pupilScheduleUserControl);
            this.pnlUserArea.Controls.Add(this.pnlTop);
            this.pnlUserArea.Controls.Add(this.hdrHeader);
            this.pnlUserArea.Size = new System.Drawing.Size(1189, 478);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnReserveVacancies);
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.cmbCategory);
            this.pnlTop.Controls.Add(this.button1);
            this.pnlTop.Controls.Add(this.btnNextWeek);
            this.pnlTop.Controls.Add(this.btnPreviousWeek);
            this.pnlTop.Controls.Add(this.lblInitialWeeDay);
            this.pnlTop.Controls.Add(this.dtpInitialWeekDay);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.cmbViewMode);
            this.pnlTop.Controls.Add(this.cmbTeacher);
            this.pnlTop.Controls.Add(this.cmbRoom);
            this.pnlTop.Controls.Add(this.cmbLevel);
            this.pnlTop.Controls.Add(this.cmbActivity);
            this.pnlTop.Controls.Add(this.label6);
            this.pnlTop.Controls.Add(this.label5);
            this.pnlTop.Controls.Add(this.label4);
            this.pnlTop.Controls.Add(this.lblSchemeItem);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 73);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1189, 62);
            this.pnlTop.TabIndex = 9;
            // 
            // btnReserveVacancies
            // 
            this.btnReserveVacancies.AutoSize = true;
            this.btnReserveVacancies.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReserveVacancies.Location = new System.Drawing.Point(1092, 14);
            this.btnReserveVacancies.Name = "btnReserveVacancies";
            this.btnReserveVacancies.Size = new System.Drawing.Size(94, 25);
            this.btnReserveVacancies.TabIndex = 97;
            this.btnReserveVacancies.Text = "Reservar vagas";
            this.btnReserveVacancies.UseVisualStyleBackColor = true;
            this.btnReserveVacancies.Click += new System.EventHandler(this.btnReserveVacancies_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(493, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 96;
            this.label2.Text = "Regra de Horário";
            // 
            // cmbCategory
            // 
            this.cmbCategory.DisplayMember = "Text";
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(496, 19);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(117, 21);
            this.cmbCategory.TabIndex = 95;
            this.cmbCategory.ValueMember = "Tag";
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(995, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 25);
            this.button1.TabIndex = 94;
            this.button1.Text = "Atualizar vagas";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnRefreshButtonClick);
            // 
            // btnNextWeek
            // 
            this.btnNextWeek.Enabled = false;
            this.btnNextWeek.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextWeek.Location = new System.Drawing.Point(969, 16);
            this.btnNextWeek.Name = "btnNextWeek";
            this.btnNextWeek.Size = new System.Drawing.Size(20, 23);
            this.btnNextWeek.TabIndex = 94;
            this.btnNextWeek.Text = ">";
            this.btnNextWeek.UseVisualStyleBackColor = true;
            this.btnNextWeek.Click += new System.EventHandler(this.OnNextWeekClick);
            // 
            // btnPreviousWeek
            // 
            this.btnPreviousWeek.Enabled = false;
            this.btnPreviousWeek.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviousWeek.Location = new System.Drawing.Point(943, 16);
            this.btnPreviousWeek.Name = "btnPreviousWeek";
            this.btnPreviousWeek.Size = new System.Drawing.Size(20, 23);
            this.btnPreviousWeek.TabIndex = 93;
            this.btnPreviousWeek.Text = "<";
            this.btnPreviousWeek.UseVisualStyleBackColor = true;
            this.btnPreviousWeek.Click += new System.EventHandler(this.OnPreviousWeekClick);
            // 
            // lblInitialWeeDay
            // 
            this.lblInitialWeeDay.AutoSize = true;
            this.lblInitialWeeDay.Location = new System.Drawing.Point(849, 4);
            this.lblInitialWeeDay.Name = "lblInitialWeeDay";
            this.lblInitialWeeDay.Size = new System.Drawing.Size(78, 13);
            this.lblInitialWeeDay.TabIndex = 92;
            this.lblInitialWeeDay.Text = "Semana do dia";
            // 
            // dtpInitialWeekDay
            // 
            this.dtpInitialWeekDay.Enabled = false;
            this.dtpInitialWeekDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInitialWeekDay.Location = new System.Drawing.Point(852, 20);
            this.dtpInitialWeekDay.Name = "dtpInitialWeekDay";
            this.dtpInitialWeekDay.Size = new System.Drawing.Size(85, 20);
            this.dtpInitialWeekDay.TabIndex = 91;
            this.dtpInitialWeekDay.ValueChanged += new System.EventHandler(this.OnInitialWeekDayValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(619, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 80;
            this.label1.Text = "Modo de Visualização";
            // 
            // cmbViewMode
            // 
            this.cmbViewMode.DisplayMember = "Text";
            this.cmbViewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbViewMode.FormattingEnabled = true;
            this.cmbViewMode.Location = new System.Drawing.Point(619, 19);
            this.cmbViewMode.Name = "cmbViewMode";
            this.cmbViewMode.Size = new System.Drawing.Size(227, 21);
            this.cmbViewMode.TabIndex = 79;
            this.cmbViewMode.ValueMember = "Tag";
            this.cmbViewMode.SelectedValueChanged += new System.EventHandler(this.OnCmbViewModeSelectedValueChanged);
            // 
            // cmbTeacher
            // 
            this.cmbTeacher.DisplayMember = "Text";
            this.cmbTeacher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTeacher.FormattingEnabled = true;
            this.cmbTeacher.Location = new System.Drawing.Point(353, 19);
            this.cmbTeacher.Name = "cmbTeacher";
            this.cmbTeacher.Size = new System.Drawing.Size(137, 21);
            this.cmbTeacher.TabIndex = 78;
            this.cmbTeacher.ValueMember = "Tag";
            // 
            // cmbRoom
            // 
            this.cmbRoom.DisplayMember = "Text";
            this.cmbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoom.FormattingEnabled = true;
            this.cmbRoom.Location = new System.Drawing.Point(246, 19);
            this.cmbRoom.Name = "cmbRoom";
            this.cmbRoom.Size = new System.Drawing.Size(101, 21);
            this.cmbRoom.TabIndex = 77;
            this.cmbRoom.ValueMember = "Tag";
            // 
            // cmbLevel
            // 
            this.cmbLevel.DisplayMember = "Text";
            this.cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Location = new System.Drawing.Point(134, 19);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(106, 21);
            this.cmbLevel.TabIndex = 76;
            this.cmbLevel.ValueMember = "Tag";
            // 
            // cmbActivity
            // 
            this.cmbActivity.DisplayMember = "Text";
            this.cmbActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActivity.FormattingEnabled = true;
            this.cmbActivity.Location = new System.Drawing.Point(15, 19);
            this.cmbActivity.Name = "cmbActivity";
            this.cmbActivity.Size = new System.Drawing.Size(113, 21);
            this.cmbActivity.TabIndex = 75;
            this.cmbActivity.ValueMember = "Tag";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(353, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Professor";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(246, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Local";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(131, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Nível";
            // 
            // lblSchemeItem
            // 
            this.lblSchemeItem.AutoSize = true;
            this.lblSchemeItem.Location = new System.Drawing.Point(12, 3);
            this.lblSchemeItem.Name = "lblSchemeItem";
            this.lblSchemeItem.Size = new System.Drawing.Size(51, 13);
            this.lblSchemeItem.TabIndex = 4;
            this.lblSchemeItem.Text = "Atividade";
            // 
            // pupilScheduleUserControl
            // 
            this.pupilScheduleUserControl.DataModel = null;
            this.pupilScheduleUserControl.DisplayMode = Caldazo.Academy.Lib.Controls.PupilScheduleUserControl.DisplayModes.Grid;
            this.pupilScheduleUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pupilScheduleUserControl.Location = new System.Drawing.Point(0, 135);
            this.pupilScheduleUserControl.Name = "pupilScheduleUserControl";
            this.pupilScheduleUserControl.RowHeight = 40;
            this.pupilScheduleUserControl.Size = new System.Drawing.Size(1189, 343);
            this.pupilScheduleUserControl.TabIndex = 10;
            this.pupilScheduleUserControl.ViewMode = Caldazo.Academy.Lib.Controls.PupilScheduleViewModes.HalfRowDisplay;
            // 
            // hdrHeader
            // 
            this.hdrHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdrHeader.Description = "Aqui estão agrupadas em uma grade resumida todas as turmas cadastradas.";
            this.hdrHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.hdrHeader.GifAnimated = null;
            this.hdrHeader.GifAnimatedX = null;
            this.hdrHeader.GifAnimatedY = null;
            this.hdrHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.pupilclass_48;
            this.hdrHeader.Location = new System.Drawing.Point(0, 0);
            this.hdrHeader.Name = "hdrHeader";
            this.hdrHeader.Size = new System.Drawing.Size(1189, 73);
            this.hdrHeader.TabIndex = 2;
            this.hdrHeader.Title = "Turmas";
            this.hdrHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHeaderPaint);
            // 
            // ViewPupilClassesSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.pupilclass_32;
            this.Name = "ViewPupilClassesSectionControl";
            this.Size = new System.Drawing.Size(1189, 478);
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion        
    }
}

/*
 * Enrolls a pupil into classes of one classes schedule, built on the base pupil enrollment dialog.
 * The constructor stores the preselected activity, level and room, refreshes their combo boxes and
 * locks the scheme item combo. RefreshScheduleUserControl builds a filter from the current
 * selections and loads the matching classes of ClassesScheduleId into the schedule control.
 * EnrollPupil picks a path from the sign of the selected scheme item id, and every successful path
 * can end with ticket printing. ClassesScheduleId feeds every class query and the reserve date, so
 * the caller sets it through the property.
 */
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.Controls.Helpers;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public partial class DlgScheduleClassReserve : DlgPupilEnrollment
    {
        public DlgScheduleClassReserve(long activityId, long levelId, long roomId)
        {
            InitializeComponent();
            // The scheme item combo stays disabled, so the scheme item used below is whatever
            // RefreshScheduleUserControl forces it to be.
            cmbSchemeItems.Enabled = false;
            // The ids are assigned before the three refresh calls run.
            _selectedActivityId = activityId;
            _selectedLevelId = levelId;
            _selectedRoomId = roomId;
            RefreshActivityComboBox();
            RefreshLevelComboBox();
            RefreshRoomComboBox();
        }

        protected override void RefreshScheduleUserControl()
        {
            // Forces the first scheme item on every refresh. On an empty combo box, setting
            // SelectedIndex to 0 throws ArgumentOutOfRangeException.
            cmbSchemeItems.SelectedIndex = 0;
            var schemeItemId = GetSelectedSchemeItemId();
            var teacherId = GetSelectedTeacherId();
            var roomId = GetSelectedRoomId();
            var levelId = GetSelectedLevelId();
            var activityId = GetSelectedActivityId();
            var categoryId = GetSelectedCategoryId();

            var filter = new PupilClassHelper.PupilClassFilter() { PupilId = _pupilId, SelectedActivityId = activityId, SelectedLevelId = levelId, SelectedRoomId = roomId, SelectedSchemeItemId = schemeItemId, SelectedTeacherId = teacherId };
            _pupilClasses = PupilClassHelper.GetSchedulePupilClassByPupil(filter, ClassesScheduleId);

            // When a category is chosen, only classes whose start time and day of week pass
            // VerifyScheduleRules are kept. Otherwise the unfiltered list is shown.
            if (categoryId > 0)
            {
                _pupilScheduleDataModel = new PupilScheduleDataModel()
                {
                    PupilId = _pupilId,
                    PupilClasses = _pupilClasses.Where(x => VerifyScheduleRules(x.InitialSchedule, x.DayOfWeek)).ToList(),
                };
            }
            else
            {
                _pupilScheduleDataModel = new PupilScheduleDataModel()
                {
                    PupilId = _pupilId,
                    PupilClasses = _pupilClasses,
                };
            }

            pupilScheduleUserControl.DataModel = _pupilScheduleDataModel;
        }

        protected override void LoadPupilClassesEnumerators(PupilClassEx pupilClass)
        {
            // Loads every scheduled occurrence that shares this class code within the same classes
            // schedule.
            _pupilClassByCode = PupilClass.SelectPupilClassScheduledByCode(
                pupilClass.Code, ClassesScheduleId);

            var daysOfWeek = _pupilClassByCode.Select(x => x.DayOfWeek).ToList();

            // Both decorators wrap the same list of days and differ only in their second argument.
            _pupilClassesDaysOfWeekForwardEnum = new RoundEnumerableDecorator<int>(daysOfWeek, 0);
            _pupilClassesDaysOfWeekBackwardEnum = new RoundEnumerableDecorator<int>(daysOfWeek, 1);
        }

        protected override void EnrollPupil(long pupilId, long pupilClassId)
        {
            var schemeItemId = GetSelectedSchemeItemId();
            var hasBeenEnrolled = false;

            // A positive id enrolls only while the pupil is below the product's weekly frequency.
            // For example, with a frequency of 2 and 2 classes already enrolled, 2 < 2 fails, so a
            // message is shown and nothing is enrolled.
            if (schemeItemId > 0)
            {
                var schemeItem = new SchemeItem(schemeItemId, null);
                var product = new Product(schemeItem.ProductId, null);
                var enrolledClassesCount = Pupil.GetEnrolledPupilClassesCountFromSchemeItemId(_pupilId, schemeItemId);

                if (enrolledClassesCount < product.Frequency)
                {
                    PupilUtil.EnrollPupil(pupilId, pupilClassId, schemeItemId);
                    hasBeenEnrolled = true;
                }
                else
                {
                    MessageBox.Show(String.Format(
                        "O Aluno não pode mais ser matriculado na turma pelo item de plano '{0}'",
                        string.Format("{0} {1} vezes/semana", new Activity(product.ActivityId).Name, product.Frequency)), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (schemeItemId == 0)
            {
                // Zero means no scheme item, and enrollment goes ahead only if the user answers
                // Yes.
                if (MessageBox.Show("Esta matrícula não está vinculada a nenhum item de pacote do aluno. Deseja continuar assim mesmo?",
                                        "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    PupilUtil.EnrollPupil(pupilId, pupilClassId, schemeItemId);
                    hasBeenEnrolled = true;
                }
            }
            else
            {
                // A negative id enrolls at once as a reserve. The schedule's ReserveDate becomes
                // the run date of a ReserveRelease task for the new enrollment row and is also
                // written onto that row.
                var classesSchedule = new ClassesSchedule(ClassesScheduleId);

                var pupilClassesId = PupilUtil.EnrollPupil(pupilId, pupilClassId, schemeItemId);
                hasBeenEnrolled = true;

                var reserveReleaseTask = new ReserveRelease
                {
                    ExecuteDate = classesSchedule.ReserveDate,
                    RelPupilClassId = pupilClassesId,
                };

                var relPupilClass = new RelPupilClass(pupilClassesId)
                {
                    ReserveDate = reserveReleaseTask.ExecuteDate,
                };
                // The row is updated with the reserve date before the release task is saved.
                relPupilClass.Update();

                reserveReleaseTask.Save();
            }

            //executa a impressão do ticket, mas somente se houve uma enturmação. 
            if (hasBeenEnrolled && AppRegistry.Instance.PrintReserveClasses)
            {
                using (var dlgConfirmPrint = new DlgConfirmPrint())
                {
                    dlgConfirmPrint.PupilName = Person.GetFromPupilId(_pupilId).Name;
                    // The first ticket prints only when the dialog returns OK.
                    if (dlgConfirmPrint.ShowDialog() == DialogResult.OK)
                    {
                        PupilUtil.PrintTicketClass(pupilId, pupilClassId, true, true);
                        // A PrintOption of 1 prints an identical second ticket.
                        if (dlgConfirmPrint.PrintOption == 1)
                        {
                            //faz a segunda cópia para o aluno.
                            PupilUtil.PrintTicketClass(pupilId, pupilClassId, true, true);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Identifies the classes schedule used by the class lookups and by the reserve path.
        /// </summary>
        public long ClassesScheduleId { get; set; }
    }
}

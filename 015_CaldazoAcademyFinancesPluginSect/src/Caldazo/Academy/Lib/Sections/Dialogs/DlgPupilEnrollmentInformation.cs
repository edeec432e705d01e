using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Controls;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// The details of a class seen from a pupil's timetable, with the one action the timetable
    /// offers for it (Operation): enrol or leave the class, schedule or cancel an extra class. The
    /// action is handed back through EnrollmentRequested; "&lt;" and "&gt;" ask for the sessions of
    /// the same class on other days.
    /// </summary>
    public partial class DlgPupilEnrollmentInformation : Form
    {
        public event EventHandler<EventArgs> PreviousPupilClassExRequested;
        public event EventHandler<EventArgs> NextPupilClassExRequested;
        public event EventHandler<EventArgs> RefreshRequested;
        public event EventHandler<PupilEnrollmentEventArgs> EnrollmentRequested;

        private PupilClassEx _pupilClassEx;
        private PupilEnrollmentEventArgs.Operations _operation;

        public DlgPupilEnrollmentInformation()
        {
            InitializeComponent();
            // Goes through the setter so the button text always matches the stored operation.
            Operation = PupilEnrollmentEventArgs.Operations.Enrollment;
        }

        /// <summary>
        /// The day of the session shown; DateTime.MinValue when the class is shown without a day.
        /// Read when PupilClassEx is set.
        /// </summary>
        public DateTime PupilClassDate { get; set; }

        /// <summary>
        /// Setting this refreshes the details at once and copies PupilClassDate, so set the date
        /// first. Null leaves the previous details on screen.
        /// </summary>
        public PupilClassEx PupilClassEx
        {
            get { return _pupilClassEx; }
            set
            {
                _pupilClassEx = value;
                RefreshControl();
            }
        }

        public string PupilName
        {
            get { return lblPupilName.Text; }
            set { lblPupilName.Text = value; }
        }

        /// <summary>
        /// The action offered by the button; its text follows it.
        /// </summary>
        public PupilEnrollmentEventArgs.Operations Operation
        {
            get { return _operation; }
            set
            {
                _operation = value;
                // Any other value keeps the button's previous text.
                switch (value)
                {
                    case PupilEnrollmentEventArgs.Operations.Enrollment:
                        btnOperation.Text = "&Matricular";
                        break;
                    case PupilEnrollmentEventArgs.Operations.Disenrollment:
                        btnOperation.Text = "&Desmatricular";
                        break;
                    case PupilEnrollmentEventArgs.Operations.ScheduleExtraClass:
                        btnOperation.Text = "&Agendar aula";
                        break;
                    case PupilEnrollmentEventArgs.Operations.UnscheduleExtraClass:
                        btnOperation.Text = "&Cancelar aula";
                        break;
                }
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Refresh requests from the inner control are forwarded only after the form has
            // loaded.
            pupilClassInformationUserControl.RefreshRequested += OnInformationRefreshRequested;
        }

        private void OnInformationRefreshRequested(object sender, EventArgs e)
        {
            // With no subscriber, the request is dropped.
            if (RefreshRequested != null)
            {
                RefreshRequested(sender, e);
            }
        }

        private void OnOperationClick(object sender, EventArgs e)
        {
            // With no class shown, the button does nothing and the dialog stays open.
            if (_pupilClassEx == null)
            {
                return;
            }

            // The event is raised while the dialog is still open. The result is set afterwards
            // even when no one listens, so the button always closes a modal dialog.
            if (EnrollmentRequested != null)
            {
                EnrollmentRequested(this, new PupilEnrollmentEventArgs
                {
                    Operation = _operation,
                    PupilClassId = _pupilClassEx.Id,
                    AttachedDay = PupilClassDate
                });
            }

            DialogResult = DialogResult.OK;
        }

        private void OnPreviousPupilClassClick(object sender, EventArgs e)
        {
            if (PreviousPupilClassExRequested != null)
            {
                // Unlike EnrollmentRequested, the sender is the button, not the dialog. The
                // click's own arguments travel in OriginalEventArgs.
                PreviousPupilClassExRequested(sender, new FinancesPlugin.Sections.Dialogs.PreviousPupilClassEventArgs { OriginalEventArgs = e, Type = 0 });
            }
        }

        private void OnNextPupilClassClick(object sender, EventArgs e)
        {
            if (NextPupilClassExRequested != null)
            {
                NextPupilClassExRequested(sender, new FinancesPlugin.Sections.Dialogs.NextPupilClassEventArgs { OriginalEventArgs = e, Type = 0 });
            }
        }

        private void OnPnlHeaderPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlHeader.Width, pnlHeader.Height), Border3DStyle.Etched, Border3DSide.Bottom);
        }

        private void OnPnlButtonsPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlButtons.Width, pnlButtons.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        private void RefreshControl()
        {
            if (_pupilClassEx == null)
            {
                return;
            }

            pupilClassInformationUserControl.PupilClassId = _pupilClassEx.Id;
            pupilClassInformationUserControl.ReplacementVacancies = _pupilClassEx.ReplacementVacancies;
            pupilClassInformationUserControl.LevelName = _pupilClassEx.LevelName;
            // The day number is used as an index into the list of day names. For example, day 0
            // picks the first entry, and a value outside the list throws.
            pupilClassInformationUserControl.DayOfWeek = DaysOfWeekConst.GetNameValues()[Convert.ToInt32(_pupilClassEx.DayOfWeek)].Name;
            pupilClassInformationUserControl.RoomName = _pupilClassEx.RoomName;
            pupilClassInformationUserControl.OccupiedReplacementVacancies = _pupilClassEx.OccupiedReplacementVacancies;
            pupilClassInformationUserControl.Occupancy = _pupilClassEx.Occupancy;
            pupilClassInformationUserControl.Vacancies = _pupilClassEx.Vacancies;
            pupilClassInformationUserControl.FinalTimetable = _pupilClassEx.FinalSchedule;
            pupilClassInformationUserControl.InitialTimetable = _pupilClassEx.InitialSchedule;
            pupilClassInformationUserControl.ActivityName = _pupilClassEx.ActivityName;
            pupilClassInformationUserControl.TeacherName = _pupilClassEx.TeacherName;
            pupilClassInformationUserControl.Code = _pupilClassEx.Code;
            pupilClassInformationUserControl.ExtraClassStatus = _pupilClassEx.ExtraClassStatus;
            // All values are copied first, so the inner control redraws once with a consistent
            // set.
            pupilClassInformationUserControl.PupilClassDate = PupilClassDate;
            pupilClassInformationUserControl.RefreshControl();
        }
    }
}

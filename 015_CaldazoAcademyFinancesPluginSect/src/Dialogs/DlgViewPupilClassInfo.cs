/*
 * Shows a read-only detail view of one pupil class in a dialog, looking the class up by its
 * numeric id. Setting PupilClassId rebuilds the record and its level, room, activity and teacher
 * names, copies them into the embedded information control, and then asks that control to redraw.
 * The < and > buttons do not change the class themselves; they raise events so the owner can pick
 * another class and assign its id. Refresh requests from the inner control reach the owner through
 * this dialog's RefreshRequested, wired up when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldazo.Academy.Lib.DataObjects;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.Sections.Controls;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public class DlgViewPupilClassInfo : Form
    {
        #region Events

        /// <summary>
        /// Both navigation events pass the clicked button as sender and the click's original
        /// EventArgs, and nothing is raised when no handler is attached.
        /// </summary>
        public event EventHandler<EventArgs> PreviousPupilClassExRequested;
        public event EventHandler<EventArgs> NextPupilClassExRequested;
        /// <summary>
        /// Raised when the embedded information control raises its own RefreshRequested.
        /// </summary>
        public event EventHandler<EventArgs> RefreshRequested;

        #endregion

        #region Properties
        private long _pupilClassId;
        /// <summary>
        /// Every assignment reloads and redraws the whole view at once, even when the same id is
        /// assigned again.
        /// </summary>
        public long PupilClassId
        {
            get { return _pupilClassId; }
            set
            {
                _pupilClassId = value;
                RefreshControl();
            }
        }
        /// <summary>
        /// Passes straight through to the inner control, and RefreshControl does not assign it.
        /// </summary>
        public DateTime ReserveDate
        {
            get
            {
                return pupilClassInformationUserControl.ReserveDate;
            }
            set
            {
                pupilClassInformationUserControl.ReserveDate = value;
            }
        }

        #endregion

        #region Constructor

        public DlgViewPupilClassInfo()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Event Wrappers

        private void OnLoad(object sender, EventArgs e)
        {
            // This adds the handlers attached at this moment; any added to RefreshRequested after
            // Load are not forwarded, so subscribe before showing the form.
            this.pupilClassInformationUserControl.RefreshRequested += this.RefreshRequested;
        }

        private void OnPnlButtonsPaint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.pnlButtons.Width, this.pnlButtons.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        private void OnPnlHeaderPaint(object sender, PaintEventArgs e)
        {
            Panel pnlHeader = sender as Panel;
            if (pnlHeader != null)
            {
                // The cast guards against this handler being wired to something other than a
                // Panel.
                ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlHeader.Width, pnlHeader.Height), Border3DStyle.Etched, Border3DSide.Bottom);
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form even when a child control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }

        private void OnPreviousPupilClassClick(object sender, EventArgs e)
        {
            if (this.PreviousPupilClassExRequested != null)
            {
                this.PreviousPupilClassExRequested(sender, e);
            }
        }

        private void OnNextPupilClassClick(object sender, EventArgs e)
        {
            if (this.NextPupilClassExRequested != null)
            {
                this.NextPupilClassExRequested(sender, e);
            }
        }

        #endregion

        #region Help Methods

        private void RefreshControl()
        {
            PupilClass pupilClass = new PupilClass(_pupilClassId, null);
            string levelName = new ClassLevel(pupilClass.LevelId).Description;
            string roomName = new Room(pupilClass.RoomId).Description;
            string activityName = new Activity(pupilClass.ActivityId).Name;
            string teacherName = Person.GetFromEmployeeId(pupilClass.TeacherId).Name;

            this.pupilClassInformationUserControl.PupilClassId = pupilClass.Id;
            this.pupilClassInformationUserControl.ReplacementVacancies = pupilClass.ReplacementVacancies;
            this.pupilClassInformationUserControl.LevelName = levelName;
            // The day is converted to an int and used as an index into the name list, so a value
            // of 3 picks the fourth entry; a value outside the list throws.
            this.pupilClassInformationUserControl.DayOfWeek = DaysOfWeekConst.GetNameValues()[Convert.ToInt32(pupilClass.DayOfWeek)].Name;
            this.pupilClassInformationUserControl.RoomName = roomName;
            this.pupilClassInformationUserControl.OccupiedReplacementVacancies = 0;
            this.pupilClassInformationUserControl.Occupancy = pupilClass.Occupancy;
            this.pupilClassInformationUserControl.Vacancies = pupilClass.Vacancies;
            // HH:mm gives a 24-hour time, so 2:05 pm shows as 14:05.
            this.pupilClassInformationUserControl.FinalTimetable = pupilClass.FinalTimetable.ToString("HH:mm");
            this.pupilClassInformationUserControl.InitialTimetable = pupilClass.InitialTimetable.ToString("HH:mm");
            this.pupilClassInformationUserControl.ActivityName = activityName;
            this.pupilClassInformationUserControl.TeacherName = teacherName;
            this.pupilClassInformationUserControl.Code = pupilClass.Code;
            this.pupilClassInformationUserControl.ExtraClassStatus = pupilClass.ExtraClassStatus; 
            // This is called last so the inner control redraws only after every field above is
            // set.
            this.pupilClassInformationUserControl.RefreshControl();
        }

        #endregion

        #endregion

        #region Designer

        private IContainer components = null;
        private Panel pnlButtons;
        private Button btnClose;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private PupilClassInformationUserControl pupilClassInformationUserControl;
        private Button btnNextPupilClass;
        private Button btnPreviousPupilClass;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header docks top at 50 high and the button panel bottom at 44, which leaves 607 - 50
        /// - 44 = 513 for the Fill-docked information control. Close is the AcceptButton, and its
        /// Cancel result closes the dialog when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new Panel();
            this.btnClose = new Button();
            this.pnlHeader = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnNextPupilClass = new Button();
            this.btnPreviousPupilClass = new Button();
            this.pupilClassInformationUserControl = new PupilClassInformationUserControl();
            this.pnlButtons.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 563);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(653, 44);
            this.pnlButtons.TabIndex = 18;
            this.pnlButtons.Paint += new PaintEventHandler(this.OnPnlButtonsPaint);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(278, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(97, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(653, 50);
            this.pnlHeader.TabIndex = 19;
            this.pnlHeader.Paint += new PaintEventHandler(this.OnPnlHeaderPaint);
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(380, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nesta janela você pode visualizar os detalhes da turma selecionada na tabela.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(112, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Detalhes da turma";
            // 
            // btnNextPupilClass
            // 
            this.btnNextPupilClass.FlatStyle = FlatStyle.Flat;
            this.btnNextPupilClass.Location = new Point(607, 56);
            this.btnNextPupilClass.Name = "btnNextPupilClass";
            this.btnNextPupilClass.Size = new Size(34, 23);
            this.btnNextPupilClass.TabIndex = 63;
            this.btnNextPupilClass.Text = ">";
            this.btnNextPupilClass.UseVisualStyleBackColor = true;
            this.btnNextPupilClass.Click += new EventHandler(this.OnNextPupilClassClick);
            // 
            // btnPreviousPupilClass
            // 
            this.btnPreviousPupilClass.FlatStyle = FlatStyle.Flat;
            this.btnPreviousPupilClass.Location = new Point(567, 56);
            this.btnPreviousPupilClass.Name = "btnPreviousPupilClass";
            this.btnPreviousPupilClass.Size = new Size(34, 23);
            this.btnPreviousPupilClass.TabIndex = 62;
            this.btnPreviousPupilClass.Text = "<";
            this.btnPreviousPupilClass.UseVisualStyleBackColor = true;
            this.btnPreviousPupilClass.Click += new EventHandler(this.OnPreviousPupilClassClick);
            // 
            // pupilClassInformationUserControl
            // 
            this.pupilClassInformationUserControl.ActivityName = null;
            this.pupilClassInformationUserControl.Code = null;
            this.pupilClassInformationUserControl.DayOfWeek = null;
            this.pupilClassInformationUserControl.Dock = DockStyle.Fill;
            this.pupilClassInformationUserControl.FinalTimetable = null;
            this.pupilClassInformationUserControl.InitialTimetable = null;
            this.pupilClassInformationUserControl.LevelName = null;
            this.pupilClassInformationUserControl.Location = new Point(0, 50);
            this.pupilClassInformationUserControl.Name = "pupilClassInformationUserControl";
            this.pupilClassInformationUserControl.Occupancy = 0;
            this.pupilClassInformationUserControl.OccupiedReplacementVacancies = 0;
            this.pupilClassInformationUserControl.PupilClassDate = new DateTime(((long)(0)));
            this.pupilClassInformationUserControl.PupilClassId = ((long)(0));
            this.pupilClassInformationUserControl.ReplacementVacancies = 0;
            this.pupilClassInformationUserControl.RoomName = null;
            this.pupilClassInformationUserControl.Size = new Size(653, 513);
            this.pupilClassInformationUserControl.TabIndex = 61;
            this.pupilClassInformationUserControl.TeacherName = null;
            this.pupilClassInformationUserControl.Vacancies = 0;
            // 
            // DlgViewPupilClassInfo
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(653, 607);
            this.Controls.Add(this.pupilClassInformationUserControl);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.btnPreviousPupilClass);
            this.Controls.Add(this.btnNextPupilClass);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "DlgViewPupilClassInfo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Visualizar detalhes da turma...";
            this.Load += new EventHandler(this.OnLoad);
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.pnlButtons.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Shows the details of one pupil class in a dialog, taking an already prepared PupilClassEx
 * instead of looking anything up. Assigning PupilClassEx copies its names, counts, schedule
 * strings and code into the embedded information control, together with the dialog's
 * PupilClassDate, and then asks that control to redraw. The < and > buttons wrap their click
 * arguments in navigation event args marked as button clicks, then raise events so the owner can
 * supply a different class. Refresh requests from the inner control reach the owner through
 * RefreshRequested once the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Caldazo.Academy.Lib.DataObjects;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.Sections.Controls;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public class DlgViewPupilClassInformation : Form
    {
        #region Events

        /// <summary>
        /// The args passed are a PreviousPupilClassEventArgs or NextPupilClassEventArgs, so
        /// handlers can cast to read Type and the raw click's OriginalEventArgs.
        /// </summary>
        public event EventHandler<EventArgs> PreviousPupilClassExRequested;
        public event EventHandler<EventArgs> NextPupilClassExRequested;
        /// <summary>
        /// Raised when the embedded information control raises its own RefreshRequested.
        /// </summary>
        public event EventHandler<EventArgs> RefreshRequested;

        #endregion

        #region Properties
        /// <summary>
        /// This is read only inside RefreshControl. Set it before PupilClassEx, or the control
        /// keeps the earlier date until the next assignment.
        /// </summary>
        public DateTime PupilClassDate { get; set; }

        private PupilClassEx _pupilClassEx;
        /// <summary>
        /// Each assignment redraws at once, and assigning null throws when RefreshControl reads Id.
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

        #endregion

        #region Constructor

        public DlgViewPupilClassInformation()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Event Wrappers

        private void OnLoad(object sender, EventArgs e)
        {
            // This adds only the handlers attached now, so anything subscribed to RefreshRequested
            // after Load is never reached.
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
                ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlHeader.Width, pnlHeader.Height), Border3DStyle.Etched, Border3DSide.Bottom);
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape is seen here even when a child control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }

        private void OnPreviousPupilClassClick(object sender, EventArgs e)
        {
            // The wrapper keeps the raw click arguments reachable for handlers that need them.
            PreviousPupilClassEventArgs originalEventArgs = new PreviousPupilClassEventArgs();
            originalEventArgs.OriginalEventArgs = e;
            originalEventArgs.Type = 0; //Recognizing click from button 
            if (this.PreviousPupilClassExRequested != null)
            {
                this.PreviousPupilClassExRequested(sender, originalEventArgs);
            }
        }

        private void OnNextPupilClassClick(object sender, EventArgs e)
        {
            NextPupilClassEventArgs originalEventArgs = new NextPupilClassEventArgs();
            originalEventArgs.OriginalEventArgs = e;
            originalEventArgs.Type = 0; //Recognizing click from button 
            if (this.NextPupilClassExRequested != null)
            {
                this.NextPupilClassExRequested(sender, originalEventArgs);
            }
        }

        #endregion

        #region Help Methods

        private void RefreshControl()
        {
            this.pupilClassInformationUserControl.PupilClassId = _pupilClassEx.Id;
            this.pupilClassInformationUserControl.ReplacementVacancies = _pupilClassEx.ReplacementVacancies;
            this.pupilClassInformationUserControl.LevelName = _pupilClassEx.LevelName;
            // The day is converted to an int and used as an index into the name list, so 0 picks
            // the first entry; a value out of range throws.
            this.pupilClassInformationUserControl.DayOfWeek = DaysOfWeekConst.GetNameValues()[Convert.ToInt32(_pupilClassEx.DayOfWeek)].Name;
            this.pupilClassInformationUserControl.RoomName = _pupilClassEx.RoomName;
            this.pupilClassInformationUserControl.OccupiedReplacementVacancies = _pupilClassEx.OccupiedReplacementVacancies;
            this.pupilClassInformationUserControl.Occupancy = _pupilClassEx.Occupancy;
            this.pupilClassInformationUserControl.Vacancies = _pupilClassEx.Vacancies;
            // The schedules are already strings here and are passed on without formatting.
            this.pupilClassInformationUserControl.FinalTimetable = _pupilClassEx.FinalSchedule;
            this.pupilClassInformationUserControl.InitialTimetable = _pupilClassEx.InitialSchedule;
            this.pupilClassInformationUserControl.ActivityName = _pupilClassEx.ActivityName;
            this.pupilClassInformationUserControl.TeacherName = _pupilClassEx.TeacherName;
            this.pupilClassInformationUserControl.Code = _pupilClassEx.Code;
            this.pupilClassInformationUserControl.ExtraClassStatus = _pupilClassEx.ExtraClassStatus; 
            // The control takes whatever date the caller set before this assignment.
            this.pupilClassInformationUserControl.PupilClassDate = this.PupilClassDate;
            // This runs after every property is set, so the redraw sees a complete record.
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
        /// The navigation buttons are added first, which puts them in front of the Fill-docked
        /// control they overlap at y 56. That control gets 607 - 50 - 44 = 513 pixels between the
        /// header and the button panel.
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
            // DlgViewPupilClassInformation
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(653, 607);
            this.Controls.Add(this.btnNextPupilClass);
            this.Controls.Add(this.btnPreviousPupilClass);
            this.Controls.Add(this.pupilClassInformationUserControl);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "DlgViewPupilClassInformation";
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

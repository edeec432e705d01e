/*
 * Shows the details of one class in a read-only dialog. Assigning PupilClassEx copies its fields,
 * plus PupilClassDate, into the embedded information control and asks that control to redraw. The
 * < and > buttons do not step through classes themselves: they raise PreviousPupilClassExRequested
 * or NextPupilClassExRequested, and a subscriber that wants the dialog to move must assign a new
 * PupilClassEx. Set PupilClassDate before PupilClassEx, because the date reaches the control only
 * during that assignment. Escape disposes the form, and Enter or Fechar click btnClose, whose
 * Cancel result closes the dialog when it is shown modally.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Controls;

#endregion

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public class DlgViewPupilClassNoEnrollmentInformation : Form
    {
        #region Properties
        private PupilClassEx _pupilClassEx = null;

        public PupilClassEx PupilClassEx
        {
            get { return _pupilClassEx; }
            set
            {
                _pupilClassEx = value;

                // The display is refreshed on every assignment, so the value must not be null:
                // RefreshControl reads its members at once.
                RefreshControl();
            }
        }

        /// <summary>
        /// This is read only inside RefreshControl, so changing it alone does not update the
        /// display until PupilClassEx is assigned again.
        /// </summary>
        public DateTime PupilClassDate { get; set; }

        #endregion



        #region Events

        /// <summary>
        /// Raised with the clicked button, not the form, as sender, and with a
        /// PreviousPupilClassEventArgs that carries the original click arguments and Type 1.
        /// </summary>
        public event EventHandler<EventArgs> PreviousPupilClassExRequested;

        public event EventHandler<EventArgs> NextPupilClassExRequested;

        public event EventHandler<EventArgs> RefreshRequested;

        #endregion

        public DlgViewPupilClassNoEnrollmentInformation()
        {
            InitializeComponent();

        }

        

        private void OnLoad(object sender, EventArgs e)
        {
        }

        private void OnPnlButtonsPaint(object sender, PaintEventArgs e)
        {
            // Draws an etched line along the top edge of the button strip, to separate it from the
            // content above.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlButtons.Width, pnlButtons.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        private void OnPnlHeaderPaint(object sender, PaintEventArgs e)
        {
            Panel pnlHeader = sender as Panel;
            // The size comes from sender, so the header border is drawn only when the handler is
            // attached to a Panel.
            if (pnlHeader != null) ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlHeader.Width, pnlHeader.Height), Border3DStyle.Etched, Border3DSide.Bottom);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches this handler even when a
            // child control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }
        }

        private void OnPreviousPupilClassClick(object sender, EventArgs e)
        {
            PreviousPupilClassEventArgs args = new PreviousPupilClassEventArgs();
            args.OriginalEventArgs = e;
            args.Type = 1;

            // With no subscriber the click is ignored.
            if (PreviousPupilClassExRequested != null)
            {
                PreviousPupilClassExRequested(sender, args);
            }
        }

        private void OnNextPupilClassClick(object sender, EventArgs e)
        {
            NextPupilClassEventArgs args = new NextPupilClassEventArgs();
            args.OriginalEventArgs = e;
            args.Type = 1;

            if (NextPupilClassExRequested != null)
            {
                NextPupilClassExRequested(sender, args);
            }
        }

        private void RefreshControl()
        {
            // Each field is copied before the control's own RefreshControl runs at the end, so the
            // control draws from a full set of values.
            pupilClassNoEnrollmentInformationUserControl.PupilClassId = _pupilClassEx.Id;
            pupilClassNoEnrollmentInformationUserControl.ReplacementVacancies = _pupilClassEx.ReplacementVacancies;
            pupilClassNoEnrollmentInformationUserControl.LevelName = _pupilClassEx.LevelName;
            // DayOfWeek is turned into an int and used as an index into the list from
            // GetNameValues. For example, a value of 2 shows the Name of element [2]. A value
            // outside the list throws.
            pupilClassNoEnrollmentInformationUserControl.DayOfWeek = Caldazo.Academy.Lib.Util.Constants.DaysOfWeekConst.GetNameValues()[Convert.ToInt32(_pupilClassEx.DayOfWeek)].Name;
            pupilClassNoEnrollmentInformationUserControl.RoomName = _pupilClassEx.RoomName;
            pupilClassNoEnrollmentInformationUserControl.OccupiedReplacementVacancies = _pupilClassEx.OccupiedReplacementVacancies;
            pupilClassNoEnrollmentInformationUserControl.Occupancy = _pupilClassEx.Occupancy;
            pupilClassNoEnrollmentInformationUserControl.Vacancies = _pupilClassEx.Vacancies;
            pupilClassNoEnrollmentInformationUserControl.FinalTimetable = _pupilClassEx.FinalSchedule;
            pupilClassNoEnrollmentInformationUserControl.InitialTimetable = _pupilClassEx.InitialSchedule;
            pupilClassNoEnrollmentInformationUserControl.ActivityName = _pupilClassEx.ActivityName;
            pupilClassNoEnrollmentInformationUserControl.TeacherName = _pupilClassEx.TeacherName;
            pupilClassNoEnrollmentInformationUserControl.Code = _pupilClassEx.Code;
            pupilClassNoEnrollmentInformationUserControl.ExtraClassStatus = _pupilClassEx.ExtraClassStatus;
            pupilClassNoEnrollmentInformationUserControl.PupilClassDate = PupilClassDate;
            // This must stay last, after every property above has been set.
            pupilClassNoEnrollmentInformationUserControl.RefreshControl();
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlButtons;
        private Button btnClose;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private Button btnNextPupilClass;
        private Button btnPreviousPupilClass;
        private PupilClassNoEnrollmentInformationUserControl pupilClassNoEnrollmentInformationUserControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header is docked to the top at 50 pixels and the button strip to the bottom at 44.
        /// The navigation buttons sit at y 56 and the information control starts below them at y
        /// 85.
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
            this.pupilClassNoEnrollmentInformationUserControl = new PupilClassNoEnrollmentInformationUserControl();
            this.pnlButtons.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 387);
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
            // pupilClassNoEnrollmentInformationUserControl
            // 
            this.pupilClassNoEnrollmentInformationUserControl.ActivityName = null;
            this.pupilClassNoEnrollmentInformationUserControl.Code = null;
            this.pupilClassNoEnrollmentInformationUserControl.DayOfWeek = null;
            this.pupilClassNoEnrollmentInformationUserControl.ExtraClassStatus = 0;
            this.pupilClassNoEnrollmentInformationUserControl.FinalTimetable = null;
            this.pupilClassNoEnrollmentInformationUserControl.InitialTimetable = null;
            this.pupilClassNoEnrollmentInformationUserControl.LevelName = null;
            this.pupilClassNoEnrollmentInformationUserControl.Location = new Point(0, 85);
            this.pupilClassNoEnrollmentInformationUserControl.Name = "pupilClassNoEnrollmentInformationUserControl";
            this.pupilClassNoEnrollmentInformationUserControl.Occupancy = 0;
            this.pupilClassNoEnrollmentInformationUserControl.OccupiedReplacementVacancies = 0;
            this.pupilClassNoEnrollmentInformationUserControl.PupilClassDate = new DateTime(0L);
            this.pupilClassNoEnrollmentInformationUserControl.PupilClassId = 0L;
            this.pupilClassNoEnrollmentInformationUserControl.ReplacementVacancies = 0;
            this.pupilClassNoEnrollmentInformationUserControl.ReserveDate = new DateTime(0L);
            this.pupilClassNoEnrollmentInformationUserControl.RoomName = null;
            this.pupilClassNoEnrollmentInformationUserControl.Size = new Size(650, 299);
            this.pupilClassNoEnrollmentInformationUserControl.TabIndex = 64;
            this.pupilClassNoEnrollmentInformationUserControl.TeacherName = null;
            this.pupilClassNoEnrollmentInformationUserControl.Vacancies = 0;
            // 
            // DlgViewPupilClassNoEnrollmentInformation
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(653, 431);
            this.Controls.Add(this.pupilClassNoEnrollmentInformationUserControl);
            this.Controls.Add(this.btnNextPupilClass);
            this.Controls.Add(this.btnPreviousPupilClass);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "DlgViewPupilClassNoEnrollmentInformation";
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

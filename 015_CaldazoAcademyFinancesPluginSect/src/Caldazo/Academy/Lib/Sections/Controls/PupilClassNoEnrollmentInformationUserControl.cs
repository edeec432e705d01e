/*
 * Shows the details of one class session and manages the extra-class bookings for that class on
 * one date. The caller fills the public properties and then calls RefreshControl, which copies
 * them into the labels, loads the PupilClass by id and lists that date's extra classes in
 * dlvExtraClasses. The insert handlers check vacancies and duplicates before writing a
 * PupilExtraClass, may print it, and the remove handler deletes a selected booking. After any
 * change each handler reloads the control and raises RefreshRequested so the host can reload its
 * own views. The enrolment and waiting-list handlers follow the same dialog, write, refresh
 * pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.ListView;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Sections.Dialogs;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    public partial class PupilClassNoEnrollmentInformationUserControl : UserControl
    {
        /// <summary>
        /// Raised after a booking is added or removed, or enrolments change, passing on the sender
        /// and event args of the click that caused it.
        /// </summary>
        public event EventHandler<EventArgs> RefreshRequested;

        /// <summary>
        /// Identifies the class; RefreshFields does nothing while this is 0.
        /// </summary>
        private long   _pupilClassId    = 0;
        public  long PupilClassId
        {
            get { return _pupilClassId  ; }
            set { _pupilClassId = value ; }
        }

        /// <summary>
        /// Capacity for extra classes on the shown date; inserts are refused once the existing
        /// bookings for that date reach this number.
        /// </summary>
        private int	_replacementVacancies = 0;
        public  int ReplacementVacancies
        {
            get { return _replacementVacancies; }
            set { _replacementVacancies = value; }
        }

        /// <summary>
        /// Loaded only by RefreshFields; while it is null, RefreshDataListViews leaves the list
        /// untouched.
        /// </summary>
        private PupilClass _pupilClass = null;
        /// <summary>
        /// Serves both as the list's date filter and as the date given to new bookings;
        /// DateTime.MinValue means no date, and the date label is then left unchanged.
        /// </summary>
        private DateTime _pupilClassDate = DateTime.MinValue;
        private string	_levelName;
        public  string LevelName
        {
            get { return _levelName; }
            set { _levelName = value; }
        }
        /// <summary>
        /// Holds a day name, not a number; the insert handlers look it up in DaysOfWeekConst to get
        /// its numeric value.
        /// </summary>
        private string	_dayOfWeek;
        public  string DayOfWeek
        {
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
        }

        private string	_roomName;
        public  string RoomName
        {
            get { return _roomName; }
            set { _roomName = value; }
        }

        /// <summary>
        /// Shown only as the first half of the "occupied/capacity" text; the vacancy checks count
        /// bookings from the database instead.
        /// </summary>
        private int	_occupiedReplacementVacancies = 0;
        public  int OccupiedReplacementVacancies
        {
            get { return _occupiedReplacementVacancies; }
            set { _occupiedReplacementVacancies = value; }
        }

        private int	_occupancy   = 0;
        public  int Occupancy
        {
            get { return _occupancy; }
            set { _occupancy = value; }
        }

        private int _vacancies = 0;
        public int Vacancies
        {
            get { return _vacancies; }
            set { _vacancies = value; }
        }
        private string _finalTimetable;
        public string FinalTimetable
        {
            get { return _finalTimetable; }
            set { _finalTimetable = value; }
        }
        private string _initialTimetable;
        public string InitialTimetable
        {
            get { return _initialTimetable; }
            set { _initialTimetable = value; }
        }
        private string _activityName;
        public string ActivityName
        {
            get { return _activityName; }
            set { _activityName = value; }
        }
        private string _teacherName;
        public string TeacherName
        {
            get { return _teacherName; }
            set { _teacherName = value; }
        }
        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }



        private int _extraClassStatus;
        public int ExtraClassStatus
        {
            get { return _extraClassStatus; }
            set { _extraClassStatus = value; }
        }

        private DateTime _reserveDate = DateTime.MinValue;
        public DateTime ReserveDate
        {
            get { return _reserveDate; }
            set { _reserveDate = value; }
        }

        public DateTime PupilClassDate
        {
            get { return _pupilClassDate; }
            set { _pupilClassDate = value; }
        }

        /// <summary>
        /// The extra-class list gets two columns, NAME 310 pixels wide and CODE 94, both without a
        /// format so the plain AddColumnField overload is used.
        /// </summary>
        public PupilClassNoEnrollmentInformationUserControl()
        {
            this.InitializeComponent();
            this.AddExtraClassesColumn("NAME", "Nome", null, 310);
            this.AddExtraClassesColumn("CODE", "Código", null, 94);
        }

        /// <summary>
        /// Only reloads the list, so RefreshControl must have run before the control loads;
        /// otherwise _pupilClass is still null and the list stays empty.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            this.RefreshDataListViews();
        }

        private void OnExtraClassesItemFill(object sender, DataListViewArgs e)
        {

        }

        /// <summary>
        /// Books a pupil chosen in DlgSelectPupilToExtraClass as an extra class on this class's
        /// date, with the reason picked in the dialog.
        /// </summary>
        private void OnInsertExtraClassClick(object sender, System.EventArgs e)
        {
            using (DlgSelectPupilToExtraClass dlg = new DlgSelectPupilToExtraClass())
            {
                dlg.ExtraClassDate = this._pupilClassDate;
                dlg.DayOfWeek = Convert.ToInt32(Constants.DaysOfWeekConst.GetValueByName(this._dayOfWeek));
                dlg.ShowDialog();
                // A PupilId of zero or less means no pupil was chosen, so nothing is written.
                if (dlg.PupilId > 0)
                {
                    List<PupilExtraClass> extraClassList = PupilExtraClass.SelectByPupilClassAndDate(this.PupilClassId, dlg.ExtraClassDate);
                    // Free places are capacity minus bookings already stored for the dialog's
                    // date; with capacity 10 and 9 bookings 1 place is left and the insert goes
                    // on, with 10 bookings the result is 0 and the class counts as full.
                    if ((this._replacementVacancies - extraClassList.Count) > 0)
                    {
                        PupilExtraClass refoundExtraClass = PupilExtraClass.SelectByPupilAndDate(dlg.PupilId, this.PupilClassId, dlg.ExtraClassDate);
                        // An Id of zero or less means the pupil has no booking in this class on
                        // that date yet.
                        if (refoundExtraClass.Id <= 0)
                        {
                            //Insert into extra class
                            PupilExtraClass extraClass = new PupilExtraClass();
                            extraClass.PupilClassId = this.PupilClassId;
                            extraClass.PupilId = dlg.PupilId;
                            extraClass.ExtraClassesDate = dlg.ExtraClassDate;
                            extraClass.Reason = Convert.ToInt32(dlg.Reason);
                            extraClass.Insert();

                            if (AppRegistry.Instance.PrintExtraClasses)
                            {
                                using (DlgConfirmPrint printDlg = new DlgConfirmPrint())
                                {
                                    printDlg.PupilName = Person.GetFromPupilId(dlg.PupilId).Name;
                                    if (printDlg.ShowDialog() == DialogResult.OK)
                                    {
                                        // OK prints one copy; PrintOption 1 asks for a second
                                        // copy, so the same booking is printed twice.
                                        PupilUtil.PrintExtraClass(extraClass.Id);
                                        if (printDlg.PrintOption == 1)
                                        {
                                            PupilUtil.PrintExtraClass(extraClass.Id);
                                        }
                                    }
                                }
                            }

                            // For an experimental class the user may go straight on to reserving
                            // places, through DlgPupilEnrollment opened for the same pupil.
                            if (dlg.Reason == Constants.ExtraClassesReasons.Experimental)
                            {
                                if (MessageBox.Show("A aula experimental não garante a reserva das vagas do aluno. Deseja fazer a reserva de vagas?", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    DlgPupilEnrollment pupilEnrollment = new DlgPupilEnrollment();
                                    pupilEnrollment.PupilId = dlg.PupilId;
                                    pupilEnrollment.SchemeItemValue = -10;
                                    pupilEnrollment.ShowDialog();
                                }
                            }

                            this.RefreshControl();

                            if (this.RefreshRequested != null)
                                this.RefreshRequested(sender, e);
                        }
                        else
                        {
                            MessageBox.Show("Aluno já possui aula experimental/reposição neste dia.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Turma cheia, selecione outra data.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the PAY column and row colour of an enrolled-pupil row from its SCHEME_ITEM_ID and
        /// PAY fields.
        /// </summary>
        private void OnEnrolledPupilItemFill(object sender, DataListViewArgs e)
        {
            if (e.Row["SCHEME_ITEM_ID"] != System.DBNull.Value)
            {
                // Reserve and full-scholarship enrolments show a label in place of a payment;
                // other schemes show N/A only when PAY is empty, and keep the PAY text otherwise.
                if (Convert.ToInt64(e.Row["SCHEME_ITEM_ID"]) == (int)Constants.InscriptionType.Reserve)
                {
                    e.Item.SubItems["PAY"].Text = "Reserva";
                }
                else if (Convert.ToInt64(e.Row["SCHEME_ITEM_ID"]) == (int)Constants.InscriptionType.FullScholarship)
                {
                    e.Item.SubItems["PAY"].Text = "Bolsa Integral";
                }
                else if (e.Row["PAY"] == System.DBNull.Value)
                {
                    e.Item.SubItems["PAY"].Text = "N/A";
                }
            }

            if (e.Row["PAY"] != System.DBNull.Value)
            {
                // A row is tinted once a full day has passed since its PAY date: a PAY two days
                // before now plus one day is still in the past, so the row turns MistyRose, while
                // a PAY earlier today is not.
                if (Convert.ToDateTime(e.Row["PAY"]).AddDays(1) < DateTime.Now)
                {
                    e.Item.BackColor = System.Drawing.Color.MistyRose;
                }
            }
        }

        /// <summary>
        /// Applies the class selection made in DlgSelectPupilToEnroll for one pupil; a Cancel
        /// result changes nothing.
        /// </summary>
        private void OnInsertClick(object sender, System.EventArgs e)
        {
            using (DlgSelectPupilToEnroll dlg = new DlgSelectPupilToEnroll())
            {
                dlg.PupilClassId = this.PupilClassId;
                dlg.ReserveDate = this.ReserveDate;

                if (dlg.ShowDialog() != DialogResult.Cancel)
                {
                    // Classes the user unticked are dropped first, each passed the
                    // experimental-class inscription type, before the ticked classes are enrolled.
                    foreach (Int64 pupilClassId in dlg.NewUncheckedPupilClasses)
                    {
                        PupilUtil.DisenrollPupil(dlg.PupilId, pupilClassId, (Int64)Constants.InscriptionType.ExperimentalClass);
                    }
                    foreach (Int64 pupilClassId in dlg.NewCheckedPupilClasses)
                    {
                        Int64 relPupilClassId = PupilUtil.EnrollPupil(dlg.PupilId, pupilClassId, dlg.SchemeItemId);
                        // A reserve enrolment also gets a scheduled ReserveRelease at the chosen
                        // reserve date, and the same date is stored on the new RelPupilClass row.
                        if (dlg.SchemeItemId == (int)Constants.InscriptionType.Reserve)
                        {
                            ReserveRelease reserveRelease = new ReserveRelease() { ExecuteDate = dlg.ReserveDate, RelPupilClassId = relPupilClassId };
                            RelPupilClass relPupilClass = new RelPupilClass(relPupilClassId);
                            relPupilClass.ReserveDate = reserveRelease.ExecuteDate;
                            relPupilClass.Update();
                            reserveRelease.Save();
                        }
                    }

                    this.RefreshControl();

                    if (this.RefreshRequested != null)
                        this.RefreshRequested(sender, e);
                }
            }
        }

        /// <summary>
        /// Uses the formatted, left-aligned overload only when a format is given; with a null
        /// format the column takes just field, caption and width.
        /// </summary>
        private void AddExtraClassesColumn(string fieldName, string alias, string format, int width)
        {
            if (format != null)
            {
                this.dlvExtraClasses.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            }
            else
            {
                this.dlvExtraClasses.AddColumnField(fieldName, alias, width);
            }
        }

        private void AddPupilQueueColumn(string fieldName, string alias, string format, int width)
        {

        }

        /// <summary>
        /// Copies the property values into the labels and reloads _pupilClass from the database;
        /// with no class id every label keeps its old text.
        /// </summary>
        private void RefreshFields()
        {
            if (this._pupilClassId != 0)
            {
                this._pupilClass = new PupilClass(this._pupilClassId);
                if (_pupilClassDate != DateTime.MinValue)
                    lblPupilClassDate.Text = String.Format("{0}", _pupilClassDate.ToString("dd/MM/yyyy"));
                this.htbCode.Text = this._code;
                this.htbTeacher.Text = this._teacherName;
                this.htbActivity.Text = this._activityName;
                this.htbInitialTimetable.Text = this._initialTimetable;
                this.htbFinalTimetable.Text = this._finalTimetable;
                this.htbRoom.Text = this._roomName;
                this.htbDayOfWeek.Text = this._dayOfWeek;
                this.htbLevel.Text = this._levelName;
                // Reads "occupied/capacity", for example "3/10".
                this.htbVacancies.Text = string.Format("{0}/{1}", _occupiedReplacementVacancies, _replacementVacancies);
            }
        }

        /// <summary>
        /// Replaces the list's data with the bookings stored for this class on _pupilClassDate.
        /// </summary>
        private void RefreshDataListViews()
        {
            if (this._pupilClass != null)
            {
                DateTime dateFilter = this._pupilClassDate; 
                this.dlvExtraClasses.DataSource = PupilExtraClass.SelectByPupilClassAndDateDataSet(this._pupilClassId,dateFilter);
            }
        }

        /// <summary>
        /// Deletes the first selected booking after a Yes answer; the record is built from the
        /// row's hidden ID column.
        /// </summary>
        private void OnRemoveExtraClassClick(object sender, System.EventArgs e)
        {
            if (this.dlvExtraClasses.SelectedIndices.Count > 0)
            {
                PupilExtraClass extraClass = new PupilExtraClass(Convert.ToInt64(this.dlvExtraClasses.SelectedItems[0].SubItems["ID"].Text));
                if (MessageBox.Show(String.Format("Deseja remover a aula extra do aluno '{0}' do dia {1} ?", this.dlvExtraClasses.SelectedItems[0].SubItems["NAME"].Text, this.dlvExtraClasses.SelectedItems[0].SubItems["REFERRED_DATE"].Text), "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    extraClass.Delete();
                }

                // The reload and RefreshRequested happen whether the user answered Yes or No, as
                // long as a row was selected.
                this.RefreshControl();

                if (this.RefreshRequested != null)
                    this.RefreshRequested(sender, e);
            }
        }

        /// <summary>
        /// Fields first, then the list, since RefreshFields sets the _pupilClass that
        /// RefreshDataListViews checks.
        /// </summary>
        public void RefreshControl()
        {
            this.RefreshFields();
            this.RefreshDataListViews();
        }

        /// <summary>
        /// The attribute ties this action to a named access-profile permission and modules.
        /// </summary>
        [Caldazo.Academy.Lib.AccessProfilePermissions.PermissionRequired("Secretaria\\Turmas\\Lista de Espera\\Inserir", Modules = "SECRETARIA2;SECRETARIA3")]
        private void tsbInsertPupilInQueue_Click(object sender, EventArgs e)
        {
            // Opens a generic dialog that hosts a QueuePupilClassInputControl in insert mode for
            // this class, so the chosen pupil goes onto the class's waiting list.
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Aluno...";
                dlg.Description = " Selecione o aluno para incluí-lo na lista de espera da turma.";
                QueuePupilClassInputControl input = new QueuePupilClassInputControl();
                input.InputRole = InputControl.InputRoles.Insert;
                input.PupilClassId = this._pupilClassId;

                dlg.InnerControl = input;

                dlg.ShowDialog(this);
                // Reloads after the dialog closes whatever its result was, the same steps as
                // RefreshControl but without raising RefreshRequested.
                this.RefreshFields();
                this.RefreshDataListViews();               
            }
        }

        /// <summary>
        /// Books the pupil chosen in htbPupil on this class's own date with reason NoEnrollment,
        /// using the same capacity and duplicate checks as the dialog-based insert.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            // With no pupil selected, a message asks for one and nothing is written.
            if (htbPupil.SelectedValue != null)
            {
                // htbPupil's selected value is the p.ID column set in its designer query, so it is
                // a pupil id.
                long pupilId = Convert.ToInt32(htbPupil.SelectedValue);

                DateTime extraClassDate = this._pupilClassDate;
                int dayOfWeek = Convert.ToInt32(Constants.DaysOfWeekConst.GetValueByName(this._dayOfWeek));
                List<PupilExtraClass> extraClassList = PupilExtraClass.SelectByPupilClassAndDate(this.PupilClassId, this._pupilClassDate);
                // Capacity is checked against bookings already stored for _pupilClassDate; with
                // capacity 5 and 5 bookings the result is 0 and the class is reported full.
                if ((this._replacementVacancies - extraClassList.Count) > 0)
                {
                    PupilExtraClass refoundExtraClass = PupilExtraClass.SelectByPupilAndDate(pupilId, this.PupilClassId, extraClassDate);
                    // The duplicate check covers bookings of every reason, so a pupil with an
                    // experimental or replacement class that day is refused too.
                    if (refoundExtraClass.Id <= 0)
                    {
                        //Insert into extra class
                        PupilExtraClass extraClass = new PupilExtraClass();
                        extraClass.PupilClassId = this.PupilClassId;
                        extraClass.PupilId = pupilId;
                        extraClass.ExtraClassesDate = extraClassDate;
                        extraClass.Reason = Convert.ToInt32(Constants.ExtraClassesReasons.NoEnrollment);
                        extraClass.Insert();

                        if (AppRegistry.Instance.PrintExtraClasses)
                        {
                            using (DlgConfirmPrint printDlg = new DlgConfirmPrint())
                            {
                                printDlg.PupilName = Person.GetFromPupilId(pupilId).Name;
                                if (printDlg.ShowDialog() == DialogResult.OK)
                                {
                                    // OK prints the booking once, and PrintOption 1 prints a
                                    // second copy.
                                    PupilUtil.PrintExtraClass(extraClass.Id);
                                    if (printDlg.PrintOption == 1)
                                    {
                                        PupilUtil.PrintExtraClass(extraClass.Id);
                                    }
                                }
                            }//using
                        }//if

                        // Reload before raising the event so this control already shows the new
                        // booking when the host reacts.
                        this.RefreshControl();

                        if (this.RefreshRequested != null)
                            this.RefreshRequested(sender, e);
                    }
                    else
                    {
                        MessageBox.Show("Aluno já possui aula experimental/reposição/turma sem matrícula neste dia.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    MessageBox.Show("Turma cheia, selecione outra data.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("Escolha um aluno para inserir na aula.");
            }
        }
    }
}

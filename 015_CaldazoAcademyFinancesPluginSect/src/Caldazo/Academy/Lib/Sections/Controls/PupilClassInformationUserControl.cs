/*
 * A WinForms user control that shows one class's schedule, vacancy counts and extra-class status,
 * along with three grids: enrolled pupils, extra classes and the waiting list. The host sets
 * PupilClassId and the descriptive properties, then calls RefreshControl. RefreshFields loads the
 * PupilClass object and fills the labels and button states, and RefreshDataListViews binds the
 * grids only after that object exists. The toolbar handlers call the data layer, refresh the
 * control, and most of them raise RefreshRequested. The counts shown here are never reloaded by
 * this control, so the host must set them again after changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using TalnoZa.ListView;
using TalnoZa.Patterns;

using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.ScheduleActions;

using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    public class PupilClassInformationUserControl : UserControl
    {
        // propriedades
        private long _pupilClassId;
        /// <summary>
        /// Stays null until RefreshFields runs with a nonzero PupilClassId. While it is null,
        /// RefreshDataListViews leaves all three grids unbound, which is why OnLoad alone shows
        /// empty grids.
        /// </summary>
        private PupilClass _pupilClass;

        /// <summary>
        /// These values come only from the host through the public properties. RefreshFields copies
        /// them into labels and uses the counts to decide which buttons are enabled, so they stay
        /// stale after an enrolment until the host sets them again.
        /// </summary>
        private DateTime _pupilClassDate;
        private string _teacherName;
        private string _activityName;
        private string _initialTimetable;
        private string _finalTimetable;
        private int _vacancies;
        private int _occupancy;
        private int _occupiedReplacementVacancies;
        private string _roomName;
        private string _dayOfWeek;
        private string _levelName;
        private int _replacementVacancies;
        private string _code;
        private int _extraClassStatus;

        // controles do formulário
        private Panel panel1;
        private DataListView dlvEnrolledPupils;
        private IContainer components;
        private ToolStrip toolStrip;
        private ToolStripButton tsbInsert;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbRemove;
        private Label label14;
        private Label htbReplacementVacancies;
        private Label label13;
        private Label htbLevel;
        private Label htbDayOfWeek;
        private Label label8;
        private Label label7;
        private Label htbRoom;
        private Label htbTeacher;
        private Label label6;
        private Label label5;
        private Label htbVacancies;
        private Label label4;
        private Label htbFinalTimetable;
        private Label htbInitialTimetable;
        private Label label3;
        private Label label12;
        private Label htbActivity;
        private Label htbCode;
        private Label lblPupilClassDate;
        private Label lblFreeVacancies;
        private Label htbFreeVacancies;
        private Label lblExtraClassStatus;
        private Label htbExtraClassStatus;
        private TabControl tabControl1;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private Panel panel2;
        private DataListView dlvExtraClasses;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbInsertExtraClass;
        private ToolStripButton tsbRemoveExtraClass;
        private Panel panel3;
        private DataListView dlvPupilQueue;
        private ToolStrip toolStrip2;
        private ToolStripButton tsbInsertPupilInQueue;
        private ToolStripButton tsbRemovePupilFromQueue;
        private ToolStripButton tsbReprint;

        /// <summary>
        /// Raised after enrolment, disenrolment and extra-class insertion or removal, passing on
        /// the toolbar click's sender and arguments so the host can reload the counts. The
        /// waiting-list and reprint handlers never raise it.
        /// </summary>
        public event EventHandler<EventArgs> RefreshRequested;

        public PupilClassInformationUserControl()
        {
            // Must run first, because the column helpers below call AddColumnField on the grids it
            // creates.
            InitializeComponent();

            // The field names must match the data-source columns, and the ItemFill handlers and
            // click handlers look up SubItems by these names ("PAY", "REASON", "ID", "NAME",
            // "REFERRED_DATE"). The enrolled-pupils helper takes width before format, while the
            // other two helpers take format before width.
            AddEnrolledPupilsColumn("CODE", "Matrícula", 100, null);
            AddEnrolledPupilsColumn("NAME", "Nome", 300, null);
            AddEnrolledPupilsColumn("BIRTH_DATE", "Data nascimento", 100, "{0:dd/MM/yyyy}");
            AddEnrolledPupilsColumn("PAY", "Próx. Vencimento", 100, "{0:dd/MM/yyyy}");

            AddExtraClassesColumn("REFERRED_DATE", "Data", "{0:dd/MM/yyyy}", 92);
            AddExtraClassesColumn("NAME", "Nome", null, 310);
            AddExtraClassesColumn("CODE", "Código", null, 94);
            AddExtraClassesColumn("REASON", "Motivo", null, 104);
            // The zero-width ID column is hidden, but the remove and reprint handlers read its
            // text to find the selected record's id.
            AddExtraClassesColumn("ID", "", null, 0);


            AddPupilQueueColumn("CODE", "Matrícula", null, 100);
            AddPupilQueueColumn("NAME", "Nome", null, 300);
            AddPupilQueueColumn("DATE_INCLUSION", "Incluído em", "{0:dd/MM/yy HH:mm}", 200);
            AddPupilQueueColumn("ID", "", null, 0);

        }

        // property
        public long PupilClassId
        {
            get { return _pupilClassId; }
            set { _pupilClassId = value; }
        }

        public int ReplacementVacancies
        {
            get { return _replacementVacancies; }
            set { _replacementVacancies = value; }
        }


        public string LevelName
        {
            get { return _levelName; }
            set { _levelName = value; }
        }
      
        public string DayOfWeek
        {
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
        }

        public string RoomName
        {
            get { return _roomName; }
            set { _roomName = value; }
        }

        public int OccupiedReplacementVacancies
        {
            get { return _occupiedReplacementVacancies; }
            set { _occupiedReplacementVacancies = value; }
        }

        public int Occupancy
        {
            get { return _occupancy; }
            set { _occupancy = value; }
        }

        public int Vacancies
        {
            get { return _vacancies; }
            set { _vacancies = value; }
        }

        public string FinalTimetable
        {
            get { return _finalTimetable; }
            set { _finalTimetable = value; }
        }

        public string InitialTimetable
        {
            get { return _initialTimetable; }
            set { _initialTimetable = value; }
        }

        public string ActivityName
        {
            get { return _activityName; }
            set { _activityName = value; }
        }

        public string TeacherName
        {
            get { return _teacherName; }
            set { _teacherName = value; }
        }

        public DateTime PupilClassDate
        {
            get { return _pupilClassDate; }
            set { _pupilClassDate = value; }
        }



        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// The setter only ever disables the extra-class button, when the value is 0, and never
        /// enables it. RefreshFields recomputes the button from this value, requiring it to equal
        /// Released.
        /// </summary>
        public int ExtraClassStatus 
        {
            get
            {
                return _extraClassStatus;
            }
            set
            {
                _extraClassStatus = value;

                if (_extraClassStatus == 0)
                { 
                    tsbInsertExtraClass.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Starts at DateTime.MinValue and is passed to the enrolment dialog as its initial reserve
        /// date.
        /// </summary>
        private DateTime _reserveDate = DateTime.MinValue;
        public DateTime ReserveDate
        {
            get { return _reserveDate; }
            set { _reserveDate = value; }
        }

        // funções do formulario
        private void OnLoad(object sender, EventArgs e)
        {
            // Has an effect only if RefreshFields has already created _pupilClass, for example
            // through an earlier RefreshControl call.
            RefreshDataListViews();
        }

        // Evento On Fill da ListView dlvExtraClasses
        private void OnExtraClassesItemFill(object sender, DataListViewArgs e)
        {
            if (e.Row != null)
            {
                // Replaces the raw REASON value with its display name from
                // ExtraClassesReasonsConst. The other columns keep their bound text.
                object value = e.Row["REASON"];

                e.Item.SubItems["REASON"].Text =
                    Constants.ExtraClassesReasonsConst.GetNameByValue(value);

            }
        }
        //adicionando extra class
        private void OnInsertExtraClassClick(object sender, EventArgs e)
        {
            using (DlgSelectPupilToExtraClass frm = new DlgSelectPupilToExtraClass())
            {
                frm.ExtraClassDate = _pupilClassDate;
                // The dialog needs the numeric day, but this control holds only the display name,
                // so the name is mapped back through DaysOfWeekConst.
                frm.DayOfWeek = Convert.ToInt32(Constants.DaysOfWeekConst.GetValueByName(_dayOfWeek));
                frm.ShowDialog();

                // The dialog's result is ignored. Only a positive PupilId lets the booking
                // continue, and this early return skips both the refresh and the event.
                if (frm.PupilId <= 0)
                    return;

                // Capacity is checked against the date chosen in the dialog, not _pupilClassDate.
                // For example, with _replacementVacancies 3 and 3 bookings on that date, 3 <= 3
                // blocks the booking, while 2 bookings would allow it.
                List<PupilExtraClass> pupilsExtraClassList = PupilExtraClass.SelectByPupilClassAndDate(PupilClassId, frm.ExtraClassDate);

                if (_replacementVacancies <= pupilsExtraClassList.Count)
                {
                    MessageBox.Show("Turma cheia, selecione outra data.", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // A returned object whose Id is above zero means the pupil already has an extra
                // class in this class on that date, so a duplicate is refused.
                var pupilClassExtraClass = PupilExtraClass.SelectByPupilAndDate(frm.PupilId, PupilClassId, frm.ExtraClassDate);

                if (pupilClassExtraClass.Id > 0)
                {
                    MessageBox.Show("Aluno já possui aula experimental/reposição neste dia.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                PupilExtraClass pec = new PupilExtraClass
                {
                    PupilClassId = PupilClassId,
                    PupilId = frm.PupilId,
                    ExtraClassesDate = frm.ExtraClassDate,
                    Reason = Convert.ToInt32(frm.Reason),
                    Obs = frm.Obs,
                    IsPaid = (int)frm.IsPaid
                };

                // Printing uses pec.Id, so it must come after Insert.
                pec.Insert();

                if (AppRegistry.Instance.PrintExtraClasses)
                {
                    using (DlgConfirmPrint dlgConfirmPrint = new DlgConfirmPrint())
                    {
                        dlgConfirmPrint.PupilName = Person.GetFromPupilId(frm.PupilId).Name;

                        if (dlgConfirmPrint.ShowDialog() == DialogResult.OK)
                        {
                            PupilUtil.PrintExtraClass(pec.Id);

                            // PrintCopy prints the same extra class a second time.
                            if (dlgConfirmPrint.PrintOption == (int)DlgConfirmPrint.PrintOptions.PrintCopy)
                                PupilUtil.PrintExtraClass(pec.Id);
                        }
                    }
                }

                // pergunta se deseja reservar uma vaga para o aluno //
                if (frm.Reason == Constants.ExtraClassesReasons.Experimental &&
                    MessageBox.Show(
                        "A aula experimental não garante a reserva das vagas do aluno. Deseja fazer a reserva de vagas?",
                        "Atenção!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // SchemeItemValue -10 is the same value that OnEnrolledPupilItemFill shows as
                    // "Reserva" in the enrolled grid.
                    DlgPupilEnrollment dlg = new DlgPupilEnrollment
                    {
                        PupilId = frm.PupilId,
                        SchemeItemValue = -10
                    };

                    dlg.ShowDialog();
                }
            }

            // Reached only when a booking was inserted, since the earlier returns skip both the
            // refresh and the event.
            RefreshControl();

            if (RefreshRequested != null)
                RefreshRequested(sender, e);
        }

        // Eventos da ListView dlvEnrolledPupil
        private void OnEnrolledPupilItemFill(object sender, DataListViewArgs e)
        {
            // For SCHEME_ITEM_ID -10 the PAY cell shows "Reserva", plus "(até date)" when
            // reserve_date is set. For 0 it shows "Bolsa Integral". For any other id with a null
            // PAY it shows "N/A", and otherwise PAY keeps its formatted date.
            if (e.Row["SCHEME_ITEM_ID"] != DBNull.Value)
            {
               DateTime reserveDate = DataConvert.ToDateTime(e.Row["reserve_date"]); 

                if (Convert.ToInt64(e.Row["SCHEME_ITEM_ID"]) == -10)
                { 
                    e.Item.SubItems["PAY"].Text = "Reserva" + (reserveDate != DateTime.MinValue ?" (até "
                        + reserveDate.ToShortDateString()+")" : "");
                }
                else if (Convert.ToInt64(e.Row["SCHEME_ITEM_ID"]) == 0)
                    e.Item.SubItems["PAY"].Text = "Bolsa Integral";
                else if (e.Row["PAY"] == DBNull.Value)
                    e.Item.SubItems["PAY"].Text = "N/A";
            }

            // The row is tinted when the due date plus one day is earlier than now. For example,
            // PAY 10/03 gives 11/03 00:00, so the tint starts at midnight after the due day. This
            // also applies to "Reserva" and "Bolsa Integral" rows that have a PAY value.
            if (e.Row["PAY"] != DBNull.Value)
            {
                if (Convert.ToDateTime(e.Row["PAY"]).AddDays(1) < DateTime.Now)
                    e.Item.BackColor = Color.MistyRose;
            }
        }
        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (dlvEnrolledPupils.SelectedItems.Count > 0)
            {
                // The grid stores each bound DataRow in the item's Tag, and rel_pupil_class_id
                // identifies the pupil's membership to remove.
                DataRow row = dlvEnrolledPupils.SelectedItems[0].Tag as DataRow;

                if (row != null && MessageBox.Show(
                    string.Format("Tem certeza que deseja desmatricular o aluno {0} da turma ?", row["name"]),
                    "Exclusão de aluno de turma",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    PupilUtil.DisenrollPupil(Convert.ToInt64(row["rel_pupil_class_id"]));
                    RefreshControl();

                    if (RefreshRequested != null)
                        RefreshRequested(sender, e);
                }

            }
        }
        /// <summary>
        /// Handles enrolment changes from the selection dialog. Any result other than Cancel
        /// applies them: classes newly unchecked for the pupil are disenrolled first, then classes
        /// newly checked are enrolled under the dialog's SchemeItemId.
        /// </summary>
        private void OnInsertClick(object sender, EventArgs e)
        {
            using (DlgSelectPupilToEnroll dlg = new DlgSelectPupilToEnroll())
            {
                dlg.PupilClassId = PupilClassId;
                dlg.ReserveDate = ReserveDate;

                if (dlg.ShowDialog() == DialogResult.Cancel) return;

                foreach (long pupilClassId in dlg.NewUncheckedPupilClasses)
                    PupilUtil.DisenrollPupil(dlg.PupilId, pupilClassId, -1000);


                foreach (long pupilClassId in dlg.NewCheckedPupilClasses)
                {
                    long relPupilClassId = PupilUtil.EnrollPupil(dlg.PupilId, pupilClassId, dlg.SchemeItemId);

                    // For reserve enrolments, a ReserveRelease task is scheduled on the dialog's
                    // reserve date. The same date is stored on the membership row, which
                    // OnEnrolledPupilItemFill shows next to "Reserva".
                    if (dlg.SchemeItemId == -10)
                    {
                        ScheduleActionTask rr = new ReserveRelease
                        {
                            ExecuteDate = dlg.ReserveDate,
                            RelPupilClassId = relPupilClassId
                        };
                        // Uses the id returned by EnrollPupil, so this must follow the enrolment
                        // inside the same loop pass.
                        new RelPupilClass(relPupilClassId) { ReserveDate = rr.ExecuteDate }.Update();
                        rr.Save();
                    }
                }

                RefreshControl();

                if (RefreshRequested != null)
                    RefreshRequested(sender, e);
            }
        }

        /// <summary>
        /// A null format selects the AddColumnField overload without format or alignment. The other
        /// two helpers follow the same rule.
        /// </summary>
        private void AddEnrolledPupilsColumn(string fieldName, string alias, int width, string format)
        {
            if (format != null)
                dlvEnrolledPupils.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            else
                dlvEnrolledPupils.AddColumnField(fieldName, alias, width);
        }

        private void AddExtraClassesColumn(string fieldName, string alias, string format, int width)
        {
            if (format != null)
                dlvExtraClasses.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            else
                dlvExtraClasses.AddColumnField(fieldName, alias, width);
        }

        private void AddPupilQueueColumn(string fieldName, string alias, string format, int width)
        {
            if (format != null)
                dlvPupilQueue.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            else
                dlvPupilQueue.AddColumnField(fieldName, alias, width);
        }

        /// <summary>
        /// Does nothing while PupilClassId is 0. Otherwise it reloads the PupilClass on every call
        /// and writes every label from the host-supplied fields.
        /// </summary>
        private void RefreshFields()
        {
            if (_pupilClassId != 0)
            {
                _pupilClass = new PupilClass(_pupilClassId, null);

                // The date label is left unchanged while no class date has been set.
                if (_pupilClassDate != DateTime.MinValue)
                    lblPupilClassDate.Text = string.Format("{0}", _pupilClassDate.ToString("dd/MM/yyyy"));

                int totalFreeVacancies = this._vacancies - this._occupancy;

                // Needs free replacement slots, regular plus replacement occupancy below
                // vacancies, and a Released status. For example, with vacancies 20, occupancy 18
                // and replacement 1 of 3 taken, 2 > 0 and 19 < 20 enable the button; with 2 of 3
                // taken, 20 < 20 fails and disables it.
                tsbInsertExtraClass.Enabled =
                    ((_replacementVacancies - _occupiedReplacementVacancies) > 0) &&
                    ((_occupiedReplacementVacancies + _occupancy) < _vacancies) &&
                    _extraClassStatus == (int)PupilClass.ExtraClassStatuses.Released;

                // Enrolment is allowed past the nominal limit by the ExcessVacancies registry
                // value. For example, 20 vacancies plus 2 excess keep the button enabled while
                // occupancy is below 22.
                tsbInsert.Enabled =
                    (this.Occupancy < this.Vacancies + AppRegistry.Instance.ExcessVacancies) ;

                htbCode.Text = _code;
                htbTeacher.Text = _teacherName;
                htbActivity.Text = _activityName;
                htbInitialTimetable.Text = _initialTimetable;
                htbFinalTimetable.Text = _finalTimetable;
                this.lblFreeVacancies.Text = "Vagas " + ( totalFreeVacancies < 0 ? "Excedentes: " : "Livres: " );
                this.htbFreeVacancies.Text = string.Format("{0}", Math.Abs(totalFreeVacancies));
                htbVacancies.Text = string.Format("{0}/{1}", _occupancy, _vacancies);
                htbRoom.Text = _roomName;
                htbDayOfWeek.Text = _dayOfWeek;
                htbLevel.Text = _levelName;
                htbReplacementVacancies.Text = string.Format("{0}/{1}", _occupiedReplacementVacancies, _replacementVacancies);
                // Only status 1 reads "Liberada". Any other value reads "Bloqueada".
                htbExtraClassStatus.Text = _extraClassStatus == 1 ? "Liberada" : "Bloqueada";
            }
        }

        private void RefreshDataListViews()
        {
            // Binding is skipped until RefreshFields has loaded _pupilClass.
            if (_pupilClass != null)
            {
                dlvEnrolledPupils.DataSource = _pupilClass.SelectPupilsToPupilClassGridView();
                dlvExtraClasses.DataSource = PupilExtraClass.SelectByPupilClass(_pupilClassId);
                dlvPupilQueue.DataSource = PupilQueue.SelectToGridView(_pupilClassId, string.Empty);
            }
        }

        private void OnRemoveExtraClassClick(object sender, EventArgs e)
        {
            // The record id is read from the hidden ID column of the selected row.
            if (dlvExtraClasses.SelectedIndices.Count <= 0)
                return;

            PupilExtraClass pupilExtraClass =
                new PupilExtraClass(Convert.ToInt64(dlvExtraClasses.SelectedItems[0].SubItems["ID"].Text));

            if (
                MessageBox.Show(
                    string.Format("Deseja remover a aula extra do aluno '{0}' do dia {1} ?",
                    dlvExtraClasses.SelectedItems[0].SubItems["NAME"].Text,
                    dlvExtraClasses.SelectedItems[0].SubItems["REFERRED_DATE"].Text),
                    "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                )
            {
                pupilExtraClass.Delete();
            }

            // Runs whether or not the user confirmed, so declining still refreshes the control and
            // raises RefreshRequested.
            RefreshControl();

            if (RefreshRequested != null)
                RefreshRequested(sender, e);
        }

        // funções PÚBLICAS
        public void RefreshControl()
        {
            // Labels must be refreshed first, because that step creates the _pupilClass that the
            // grid binding needs.
            RefreshFields();
            RefreshDataListViews();
        }       	

        [PermissionRequired(@"Secretaria\Turmas\Lista de Espera\Inserir", Modules = "SECRETARIA2;SECRETARIA3")]
        private void tsbInsertPupilInQueue_Click(object sender, EventArgs e)
        {
            // Hosts a waiting-list input control in the Insert role for this class. After the
            // dialog closes, whatever its result, fields and grids are refreshed, but
            // RefreshRequested is not raised.
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir Aluno...";
                dlg.Description = " Selecione o aluno para incluí-lo na lista de espera da turma.";

              
                QueuePupilClassInputControl iptQueuePupilClass = new QueuePupilClassInputControl
                {
                    // evita abrir novamente
                    InputRole = InputControl.InputRoles.Insert,
                    PupilClassId = _pupilClassId
                };
                dlg.InnerControl = iptQueuePupilClass;

                dlg.ShowDialog(this);

                RefreshFields();
                RefreshDataListViews();
            }
        }

        [PermissionRequired(@"Secretaria\Turmas\Lista de Espera\Remover", Modules = "SECRETARIA2;SECRETARIA3")]
        private void tsbRemovePupilFromQueue_Click(object sender, EventArgs e)
        {
            // The queue entry's id comes from the hidden ID column. The control refreshes even
            // when removal is declined.
            if (dlvPupilQueue.SelectedIndices.Count <= 0)
                return;

            if (
                MessageBox.Show(
                    string.Format("Deseja remover o aluno selecionado da lista?"),
                   "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                )
            {
                // remove o aluno da lista de espera //
                PupilQueue pupilQueue =
                    new PupilQueue(Convert.ToInt64(dlvPupilQueue.SelectedItems[0].SubItems["ID"].Text));

                pupilQueue.Delete();
            }

            RefreshControl();
        }

        private void tsbReprint_Click(object sender, EventArgs e)
        {
            // Reloads the selected extra class by its hidden ID to get the pupil's name for the
            // print prompt, then prints it once, or twice for PrintCopy.
            if (dlvExtraClasses.SelectedIndices.Count > 0)
            {
                PupilExtraClass pupilExtraClass =
                    new PupilExtraClass(Convert.ToInt64(dlvExtraClasses.SelectedItems[0].SubItems["ID"].Text));

                using (DlgConfirmPrint dlgConfirmPrint = new DlgConfirmPrint())
                {
                    dlgConfirmPrint.PupilName = Person.GetFromPupilId(pupilExtraClass.PupilId).Name;

                    if (dlgConfirmPrint.ShowDialog() == DialogResult.OK)
                    {
                        PupilUtil.PrintExtraClass(pupilExtraClass.Id);
                        if (dlgConfirmPrint.PrintOption == (int)DlgConfirmPrint.PrintOptions.PrintCopy)
                            PupilUtil.PrintExtraClass(pupilExtraClass.Id);
                    }


                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers: ItemFill on the enrolled-pupils and
        /// extra-classes grids, the toolbar Click events, and Load. The waiting-list grid has no
        /// ItemFill handler, so its bound text is shown as is.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.dlvEnrolledPupils = new DataListView();
            this.toolStrip = new ToolStrip();
            this.tsbInsert = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbRemove = new ToolStripButton();
            this.label14 = new Label();
            this.htbReplacementVacancies = new Label();
            this.label13 = new Label();
            this.htbLevel = new Label();
            this.htbDayOfWeek = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.htbRoom = new Label();
            this.htbTeacher = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.htbVacancies = new Label();
            this.label4 = new Label();
            this.htbFinalTimetable = new Label();
            this.htbInitialTimetable = new Label();
            this.label3 = new Label();
            this.label12 = new Label();
            this.htbActivity = new Label();
            this.htbCode = new Label();
            this.lblPupilClassDate = new Label();
            this.lblFreeVacancies = new Label();
            this.htbFreeVacancies = new Label();
            this.lblExtraClassStatus = new Label();
            this.htbExtraClassStatus = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.panel2 = new Panel();
            this.dlvExtraClasses = new DataListView();
            this.toolStrip1 = new ToolStrip();
            this.tsbInsertExtraClass = new ToolStripButton();
            this.tsbRemoveExtraClass = new ToolStripButton();
            this.tabPage2 = new TabPage();
            this.panel3 = new Panel();
            this.dlvPupilQueue = new DataListView();
            this.toolStrip2 = new ToolStrip();
            this.tsbInsertPupilInQueue = new ToolStripButton();
            this.tsbRemovePupilFromQueue = new ToolStripButton();
            this.tsbReprint = new ToolStripButton();
            this.panel1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dlvEnrolledPupils);
            this.panel1.Controls.Add(this.toolStrip);
            this.panel1.Location = new Point(6, 164);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(638, 172);
            this.panel1.TabIndex = 81;
            // 
            // dlvEnrolledPupils
            // 
            this.dlvEnrolledPupils.BorderStyle = BorderStyle.None;
            this.dlvEnrolledPupils.DataSource = null;
            this.dlvEnrolledPupils.Dock = DockStyle.Fill;
            this.dlvEnrolledPupils.FullRowSelect = true;
            this.dlvEnrolledPupils.Location = new Point(0, 25);
            this.dlvEnrolledPupils.MultiSelect = false;
            this.dlvEnrolledPupils.Name = "dlvEnrolledPupils";
            this.dlvEnrolledPupils.SelectFirstRowOnFill = true;
            this.dlvEnrolledPupils.Size = new Size(636, 145);
            this.dlvEnrolledPupils.TabIndex = 51;
            this.dlvEnrolledPupils.UseCompatibleStateImageBehavior = false;
            this.dlvEnrolledPupils.View = View.Details;
            this.dlvEnrolledPupils.ItemFill += new DataListViewHandler(this.OnEnrolledPupilItemFill);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.tsbInsert,
            this.toolStripSeparator1,
            this.tsbRemove});
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(636, 25);
            this.toolStrip.TabIndex = 56;
            this.toolStrip.Text = "toolStrip";
            // 
            // tsbInsert
            // 
            this.tsbInsert.ImageTransparentColor = Color.Magenta;
            this.tsbInsert.Name = "tsbInsert";
            this.tsbInsert.Size = new Size(43, 22);
            this.tsbInsert.Text = "Inserir";
            this.tsbInsert.Click += new EventHandler(this.OnInsertClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsbRemove
            // 
            this.tsbRemove.ImageTransparentColor = Color.Magenta;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new Size(58, 22);
            this.tsbRemove.Text = "Remover";
            this.tsbRemove.Click += new EventHandler(this.OnRemoveClick);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new Point(235, 92);
            this.label14.Name = "label14";
            this.label14.Size = new Size(223, 13);
            this.label14.TabIndex = 78;
            this.label14.Text = "Vagas para Aulas Extra Ocupadas/Ofertadas:";
            // 
            // htbReplacementVacancies
            // 
            this.htbReplacementVacancies.AutoSize = true;
            this.htbReplacementVacancies.Location = new Point(464, 92);
            this.htbReplacementVacancies.Name = "htbReplacementVacancies";
            this.htbReplacementVacancies.Size = new Size(19, 13);
            this.htbReplacementVacancies.TabIndex = 77;
            this.htbReplacementVacancies.Text = "10";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new Point(3, 143);
            this.label13.Name = "label13";
            this.label13.Size = new Size(171, 18);
            this.label13.TabIndex = 76;
            this.label13.Text = "Alunos Matriculados :";
            // 
            // htbLevel
            // 
            this.htbLevel.Location = new Point(71, 112);
            this.htbLevel.Name = "htbLevel";
            this.htbLevel.Size = new Size(129, 20);
            this.htbLevel.TabIndex = 75;
            this.htbLevel.Text = "Intermediário";
            // 
            // htbDayOfWeek
            // 
            this.htbDayOfWeek.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.htbDayOfWeek.ImageAlign = ContentAlignment.MiddleLeft;
            this.htbDayOfWeek.Location = new Point(235, 0);
            this.htbDayOfWeek.Name = "htbDayOfWeek";
            this.htbDayOfWeek.Size = new Size(119, 36);
            this.htbDayOfWeek.TabIndex = 74;
            this.htbDayOfWeek.Text = "Segunda-Feira";
            this.htbDayOfWeek.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(3, 112);
            this.label8.Name = "label8";
            this.label8.Size = new Size(36, 13);
            this.label8.TabIndex = 71;
            this.label8.Text = "Nível:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(3, 72);
            this.label7.Name = "label7";
            this.label7.Size = new Size(36, 13);
            this.label7.TabIndex = 70;
            this.label7.Text = "Local:";
            // 
            // htbRoom
            // 
            this.htbRoom.Location = new Point(71, 72);
            this.htbRoom.Name = "htbRoom";
            this.htbRoom.Size = new Size(147, 20);
            this.htbRoom.TabIndex = 64;
            this.htbRoom.Text = "Piscina Gande";
            // 
            // htbTeacher
            // 
            this.htbTeacher.Location = new Point(71, 92);
            this.htbTeacher.Name = "htbTeacher";
            this.htbTeacher.Size = new Size(104, 20);
            this.htbTeacher.TabIndex = 60;
            this.htbTeacher.Text = "Prof. João";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(3, 92);
            this.label6.Name = "label6";
            this.label6.Size = new Size(54, 13);
            this.label6.TabIndex = 69;
            this.label6.Text = "Professor:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(235, 72);
            this.label5.Name = "label5";
            this.label5.Size = new Size(143, 13);
            this.label5.TabIndex = 68;
            this.label5.Text = "Vagas Ocupadas/Ofertadas:";
            // 
            // htbVacancies
            // 
            this.htbVacancies.AutoSize = true;
            this.htbVacancies.Location = new Point(384, 72);
            this.htbVacancies.Name = "htbVacancies";
            this.htbVacancies.Size = new Size(25, 13);
            this.htbVacancies.TabIndex = 65;
            this.htbVacancies.Text = "100";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(454, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(31, 18);
            this.label4.TabIndex = 67;
            this.label4.Text = "às ";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // htbFinalTimetable
            // 
            this.htbFinalTimetable.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.htbFinalTimetable.Location = new Point(482, 10);
            this.htbFinalTimetable.Name = "htbFinalTimetable";
            this.htbFinalTimetable.Size = new Size(52, 20);
            this.htbFinalTimetable.TabIndex = 62;
            this.htbFinalTimetable.Text = "23:59";
            this.htbFinalTimetable.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // htbInitialTimetable
            // 
            this.htbInitialTimetable.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.htbInitialTimetable.Location = new Point(397, 8);
            this.htbInitialTimetable.Name = "htbInitialTimetable";
            this.htbInitialTimetable.Size = new Size(51, 20);
            this.htbInitialTimetable.TabIndex = 61;
            this.htbInitialTimetable.Text = "00:00";
            this.htbInitialTimetable.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(356, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(35, 18);
            this.label3.TabIndex = 66;
            this.label3.Text = "das";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(3, 52);
            this.label12.Name = "label12";
            this.label12.Size = new Size(43, 13);
            this.label12.TabIndex = 63;
            this.label12.Text = "Código:";
            // 
            // htbActivity
            // 
            this.htbActivity.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.htbActivity.Location = new Point(3, 8);
            this.htbActivity.Name = "htbActivity";
            this.htbActivity.Size = new Size(226, 20);
            this.htbActivity.TabIndex = 59;
            this.htbActivity.Text = "Natação";
            this.htbActivity.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // htbCode
            // 
            this.htbCode.Location = new Point(71, 52);
            this.htbCode.Name = "htbCode";
            this.htbCode.Size = new Size(92, 20);
            this.htbCode.TabIndex = 58;
            this.htbCode.Text = "000";
            // 
            // lblPupilClassDate
            // 
            this.lblPupilClassDate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPupilClassDate.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblPupilClassDate.Location = new Point(235, 28);
            this.lblPupilClassDate.Name = "lblPupilClassDate";
            this.lblPupilClassDate.Size = new Size(115, 21);
            this.lblPupilClassDate.TabIndex = 84;
            this.lblPupilClassDate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFreeVacancies
            // 
            this.lblFreeVacancies.AutoSize = true;
            this.lblFreeVacancies.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFreeVacancies.Location = new Point(235, 52);
            this.lblFreeVacancies.Name = "lblFreeVacancies";
            this.lblFreeVacancies.Size = new Size(40, 13);
            this.lblFreeVacancies.TabIndex = 86;
            this.lblFreeVacancies.Text = "Vagas ";
            // 
            // htbFreeVacancies
            // 
            this.htbFreeVacancies.AutoSize = true;
            this.htbFreeVacancies.Location = new Point(384, 52);
            this.htbFreeVacancies.Name = "htbFreeVacancies";
            this.htbFreeVacancies.Size = new Size(25, 13);
            this.htbFreeVacancies.TabIndex = 85;
            this.htbFreeVacancies.Text = "100";
            // 
            // lblExtraClassStatus
            // 
            this.lblExtraClassStatus.AutoSize = true;
            this.lblExtraClassStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblExtraClassStatus.Location = new Point(235, 112);
            this.lblExtraClassStatus.Name = "lblExtraClassStatus";
            this.lblExtraClassStatus.Size = new Size(129, 13);
            this.lblExtraClassStatus.TabIndex = 87;
            this.lblExtraClassStatus.Text = "Marcação de Aulas Extra:";
            // 
            // htbExtraClassStatus
            // 
            this.htbExtraClassStatus.AutoSize = true;
            this.htbExtraClassStatus.Location = new Point(370, 112);
            this.htbExtraClassStatus.Name = "htbExtraClassStatus";
            this.htbExtraClassStatus.Size = new Size(48, 13);
            this.htbExtraClassStatus.TabIndex = 88;
            this.htbExtraClassStatus.Text = "Liberada";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(7, 342);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(636, 171);
            this.tabControl1.TabIndex = 89;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(628, 145);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Aulas Extra/Reposições";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dlvExtraClasses);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(622, 139);
            this.panel2.TabIndex = 84;
            // 
            // dlvExtraClasses
            // 
            this.dlvExtraClasses.BorderStyle = BorderStyle.None;
            this.dlvExtraClasses.DataSource = null;
            this.dlvExtraClasses.Dock = DockStyle.Fill;
            this.dlvExtraClasses.FullRowSelect = true;
            this.dlvExtraClasses.Location = new Point(0, 25);
            this.dlvExtraClasses.MultiSelect = false;
            this.dlvExtraClasses.Name = "dlvExtraClasses";
            this.dlvExtraClasses.SelectFirstRowOnFill = true;
            this.dlvExtraClasses.Size = new Size(622, 114);
            this.dlvExtraClasses.TabIndex = 49;
            this.dlvExtraClasses.TabStop = false;
            this.dlvExtraClasses.UseCompatibleStateImageBehavior = false;
            this.dlvExtraClasses.View = View.Details;
            this.dlvExtraClasses.ItemFill += new DataListViewHandler(this.OnExtraClassesItemFill);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsbInsertExtraClass,
            this.tsbRemoveExtraClass,
            this.tsbReprint});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(622, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbInsertExtraClass
            // 
            this.tsbInsertExtraClass.ImageTransparentColor = Color.Magenta;
            this.tsbInsertExtraClass.Name = "tsbInsertExtraClass";
            this.tsbInsertExtraClass.Size = new Size(103, 22);
            this.tsbInsertExtraClass.Text = "Marcar Aula Extra";
            this.tsbInsertExtraClass.Click += new EventHandler(this.OnInsertExtraClassClick);
            // 
            // tsbRemoveExtraClass
            // 
            this.tsbRemoveExtraClass.ImageTransparentColor = Color.Magenta;
            this.tsbRemoveExtraClass.Name = "tsbRemoveExtraClass";
            this.tsbRemoveExtraClass.Size = new Size(58, 22);
            this.tsbRemoveExtraClass.Text = "Remover";
            this.tsbRemoveExtraClass.Click += new EventHandler(this.OnRemoveExtraClassClick);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(628, 145);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Lista de Espera";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dlvPupilQueue);
            this.panel3.Controls.Add(this.toolStrip2);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(622, 139);
            this.panel3.TabIndex = 85;
            // 
            // dlvPupilQueue
            // 
            this.dlvPupilQueue.BorderStyle = BorderStyle.None;
            this.dlvPupilQueue.DataSource = null;
            this.dlvPupilQueue.Dock = DockStyle.Fill;
            this.dlvPupilQueue.FullRowSelect = true;
            this.dlvPupilQueue.Location = new Point(0, 25);
            this.dlvPupilQueue.MultiSelect = false;
            this.dlvPupilQueue.Name = "dlvPupilQueue";
            this.dlvPupilQueue.SelectFirstRowOnFill = true;
            this.dlvPupilQueue.Size = new Size(622, 114);
            this.dlvPupilQueue.TabIndex = 49;
            this.dlvPupilQueue.TabStop = false;
            this.dlvPupilQueue.UseCompatibleStateImageBehavior = false;
            this.dlvPupilQueue.View = View.Details;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.tsbInsertPupilInQueue,
            this.tsbRemovePupilFromQueue});
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(622, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbInsertPupilInQueue
            // 
            this.tsbInsertPupilInQueue.ImageTransparentColor = Color.Magenta;
            this.tsbInsertPupilInQueue.Name = "tsbInsertPupilInQueue";
            this.tsbInsertPupilInQueue.Size = new Size(43, 22);
            this.tsbInsertPupilInQueue.Text = "Inserir";
            this.tsbInsertPupilInQueue.Click += new EventHandler(this.tsbInsertPupilInQueue_Click);
            // 
            // tsbRemovePupilFromQueue
            // 
            this.tsbRemovePupilFromQueue.ImageTransparentColor = Color.Magenta;
            this.tsbRemovePupilFromQueue.Name = "tsbRemovePupilFromQueue";
            this.tsbRemovePupilFromQueue.Size = new Size(58, 22);
            this.tsbRemovePupilFromQueue.Text = "Remover";
            this.tsbRemovePupilFromQueue.Click += new EventHandler(this.tsbRemovePupilFromQueue_Click);
            // 
            // tsbReprint
            // 
            this.tsbReprint.ImageTransparentColor = Color.Magenta;
            this.tsbReprint.Name = "tsbReprint";
            this.tsbReprint.Size = new Size(70, 22);
            this.tsbReprint.Text = "Reimprimir";
            this.tsbReprint.Click += new EventHandler(this.tsbReprint_Click);
            // 
            // PupilClassInformationUserControl
            // 
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.htbExtraClassStatus);
            this.Controls.Add(this.lblExtraClassStatus);
            this.Controls.Add(this.lblFreeVacancies);
            this.Controls.Add(this.htbFreeVacancies);
            this.Controls.Add(this.lblPupilClassDate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.htbReplacementVacancies);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.htbLevel);
            this.Controls.Add(this.htbDayOfWeek);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.htbRoom);
            this.Controls.Add(this.htbTeacher);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.htbVacancies);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.htbFinalTimetable);
            this.Controls.Add(this.htbInitialTimetable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.htbActivity);
            this.Controls.Add(this.htbCode);
            this.Name = "PupilClassInformationUserControl";
            this.Size = new Size(650, 516);
            this.Load += new EventHandler(this.OnLoad);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

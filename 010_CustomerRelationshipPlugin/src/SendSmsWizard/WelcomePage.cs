using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;

namespace CustomerRelationshipPlugin.SendSmsWizard
{
    /// <summary>
    /// Step one of the send-SMS wizard: the same filters as the send-mail wizard's first step. On
    /// Forward they are written to SendSmsConfigData and the people they choose, those with a
    /// cellphone, go to the review page.
    /// </summary>
    public class WelcomePage : ModelPage
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox chkPupil;
        private CheckBox chkEmployee;
        private GroupBox pupilGroupBox;
        private KurupiTextBox ktbPupilStatus;
        private QueryKurupiTextBox ktbEmployee;
        private DataKurupiTextBox ktbActivity;
        private DataKurupiTextBox ktbLevel;
        private DataKurupiTextBox ktbRoom;
        private QueryKurupiTextBox htbPupilClass;
        private QueryKurupiTextBox ktbPupil;
        private QueryKurupiTextBox ktbAccord;
        private CheckBox chbPay;
        private DateTimePicker dtpInitialDate;
        private DateTimePicker dptFinalDate;
        private CheckBox chkLastPresence;
        private DateTimePicker dtpLastPresence;
        private CheckBox chkBirthDate;
        private DateTimePicker dtBirthDateInitial;
        private DateTimePicker dtBirthDateFinal;

        /// <summary>
        /// SendSmsConfigData must be set before LoadFilters, which reads it. Registering this page
        /// lets the review page's Prior return to this instance with its choices intact.
        /// </summary>
        public WelcomePage(SendSmsConfigData data)
        {
            InitializeComponent();
            SendSmsConfigData = data;
            SendSmsConfigData.WelcomePage = this;
            LoadFilters();
            ktbPupil.Items.Add(new KurupiTextItem("Todos", -1));
            ktbPupil.SetSelectedItem("Todos", -1);
            ktbAccord.Items.Add(new KurupiTextItem("Todos", -1));
            ktbAccord.SetSelectedItem("Todos", -1);
        }

        private void LoadFilters()
        {
            // InitializeComponent has already wired the CheckedChanged handlers. Setting Checked
            // here therefore enables the group box and date pickers that were created disabled.
            chkPupil.Checked = SendSmsConfigData.SendToPupil;
            chkEmployee.Checked = SendSmsConfigData.SendToEmployee;
            chkBirthDate.Checked = SendSmsConfigData.BirthDate;
            chkLastPresence.Checked = SendSmsConfigData.PupilLastPresence;
            chbPay.Checked = SendSmsConfigData.PupilPay;
            // The dates are restored only once a Forward has written them. A fresh
            // DateTime.MinValue is below the DateTimePicker's MinDate and would be rejected.
            if (SendSmsConfigData.PupilBirthInitialDate != DateTime.MinValue)
            {
                dtBirthDateInitial.Value = SendSmsConfigData.PupilBirthInitialDate;
                dtBirthDateFinal.Value = SendSmsConfigData.PupilBirthFinalDate;
                dtpLastPresence.Value = SendSmsConfigData.PupilLastPresenceDate;
                dtpInitialDate.Value = SendSmsConfigData.PupilPayInitialDate;
                dptFinalDate.Value = SendSmsConfigData.PupilPayFinalDate;
            }
            // Every optional filter gets a "Não" item worth -1 and starts on it. An untouched box
            // therefore gives -1 in Forward.
            foreach (var box in new KurupiTextBox[] { ktbEmployee, ktbActivity, ktbLevel, ktbRoom, htbPupilClass })
            {
                box.Items.Add(new KurupiTextItem("Não", -1));
                box.SelectItemByText("Não");
            }
            // Only positive ids are restored; -1 and 0 leave "Não". Selection is by displayed
            // text, so each id is turned back into its name.
            if (SendSmsConfigData.EmployeeId > 0L)
                ktbEmployee.SelectItemByText(Person.GetFromEmployeeId(SendSmsConfigData.EmployeeId).Name);
            if (SendSmsConfigData.ActivityId > 0L)
                ktbActivity.SelectItemByText(new Activity(SendSmsConfigData.ActivityId).Name);
            if (SendSmsConfigData.LevelId > 0L)
                ktbLevel.SelectItemByText(new ClassLevel(SendSmsConfigData.LevelId).Description);
            if (SendSmsConfigData.RoomId > 0L)
                ktbRoom.SelectItemByText(new Room(SendSmsConfigData.RoomId).Description);
            if (SendSmsConfigData.PupilClassId > 0L)
                htbPupilClass.SelectItemByText(new ViewPupilClassInfo(SendSmsConfigData.PupilClassId).Info);
            Dictionary<string, object> statusItems = PupilUtil.MakePupilStatusItems();
            foreach (KeyValuePair<string, object> keyValuePair in statusItems)
                ktbPupilStatus.Items.Add(new KurupiTextItem(keyValuePair.Key, keyValuePair.Value));
            // This selects the first status in the dictionary's order, not the saved PupilStatus.
            ktbPupilStatus.SelectItemByText(statusItems.FirstOrDefault().Key);
        }

        public override void UpdateData(bool isPrior)
        {
            Context.HasCancel = true;
            // This is the first page, so there is nothing to go back to.
            Context.HasPrior = false;
            Context.HasForward = true;
            Context.HasFinish = false;
        }

        public override void Cancel()
        {
        }

        public override void Forward()
        {
            // Every filter is written back before the query runs. That way Prior from the review
            // page finds them again in LoadFilters.
            SendSmsConfigData.SendToPupil = chkPupil.Checked;
            // The status item's value is an int[]: the status, then the sub-status.
            SendSmsConfigData.PupilStatus = DataConvert.ToInt64(((int[])ktbPupilStatus.SelectedValue)[0], 0L);
            SendSmsConfigData.PupilSubStatus = DataConvert.ToInt64(((int[])ktbPupilStatus.SelectedValue)[1], 0L);
            // A box left on "Não" converts to -1.
            SendSmsConfigData.EmployeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue, 0L);
            SendSmsConfigData.ActivityId = DataConvert.ToInt64(ktbActivity.SelectedValue, 0L);
            SendSmsConfigData.LevelId = DataConvert.ToInt64(ktbLevel.SelectedValue, 0L);
            SendSmsConfigData.RoomId = DataConvert.ToInt64(ktbRoom.SelectedValue, 0L);
            SendSmsConfigData.PupilClassId = DataConvert.ToInt64(htbPupilClass.SelectedValue, 0L);
            SendSmsConfigData.PersonIdToSend = DataConvert.ToInt64(ktbPupil.SelectedValue, 0L);
            SendSmsConfigData.PupilPay = chbPay.Checked;
            SendSmsConfigData.PupilLastPresence = chkLastPresence.Checked;
            SendSmsConfigData.BirthDate = chkBirthDate.Checked;
            SendSmsConfigData.PupilPayInitialDate = dtpInitialDate.Value;
            SendSmsConfigData.PupilPayFinalDate = dptFinalDate.Value;
            SendSmsConfigData.PupilLastPresenceDate = dtpLastPresence.Value;
            SendSmsConfigData.PupilBirthInitialDate = dtBirthDateInitial.Value;
            SendSmsConfigData.PupilBirthFinalDate = dtBirthDateFinal.Value;
            SendSmsConfigData.SendToEmployee = chkEmployee.Checked;
            SendSmsConfigData.AccordId = DataConvert.ToInt64(ktbAccord.SelectedValue, 0L);

            // The arguments are positional, and many share a type (long, bool, DateTime). Swapping
            // two of them still compiles and silently changes the filter.
            var peoples = PersonQueries.MakeContactList(SendSmsConfigData.SendToPupil, SendSmsConfigData.PupilStatus, SendSmsConfigData.PupilSubStatus,
                SendSmsConfigData.EmployeeId, SendSmsConfigData.ActivityId, SendSmsConfigData.LevelId, SendSmsConfigData.RoomId,
                SendSmsConfigData.PupilClassId, -1, SendSmsConfigData.PersonIdToSend, SendSmsConfigData.AccordId, SendSmsConfigData.PupilPay,
                SendSmsConfigData.PupilLastPresence, SendSmsConfigData.BirthDate, SendSmsConfigData.PupilPayInitialDate, SendSmsConfigData.PupilPayFinalDate,
                SendSmsConfigData.PupilLastPresenceDate, SendSmsConfigData.PupilBirthInitialDate, SendSmsConfigData.PupilBirthFinalDate, SendSmsConfigData.SendToEmployee);
            // Only people with a cellphone number get a message.
            SendSmsConfigData.ContactList = peoples.Where(item => StringUtil.GetOnlyNumbers(item.Cellphone).Length > 0).ToList();

            // A new review page is built on each Forward. LoadFields needs SendSmsConfigData and
            // ContactList, so it must run after both are set.
            var viewContactListPage = new ViewContactListPage { SendSmsConfigData = SendSmsConfigData };
            viewContactListPage.LoadFields();
            Context.ShowPage(viewContactListPage, false);
        }

        private void chkPupil_CheckedChanged(object sender, EventArgs e)
        {
            pupilGroupBox.Enabled = chkPupil.Checked;
        }

        private void chkBirthDate_CheckedChanged(object sender, EventArgs e)
        {
            dtBirthDateInitial.Enabled = dtBirthDateFinal.Enabled = chkBirthDate.Checked;
        }

        private void chbPay_CheckedChanged(object sender, EventArgs e)
        {
            dtpInitialDate.Enabled = dptFinalDate.Enabled = chbPay.Checked;
        }

        private void chkLastPresence_CheckedChanged(object sender, EventArgs e)
        {
            dtpLastPresence.Enabled = chkLastPresence.Checked;
        }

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
        /// Query boxes show at most 10 items and have no ordering unless the caller sets
        /// DataFieldOrderBy afterwards, as the employee box does.
        /// </summary>
        private static QueryKurupiTextBox NewQueryBox(string name, string sql, string text, string value, int x, int y, int width)
        {
            return new QueryKurupiTextBox
            {
                Name = name, QuerySQL = sql, DataFieldText = text, DataFieldValue = value, DataFieldOrderBy = "",
                CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex, Limit = 10, ShowPopDown = true,
                UseItemsAsHeader = true, Location = new Point(x, y), Size = new Size(width, 20)
            };
        }

        private static DataKurupiTextBox NewDataBox(string name, string table, string text, int x, int y)
        {
            return new DataKurupiTextBox
            {
                Name = name, DataTable = table, DataFieldText = text, DataFieldValue = "ID", Blocked = true,
                CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex, Limit = 10, ShowPopDown = true,
                UseItemsAsHeader = true, Location = new Point(x, y), Size = new Size(146, 20)
            };
        }

        private static Label NewLabel(string text, int x, int y)
        {
            return new Label { AutoSize = true, Location = new Point(x, y), Text = text };
        }

        private static DateTimePicker NewDate(int x, int y)
        {
            // The pickers start disabled; only the matching check box's handler enables them.
            return new DateTimePicker { CustomFormat = "dd/MM/yyyy", Format = DateTimePickerFormat.Custom, Enabled = false, Location = new Point(x, y), Size = new Size(94, 20) };
        }

        private void InitializeComponent()
        {
            this.chkPupil = new CheckBox { AutoSize = true, Location = new Point(45, 10), Name = "chkPupil", Text = "Enviar para os alunos que se enquadrem nos filtros abaixo" };
            this.chkEmployee = new CheckBox { AutoSize = true, Location = new Point(45, 287), Name = "chkEmployee", Text = "Enviar para os funcionários ativos" };
            this.pupilGroupBox = new GroupBox { Enabled = false, Location = new Point(30, 30), Name = "pupilGroupBox", Size = new Size(600, 250) };
            this.ktbPupilStatus = new KurupiTextBox
            {
                Name = "ktbPupilStatus", CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple, ShowPopDown = true,
                ShowPopupOnEnter = true, Location = new Point(15, 36), Size = new Size(147, 20)
            };
            this.ktbEmployee = NewQueryBox("ktbEmployee", "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) and e.office_id=1 and e.status > 0", "P.NAME", "e.ID", 175, 36, 178);
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbActivity = NewDataBox("ktbActivity", "activity", "name", 362, 36);
            this.ktbLevel = NewDataBox("ktbLevel", "class_level", "description", 15, 75);
            this.ktbRoom = NewDataBox("ktbRoom", "room", "description", 175, 75);
            this.htbPupilClass = NewQueryBox("htbPupilClass", "SELECT * FROM VW_PUPIL_CLASS_INFO", "INFO", "ID", 362, 75, 146);
            this.htbPupilClass.Limit = 20;
            this.ktbPupil = NewQueryBox("ktbPupil", "select id,xname from VW_VALID_PUPIL_CELLPHONE", "xname", "id", 15, 114, 214);
            this.ktbAccord = NewQueryBox("ktbAccord", "Select * from Accord", "NAME", "ID", 362, 114, 146);
            this.chbPay = new CheckBox { AutoSize = true, Location = new Point(15, 150), Name = "chbPay", Text = "Somente alunos com mensalidades que vencem entre :" };
            this.dtpInitialDate = NewDate(320, 148);
            this.dptFinalDate = NewDate(440, 148);
            this.chkLastPresence = new CheckBox { AutoSize = true, Location = new Point(15, 180), Name = "chkLastPresence", Text = "Somente alunos que não frequentam desde :" };
            this.dtpLastPresence = NewDate(320, 178);
            this.chkBirthDate = new CheckBox { AutoSize = true, Location = new Point(15, 210), Name = "chkBirthDate", Text = "Somente alunos com data de nascimento entre :" };
            this.dtBirthDateInitial = NewDate(320, 208);
            this.dtBirthDateFinal = NewDate(440, 208);
            this.pnlUserArea.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pupilGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pupilGroupBox
            // 
            this.pupilGroupBox.Controls.AddRange(new Control[]
            {
                NewLabel("De um status específico?", 12, 20), this.ktbPupilStatus,
                NewLabel("De um professor específico?", 172, 20), this.ktbEmployee,
                NewLabel("Dê uma atividade específica?", 359, 20), this.ktbActivity,
                NewLabel("De um nível específico?", 12, 59), this.ktbLevel,
                NewLabel("De um local específico?", 172, 59), this.ktbRoom,
                NewLabel("De uma turma específica?", 359, 59), this.htbPupilClass,
                NewLabel("Algum aluno específico?", 12, 98), this.ktbPupil,
                NewLabel("De um convênio específico?", 359, 98), this.ktbAccord,
                this.chbPay, this.dtpInitialDate, NewLabel("e", 420, 152), this.dptFinalDate,
                this.chkLastPresence, this.dtpLastPresence,
                this.chkBirthDate, this.dtBirthDateInitial, NewLabel("e", 420, 212), this.dtBirthDateFinal
            });
            this.chkPupil.CheckedChanged += new EventHandler(this.chkPupil_CheckedChanged);
            this.chbPay.CheckedChanged += new EventHandler(this.chbPay_CheckedChanged);
            this.chkLastPresence.CheckedChanged += new EventHandler(this.chkLastPresence_CheckedChanged);
            this.chkBirthDate.CheckedChanged += new EventHandler(this.chkBirthDate_CheckedChanged);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.chkPupil);
            this.pnlUserArea.Controls.Add(this.pupilGroupBox);
            this.pnlUserArea.Controls.Add(this.chkEmployee);
            this.pnlUserArea.Size = new Size(661, 316);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new Size(661, 63);
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Passo 1";
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new Size(600, 30);
            this.lblDescription.Text = "Preecha os dados dos filtros abaixo para selecionar as pessoas que irão receber a mensagem de celular.";
            // 
            // WelcomePage
            // 
            this.Name = "WelcomePage";
            this.Size = new Size(661, 379);
            this.pupilGroupBox.ResumeLayout(false);
            this.pupilGroupBox.PerformLayout();
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

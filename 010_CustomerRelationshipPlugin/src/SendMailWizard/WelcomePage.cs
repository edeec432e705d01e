/*
 * Runs the first step of the mail wizard, where the user chooses who will receive the email. The
 * constructor restores earlier choices from the shared SendMailConfigData into the controls, and
 * the Load handler sets the wizard buttons. Forward writes every control back into that same
 * object and builds the contact list from it with PersonQueries.MakeContactList. It keeps only
 * contacts whose address passes PersonUtil.VerifyEmail, then opens ViewContactListPage on that
 * shared object. The data must be assigned before LoadFilters, because LoadFilters reads it.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.SendMailWizard
{
    public partial class WelcomePage : ModelPage
    {
        public WelcomePage(SendMailConfigData data)
        {
            // InitializeComponent runs first because it wires the CheckedChanged handlers. When
            // LoadFilters then restores a checked box, the handler fires and enables its group box
            // or date pickers.
            InitializeComponent();
            SendMailConfigData = data;
            LoadFilters();
            ktbPupil.QuerySQL = "select id,xname from VW_VALID_PUPIL_MAIL";
            ktbPupil.Items.Add(new KurupiTextItem("Todos", -1));
            ktbPupil.SetSelectedItem("Todos", -1);
            ktbAccord.Items.Add(new KurupiTextItem("Todos", -1));
            ktbAccord.SetSelectedItem("Todos", -1);
        }

        private void LoadFilters()
        {

            chkPupil.Checked = SendMailConfigData.SendToPupil;
            chkEmployee.Checked = SendMailConfigData.SendToEmployee;
            chkBirthDate.Checked = SendMailConfigData.BirthDate;
            chkLastPresence.Checked = SendMailConfigData.PupilLastPresence;
            chbPay.Checked = SendMailConfigData.PupilPay;
            // A birth start date of DateTime.MinValue is taken to mean no dates were saved. In
            // that case all five pickers keep their default values instead of receiving MinValue.
            if (SendMailConfigData.PupilBirthInitialDate != DateTime.MinValue)
            {
                dtBirthDateInitial.Value = SendMailConfigData.PupilBirthInitialDate;
                dtBirthDateFinal.Value = SendMailConfigData.PupilBirthFinalDate;
                dtpLastPresence.Value = SendMailConfigData.PupilLastPresenceDate;
                dtpInitialDate.Value = SendMailConfigData.PupilPayInitialDate;
                dptFinalDate.Value = SendMailConfigData.PupilPayFinalDate;
            }
            // Each lookup starts with a "Não" item (value -1) selected as the no-filter choice.
            // Only a saved id greater than zero loads that entity, and its display name is then
            // reselected by text. A saved -1 or 0 therefore leaves "Não" selected.
            ktbEmployee.Items.Add(new KurupiTextItem("Não", -1));
            ktbEmployee.SelectItemByText("Não");
            if (SendMailConfigData.EmployeeId > 0L)
                ktbEmployee.SelectItemByText(Caldazo.Academy.Lib.DataObjects.Person.GetFromEmployeeId(SendMailConfigData.EmployeeId).Name);
            ktbActivity.Items.Add(new KurupiTextItem("Não", -1));
            ktbActivity.SelectItemByText("Não");
            if (SendMailConfigData.ActivityId > 0L)
                ktbActivity.SelectItemByText(new Caldazo.Academy.Lib.DataObjects.Activity(SendMailConfigData.ActivityId).Name);
            ktbLevel.Items.Add(new KurupiTextItem("Não", -1));
            ktbLevel.SelectItemByText("Não");
            if (SendMailConfigData.LevelId > 0L)
                ktbLevel.SelectItemByText(new Caldazo.Academy.Lib.DataObjects.ClassLevel(SendMailConfigData.LevelId).Description);
            ktbRoom.Items.Add(new KurupiTextItem("Não", -1));
            ktbRoom.SelectItemByText("Não");
            if (SendMailConfigData.RoomId > 0L)
                ktbRoom.SelectItemByText(new Caldazo.Academy.Lib.DataObjects.Room(SendMailConfigData.RoomId).Description);
            htbPupilClass.Items.Add(new KurupiTextItem("Não", -1));
            htbPupilClass.SelectItemByText("Não");
            if (SendMailConfigData.PupilClassId > 0L)
                htbPupilClass.SelectItemByText(new ViewPupilClassInfo(SendMailConfigData.PupilClassId).Info);
            // Fills the status box from the pairs returned by PupilUtil, in their enumeration
            // order, and selects the first key. Forward casts each selected value to int[], so
            // every value must be an int array with at least two entries.
            Dictionary<string, object> statusItems = PupilUtil.MakePupilStatusItems();
            foreach (KeyValuePair<string, object> keyValuePair in statusItems)
                ktbPupilStatus.Items.Add(new KurupiTextItem(keyValuePair.Key, keyValuePair.Value));
            ktbPupilStatus.SelectItemByText(statusItems.FirstOrDefault().Key);
            ktbPupilStatus.SelectItemByText((statusItems).FirstOrDefault().Key);
        }

        public override void Cancel()
        {
        }

        public override void Forward()
        {
            SendMailConfigData.SendToPupil = chkPupil.Checked;
            // Element 0 of the selected status value holds the status and element 1 the substatus.
            // For example, a value of {2, 5} stores PupilStatus 2 and PupilSubStatus 5.
            SendMailConfigData.PupilStatus = DataConvert.ToInt64(((int[])ktbPupilStatus.SelectedValue)[0], 0L);
            SendMailConfigData.PupilSubStatus = DataConvert.ToInt64(((int[])ktbPupilStatus.SelectedValue)[1], 0L);
            // When "Não" is still selected, SelectedValue is -1, so -1 is stored. The next load
            // treats that value as no filter.
            SendMailConfigData.EmployeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue, 0L);
            SendMailConfigData.ActivityId = DataConvert.ToInt64(ktbActivity.SelectedValue, 0L);
            SendMailConfigData.LevelId = DataConvert.ToInt64(ktbLevel.SelectedValue, 0L);
            SendMailConfigData.RoomId = DataConvert.ToInt64(ktbRoom.SelectedValue, 0L);
            SendMailConfigData.PupilClassId = DataConvert.ToInt64(htbPupilClass.SelectedValue, 0L);
            SendMailConfigData.FidelityTime = DataConvert.ToDecimal(-1, 0.0M, int.MaxValue);
            SendMailConfigData.PersonIdToSend = DataConvert.ToInt64(ktbPupil.SelectedValue, 0L);
            SendMailConfigData.PupilPay = chbPay.Checked;
            SendMailConfigData.PupilLastPresence = chkLastPresence.Checked;
            SendMailConfigData.BirthDate = chkBirthDate.Checked;
            SendMailConfigData.PupilPayInitialDate = dtpInitialDate.Value;
            SendMailConfigData.PupilPayFinalDate = dptFinalDate.Value;
            SendMailConfigData.PupilLastPresenceDate = dtpLastPresence.Value;
            SendMailConfigData.PupilBirthInitialDate = dtBirthDateInitial.Value;
            SendMailConfigData.PupilBirthFinalDate = dtBirthDateFinal.Value;
            SendMailConfigData.SendToEmployee = chkEmployee.Checked;
            SendMailConfigData.AccordId = DataConvert.ToInt64(ktbAccord.SelectedValue, 0L);
            // The contact page gets the same config object rather than a copy, so the ContactList
            // assigned below is visible to it. LoadFields runs only after that list is set.
            ViewContactListPage viewContactListPage = new ViewContactListPage();
            viewContactListPage.SendMailConfigData = SendMailConfigData;
            var peoples = PersonQueries.MakeContactList(SendMailConfigData.SendToPupil, SendMailConfigData.PupilStatus, SendMailConfigData.PupilSubStatus,
                SendMailConfigData.EmployeeId, SendMailConfigData.ActivityId, SendMailConfigData.LevelId, SendMailConfigData.RoomId,
                SendMailConfigData.PupilClassId, -1, SendMailConfigData.PersonIdToSend, SendMailConfigData.AccordId, SendMailConfigData.PupilPay,
                SendMailConfigData.PupilLastPresence, SendMailConfigData.BirthDate, SendMailConfigData.PupilPayInitialDate, SendMailConfigData.PupilPayFinalDate,
                SendMailConfigData.PupilLastPresenceDate, SendMailConfigData.PupilBirthInitialDate, SendMailConfigData.PupilBirthFinalDate, SendMailConfigData.SendToEmployee);
            // Drops every contact whose Mail fails PersonUtil.VerifyEmail, so the next page lists
            // only people with a usable address.
            SendMailConfigData.ContactList = peoples.Where(item => PersonUtil.VerifyEmail(item.Mail)).ToList();
            viewContactListPage.LoadFields();
            Context.ShowPage(viewContactListPage, false);
        }

        private void WelcomePage_Load(object sender, EventArgs e)
        {
            // Stores this page in the shared config data. Because this is the first step, only
            // Cancel and Forward are offered.
            SendMailConfigData.WelcomePage = this;
            Context.HasCancel = true;
            Context.HasPrior = false;
            Context.HasForward = true;
            Context.HasFinish = false;
        }

        private void chkPupil_CheckedChanged(object sender, EventArgs e)
        {
            // The pupil group box starts disabled in the designer, so all pupil filters stay
            // inactive until this box is ticked.
            pupilGroupBox.Enabled = chkPupil.Checked;
        }

        private void chkBirthDate_CheckedChanged(object sender, EventArgs e)
        {
            // Both birth date bounds are enabled or disabled together, so a range is never half
            // editable.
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

        private void ktbPupilStatus_SelectionChanged(object sender, EventArgs e)
        {
        }
    }
}

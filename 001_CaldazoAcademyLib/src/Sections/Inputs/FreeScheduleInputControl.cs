/*
 * Edits one free-schedule entry, made of a day of the week plus a start and an end time, entered
 * in a dropdown and two boxes masked as "00:00". The constructor fills the day list from
 * DaysOfWeekConst, and LoadFields loads an existing entry by the row's ID for editing.
 * OnConfirmClicked validates the three fields, then runs InsertFreeSchedule or UpdateFreeSchedule
 * through the PermissionManager singleton, depending on InputRole. Both save paths strip the typed
 * times down to a time of day on 1 January of year 1 before storing them.
 */
using System;
using System.Windows.Forms;
using TalnoZa;
using TalnoZa.Patterns;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using System.Linq.Expressions;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public partial class FreeScheduleInputControl : InputControl
    {
        /// <summary>
        /// Holds the entry loaded by LoadFields; UpdateFreeSchedule writes into it, so the Edit
        /// path relies on LoadFields having run first.
        /// </summary>
        private FreeSchedule _freeSchedule;

        public FreeScheduleInputControl()
        {
            InitializeComponent();

            FillDaysOfWeek();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            _freeSchedule = new FreeSchedule(Convert.ToInt64(InputDataRow["ID"]));
            htbDayOfWeek.Text = DaysOfWeekConst.GetNameByValue(_freeSchedule.DayOfWeek);
            // Formatted as HH:mm so the text fits the "00:00" mask of the time boxes.
            htbInitialTimetable.Text = _freeSchedule.InitialTimetable.ToString("HH:mm");
            htbFinalTimetable.Text = _freeSchedule.FinalTimetable.ToString("HH:mm");
        }

        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbDayOfWeek, true, true, "É necessário preencher o campo Dia da Semana."))
            {
                return false;
            }

            // Typed text that matches no list item leaves SelectedItem null; rejecting it here
            // means the save methods always find an item whose Tag they can convert to the day
            // value.
            if (htbDayOfWeek.SelectedItem == null)
            {
                this.ShowMessage(InputControl.MessageTypes.Error, "É necessário preencher o campo Dia da Semana.");
                return false;
            }
            if (ErrorOnTextEmpty(htbInitialTimetable, true, true, "É necessário preencher o campo Horário Inicial."))
            {
                return false;
            }
            if (ErrorOnTextEmpty(htbFinalTimetable, true, true, "É necessário preencher o campo Horário Final."))
            {
                return false;
            }

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // Any role other than Insert or Edit does nothing; each save method is handed to
                // PermissionManager.Evaluate as a lambda and carries its own PermissionRequired
                // path.
                switch (InputRole)
                {
                    case InputControl.InputRoles.Insert:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(
                            () => this.InsertFreeSchedule());
                        break;
                    case InputControl.InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(
                            () => this.UpdateFreeSchedule());
                        break;
                }
            }
        }

        [PermissionRequired("Secretaria\\Horários Livres\\Inserir")]
        public void InsertFreeSchedule()
        {
            int lngDayOfWeek = Convert.ToInt32(htbDayOfWeek.SelectedItem.Tag);
            DateTime dtmInitialTimetable = GetRightDateTime(htbInitialTimetable.Text);
            DateTime dtmFinalTimetable = GetRightDateTime(htbFinalTimetable.Text);

            FreeSchedule objFreeSchedule = new FreeSchedule()
                                               {
                                                   DayOfWeek = lngDayOfWeek,
                                                   InitialTimetable = dtmInitialTimetable,
                                                   FinalTimetable = dtmFinalTimetable
                                               };

            objFreeSchedule.Insert();

            // After an insert the table is refreshed and the fields cleared, so the next entry can
            // be typed starting from the day field.
            RefreshTable();

            ClearFields();
            HideMessage();

            htbDayOfWeek.Focus();
        }

        [PermissionRequired("Secretaria\\Horários Livres\\Alterar")]
        public void UpdateFreeSchedule()
        {
            int lngDayOfWeek = Convert.ToInt32(htbDayOfWeek.SelectedItem.Tag);
            DateTime dtmInitialTimetable = GetRightDateTime(htbInitialTimetable.Text);
            DateTime dtmFinalTimetable = GetRightDateTime(htbFinalTimetable.Text);

            _freeSchedule.DayOfWeek = lngDayOfWeek;
            _freeSchedule.InitialTimetable = dtmInitialTimetable;
            _freeSchedule.FinalTimetable = dtmFinalTimetable;
            _freeSchedule.Update();

            // Unlike insert, the fields keep their values and only the edited row is refreshed.
            RefreshRow(InputDataRow);
            HideMessage();

            htbDayOfWeek.Focus();
        }

        private void FillDaysOfWeek()
        {
            foreach (object val in (object[])DaysOfWeekConst.Values)
            {
                htbDayOfWeek.Items.Add(new HyperTextItem(DaysOfWeekConst.GetNameByValue(val), val));
            }
        }

        private void ClearFields()
        {
            htbDayOfWeek.Clear();
            htbInitialTimetable.Clear();
            htbFinalTimetable.Clear();
        }

        /// <summary>
        /// Parses the text with Convert.ToDateTime and keeps only hour, minute and second on
        /// 0001-01-01; for example "08:30" becomes 0001-01-01 08:30:00 whatever today's date is. If
        /// parsing throws, DateTime.MinValue is returned, which is the same value "00:00" produces.
        /// </summary>
        private DateTime GetRightDateTime(string text)
        {
            DateTime dtmDateTime = DateTime.MinValue;

            try
            {
                dtmDateTime = Convert.ToDateTime(text);
            }
            catch
            {
                return dtmDateTime;
            }

            return new DateTime(1, 1, 1, dtmDateTime.Hour, dtmDateTime.Minute, dtmDateTime.Second);
        }
    }
}

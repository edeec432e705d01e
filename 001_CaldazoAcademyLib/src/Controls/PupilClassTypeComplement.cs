/*
 * A settings panel for a pupil class: its typed properties read values from the text boxes and
 * check boxes, and setting TypeOfClass shows or hides the fields that only apply when enrollment
 * is required. The constructor fills the day-of-week and status lists, and DayOfWeek and Status
 * read the Tag of the selected item.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.Lib.Controls
{
    public partial class PupilClassTypeComplement : UserControl
    {
        private EnumTypeOfClass _typeOfClass;

        /// <summary>
        /// The setter runs ChangeVisibleFields only when the value differs from the stored one, so
        /// assigning the field's initial default value changes no visibility.
        /// </summary>
        public EnumTypeOfClass TypeOfClass
        {
            get { return _typeOfClass; }
            set
            {
                if (value != _typeOfClass)
                {
                    ChangeVisibleFields(value);
                }
                _typeOfClass = value;
            }
        }

        public int DayOfWeek
        {
            // Needs a selected day; the Tag holds the value that FillDaysOfWeek stored with each
            // name.
            get { return htbDayOfWeek.SelectedItem.Tag.ToInt32(); }
        }
        public int Vacancies
        {
            get { return htbVacancies.Text.ToInt32(); }
        }
        public int ReplacementVacancies
        {
            get
            {
                // For NoEnrollment the replacement field is hidden and cleared, so the regular
                // vacancy count is returned in its place.
                return _typeOfClass != EnumTypeOfClass.NoEnrollment
                    ? htbReplacementVacancies.Text.ToInt32()
                    : Vacancies.ToInt32();
            }
        }
        public decimal Commission { get { return htbCommission.Text.ToDecimal(); } }
        /// <summary>
        /// With nothing selected, this falls back to Constants.Status.Enable.
        /// </summary>
        public int Status { get { return htbStatus.SelectedItem != null ? Convert.ToInt16(htbStatus.SelectedItem.Tag) : Constants.Status.Enable; } }
        public int AdditionalMinutesTolerance { get { return htbAdditionalMinutesTolerance.Text.ToInt32(); } }
        public bool AutomaticAbscences { get { return chbAutomaticAbsences.Checked.ToBoolean(); } }
        public bool ExtraClassesStatus { get { return chbExtraClassStatus.Checked.ToBoolean(); } }

        private void ChangeVisibleFields(EnumTypeOfClass value)
        {
            bool isVisible = true;

            // Only NoEnrollment hides fields; EnrollmentRequired and any other type leave them
            // visible.
            switch (value)
            {
                case EnumTypeOfClass.EnrollmentRequired:
                    isVisible = true;
                    break;
                case EnumTypeOfClass.NoEnrollment:
                    isVisible = false;
                    break;
                default:
                    break;
            }

            label10.Visible = isVisible;
            htbCommission.Visible = isVisible;
            // Each switch of type clears these fields, so values typed under the previous type are
            // lost.
            htbCommission.Clear();

            label10.Visible = isVisible;
            htbCommission.Visible = isVisible;
            htbCommission.Clear();

            label11.Visible = isVisible;
            htbOccupancy.Visible = isVisible;
            htbOccupancy.Clear();

            label12.Visible = isVisible;
            htbReplacementVacancies.Visible = isVisible;
            htbReplacementVacancies.Clear();

            label13.Visible = isVisible;
            htbAdditionalMinutesTolerance.Visible = isVisible;
            htbAdditionalMinutesTolerance.Clear();
            chbAutomaticAbsences.Visible = isVisible;
            chbExtraClassStatus.Visible = isVisible;

            // A hidden class gets fixed flags: automatic absences off and extra classes on.
            if (!isVisible)
            {
                chbAutomaticAbsences.Checked = isVisible;
                chbExtraClassStatus.Checked = !isVisible;
            }
        }

        public PupilClassTypeComplement()
        {
            InitializeComponent();
            // Both lists are filled after InitializeComponent, because the text boxes it creates
            // must exist first.
            FillDaysOfWeek();
            LoadStatus();
        }

        private void FillDaysOfWeek()
        {
            foreach (var dayValue in (object[])Constants.DaysOfWeekConst.Values)
            {
                htbDayOfWeek.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(Constants.DaysOfWeekConst.GetNameByValue(dayValue), dayValue));
            }
        }

        private void LoadStatus()
        {
            htbStatus.FillWithEnum<EnumPupilClassStatus>();
            // Enabled is preselected, so Status reads its Tag unless the user picks another item.
            htbStatus.SelectItemByText(EnumPupilClassStatus.Enabled.GetDescription());
        }
    }
}

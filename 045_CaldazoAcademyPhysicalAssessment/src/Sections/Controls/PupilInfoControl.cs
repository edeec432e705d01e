/*
 * Adds a teacher picker and an entry-date field to the inherited person details, and turns a
 * person selection into a pupil selection event. The constructor clears the fields, sets the entry
 * date to today and makes it read-only, then subscribes the handlers. InitialDate and TeacherId
 * turn the two new fields into typed values and fall back to a default instead of throwing.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Controls;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Controls
{
    public partial class PupilInfoControl : PersonInfoUserControl
    {
        #region Delegates and events

        public event ChangePupilSelectedDelegate ChangePupilSelected;

        #endregion

        #region Private fields

        private Pupil _pupil;
        private Person _pupilPerson;

        #endregion

        #region Properties

        public DateTime InitialDate
        {
            get
            {
                try
                {
                    // Any text that does not convert to a date, such as an empty or half-typed
                    // mask, ends up in the catch and returns DateTime.MinValue, so callers must
                    // check for that value.
                    return Convert.ToDateTime(htbDate.Text);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
            // Written as dd/MM/yyyy so it fits the 00/00/0000 mask set on htbDate.
            set { htbDate.Text = value.ToString("dd/MM/yyyy"); }
        }

        public long TeacherId
        {
            get
            {
                try
                {
                    // The item Tag carries the value column, e.ID, so this is the employee ID; 0
                    // means no teacher is selected or the tag is not numeric.
                    return (htbTeacher.SelectedItem != null) ?
                        Convert.ToInt64(htbTeacher.SelectedItem.Tag) : 0;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                // The value is an employee ID, so the employee's person record is fetched only to
                // get the name shown in the box.
                Person person = Person.GetFromEmployeeId(value);
                htbTeacher.SetSelectedItem(person.Name, value);
            }
        }

        #endregion

        public PupilInfoControl()
        {
            InitializeComponent();
            ClearFields();
            htbDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // Today's date also becomes the only dropdown item, so the popup offers just that date
            // while the field stays read-only.
            htbDate.Items.Add(new TalnoZa.HyperTextItem(DateTime.Now.ToString("dd/MM/yyyy")));
            htbDate.ReadOnly = true;
            ChangePersonSelected += OnChangePersonSelected;
            ChangePupilSelected += OnChangePupilSelected;
        }

        private void OnChangePersonSelected(Person person)
        {
            if (ChangePupilSelected != null)
            {
                // Looks up the pupil linked to the chosen person and passes both on, so listeners
                // get the pupil record together with its person data.
                ChangePupilSelected(Pupil.GetByPersonId(person.Id), person);
            }
        }

        private void OnChangePupilSelected(Pupil pupil, Person person)
        {
        }

        private void LoadPupilStatus()
        {
        }

        public override void ClearFields()
        {
            base.ClearFields();
            htbTeacher.Clear();
            htbCode.Clear();
            Picture = null;
            htbDate.Clear();
            // The date is written again after Clear so a cleared form still shows today's entry
            // date.
            htbDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
        }

        private void FillGender()
        {
            htbGender.Items.Add(new TalnoZa.HyperTextItem("M"));
            htbGender.Items.Add(new TalnoZa.HyperTextItem("F"));
        }

        private void lnkPupilCodeGenerate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            htbCode.Text = Person.GetFreeCode(AppRegistry.Instance.InitialPupilCode).ToString();
        }

        private void lnkPupilCodeGenerate_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The designer wires this handler to the link, so clicking it fills the code box with
            // the value GetFreeCode returns.
            htbCode.Text = GetFreeCode().ToString();
        }
    }
}

/*
 * Extends the person-info panel with pupil fields (entry date, teacher, status and a mobile-sync
 * checkbox) and exposes each as a typed property read from or written to its text box. The
 * constructor clears the fields, offers today's date in the date drop-down and loads the status
 * options. It then chains the inherited person-selected event into ChangePupilSelected, whose own
 * handler copies the pupil's status into the panel. The getters fall back to 0 or
 * DateTime.MinValue when the text can't be parsed.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Controls
{
    public partial class PupilInfoControl : PersonInfoUserControl
    {
        private Pupil _pupil;
        private Person _pupilPerson;

        public new event ChangePupilSelectedDelegate ChangePupilSelected; 

        public new long Code
        {
            get
            {
                try
                {
                    // If the box holds no digits or only zeros, a free code is fetched starting
                    // from the registry's initial pupil code. Otherwise the raw text is converted:
                    // "12a" passes the digit check as 12, but Convert throws and the catch returns
                    // 0.
                    return DataConvert.ToInt64(StringUtil.GetOnlyNumbers(htbCode.Text), 0)
                        == 0 ? Person.GetFreeCode(SingletonPattern<AppRegistry>.Instance.InitialPupilCode)
                        : Convert.ToInt64(htbCode.Text);
                }
                catch
                {
                    return 0;
                }
            }
            set { htbCode.Text = value.ToString(); }
        }

        public DateTime InitialDate
        {
            get
            {
                try
                {
                    return Convert.ToDateTime(htbDate.Text);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
            set { htbDate.Text = value.ToString("dd/MM/yyyy"); }
        }

        public int Status
        {
            // The Tag holds the status value that LoadPupilStatus stored in each item, so this
            // returns that number, or 0 when nothing is selected.
            get { return htbPupilStatus.SelectedItem == null ? 0 : Convert.ToInt32(htbPupilStatus.SelectedItem.Tag); }
            set { htbPupilStatus.Text = Constants.PupilStatusConst.GetNameByValue(value); }
        }

        public long TeacherId
        {
            get
            {
                try
                {
                    if (htbTeacher.SelectedItem != null)
                        return Convert.ToInt64(htbTeacher.SelectedItem.Tag);

                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                
                // The box shows the person's name but keeps the employee id as the item value,
                // which the getter reads back from the Tag.
                var name = Person.GetFromEmployeeId(value).Name;

                htbTeacher.SetSelectedItem(name, value);
            }
        }

        public bool IsSyncOn
        {
            get { return chkSentToTimeLine.Checked; }
            set { chkSentToTimeLine.Checked = value; }
        }

        public PupilInfoControl()
        {
            InitializeComponent();
            ClearFields();
            // This uses the same dd/MM/yyyy format that the InitialDate setter writes and the
            // box's 00/00/0000 mask expects.
            this.htbDate.Items.Add(new TalnoZa.HyperTextItem(DateTime.Now.ToString("dd/MM/yyyy")));
            this.LoadPupilStatus();
            ChangePersonSelected += OnChangePersonSelected;
            // Raising ChangePupilSelected therefore also runs this control's own handler, so
            // Status is updated before outside subscribers act on the pupil.
            ChangePupilSelected += OnChangePupilSelected;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            chkSentToTimeLine.Visible = !SingletonPattern<AppRegistry>.Instance.ActivatePersonSyncNotOff;
        }

        private void OnChangePersonSelected(Person person)
        {
            // The person is turned into its pupil record by person id before the pupil-selected
            // event is raised.
            if (ChangePupilSelected != null)
                ChangePupilSelected.Invoke(Pupil.GetByPersonId(person.Id), person);
        }

        private void OnChangePupilSelected(Pupil pupil, Person person)
        {
            Status = pupil.Status;
        }

        private void LoadPupilStatus()
        {
            foreach (var item in Constants.GetPupilStatus())
            {
                htbPupilStatus.Items.Add(new TalnoZa.HyperTextItem(item.Name, item.Value));
            }

            // Preselecting by text makes Status return that item's value until the user picks
            // another.
            htbPupilStatus.SelectItemByText("Normal");
        }

        private void lnkPupilCodeGenerate_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The designer wires this handler to the link's LinkClicked event.
            htbCode.Text = GetFreeCode().ToString();
        }

        public void ClearFields()
        {
            // The base fields are cleared first; the status box and the sync checkbox are not
            // reset here.
            base.ClearFields();
            htbTeacher.Clear();
            htbCode.Clear();
            Picture = null;
            htbDate.Clear();
        }

        private void FillGender() //Set gender
        {
            htbGender.Items.Add(new TalnoZa.HyperTextItem("M"));
            htbGender.Items.Add(new TalnoZa.HyperTextItem("F"));
        }

        /// <summary>
        /// Gera um código gratis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkPupilCodeGenerate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            htbCode.Text = Person.GetFreeCode(SingletonPattern<AppRegistry>.Instance.InitialPupilCode).ToString();
        }
    }
}

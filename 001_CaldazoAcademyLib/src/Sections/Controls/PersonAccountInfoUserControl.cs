using System;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    /// <summary>
    /// The "Conta" tab of a person's data: the registration date and how the person may pass the
    /// access controls. Pupil, employee and personal trainer tabs derive from it and add their own
    /// fields.
    /// </summary>
    public partial class PersonAccountInfoUserControl : UserControl
    {
        public PersonAccountInfoUserControl()
        {
            InitializeComponent();
            ktbAccessControlMode.FillWithEnum<EnumPersonAccessControlMode>();
            ClearFields();
        }

        /// <summary>
        /// The fields follow the person chosen in the basic-info panel.
        /// </summary>
        public PersonAccountInfoUserControl(PersonInfoUserControl personInfoUserControl)
            : this()
        {
            personInfoUserControl.ChangePersonSelected += OnChangePersonSelected;
        }

        private void OnChangePersonSelected(Person person)
        {
            InitialDate = person.InitialDate;
            AccessControlMode = person.AccessControlMode;
        }

        /// <summary>
        /// Data de cadastro. Text that is not a date reads as today.
        /// </summary>
        public DateTime InitialDate
        {
            get { return DataConvert.ToDateTime(htbInitialDate.Text, DateTime.Now.Date); }
            set { htbInitialDate.Text = value.ToString("dd/MM/yyyy"); }
        }

        /// <summary>
        /// EnumPersonAccessControlMode value; nothing selected reads as 0 (keyboard and biometric).
        /// </summary>
        public int AccessControlMode
        {
            get { return DataConvert.ToInt32(ktbAccessControlMode.SelectedValue, 0); }
            set { ktbAccessControlMode.SelectItemByText(((EnumPersonAccessControlMode)value).GetDescription()); }
        }

        /// <summary>
        /// Today's date and the access mode set as default in the settings.
        /// </summary>
        public void ClearFields()
        {
            InitialDate = DateTime.Now.Date;
            AccessControlMode = SingletonPattern<AppRegistry>.Instance.DefaultPersonAccessControlMode;
        }
    }
}

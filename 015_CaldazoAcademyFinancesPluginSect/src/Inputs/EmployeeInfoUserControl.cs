/*
 * Shows and edits an employee's personal data, adding job-title and status selectors to the
 * inherited person fields. The constructor fills the status list, then wires two handlers in a
 * chain. When the base control raises ChangePersonSelected, the employee record for that person is
 * looked up and passed on through ChangeEmployeeSelected. The handler for that event copies the
 * employee's status and office into the selectors. The Status and OfficeId properties read and
 * write those selectors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Controls;
using TalnoZa;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public sealed partial class EmployeeInfoUserControl : PersonInfoUserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public EmployeeInfoUserControl()
        {
            InitializeComponent();

            // Starts with no picture shown.
            ShowPersonPicture(null);

            // Filling the status list here selects the enabled status, so a new record starts with
            // that value.
            LoadStatus();

            // The control subscribes to its own ChangeEmployeeSelected below, so after
            // construction the event always has at least that handler.
            ChangePersonSelected += OnChangePersonSelected;
            ChangeEmployeeSelected += OnChangeEmployeeSelected;
        }
        #endregion

        #region Events

        public event ChangeEmployeeSelectedDelegate ChangeEmployeeSelected;

        #endregion

        #region Event Processors

        /// <summary>
        /// Process the person selected change events.
        /// </summary>
        /// <param name="person">Person object.</param>
        private void OnChangePersonSelected(Person person)
        {
            if (ChangeEmployeeSelected != null)
                ChangeEmployeeSelected(Employee.GetByPersonId(person.Id), person);
        }

        /// <summary>
        /// Process the employe selected change events.
        /// </summary>
        /// <param name="employee">Employee object.</param>
        /// <param name="person">Person object.</param>
        private void OnChangeEmployeeSelected(Employee employee, Person person)
        {
            // An Id of 0 or less means the person has no employee record, so status and office
            // keep their current values.
            if (employee.Id > 0)
            {
                Status = employee.Status;
                Office office = new Office(employee.OfficeId);

                htbOffice.SetSelectedItem(office.Description, office.Id);
            }
        }

        #endregion

        #region Properties

        public int Status
        {
            // Converts the selected item's value to an int, passing 0 as the fallback to
            // DataConvert.ToInt32.
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(htbStatus.SelectedValue, 0); }
            // Maps the number to its constant name and selects the item by that text. The value
            // needs a name matching one of the items added by LoadStatus.
            set { htbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue(value)); }
        }

        public long OfficeId
        {
            get
            {
                // With nothing selected the result is 0, which does not match any office selected
                // through the setter.
                if (htbOffice.SelectedItem != null)
                {
                    return Convert.ToInt64(htbOffice.SelectedValue);
                }
                return 0;
            }
            set
            {
                // Loads the office by id to get the description shown with the selected item.
                Office office = new Office(Convert.ToInt64(value));
                htbOffice.SelectedItem = new HyperTextItem(office.Description, office.Id);
            }
        }
        #endregion

        #region Private Methods

        private void LoadStatus()
        {
            IEnumerator enumStatus = Constants.GetGeneralStatus().GetEnumerator();
            while (enumStatus.MoveNext())
            {
                // Each NameValue becomes an item whose text is the name and whose value is the
                // numeric status the Status getter reads back.
                htbStatus.Items.Add(new KurupiTextItem(((ConstantsList.NameValue)enumStatus.Current).Name, ((ConstantsList.NameValue)enumStatus.Current).Value));
            }
            htbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue(Constants.Status.Enable));
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Clear the control fields.
        /// </summary>
        public void ClearFields()
        {
            base.ClearFields();

            htbOffice.Clear();
            htbCode.Clear();
            htbName.Clear();
            htbStatus.Clear();
        }
        #endregion

        private void lnkPupilCodeGenerate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Fills the code box with a free code on demand; nothing is saved here.
            htbCode.Text = GetFreeCode().ToString();
        }

        public override long GetFreeCode()
        {
            // Employee codes are searched from the initial employee code held in the registry
            // singleton.
            return Person.GetFreeCode(SingletonPattern<AppRegistry>.Instance.InitialEmployeeCode);
        }
    }
}

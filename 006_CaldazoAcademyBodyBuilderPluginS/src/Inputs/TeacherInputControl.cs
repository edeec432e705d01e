/*
 * Provides a form for creating or editing a teacher, which is stored as three linked records: a
 * person, a user passport and an employee. LoadFields fills the form from the selected row and
 * keeps those records in the private fields. On confirm, the input is validated and then either
 * all three records are inserted or the kept ones are updated, depending on InputRole. The status
 * dropdown is filled once, when the control is built.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using static TalnoZa.ConstantsList;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class TeacherInputControl : InputControl
    {
        /// <summary>
        /// These three records are set only by LoadFields, so the Edit branch of OnConfirmClicked
        /// needs LoadFields to have run first.
        /// </summary>
        private Employee _teacher;
        private Person _teacherPerson;
        private UserPassport _teacherUserPassport;

        public TeacherInputControl()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because htbStatus is created there.
            LoadStatus();
        }

        private void LoadStatus()
        {
            foreach (var nameValue in Constants.GetGeneralStatus())
                htbStatus.Items.Add(new KurupiTextItem(nameValue.Name, nameValue.Value));

            // The Enable status is preselected, so a new teacher starts enabled unless the user
            // picks another status.
            htbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue(Constants.Status.Enable));
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            HideMessage();

            // The employee is read from the row's ID, and its PersonId is then used to find the
            // matching person and passport.
            _teacher = new Employee(Convert.ToInt64(InputDataRow["ID"]), null);
            _teacherPerson = new Person(Convert.ToInt64(_teacher.PersonId));
            _teacherUserPassport = UserPassport.SelectByPersonId(Convert.ToInt64(_teacher.PersonId));

            var dataRow = Employee.Select(Convert.ToInt64(InputDataRow["ID"]));

            htbName.Text = dataRow["NAME"].ToString();
            htbEmail.Text = _teacherPerson.Mail;
            htbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue(_teacher.Status));

            // A passport Id of 0 means this person has no passport, so the password box keeps its
            // current text.
            if (_teacherUserPassport.Id != 0)
                htbPassword.Text = _teacherUserPassport.Password;
        }

        private bool ValidateFields()
        {
            HideMessage();
            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
                return false;

            if (ErrorOnTextEmpty(htbEmail, true, true, "É necessário preencher o campo E-mail."))
                return false;

            // Only the length is checked here, so an empty password passes.
            if (htbPassword.Text.Length > 8)
            {
                ShowMessage(MessageTypes.Error, "A senha deve conter no máximo 8 caracteres.");
                return false;
            }

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            switch (InputRole)
            {
                case InputRoles.Insert:
                    var teacher = new Employee();
                    var teacherPerson = new Person();
                    var teacherUserPassport = new UserPassport();

                    teacherPerson.Name = htbName.Text;
                    // The e-mail is used as both the passport's login name and the person's mail.
                    teacherUserPassport.UserName = teacherPerson.Mail = htbEmail.Text;
                    teacherUserPassport.Password = htbPassword.Text;
                    teacher.OfficeId = 1;

                    // The person is inserted first because its new Id becomes the PersonId of both
                    // the passport and the employee.
                    teacherPerson.Insert();

                    teacherUserPassport.PersonId = teacher.PersonId = teacherPerson.Id;
                    teacherUserPassport.Insert();

                    teacher.Status = DataConvert.ToInt32(htbStatus.SelectedValue, 0);
                    teacher.Insert();

                    RefreshTable();

                    // Only name, e-mail and password are cleared, so the chosen status carries
                    // over to the next insert.
                    ClearFields();

                    HideMessage();
                    ShowRegisterSuccessfulMessage(htbName);

                    break;
                case InputRoles.Edit:
                    _teacherPerson.Name = htbName.Text;
                    _teacherUserPassport.UserName = _teacherPerson.Mail = htbEmail.Text;
                    _teacherUserPassport.Password = htbPassword.Text;

                    _teacherPerson.Update();

                    // If no passport existed when the record was loaded, a new one is created and
                    // linked to the person.
                    if (_teacherUserPassport.Id > 0)
                        _teacherUserPassport.Update();
                    else
                    {
                        _teacherUserPassport.PersonId = _teacherPerson.Id;
                        _teacherUserPassport.Insert();
                    }

                    _teacher.Status = DataConvert.ToInt32(htbStatus.SelectedValue, 0);
                    _teacher.Update();

                    RefreshTable();

                    HideMessage();
                    ShowEditionSuccessfulMessage(htbName);
                    break;
            }
        }

        private void htbPassword_MouseClick(object sender, MouseEventArgs e)
        {
            ShowMessage(MessageTypes.Info, "A senha deve conter no máximo 8 caracteres.");
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // The status selection is left unchanged here, as in the insert path.
            ClearFields();

            HideMessage();
        }

        private void ClearFields()
        {
            htbName.Text = string.Empty;
            htbEmail.Text = string.Empty;
            htbPassword.Text = string.Empty;
        }
    }
}

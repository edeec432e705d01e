/*
 * Adds and edits employee records through three tabbed sub-controls: personal data, address, and
 * contract/account data. The address and account controls are built with a reference to the
 * personal-data control. On confirm, the fields are validated and then either InsertEmployee or
 * UpdateEmployee runs inside the permission manager, chosen by InputRole. Both methods copy every
 * sub-control value into Person, Employee and UserPassport objects, save them, and queue
 * background work that updates cloud access. Loading runs AsyncLoadData, then UpdateGui, then
 * LoadFields, which spreads one DataObjectRow across the three sub-controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.CloudService;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public class EmployeeDataInputControl : PersonDataInputControl
    {
        private readonly EmployeeInfoUserControl _employeeInfoUserControl;
        private readonly EmployeeAddressInfoUserControl _employeeAddressInfoUserControl;
        /// <summary>
        /// Always created and always filled by LoadFields, even when its tab is not added because
        /// the user lacks the permission.
        /// </summary>
        private readonly EmployeeAccountInfoUserControl _employeeAccountInfoUserControl;
        private IContainer components;
        /// <summary>
        /// Created in LoadTabExControl and added to the tabs only when the account-info permission
        /// check passes.
        /// </summary>
        public TabExItem PersonAccountInfoExItem { get; set; }

        public EmployeeDataInputControl()
        {
            InitializeComponent();

            _employeeInfoUserControl = new EmployeeInfoUserControl();
            _employeeAddressInfoUserControl = new EmployeeAddressInfoUserControl(_employeeInfoUserControl);
            _employeeAccountInfoUserControl = new EmployeeAccountInfoUserControl(_employeeInfoUserControl);
            // Base-class code that works through _personInfoUserControl then acts on this same
            // employee control.
            _personInfoUserControl = _employeeInfoUserControl;

            // Must run after the three sub-controls exist, because it stores them in the tab
            // items' Tag properties.
            LoadTabExControl();

            _employeeInfoUserControl.OnPictureChanged += OnPictureChanged;

            // The first tab is selected and shown explicitly so the personal-data control is
            // visible before any tab change event fires.
            tecTabs.SelectedIndex = 0;
            ShowUserControl(_employeeInfoUserControl);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // PersonFindOn is set only in insert mode; in edit mode the control keeps its own
            // default.
            if (InputRole == InputRoles.Insert)
            {
                _employeeInfoUserControl.PersonFindOn = true;
            }
        }

        private void OnPictureChanged(object sender, EventArgs e)
        {
            // The notice appears only when an existing row with an ID is loaded, that is, when
            // editing rather than inserting.
            if (InputDataRow != null && InputDataRow["ID"] != null)
            {
                ShowMessage(MessageTypes.Info, "É necessário confirmar para executar a mudança de foto.");
            }
        }

        private void tecTabs_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Index 0 shows personal data and 1 shows the address; any other index falls through
            // to the account control.
            if (tecTabs.SelectedIndex == 0)
            {
                ShowUserControl(_employeeInfoUserControl);
            }
            else if (tecTabs.SelectedIndex == 1)
            {
                ShowUserControl(_employeeAddressInfoUserControl);
            }
            else
            {
                ShowUserControl(_employeeAccountInfoUserControl);
            }
        }

        protected override void OnConfirmClicked()
        {
            // Nothing is saved if validation fails, and a role other than Edit or Insert does
            // nothing after validation.
            if (!ValidateFields())
            {
                return;
            }

            switch (InputRole)
            {
                case InputRoles.Edit:
                    // Each save method carries a PermissionRequired attribute and is run through
                    // PermissionManager.Instance.Evaluate.
                    PermissionManager.Instance.Evaluate(() => UpdateEmployee());
                    break;
                case InputRoles.Insert:
                    PermissionManager.Instance.Evaluate(() => InsertEmployee());
                    break;
            }
        }

        [PermissionRequired(@"Secretaria\Funcionários\Inserir")]
        public void InsertEmployee()
        {
            // The person may already exist (PersonId above 0), in which case it is updated further
            // down instead of inserted.
            Person person = new Person(_employeeInfoUserControl.PersonId);
            Employee employee = new Employee();
            UserPassport userPassport = new UserPassport();

            person.Name = _employeeInfoUserControl.PersonName;
            person.BirthDate = _employeeInfoUserControl.BirthDate;
            person.Gender = _employeeInfoUserControl.Gender;
            person.Rg = _employeeInfoUserControl.Rg;
            person.Cpf = _employeeInfoUserControl.Cpf;
            person.MaritalStatus = _employeeInfoUserControl.MaritalStatus;

            employee.OfficeId = Convert.ToInt64(_employeeInfoUserControl.OfficeId);
            employee.Status = _employeeInfoUserControl.Status;

            person.Address = _employeeAddressInfoUserControl.Address;
            person.City = _employeeAddressInfoUserControl.City;
            person.State = _employeeAddressInfoUserControl.State;
            person.Cep = _employeeAddressInfoUserControl.Cep;
            person.Mail = _employeeAddressInfoUserControl.Mail;
            person.Phone = _employeeAddressInfoUserControl.Phone;
            person.CellPhone = _employeeAddressInfoUserControl.CellPhone;

            person.PassCard = _employeeAccountInfoUserControl.PassCard;

            // The login user name is always the address tab's e-mail, which is also written to
            // person.Mail.
            userPassport.UserName = person.Mail = _employeeAddressInfoUserControl.Mail;
            userPassport.AccessMode = _employeeAccountInfoUserControl.AccessMode;
            person.InitialDate = _employeeAccountInfoUserControl.InitialDate;
            person.AccessControlMode = _employeeAccountInfoUserControl.AccessControlMode;
            userPassport.Password = _employeeAccountInfoUserControl.Password;
            employee.Commission = _employeeAccountInfoUserControl.Commission;
            employee.CommissionType = _employeeAccountInfoUserControl.CommissionType;
            employee.EmployeeType = _employeeAccountInfoUserControl.EmployeeType;
            employee.ScheduleConfigId = _employeeAccountInfoUserControl.ScheduleConfigId;
            employee.HasTimelineTeacherRole = _employeeAccountInfoUserControl.IsMobileAppEnabled;

            //Code
            person.Code = _employeeInfoUserControl.Code;

            // A PersonId of zero or below means a brand-new person, so it is inserted; otherwise
            // the existing person gets the form values.
            if (_employeeInfoUserControl.PersonId <= 0)
            {
                person.Insert();
            }
            else
            {
                person.Update();
            }

            // These links are set only after the person has been saved, so the employee and
            // passport point to the stored person.
            employee.PersonId = person.Id;
            userPassport.PersonId = person.Id;

            // The employee and passport are always inserted here, even when the person already
            // existed.
            employee.Insert();
            userPassport.Insert();

            TimelinePersonSync.ClearNewSyncFlags(person.Id);

            // Fingerprints and the picture are saved only after the person save, keyed by
            // person.Id.
            _employeeInfoUserControl.SaveFingerPrints(person.Id);
            _employeeInfoUserControl.SavePersonPicture(person.Id);

            // The grid row is read back from the database by the new employee id before the form
            // is cleared.
            AddNewRow(Employee.SelectRow(employee.Id));

            ClearFields();
            ShowMessage(MessageTypes.Info, string.Format("Funcionário '{0}' cadastrado com sucesso!", person.Name));
            
            // Cloud access is updated in the background after the success message; the lambda
            // returns null because the action manager's delegate must return a value.
            SingletonPattern<AsynchronousActionManager>.Instance
                .Add(() =>
                    {
                        EmployeeUtil.UpdateEmployeeCloudAccess(employee.Id);
                        return null;
                    }
                );
        }

        [PermissionRequired(@"Secretaria\Funcionários\Alterar")]
        public void UpdateEmployee()
        {
            // The employee and person are identified by the ID and PERSON_ID columns of the loaded
            // row, so InputDataRow must be set in edit mode.
            Employee employee = new Employee(Convert.ToInt64(InputDataRow["ID"]), null);
            Person person = new Person(Convert.ToInt64(InputDataRow["PERSON_ID"]));
            // The passport may come back unsaved (Id 0) when the person has none; the branch after
            // the saves then inserts it instead of updating.
            UserPassport userPassport = UserPassport.SelectByPersonId(person.Id);

            person.Name = _employeeInfoUserControl.PersonName;
            person.BirthDate = _employeeInfoUserControl.BirthDate;
            person.Gender = _employeeInfoUserControl.Gender;
            person.Rg = _employeeInfoUserControl.Rg;
            person.Cpf = _employeeInfoUserControl.Cpf;
            person.MaritalStatus = _employeeInfoUserControl.MaritalStatus;

            employee.OfficeId = _employeeInfoUserControl.OfficeId;
            employee.Status = _employeeInfoUserControl.Status;

            person.Address = _employeeAddressInfoUserControl.Address;
            person.City = _employeeAddressInfoUserControl.City;
            person.State = _employeeAddressInfoUserControl.State;
            person.Cep = _employeeAddressInfoUserControl.Cep;
            person.Mail = _employeeAddressInfoUserControl.Mail;
            person.Phone = _employeeAddressInfoUserControl.Phone;
            person.CellPhone = _employeeAddressInfoUserControl.CellPhone;

            person.PassCard = _employeeAccountInfoUserControl.PassCard;

            userPassport.UserName = person.Mail = _employeeAddressInfoUserControl.Mail;
            userPassport.AccessMode = _employeeAccountInfoUserControl.AccessMode;
            person.InitialDate = _employeeAccountInfoUserControl.InitialDate;
            person.AccessControlMode = _employeeAccountInfoUserControl.AccessControlMode;
            userPassport.Password = _employeeAccountInfoUserControl.Password;
            employee.Commission = _employeeAccountInfoUserControl.Commission;
            employee.CommissionType = _employeeAccountInfoUserControl.CommissionType;
            employee.EmployeeType = _employeeAccountInfoUserControl.EmployeeType;
            person.Code = _employeeInfoUserControl.Code;
            employee.ScheduleConfigId = _employeeAccountInfoUserControl.ScheduleConfigId;
            employee.HasTimelineTeacherRole = _employeeAccountInfoUserControl.IsMobileAppEnabled;

            // When the edited employee is the logged-in user, the session name follows the new
            // user name (the e-mail) at once.
            if (employee.PersonId == CurrentUser.Instance.PersonId)
            {
                CurrentUser.Instance.Name = userPassport.UserName;
            }

            person.Update();
            employee.Update();

            _employeeInfoUserControl.SaveFingerPrints(person.Id);

            // Id 0 means no passport was found for this person, so one is created and linked to
            // the person.
            if (userPassport.Id != 0)
            {
                userPassport.Update();
            }
            else
            {
                userPassport.PersonId = person.Id;
                userPassport.Insert();
            }

            // The edited grid row is refreshed in place rather than added again as on insert.
            RefreshRow(InputDataRow);

            ShowMessage(MessageTypes.Info, string.Format("Dados do funcionário '{0}' alterados com sucesso!", person.Name));
            
            // The background action first recalculates commissions and then updates cloud access,
            // so commission changes are applied before the access update.
            SingletonPattern<AsynchronousActionManager>.Instance
                .Add(() =>
                    {
                        RecalcCommissions(employee.Id);
                        EmployeeUtil.UpdateEmployeeCloudAccess(employee.Id);
                        return null;
                    }
                );
        }

        private void RecalcCommissions(long employeeId)
        {
            // Each pupil class returned for this employee (with the argument 1) gets its
            // commission recomputed as of the current time.
            PupilClass
                .SelectByEmployee(employeeId, 1)
                .ForEach(x => CommissionManager.UpdatePupilClass(x.Id, DateTime.Now));
        }

        protected override void UpdateGui(object state)
        {
            // The state is the result of AsyncLoadData; a null or a value that is not a
            // DataObjectRow leaves the form unchanged.
            DataObjectRow row = state as DataObjectRow;

            if (row != null)
            {
                LoadFields(row);
            }
        }

        protected override object AsyncLoadData(object id)
        {
            // The id must be a boxed long: unboxing a boxed int here throws InvalidCastException.
            return Employee.SelectEmployeeToControl((long)id);
        }

        protected override void LoadFields(DataObjectRow row)
        {
            base.LoadFields(row);

            // Null database values fall back to defaults: empty strings, the current time for
            // dates, and zero for numbers.
            _employeeInfoUserControl.PersonName = (row["NAME"] != DBNull.Value) ? Convert.ToString(row["NAME"]) : string.Empty;
            _employeeInfoUserControl.BirthDate = (row["BIRTH_DATE"] != DBNull.Value) ? Convert.ToDateTime(row["BIRTH_DATE"]) : DateTime.Now;
            // The age is recalculated right after BirthDate is set, so it matches the loaded date.
            _employeeInfoUserControl.CalculateAge();
            _employeeInfoUserControl.Gender = (row["GENDER"] != DBNull.Value) ? Convert.ToString(row["GENDER"]) : string.Empty;
            _employeeInfoUserControl.Rg = (row["RG"] != DBNull.Value) ? Convert.ToString(row["RG"]) : string.Empty;
            _employeeInfoUserControl.Cpf = (row["CPF"] != DBNull.Value) ? Convert.ToString(row["CPF"]) : string.Empty;
            _employeeInfoUserControl.MaritalStatus = (row["MARITAL_STATUS"] != null) ? Convert.ToString(row["MARITAL_STATUS"]) : string.Empty;
            _employeeInfoUserControl.OfficeId = (row["OFFICE_ID"] != DBNull.Value) ? Convert.ToInt64(row["OFFICE_ID"]) : 0;
            _employeeInfoUserControl.Status = row["STATUS"].ToInt32();

            _employeeAddressInfoUserControl.Address = (row["ADDRESS"] != DBNull.Value) ? Convert.ToString(row["ADDRESS"]) : string.Empty;
            _employeeAddressInfoUserControl.City = (row["CITY"] != DBNull.Value) ? Convert.ToString(row["CITY"]) : string.Empty;
            _employeeAddressInfoUserControl.State = (row["STATE"] != DBNull.Value) ? Convert.ToString(row["STATE"]) : string.Empty;
            _employeeAddressInfoUserControl.Cep = (row["CEP"] != DBNull.Value) ? Convert.ToString(row["CEP"]) : string.Empty;
            _employeeAddressInfoUserControl.Mail = (row["MAIL"] != DBNull.Value) ? Convert.ToString(row["MAIL"]) : string.Empty;
            _employeeAddressInfoUserControl.Phone = (row["PHONE"] != DBNull.Value) ? Convert.ToString(row["PHONE"]) : string.Empty;
            _employeeAddressInfoUserControl.CellPhone = (row["CELLPHONE"] != DBNull.Value) ? Convert.ToString(row["CELLPHONE"]) : string.Empty;
            // This uses InputDataRow's ID rather than the row argument, so InputDataRow must
            // already hold the row being edited.
            _employeeAddressInfoUserControl.ChangeMailEnabled = GetChangeMailEnabled(Convert.ToInt64(InputDataRow["ID"]));

            _employeeAccountInfoUserControl.InitialDate = (row["INITIAL_DATE"] != DBNull.Value) ? Convert.ToDateTime(row["INITIAL_DATE"]) : DateTime.Now;
            _employeeAccountInfoUserControl.AccessControlMode = row["access_control_mode"].ToInt32();
            _employeeAccountInfoUserControl.Password = (row["PASSWORD"] != DBNull.Value) ? Convert.ToString(row["PASSWORD"]) : string.Empty;
            _employeeAccountInfoUserControl.Commission = (row["COMMISSION"] != DBNull.Value) ? Convert.ToDecimal(row["COMMISSION"]) : 0;
            _employeeAccountInfoUserControl.CommissionType = (row["COMMISSION_TYPE"] == DBNull.Value) ? 0 : Convert.ToInt16(row["COMMISSION_TYPE"]);
            _employeeAccountInfoUserControl.EmployeeType = row["employee_type"].ToInt16(0);
            _employeeAccountInfoUserControl.AccessMode = row["access_mode"].ToInt32();
            _employeeAccountInfoUserControl.ScheduleConfigId = row["schedule_config_id"].ToInt16(0);
            // Any stored value above zero turns on the mobile-app flag; null converts to 0 and
            // leaves it off.
            _employeeAccountInfoUserControl.IsMobileAppEnabled = row["has_timeline_teacher_role"].ToInt16(0) > 0;
            _employeeAccountInfoUserControl.PassCard = (row["PASS_CARD"] != DBNull.Value) ? Convert.ToString(row["PASS_CARD"]) : string.Empty;

            _employeeInfoUserControl.Code = (row["CODE"] != DBNull.Value) ? Convert.ToInt64(row["CODE"]) : 0;
            // person_ID is converted without a DBNull check, so the row must always carry a person
            // id.
            _employeeInfoUserControl.PersonId = Convert.ToInt64(row["person_ID"]);
            _employeeInfoUserControl.FingerPrintsCount = DataConvert.ToInt32(row["FINGER_PRINTS_COUNT"], 0);
            // Runs after FingerPrintsCount is set, so the icons reflect the loaded count.
            _employeeInfoUserControl.UpdateIcons();
            Enabled = true;
        }

        /// <summary>
        /// The result decides whether the e-mail (which is also the login user name) can be
        /// changed. If the current user has access profile 1, it is true. Otherwise it is false
        /// when the edited employee has profile 1, and true in every other case. For example, a
        /// user with profiles {3} editing an employee with {1, 4} gets false.
        /// </summary>
        private bool GetChangeMailEnabled(long lngEmployeeId)
        {
            // List.Find returns the default value 0 when no element matches, so comparing the
            // result with 1 tests whether profile 1 is present.
            if (CurrentUser.Instance.AccessProfileId.Find(x => x == 1) == 1)
            {
                return true;
            }

            if (RelEmployeeAccessProfile.SelectByEmployee(lngEmployeeId).Any(x => x.AccessProfileId == 1))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sealed because the constructor calls it, so subclasses cannot override a method that
        /// runs during construction.
        /// </summary>
        protected sealed override void LoadTabExControl()
        {
            base.LoadTabExControl();

            PersonInfoTabExItem.Tag = _employeeInfoUserControl;
            PersonAddressInfoExItem.Tag = _employeeAddressInfoUserControl;
            // The account tab's Tag is set whether or not the tab is added, matching the
            // tab-change handler, which sends any index above 1 to the account control.
            PersonAccountInfoExItem = new TabExItem("Informações Contratuais", "");

            if (PermissionManager.Instance.IsChecked(() => CommomPermission.CanChangeEmployeeAccountInfoUser()))
            {
                tecTabs.Items.Add(PersonAccountInfoExItem);
            }

            PersonAccountInfoExItem.Tag = _employeeAccountInfoUserControl;
        }

        private void ClearFields()
        {
            // Clears all three sub-controls; called only after a successful insert, so the form is
            // ready for the next employee.
            _employeeInfoUserControl.ClearFields();
            _employeeAddressInfoUserControl.ClearFields();
            _employeeAccountInfoUserControl.ClearFields();
        }

        protected override bool ValidateFields()
        {
            // Clears any earlier message first, so only the first failing check below is shown.
            // The checks stop at that first failure.
            HideMessage();

            if (!base.ValidateFields())
            {
                return false;
            }

            if (_employeeInfoUserControl.PersonName.Equals(String.Empty))
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o campo Nome.");
                return false;
            }

            // The employee holding the entered code is looked up once and reused by both branches;
            // an Id of 0 means no employee has that code.
            long id = Employee.GetByCode(_employeeInfoUserControl.Code).Id;

            // A null InputDataRow means a new record. It is rejected if the person is already an
            // employee, if the code is taken, or if another employee has the same name and birth
            // date.
            if (InputDataRow == null)
            {
                if (Employee.GetByPersonId(_employeeInfoUserControl.PersonId, null).Id > 0)
                {
                    ShowMessage(MessageTypes.Error, "Esse funcionário já está cadastrado. Faça uma consulta para alterar os dados.");
                    return false;
                }

                if (id != 0)
                {
                    ShowMessage(MessageTypes.Error, "O código preenchido já foi cadastrado para algum outro funcionário.");
                    return false;
                }

                if (Employee.SelectByName(_employeeInfoUserControl.PersonName, _employeeInfoUserControl.BirthDate).Count > 0)
                {
                    ShowMessage(MessageTypes.Error, "Já existe outro funcionário cadastrado com mesmo nome e data de nascimento. Para evitar duplicações de dados, o procure e use o cadastro existente.");
                    return false;
                }
            }
            else
            {
                // When editing, a code is a conflict only if it belongs to an employee other than
                // the row being edited.
                if (id != 0 && id != InputDataRow["id"].ToInt64(0))
                {
                    ShowMessage(MessageTypes.Error, "O código preenchido já foi cadastrado para algum outro funcionário.");
                    return false;
                }
            }

            if (_employeeInfoUserControl.Code == 0)
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o campo Código do Funcionário.");
                return false;
            }

            if (_employeeInfoUserControl.Gender.Equals(String.Empty))
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o campo Sexo.");
                return false;
            }

            if (_employeeInfoUserControl.OfficeId == 0)
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o campo Cargo.");
                return false;
            }

            // When editing, the stored passport is used to check whether the password is
            // unchanged; for a new record, an empty passport stands in.
            UserPassport userPassport = InputDataRow != null ? UserPassport.SelectByPersonId(Convert.ToInt64(InputDataRow["PERSON_ID"])) : new UserPassport();

            // The password rules apply only when AccessMode is above zero; with zero, an empty
            // password is accepted.
            if (_employeeAccountInfoUserControl.AccessMode > 0)
            {
                if (_employeeAccountInfoUserControl.Password == string.Empty)
                {
                    ShowMessage(MessageTypes.Error, "Escolha uma senha de acesso ao sistema (é obrigatório mesmo que o acesso seja só biometrico)");
                    return false;
                }
                // A password already present in the system is rejected unless it equals this
                // employee's current password, so saving an unchanged password passes.
                if (UserPassport.PasswordExists(_employeeAccountInfoUserControl.Password) && (userPassport == null || !userPassport.Password.Equals(_employeeAccountInfoUserControl.Password)))
                {
                    ShowMessage(MessageTypes.Error, "Senha inválida, escolha outra.");
                    return false;
                }
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup that wires the tab change handler and sets the default message,
        /// with layout suspended while these base-class controls are configured.
        /// </summary>
        private void InitializeComponent()
        {
            pnlUserArea.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tecTabs
            // 
            tecTabs.SelectedIndexChanged += tecTabs_SelectedIndexChanged_1;
            // 
            // pnlMain
            // 
            pnlMain.TabIndex = 1;
            // 
            // msgCtrl
            // 
            msgCtrl.Message = "Todos os campos em negrito devem ser preenchidos.";
            // 
            // EmployeeDataInputControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "EmployeeDataInputControl";
            pnlUserArea.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

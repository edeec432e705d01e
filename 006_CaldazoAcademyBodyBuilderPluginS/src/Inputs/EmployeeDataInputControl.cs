/*
 * Drives the form that creates and edits gym employees, spreading one record over three tab
 * controls (personal data, address/contact, contract/access) that all share the personal-data
 * control. Confirm runs ValidateFields, then routes through the permission manager to
 * InsertEmployee or UpdateEmployee. These write a Person, an Employee and a UserPassport, whose
 * user name is always the e-mail. LoadFields fills the three controls from a row with DBNull-safe
 * defaults. After an edit, commission recalculation for the employee's pupil classes runs on a
 * separate thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    /// <summary>
    /// Classe de apoio a inclusão e alteração de funcionário.
    /// </summary>
    public class EmployeeDataInputControl : PersonDataInputControl
    {
        // Classe de apoio a tela Input Control.
        private readonly EmployeeInfoUserControl _employeeInfoUserControl;
        /// <summary>
        /// Shown on the second tab; it receives the personal-data control in its constructor.
        /// </summary>
        private readonly EmployeeAddressInfoUserControl _employeeAddressInfoUserControl;
        /// <summary>
        /// Contract and access tab; only added to the tab strip when the user may change account
        /// info, but always created and filled, so its values are still read on save.
        /// </summary>
        private readonly EmployeeAccountInfoUserControl _employeeAccountInfoUserControl;
        /// <summary>
        /// Designer container; it stays null unless the designer adds components, and Dispose
        /// checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Construtor
        /// </summary>
        public EmployeeDataInputControl()
        {
            // Runs first so the tab selection handler is wired before the tabs are loaded and
            // selected below.
            InitializeComponent();

            // The address and account controls are built from this same instance, so the three
            // tabs share one personal-data control.
            _employeeInfoUserControl = new EmployeeInfoUserControl();
            _employeeAddressInfoUserControl = new EmployeeAddressInfoUserControl(
                _employeeInfoUserControl);
            _employeeAccountInfoUserControl =
                new EmployeeAccountInfoUserControl(_employeeInfoUserControl);
            // The inherited field points to the employee control, so logic in the base class works
            // on the same instance this class reads on save.
            _personInfoUserControl = _employeeInfoUserControl;

            // Must run after the three controls exist, because it stores them in the tab items'
            // Tag.
            LoadTabExControl();


            // Subscribed after the tabs are built; the handler only informs the user and saves
            // nothing.
            _employeeInfoUserControl.OnPictureChanged +=
                new EventHandler(OnPictureChanged);

            // Forces the first tab and shows its control explicitly, so the form never opens
            // blank.
            tecTabs.SelectedIndex = 0;
            ShowUserControl(_employeeInfoUserControl);
        }

        void OnPictureChanged(object sender, EventArgs e)
        {
            // Only for a record already loaded with an ID; on insert the picture is stored
            // together with the new record.
            if (InputDataRow != null && InputDataRow["ID"] != null)
            {
                // The picture is written by SavePersonPicture during InsertEmployee; this message
                // asks the user to press Confirm.
                ShowMessage(MessageTypes.Info, "É necessário confirmar para executar a mudança de foto.");
            }
        }

        /// <summary>
        /// Tratamento para carregar os user controls conforme abas selecionadas.
        /// </summary>
        private void tecTabs_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Index 0 is personal data and 1 is address. Any other index shows the account
            // control, which covers index 2 when that tab was added.
            switch (tecTabs.SelectedIndex)
            {
                case 0:
                    ShowUserControl(_employeeInfoUserControl);
                    break;

                case 1:
                    ShowUserControl(_employeeAddressInfoUserControl);
                    break;

                default:
                    ShowUserControl(_employeeAccountInfoUserControl);
                    break;
            }
        }

        protected override void OnConfirmClicked()
        {
            // Validation shows its own warning, so an invalid form leaves the data untouched and
            // shows no success message.
            if (!ValidateFields())
                return;

            #region Configuração de permissões para confirmação do botão

            // The work is passed as a lambda to the permission manager, which evaluates the
            // PermissionRequired path declared on the target method. A role other than Edit or
            // Insert does nothing.
            switch (InputRole)
            {
                #region Update

                case InputControl.InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateEmployee());
                    break;

                #endregion

                #region Insert

                case InputControl.InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertEmployee());
                    break;

                #endregion

                default:
                    break;
            }

            #endregion

        }

        /// <summary>
        /// Saves a new employee. The person may already exist, for example one chosen through the
        /// person search enabled in OnLoad, so the person row is inserted or updated, while the
        /// Employee and UserPassport rows are always inserted.
        /// </summary>
        [PermissionRequired("Musculação\\Professores\\Inserir")]
        public void InsertEmployee()
        {
            // Built from the id held by the info control; zero or negative means a brand-new
            // person, which decides Insert versus Update below.
            Person person = new Person(_employeeInfoUserControl.PersonId);


            //Criado item de conciliacao do employeee, agora por exemplo eu tenho todos os dados
            //quando eu possuo somente alguns dados no object employee acima.
            Employee conciliarEmployee = new Employee();


            //Criando um objeto que contera os dados do Acesso da Musculação
            UserPassport userPassport = new UserPassport();

            #region Dados do Funcionario (Pessoa)
            person.Name = _employeeInfoUserControl.PersonName;
            person.BirthDate = _employeeInfoUserControl.BirthDate;
            person.Gender = _employeeInfoUserControl.Gender;
            person.Rg = _employeeInfoUserControl.Rg;
            person.Cpf = _employeeInfoUserControl.Cpf;
            person.MaritalStatus = _employeeInfoUserControl.MaritalStatus;
            conciliarEmployee.Status = _employeeInfoUserControl.Status;
            // A fixed office id of 1 is written here and again in UpdateEmployee.
            conciliarEmployee.OfficeId = 1;
            #endregion Dados do Funcionario (Pessoa)

            #region Dados dos Endereços (Pessoa)
            person.Address = _employeeAddressInfoUserControl.Address;
            person.City = _employeeAddressInfoUserControl.City;
            person.State = _employeeAddressInfoUserControl.State;
            person.Cep = _employeeAddressInfoUserControl.Cep;
            person.Mail = _employeeAddressInfoUserControl.Mail;
            person.Phone = _employeeAddressInfoUserControl.Phone;
            person.CellPhone = _employeeAddressInfoUserControl.CellPhone;
            #endregion Dados dos Endereços (Pessoa)

            #region Dados do Acesso a Musculação (Pessoa)
            //Atribuindo as responsabilidades do objeto anterior,
            //note que o Nome do Usuario é igual ao mail do mesmo.
            userPassport.UserName = person.Mail = _employeeAddressInfoUserControl.Mail;
            // The chained assignment above sets both the user name and the person's mail from the
            // address tab, so login and e-mail stay identical.
            userPassport.AccessMode = _employeeAccountInfoUserControl.AccessMode;

            person.InitialDate = _employeeAccountInfoUserControl.InitialDate;
            person.AccessControlMode = _employeeAccountInfoUserControl.AccessControlMode;

            userPassport.Password = _employeeAccountInfoUserControl.Password;

            #endregion

            conciliarEmployee.Commission = _employeeAccountInfoUserControl.Commission;
            conciliarEmployee.CommissionType =
                _employeeAccountInfoUserControl.CommissionType;
            conciliarEmployee.EmployeeType = _employeeAccountInfoUserControl.EmployeeType;

            conciliarEmployee.ScheduleConfigId = _employeeAccountInfoUserControl.ScheduleConfigId;

            // The code was checked by ValidateFields to be non-zero and, for new records, unused
            // by another employee.
            person.Code = _employeeInfoUserControl.Code;

            #region Insere, atualiza os dados do funcionario
            //** Começa a Inserir ou atualizar os dados
            if (_employeeInfoUserControl.PersonId <= 0)
                //em Inserir pessoa na tabela PESSOA
                person.Insert();
            else
            {
                //Editar pessoa na tabela PESSOA
                person.Update();
            }
            #endregion

            // The person must be saved first so its Id exists; the Employee and UserPassport rows
            // both point to it.
            conciliarEmployee.PersonId = person.Id;

            userPassport.PersonId = person.Id;


            conciliarEmployee.Insert();

            userPassport.Insert();


            // Fingerprints and picture are keyed by the person id, so they are saved only after
            // the person row exists.
            _employeeInfoUserControl.SaveFingerPrints(person.Id);
            _employeeInfoUserControl.SavePersonPicture(person.Id);

            // The grid row is read back by the id the employee holds after Insert, then the fields
            // are cleared so another employee can be entered.
            AddNewRow(Employee.SelectRow(conciliarEmployee.Id));
            
            ClearFields();
            ShowMessage(MessageTypes.Info, string.Format("Funcionário '{0}' cadastrado com sucesso!", person.Name));
        }

        /// <summary>
        /// Saves changes to the loaded record. The employee and person ids come from InputDataRow,
        /// so this only runs in edit mode where that row is set.
        /// </summary>
        [PermissionRequired("Musculação\\Professores\\Alterar")]
        public void UpdateEmployee()
        {
            Employee employee = new Employee(Convert.ToInt64(InputDataRow["ID"]), null);
            Person person = new Person(Convert.ToInt64(InputDataRow["PERSON_ID"]));
            
            // The existing passport may not exist. Its Id is checked further down to choose
            // between Update and Insert.
            UserPassport userPassport = UserPassport.SelectByPersonId(person.Id);

            #region Dados do Funcionario (Pessoa)
            person.Name = _employeeInfoUserControl.PersonName;
            person.BirthDate = _employeeInfoUserControl.BirthDate;
            person.Gender = _employeeInfoUserControl.Gender;
            person.Rg = _employeeInfoUserControl.Rg;
            person.Cpf = _employeeInfoUserControl.Cpf;
            person.MaritalStatus = _employeeInfoUserControl.MaritalStatus;


            // Written as 1 on every update, the same value used on insert.
            employee.OfficeId = 1;
            employee.Status = _employeeInfoUserControl.Status;

            #endregion Dados do Funcionario (Pessoa)

            #region Dados dos Endereços (Pessoa)
            person.Address = _employeeAddressInfoUserControl.Address;
            person.City = _employeeAddressInfoUserControl.City;
            person.State = _employeeAddressInfoUserControl.State;
            person.Cep = _employeeAddressInfoUserControl.Cep;
            person.Mail = _employeeAddressInfoUserControl.Mail;
            person.Phone = _employeeAddressInfoUserControl.Phone;
            person.CellPhone = _employeeAddressInfoUserControl.CellPhone;
            #endregion Dados dos Endereços (Pessoa)

            #region Dados do Acesso a Musculação (Pessoa)
            //Atribuindo as responsabilidades do objeto anterior,
            //note que o Nome do Usuario é igual ao mail do mesmo.
            userPassport.UserName = person.Mail = _employeeAddressInfoUserControl.Mail;
            // As on insert, the user name is forced to equal the mail just read from the address
            // tab.
            userPassport.AccessMode = _employeeAccountInfoUserControl.AccessMode;
            person.InitialDate = _employeeAccountInfoUserControl.InitialDate;
            person.AccessControlMode = _employeeAccountInfoUserControl.AccessControlMode;
            userPassport.Password = _employeeAccountInfoUserControl.Password;

            #endregion

            employee.Commission = _employeeAccountInfoUserControl.Commission;
            employee.CommissionType = _employeeAccountInfoUserControl.CommissionType;
            employee.EmployeeType = _employeeAccountInfoUserControl.EmployeeType;

            employee.ScheduleConfigId = _employeeAccountInfoUserControl.ScheduleConfigId;

            // Editing your own record also changes the name held by CurrentUser to the new user
            // name (the mail). This happens in memory before the database writes.
            person.Code = _employeeInfoUserControl.Code;

            #region Atualiza dados na base

            //Verifica se o funcionario alterado é o usuario atual
            if (employee.PersonId == CurrentUser.Instance.PersonId)
            {
                //Atualiza as informações do currentuser com base nos dados atualizados
                CurrentUser.Instance.Name = userPassport.UserName;
            }

            //** Começa a atualizar os dados **
            person.Update();

            //Salva os Dados do registro do funcionário
            employee.Update();

            // Unlike insert, the picture is not saved here; only fingerprints are written for the
            // person.
            _employeeInfoUserControl.SaveFingerPrints(person.Id);
            // An Id of 0 means no passport existed for this person, so one is created and linked
            // to the person now.
            if (userPassport.Id != 0)
            {
                userPassport.Update();
            }
            else
            {
                userPassport.PersonId = person.Id;
                userPassport.Insert();
            }

            #endregion

            // The grid row is refreshed and success is shown before recalculation starts, so the
            // form does not wait for it.
            RefreshRow(InputDataRow);
            ShowMessage(MessageTypes.Info, string.Format("Dados do funcionário '{0}' alterados com sucesso!", person.Name));

            //Inicia a recalculação das comissões dos alunos atendidos pelo professor em uma nova thread.
            new System.Threading.Thread(() =>
            {
                // Runs on a new thread that is started and not joined, so the update returns right
                // away; any outcome of the recalculation is not reported to the form.
                RecalcCommissions(employee.Id);
            }).Start();
        }
        

        /// <summary>
        /// Gets the employee's pupil classes (second argument 1) and asks CommissionManager to
        /// update each one with the current time; an empty list does nothing.
        /// </summary>
        private void RecalcCommissions(long employeeId)
        {
            List<PupilClass> pcList = PupilClass.SelectByEmployee(employeeId, 1);

            pcList.ForEach(delegate(PupilClass pc)
            {
                CommissionManager.UpdatePupilClass(pc.Id, DateTime.Now);
            });
        }

        /// <summary>
        /// Tabpage contrato
        /// </summary>
        public TalnoZa.TabExItem PersonAccountInfoExItem { get; set; }

        /// <summary>
        /// Returns the employee row used to fill the form; the id is converted with
        /// Convert.ToInt64, so it must be numeric.
        /// </summary>
        protected override object AsyncLoadData(object id)
        {
            return Employee.SelectEmployeeToControl(Convert.ToInt64(id));
        }

        protected override void LoadFields(DataObjectRow row)
        {
            // Base fields are loaded first, then each tab's control is filled. DBNull text becomes
            // empty, DBNull numbers become 0, and DBNull dates become the current time.
            base.LoadFields(row);

            _employeeInfoUserControl.PersonName = row["NAME"] != DBNull.Value ? Convert.ToString(row["NAME"]) : string.Empty;
            _employeeInfoUserControl.BirthDate = row["BIRTH_DATE"] != DBNull.Value ? Convert.ToDateTime(row["BIRTH_DATE"]) : DateTime.Now;
            // Called after BirthDate is set, because the age is computed from it.
            _employeeInfoUserControl.CalculateAge();
            _employeeInfoUserControl.Gender = row["GENDER"] != DBNull.Value ? Convert.ToString(row["GENDER"]) : string.Empty;
            _employeeInfoUserControl.Rg = row["RG"] != DBNull.Value ? Convert.ToString(row["RG"]) : string.Empty;
            _employeeInfoUserControl.Cpf = row["CPF"] != DBNull.Value ? Convert.ToString(row["CPF"]) : string.Empty;
            _employeeInfoUserControl.MaritalStatus = row["MARITAL_STATUS"] != null ? Convert.ToString(row["MARITAL_STATUS"]) : string.Empty;
            _employeeInfoUserControl.Status = DataConvert.ToInt32(row["STATUS"], 0);

            _employeeAddressInfoUserControl.Address = row["ADDRESS"] != DBNull.Value ? Convert.ToString(row["ADDRESS"]) : string.Empty;
            _employeeAddressInfoUserControl.City = row["CITY"] != DBNull.Value ? Convert.ToString(row["CITY"]) : string.Empty;
            _employeeAddressInfoUserControl.State = row["STATE"] != DBNull.Value ? Convert.ToString(row["STATE"]) : string.Empty;
            _employeeAddressInfoUserControl.Cep = row["CEP"] != DBNull.Value ? Convert.ToString(row["CEP"]) : string.Empty;
            _employeeAddressInfoUserControl.Mail = row["MAIL"] != DBNull.Value ? Convert.ToString(row["MAIL"]) : string.Empty;
            _employeeAddressInfoUserControl.Phone = row["PHONE"] != DBNull.Value ? Convert.ToString(row["PHONE"]) : string.Empty;
            _employeeAddressInfoUserControl.CellPhone = row["CELLPHONE"] != DBNull.Value ? Convert.ToString(row["CELLPHONE"]) : string.Empty;

            // Uses the ID of InputDataRow, not of the row argument, to decide whether the mail
            // field may be edited.
            _employeeAddressInfoUserControl.ChangeMailEnabled = GetChangeMailEnabled(Convert.ToInt64(InputDataRow["ID"]));

            _employeeAccountInfoUserControl.InitialDate = row["INITIAL_DATE"] != DBNull.Value ? Convert.ToDateTime(row["INITIAL_DATE"]) : DateTime.Now;
            _employeeAccountInfoUserControl.AccessControlMode = DataConvert.ToInt32(row["access_control_mode"], 0);
            _employeeAccountInfoUserControl.Password = row["PASSWORD"] != DBNull.Value ? Convert.ToString(row["PASSWORD"]) : string.Empty;            
            _employeeAccountInfoUserControl.Commission = row["COMMISSION"] != DBNull.Value ? Convert.ToDecimal(row["COMMISSION"]) : 0;
            _employeeAccountInfoUserControl.CommissionType = row["COMMISSION_TYPE"] == DBNull.Value ? 0 : Convert.ToInt16(row["COMMISSION_TYPE"]);
            _employeeAccountInfoUserControl.EmployeeType = DataConvert.ToInt16(row["employee_type"], 0);

            _employeeAccountInfoUserControl.AccessMode = DataConvert.ToInt32(row["access_mode"], 0);
            _employeeAccountInfoUserControl.ScheduleConfigId = DataConvert.ToInt16(row["schedule_config_id"], 0);

            _employeeInfoUserControl.Code = row["CODE"] != DBNull.Value ? Convert.ToInt64(row["CODE"]) : 0;
            // Setting PersonId ties the info control to the existing person, which InsertEmployee
            // and ValidateFields read back.
            _employeeInfoUserControl.PersonId = Convert.ToInt64(row["person_ID"]);

            _employeeInfoUserControl.OfficeId = DataConvert.ToInt64(row["office_id"], 0);            

            // UpdateIcons runs after the fingerprint count is set so the icons reflect the loaded
            // count.
            _employeeInfoUserControl.FingerPrintsCount = DataConvert.ToInt32(row["FINGER_PRINTS_COUNT"], 0);
            _employeeInfoUserControl.UpdateIcons();

            // Re-enables the form after loading finishes.
            Enabled = true;
        }

        /// <summary>
        /// Returns true when the current user's profile list contains 1, since Find returns 1 only
        /// then. Otherwise it returns false if the edited employee holds profile 1, else true.
        /// Example: a user without profile 1 editing an employee with profile 1 gets false, so that
        /// mail stays locked.
        /// </summary>
        private bool GetChangeMailEnabled(long lngEmployeeId)
        {
            if (CurrentUser.Instance.AccessProfileId.Find(x => x == 1) == 1)
            {
                return true;
            }

            if (RelEmployeeAccessProfile.SelectByEmployee(lngEmployeeId).Where(x => x.AccessProfileId == 1).Count() > 0)
            {
                return false;
            }

            return true;
        }

        protected override void LoadTabExControl()
        {
            // The base builds the personal and address tab items; here their Tags are linked to
            // the employee controls.
            base.LoadTabExControl();

            PersonInfoTabExItem.Tag = _employeeInfoUserControl;
            PersonAddressInfoExItem.Tag = _employeeAddressInfoUserControl;

            PersonAccountInfoExItem = new TalnoZa.TabExItem(
                "Informações Contratuais",
                string.Empty);

            // The contract tab joins the strip only when the permission check passes. Without it
            // the strip has two tabs and the account control is never shown, though its values are
            // still saved.
            if (SingletonPattern<PermissionManager>.Instance.IsChecked(() => 
                BodyBuilderPermission.CanChangeEmployeeAccountInfoUser()))
            {
                tecTabs.Items.Add(PersonAccountInfoExItem);
            }
            PersonAccountInfoExItem.Tag = _employeeAccountInfoUserControl;
        }

        /// <summary>
        /// Resets all three tabs after a successful insert.
        /// </summary>
        private void ClearFields()
        {
            _employeeInfoUserControl.ClearFields();
            _employeeAddressInfoUserControl.ClearFields();
            _employeeAccountInfoUserControl.ClearFields();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, leaving exactly one warning on
        /// screen; HideMessage first clears any previous one.
        /// </summary>
        protected override bool ValidateFields()
        {
            HideMessage();

            if (!base.ValidateFields()) return false;
            if (_employeeInfoUserControl.PersonName.Equals(string.Empty))
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Nome.");
                return false;
            }

            // Looks up an employee row for the selected person; its Id is greater than 0 when the
            // person is already registered.
            var funcionarioMusculacao =
                Employee.GetByPersonId(_employeeInfoUserControl.PersonId, null);

            //Verifica se a pessoa possui outro cadastro que não seja da musculação, caso possua,
            //para evitar erros de acesso na outra sessão, é necessário que os perfils de acesso
            //contemple os perfis de ambas sessões.
            if (RelEmployeeAccessProfile.SelectToGridView(string.Empty, funcionarioMusculacao.Id).Tables[0].Rows
                .Cast<DataRow>().Any(item => DataConvert.ToString(item["prefix_word"], "") != "Musculação")
                )
            {
                // When any access profile of that employee has a prefix other than "Musculação",
                // only a user holding profile 1 may save. Example: a profile prefixed with another
                // section blocks users whose profile list lacks 1.
                if (CurrentUser.Instance.AccessProfileId.All(item => item != 1))
                {
                    ShowMessage(MessageTypes.Warning, "Não é permitido inserir ou alterar cadastros de pessoas com perfis de acesso externos a "
                        + "Musculação!");
                    return false;
                }
            }
            
            #region Verificações para nova atualização.
            // A null InputDataRow means insert mode; duplicate checks by person, code, and name
            // plus birth date run only then.
            if (InputDataRow == null)
            {
                //verifica se o funcionario nao está cadastrado
                if (funcionarioMusculacao.Id > 0)
                {
                    ShowMessage(MessageTypes.Warning, "Esse funcionário já está cadastrado. Faça uma consulta para alterar os dados.");
                    return false;
                }

                //check if code is used by another person
                if (Employee.GetByCode(_employeeInfoUserControl.Code).Id != 0)
                {
                    ShowMessage(MessageTypes.Warning, "O código preenchido já foi cadastrado para algum outro funcionário.");
                    return false;
                }

                //Verifica se ja existe funcionario com mesmo nome e data de nascimento
                if (Employee.SelectByName(_employeeInfoUserControl.PersonName,
                                                    _employeeInfoUserControl.BirthDate).Count > 0)
                {
                    ShowMessage(MessageTypes.Warning, "Já existe outro funcionário cadastrado com mesmo nome e data de nascimento. Para evitar duplicações de dados, o procure e use o cadastro existente.");
                    return false;
                }
            }
            #endregion

            // Runs in both modes; a code of 0 counts as empty.
            if (_employeeInfoUserControl.Code == 0)
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Código do Funcionário.");
                return false;
            }

            if (_employeeInfoUserControl.Gender.Equals(string.Empty))
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Sexo.");
                return false;
            }
            // OfficeId 0 counts as no position chosen; LoadFields sets it from office_id with 0 as
            // default.
            if (_employeeInfoUserControl.OfficeId == 0)
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Cargo.");
                return false;
            }

           // In edit mode, the stored passport is used so a user can keep their own password; in
           // insert mode, a fresh passport is used.
           UserPassport userPassport = InputDataRow != null
                                        ? UserPassport.SelectByPersonId(Convert.ToInt64(InputDataRow["PERSON_ID"]))
                                        : new UserPassport();

            // A password is required whenever AccessMode is above 0, even for biometric-only
            // access. A password already used anywhere is accepted only when it equals this
            // record's own stored password.
            if (_employeeAccountInfoUserControl.AccessMode > 0)
            {
                if (_employeeAccountInfoUserControl.Password == string.Empty)
                {
                    ShowMessage(MessageTypes.Warning, "Escolha uma senha de acesso ao sistema (é obrigatório mesmo que o acesso seja só biometrico)");
                    return false;
                }
                if (UserPassport.PasswordExists(_employeeAccountInfoUserControl.Password))
                {
                    if (userPassport == null
                        || !userPassport.Password.Equals(_employeeAccountInfoUserControl.Password))
                    {
                        ShowMessage(MessageTypes.Warning, "Senha inválida, escolha outra.");
                        return false;
                    }
                }
            }

            // Only for the commission type applied to all pupil classes, the commission is
            // converted to decimal; a failed conversion is reported as a badly filled field.
            try
            {
                if (_employeeAccountInfoUserControl.CommissionType ==
                    Constants.EmployeeCommissionType.SameOnAllPupilClasses)
                    Convert.ToDecimal(_employeeAccountInfoUserControl.Commission);
            }
            catch (Exception)
            {
                ShowMessage(MessageTypes.Warning, "O campo Comissão está preenchido de forma errada.");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Ao carregar, habilita a busca de pessoa quando em modo de inclusão.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // After the base load, insert mode turns on the person search so an existing person
            // can be reused rather than typed again.
            base.OnLoad(e);
            if (InputRole == InputRoles.Insert)
            {
                _employeeInfoUserControl.PersonFindOn = true;
            }
        }

        /// <summary>
        /// Releases designer components and then lets the base dispose the rest.
        /// </summary>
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
        /// Wires the tab selection handler used by the constructor's initial selection, and sets
        /// the default hint telling users that bold fields are required.
        /// </summary>
        private void InitializeComponent()
        {
            pnlUserArea.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tecTabs
            // 
            tecTabs.SelectedIndexChanged += new System.EventHandler(tecTabs_SelectedIndexChanged_1);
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
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "EmployeeDataInputControl";
            pnlUserArea.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Edits a personal trainer's record across four tabs (personal data, address, contact, contract
 * data) and writes it back as a Person row plus a linked PersonalTrainer row. The constructor
 * builds the tab controls, and the tab-change handler swaps which one is shown. Confirm first runs
 * ValidateFields, then goes through PermissionManager to either UpdatePersonalTrainer (edit role)
 * or InsertPersonalTrainer (insert role). InputDataRow is shared state between the steps: null
 * means a new record, and it is set to the freshly selected row after an insert. LoadFields fills
 * every tab from a query row keyed by InputDataRow's id.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using PersonalTrainerPlugin.Sections.Controls;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace PersonalTrainerPlugin.Sections.Inputs
{
    public partial class PersonalTrainerDataInputControl : PersonDataInputControl
    {
        /// <summary>
        /// Tab controls are built once in the constructor; the address, contact and account
        /// controls are handed the info control when they are created.
        /// </summary>
        private readonly PersonalTrainerInfoUserControl _personalTrainerInfoUserControl;
        private readonly PersonAddressInfoUserControl _personalTrainerAddressInfoUserControl;
        private readonly PersonContactInfoUserControl _personalTrainerContactInfoUserControl;
        private readonly PersonAccountInfoUserControl _personalTrainerAccountInfoUserControl;

        /// <summary>
        /// Disposed by OnConfirmClicked after an insert, when the control is hosted in a fast-input
        /// dialog.
        /// </summary>
        private DlgFastInputControlContainer _dialogOwner;
        private PersonalTrainer _personalTrainer;
        private Person _person;
        /// <summary>
        /// Filled by InsertPersonalTrainer and kept after it returns, so callers can read the last
        /// inserted trainer, including its new Id.
        /// </summary>
        private PersonalTrainer _insertedPersonalTrainer;

        /// <summary>
        /// Raised at the very end of InsertPersonalTrainer with the new PersonalTrainer id, after
        /// the row has been added and the owner section updated.
        /// </summary>
        public delegate void DelegateInserted(long personalTrainerId);
        public event DelegateInserted EventInserted;

        public PersonalTrainer InsertedPersonalTrainer
        {
            get { return _insertedPersonalTrainer; }
            set { _insertedPersonalTrainer = value; }
        }

        public DlgFastInputControlContainer DialogOwner
        {
            get { return _dialogOwner; }
            set { _dialogOwner = value; }
        }

        /// <summary>
        /// The four user controls must exist before LoadTabExControl runs, because that method
        /// stores them in the tab items' Tag properties; created later, the tags would be null.
        /// </summary>
        public PersonalTrainerDataInputControl()
        {
            InitializeComponent();

            _personalTrainerInfoUserControl =
                new PersonalTrainerInfoUserControl();
            _personalTrainerAddressInfoUserControl =
                new PersonAddressInfoUserControl(_personalTrainerInfoUserControl);
            _personalTrainerContactInfoUserControl =
                new PersonContactInfoUserControl(_personalTrainerInfoUserControl);
            _personalTrainerAccountInfoUserControl =
                new PersonAccountInfoUserControl(_personalTrainerInfoUserControl);

            // Points the base class's field at the trainer info control, so base validation and
            // ValidateFields' code and name lookups read from the same instance.
            _personInfoUserControl = _personalTrainerInfoUserControl;

            LoadTabExControl();

            this._personalTrainerInfoUserControl.OnPictureChanged += new EventHandler(mobjPersonalTrainerInfoUserControl_OnPictureChanged);
            // Selecting tab 0 and showing the info control puts the first tab and the displayed
            // panel in step when the control opens.
            tecTabs.SelectedIndex = 0;
            ShowUserControl(_personalTrainerInfoUserControl);
        }

        private void mobjPersonalTrainerInfoUserControl_OnPictureChanged(object sender, EventArgs e)
        {
            if (_personalTrainer != null)
            {
                ShowMessage(MessageTypes.Info, "É necessário confirmar para executar a mudança de foto.");
            }
        }

        /// <summary>
        /// Maps tab index to control: 0 info, 1 address, 2 contact, and any other value, including
        /// -1 when nothing is selected, shows the account control.
        /// </summary>
        private void tecTabs_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (tecTabs.SelectedIndex == 0)
            {
                ShowUserControl(_personalTrainerInfoUserControl);
            }
            else if (tecTabs.SelectedIndex == 1)
            {
                ShowUserControl(_personalTrainerAddressInfoUserControl);
            }
            else if (tecTabs.SelectedIndex == 2)
            {
                ShowUserControl(_personalTrainerContactInfoUserControl);
            }
            else
            {
                ShowUserControl(_personalTrainerAccountInfoUserControl);
            }
        }

        /// <summary>
        /// Nothing is saved unless validation passes; roles other than Edit and Insert fall through
        /// the switch and do nothing.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            switch (InputRole)
            {
                case InputRoles.Edit:
                    {
                        // The call is wrapped in a lambda so that PermissionManager, not this
                        // method, invokes the target method, which carries a PermissionRequired
                        // attribute.
                        SingletonPattern<PermissionManager>.Instance.Evaluate(
                            () => UpdatePersonalTrainer());
                        break;
                    }
                case InputRoles.Insert:
                    {
                        SingletonPattern<PermissionManager>.Instance.Evaluate(
                            () => InsertPersonalTrainer());
                        // Runs once Evaluate returns, whatever it did, closing the hosting dialog
                        // after an insert attempt.
                        if (_dialogOwner != null)
                            _dialogOwner.Dispose();

                        break;
                    }
            }
        }

        [PermissionRequired(@"Personal Trainer\Personal Trainers\Alterar")]
        public void UpdatePersonalTrainer()
        {
            // Loads the trainer by the id in the edited row, then its Person through the trainer's
            // PersonId, so both objects hold the stored values before the form values overwrite
            // them.
            var lobjPersonalTrainersToUpdate = new PersonalTrainer(Convert.ToInt64(InputDataRow["id"]));
            var lobjPersonData = new Person(lobjPersonalTrainersToUpdate.PersonId);

            lobjPersonData.Name = _personalTrainerInfoUserControl.PersonName;
            lobjPersonData.BirthDate = _personalTrainerInfoUserControl.BirthDate;
            lobjPersonData.Gender = _personalTrainerInfoUserControl.Gender;
            lobjPersonData.Rg = _personalTrainerInfoUserControl.Rg;
            lobjPersonData.Cpf = _personalTrainerInfoUserControl.Cpf;
            lobjPersonData.MaritalStatus = _personalTrainerInfoUserControl.MaritalStatus;
            lobjPersonData.Comments = _personalTrainerInfoUserControl.Comments;

            lobjPersonalTrainersToUpdate.Status = _personalTrainerInfoUserControl.Status;
            lobjPersonalTrainersToUpdate.Cref = _personalTrainerInfoUserControl.Cref;

            var nDistrict = _personalTrainerAddressInfoUserControl.DistrictId;
            // Must run before the address fields are copied at the end of the method, since it
            // compares the stored address with the form. Any change in address, district id, city
            // or state clears the saved coordinates. A form district id of 0 against a stored id
            // above 0 also counts as a change.
            if (lobjPersonData.Address != _personalTrainerAddressInfoUserControl.Address ||
                lobjPersonData.DistrictId != nDistrict ||
                lobjPersonData.City != _personalTrainerAddressInfoUserControl.City ||
                lobjPersonData.State != _personalTrainerAddressInfoUserControl.State)
            {
                lobjPersonData.Latitude = null;
                lobjPersonData.Longitude = null;
            }

            // A positive id selects an existing district. Otherwise a non-empty description is
            // inserted as a new District and its new Id is used. With an empty description, the
            // Person keeps the district it already had.
            if (_personalTrainerAddressInfoUserControl.DistrictId > 0)
            {
                lobjPersonData.DistrictId = _personalTrainerAddressInfoUserControl.DistrictId;
            }
            else
            {
                var lobjDistrict = new District();
                if (_personalTrainerAddressInfoUserControl.DistrictDescription != string.Empty)
                {
                    lobjDistrict.Description = _personalTrainerAddressInfoUserControl.DistrictDescription;
                    lobjDistrict.Insert();
                    lobjPersonData.DistrictId = lobjDistrict.Id;
                }
            }

            lobjPersonData.Address = _personalTrainerAddressInfoUserControl.Address;
            lobjPersonData.City = _personalTrainerAddressInfoUserControl.City;
            lobjPersonData.State = _personalTrainerAddressInfoUserControl.State;
            lobjPersonData.Cep = _personalTrainerAddressInfoUserControl.Cep;

            lobjPersonData.Mail = _personalTrainerContactInfoUserControl.Mail;
            lobjPersonData.Phone = _personalTrainerContactInfoUserControl.Phone;
            lobjPersonData.CellPhone = _personalTrainerContactInfoUserControl.CellPhone;

            lobjPersonData.Code = _personalTrainerInfoUserControl.Code;
            lobjPersonData.LastUpdateDate = DateTime.Now;

            lobjPersonData.InitialDate = _personalTrainerAccountInfoUserControl.InitialDate;
            lobjPersonData.AccessControlMode = _personalTrainerAccountInfoUserControl.AccessControlMode;


            // The Person is saved before the trainer. Fingerprints are then stored under the
            // person id, not the trainer id.
            lobjPersonData.Update();
            lobjPersonalTrainersToUpdate.Update();

            _personalTrainerInfoUserControl.SaveFingerPrints(lobjPersonData.Id);
            // Reloads the edited grid row so the list reflects the saved values.
            RefreshRow(InputDataRow);
            ShowMessage(MessageTypes.Info, string.Format("Dados do personal trainer '{0}' alterados com sucesso!", lobjPersonData.Name));

        }

        /// <summary>
        /// Builds a Person from the form and a new PersonalTrainer linked to it, saves both, and
        /// then publishes the new row to the grid and the owning section.
        /// </summary>
        [PermissionRequired(@"Personal Trainer\Personal Trainers\Inserir")]
        public void InsertPersonalTrainer()
        {
            // PersonId comes from the info control and can point at an existing person. The branch
            // further down then updates that Person instead of inserting a duplicate.
            var lobjPerson = new Person(_personalTrainerInfoUserControl.PersonId);
            _insertedPersonalTrainer = new PersonalTrainer();

            lobjPerson.Name = _personalTrainerInfoUserControl.PersonName;
            lobjPerson.BirthDate = _personalTrainerInfoUserControl.BirthDate;
            lobjPerson.Gender = _personalTrainerInfoUserControl.Gender;
            lobjPerson.Rg = _personalTrainerInfoUserControl.Rg;
            lobjPerson.Cpf = _personalTrainerInfoUserControl.Cpf;
            lobjPerson.MaritalStatus = _personalTrainerInfoUserControl.MaritalStatus;
            lobjPerson.Comments = _personalTrainerInfoUserControl.Comments;

            lobjPerson.Code = _personalTrainerInfoUserControl.Code;

            _insertedPersonalTrainer.Status = _personalTrainerInfoUserControl.Status;
            _insertedPersonalTrainer.Cref = _personalTrainerInfoUserControl.Cref;

            lobjPerson.Address = _personalTrainerAddressInfoUserControl.Address;
            lobjPerson.City = _personalTrainerAddressInfoUserControl.City;
            lobjPerson.State = _personalTrainerAddressInfoUserControl.State;
            lobjPerson.Cep = _personalTrainerAddressInfoUserControl.Cep;
            // A new record never carries coordinates, whatever address is entered.
            lobjPerson.Latitude = null;
            lobjPerson.Longitude = null;

            // Same district handling as in UpdatePersonalTrainer: a positive id is reused,
            // otherwise a non-empty description creates a District row.
            if (_personalTrainerAddressInfoUserControl.DistrictId > 0)
            {
                lobjPerson.DistrictId = _personalTrainerAddressInfoUserControl.DistrictId;
            }
            else
            {
                var lobjDistrict = new District();
                if (_personalTrainerAddressInfoUserControl.DistrictDescription != string.Empty)
                {
                    lobjDistrict.Description = _personalTrainerAddressInfoUserControl.DistrictDescription;
                    lobjDistrict.Insert();
                    lobjPerson.DistrictId = lobjDistrict.Id;
                }
            }

            lobjPerson.Mail = _personalTrainerContactInfoUserControl.Mail;
            lobjPerson.Phone = _personalTrainerContactInfoUserControl.Phone;
            lobjPerson.CellPhone = _personalTrainerContactInfoUserControl.CellPhone;
            
            lobjPerson.InitialDate = _personalTrainerAccountInfoUserControl.InitialDate;
            lobjPerson.AccessControlMode = _personalTrainerAccountInfoUserControl.AccessControlMode;

            lobjPerson.InitialDate = DateTime.Now.Date;
            lobjPerson.LastUpdateDate = DateTime.Now;

            // Insert or Update has to run before the trainer is linked, because lobjPerson.Id is
            // read right after it as the trainer's PersonId.
            if (_personalTrainerInfoUserControl.PersonId <= 0)
            {
                lobjPerson.Insert();
            }
            else
            {
                lobjPerson.Update();
            }


            _insertedPersonalTrainer.PersonId = lobjPerson.Id;
            _insertedPersonalTrainer.Insert();


            // Fingerprints and picture are keyed by the person id, which is only known after the
            // Person was saved.
            _personalTrainerInfoUserControl.SaveFingerPrints(lobjPerson.Id);
            _personalTrainerInfoUserControl.SavePersonPicture(lobjPerson.Id);


            // The assignment inside the call makes the new row the control's current InputDataRow
            // as well as adding it to the grid.
            AddNewRow(InputDataRow = PersonalTrainer.SelectRow(_insertedPersonalTrainer.Id));
            // Clears the info, address and contact tabs so the next entry starts blank; the
            // account tab keeps its values.
            ClearFields();

            // A direct cast: a null SectionOwner is skipped by the check below, but an owner of
            // another type throws.
            var lobjOwner = (PersonalTrainerSectionControl)SectionOwner;
            if (lobjOwner != null)
                lobjOwner.UpdateInputControls(PersonalTrainer.SelectRow(_insertedPersonalTrainer.Id));

            // With AutoClose set, the success message is hidden instead of shown.
            if (AutoClose == false)
                ShowMessage(MessageTypes.Info, string.Format("Personal Trainer '{0}' cadastrado com sucesso!", lobjPerson.Name));
            else
                HideMessage();

            if (EventInserted != null)
                EventInserted(_insertedPersonalTrainer.Id);
        }


        public override void Refresh()
        {
            base.Refresh();
            // Mono's Control.OnEnabledChanged calls Refresh, also on the insert panel (Confirm
            // disables the control), where there is no row to reload.
            if (InputDataRow != null)
                LoadFields();
        }

        /// <summary>
        /// Reads a fresh row for the current record via SelectPersonalTrainerToControl, keyed by
        /// InputDataRow's ID, and hands it to the overload below. The columns therefore come from
        /// that query, not from the grid row.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();
            DataObjectRow lobjRow = PersonalTrainer.SelectPersonalTrainerToControl(Convert.ToInt64(InputDataRow["ID"]));
            LoadFields(lobjRow);
        }

        /// <summary>
        /// Each column falls back to a default when null: empty text, 0 for numbers, and the
        /// current time for dates.
        /// </summary>
        protected override void LoadFields(DataObjectRow row)
        {
            base.LoadFields(row);

            // Clearing first resets values of the info control that the assignments below leave
            // untouched.
            _personalTrainerInfoUserControl.ClearFields();

            _personalTrainerInfoUserControl.PersonName = (row["name"] != DBNull.Value) ? Convert.ToString(row["name"]) : string.Empty;
            _personalTrainerInfoUserControl.BirthDate = (row["birth_date"] != DBNull.Value) ? Convert.ToDateTime(row["birth_date"]) : DateTime.Now;

            // Runs after BirthDate is set so the age is computed from the loaded date, not from
            // the previous record's.
            _personalTrainerInfoUserControl.CalculateAge();

            _personalTrainerInfoUserControl.Gender = (row["gender"] != DBNull.Value) ? Convert.ToString(row["gender"]) : string.Empty;
            _personalTrainerInfoUserControl.Rg = (row["rg"] != DBNull.Value) ? Convert.ToString(row["rg"]) : string.Empty;
            _personalTrainerInfoUserControl.Cpf = (row["cpf"] != DBNull.Value) ? Convert.ToString(row["cpf"]) : string.Empty;
            _personalTrainerInfoUserControl.MaritalStatus = row["marital_status"] != null ? Convert.ToString(row["marital_status"]) : string.Empty;
            _personalTrainerInfoUserControl.Code = (row["code"] != DBNull.Value) ? Convert.ToInt64(row["code"]) : 0;
            _personalTrainerInfoUserControl.Comments = (row["comments"] != DBNull.Value) ? Convert.ToString(row["comments"]) : string.Empty;
            _personalTrainerInfoUserControl.Status = DataConvert.ToInt16(row["status"], 0);
            _personalTrainerInfoUserControl.Cref = DataConvert.ToString(row["cref"], "");


            // Dados de endereço
            _personalTrainerAddressInfoUserControl.Address = (row["address"] != DBNull.Value) ? Convert.ToString(row["address"]) : string.Empty;
            _personalTrainerAddressInfoUserControl.City = (row["city"] != DBNull.Value) ? Convert.ToString(row["city"]) : string.Empty;
            _personalTrainerAddressInfoUserControl.State = (row["state"] != DBNull.Value) ? Convert.ToString(row["state"]) : string.Empty;
            _personalTrainerAddressInfoUserControl.Cep = (row["cep"] != DBNull.Value) ? Convert.ToString(row["cep"]) : string.Empty;
            _personalTrainerAddressInfoUserControl.DistrictId = (row["DISTRICT_ID"] != DBNull.Value) ? Convert.ToInt64(row["DISTRICT_ID"]) : 0;

            // Dados de Contato
            _personalTrainerContactInfoUserControl.Mail = (row["mail"] != DBNull.Value) ? Convert.ToString(row["mail"]) : string.Empty;
            _personalTrainerContactInfoUserControl.Phone = (row["phone"] != DBNull.Value) ? Convert.ToString(row["phone"]) : string.Empty;
            _personalTrainerContactInfoUserControl.CellPhone = (row["cellphone"] != DBNull.Value) ? Convert.ToString(row["cellphone"]) : string.Empty;

            // Informações Contratuais
            _personalTrainerAccountInfoUserControl.InitialDate = (row["INITIAL_DATE"] != DBNull.Value) ? Convert.ToDateTime(row["INITIAL_DATE"]) : DateTime.Now;
            _personalTrainerAccountInfoUserControl.AccessControlMode = DataConvert.ToInt32(row["access_control_mode"], 0);

            // person_ID is converted without a DBNull check, so the query
            // row must always provide it.
            _personalTrainerInfoUserControl.PersonId = Convert.ToInt64(row["person_ID"]);

            _personalTrainerInfoUserControl.FingerPrintsCount = DataConvert.ToInt16(row["FINGER_PRINTS_COUNT"], 0);
            // Called after FingerPrintsCount is assigned, so the icons use the loaded count.
            _personalTrainerInfoUserControl.UpdateIcons();

        }


        /// <summary>
        /// Runs from the constructor, and sealed prevents any further override from running there.
        /// The info and address items come from the base call. Contact is added before account, the
        /// order the tab index mapping relies on.
        /// </summary>
        protected override sealed void LoadTabExControl()
        {
            base.LoadTabExControl();

            PersonContactInfoExItem = new TabExItem("Contato", "");
            tecTabs.Items.Add(PersonContactInfoExItem);

            PersonAccountInfoExItem = new TabExItem("Informações Contratuais", "");
            tecTabs.Items.Add(PersonAccountInfoExItem);

            // Each tab item's Tag holds the control that tab shows.
            PersonInfoTabExItem.Tag = _personalTrainerInfoUserControl;
            PersonAddressInfoExItem.Tag = _personalTrainerAddressInfoUserControl;
            PersonContactInfoExItem.Tag = _personalTrainerContactInfoUserControl;
            PersonAccountInfoExItem.Tag = _personalTrainerAccountInfoUserControl;

        }

        private void ClearFields()
        {
            _personalTrainerInfoUserControl.ClearFields();
            _personalTrainerAddressInfoUserControl.ClearFields();
            _personalTrainerContactInfoUserControl.ClearFields();
        }


        /// <summary>
        /// Returns false at the first failed rule, with its error already shown. HideMessage runs
        /// first so a message from an earlier attempt does not linger.
        /// </summary>
        protected override bool ValidateFields()
        {
            HideMessage();

            if (!base.ValidateFields())
                return false;

            // Looked up once and used in both branches: for a new record any existing trainer with
            // this code is a conflict.
            var lobjPersonalTrainerByCode = PersonalTrainer.GetByCode(_personInfoUserControl.Code);

            if (InputDataRow == null)
            {
                // A null InputDataRow means a new record. Rejects a person who is already a
                // trainer, a code already in use, and a trainer with the same name and birth date.
                if (PersonalTrainer.GetByPersonId(_personInfoUserControl.PersonId).Id > 0)
                {
                    ShowMessage(MessageTypes.Error, "Esse Personal Trainer já está cadastrado. Faça uma consulta para alterar os dados.");
                    return false;
                }

                if (lobjPersonalTrainerByCode.Id != 0)
                {
                    ShowMessage(MessageTypes.Error, "O código preenchido já foi cadastrado para algum outro Personal Trainer.");
                    return false;
                }

                if (PersonalTrainer.SelectByName(_personInfoUserControl.PersonName, _personInfoUserControl.BirthDate).Count > 0)
                {
                    ShowMessage(MessageTypes.Error, "Já existe outro Personal Trainer cadastrado com mesmo nome e data de nascimento. Para evitar duplicações de dados, o procure e use o cadastro existente.");
                    return false;
                }
            }
            else if (lobjPersonalTrainerByCode.Id != 0 && lobjPersonalTrainerByCode.Id != DataConvert.ToInt64(InputDataRow["id"], 0))
            {
                ShowMessage(MessageTypes.Error, "O código preenchido já foi cadastrado para algum outro Personal Trainer.");
                return false;
            }

            // The empty-code and empty-name checks run after the uniqueness lookups.
            if (_personalTrainerInfoUserControl.Code == 0)
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o Código do personal trainer.");
                return false;
            }

            if (_personalTrainerInfoUserControl.PersonName == string.Empty)
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o campo Nome.");
                return false;

            }

            // An empty email is allowed; only a filled-in address has to pass
            // PersonUtil.VerifyEmail.
            if (_personalTrainerContactInfoUserControl.Mail != string.Empty &&
                !PersonUtil.VerifyEmail(_personalTrainerContactInfoUserControl.Mail))
            {
                ShowMessage(MessageTypes.Error, "O email preenchido é inválido");
                return false;

            }

            return true;
        }

        /// <summary>
        /// Chooses after a successful insert between the success message (false) and hiding the
        /// message area (true).
        /// </summary>
        public bool AutoClose { get; set; }
        /// <summary>
        /// Created and added to the tabs by LoadTabExControl; its Tag holds the account control.
        /// </summary>
        public TabExItem PersonAccountInfoExItem { get; set; }


        /// <summary>
        /// In the insert role only, the info control's PersonFindOn flag is switched on; the
        /// PersonId the control ends up with decides whether InsertPersonalTrainer inserts or
        /// updates the Person.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (InputRole == InputRoles.Insert)
                _personalTrainerInfoUserControl.PersonFindOn = true;

        }
    }
}

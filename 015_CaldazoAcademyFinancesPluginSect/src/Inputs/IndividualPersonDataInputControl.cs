/*
 * Input panel that creates or edits one individual person, with its fields spread over three
 * tabbed sub-controls for personal data, address and contact. Confirming validates the fields,
 * then, by InputRole, passes UpdatePerson or InsertPerson to the PermissionManager singleton's
 * Evaluate, and disposes the owning dialog if one is set. Both save paths copy the sub-controls'
 * values into a Person, insert a new District when only a description was typed, save the person
 * and then store fingerprints under its id. Loading runs the other way: the person is fetched by
 * the id in InputDataRow and copied into the sub-controls, with database nulls turned into empty
 * or zero defaults.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.Sections.Dialogs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public partial class IndividualPersonDataInputControl : PersonDataInputControl
    {
        /// <summary>
        /// The three sub-controls are built once in the constructor and reused for every tab
        /// switch, load and clear.
        /// </summary>
        private readonly PersonInfoUserControl _personInfoUserControl;
        private readonly PersonAddressInfoUserControl _personAddressInfoUserControl;
        private readonly PersonContactInfoUserControl _personContactInfoUserControl;      
        /// <summary>
        /// Set by the hosting dialog; OnConfirmClicked disposes it after Evaluate returns for an
        /// edit or an insert.
        /// </summary>
        private DlgFastInputControlContainer _dialogOwner;
        private System.ComponentModel.IContainer components = null;
        public bool AutoClose { get; set; }

        private Person _person;
        /// <summary>
        /// Holds the last person built by InsertPerson and is exposed through InsertedPerson so
        /// callers can read it after confirming.
        /// </summary>
        private Person _insertedPerson;

        public Person InsertedPerson
        {
            get { return _insertedPerson; }
            set { _insertedPerson = value; }
        }

        public DlgFastInputControlContainer DialogOwner
        {
            get { return _dialogOwner; }
            set { _dialogOwner = value; }
        }

        /// <summary>
        /// Signature of EventInserted, which InsertPerson raises last, passing the new person's id.
        /// </summary>
        public delegate void DelegateInserted(long personId);

        /// <summary>
        /// Evento de inserção de usuário
        /// </summary>
        public event DelegateInserted EventInserted;

        public IndividualPersonDataInputControl()
        {
            InitializeComponent();

            _personInfoUserControl = new PersonInfoUserControl();
            // Starts on the avatar, as the other panels' info controls do: an insert saves the
            // shown picture, and an empty box has none to save.
            _personInfoUserControl.Picture = null;
            _personAddressInfoUserControl = new PersonAddressInfoUserControl();
            _personContactInfoUserControl = new PersonContactInfoUserControl();
 
            // This class declares its own field with the same name, which hides the base one, so
            // the base field is set explicitly to make base-class code use the same instance.
            base._personInfoUserControl = _personInfoUserControl;

            // Must run after all three sub-controls exist, because it stores them in the tab
            // items' Tag.
            LoadTabExControl();

            _personInfoUserControl.OnPictureChanged += mobjPersonInfoUserControl_OnPictureChanged;

            // Selects the first tab and shows the info control directly so the panel opens on
            // personal data.
            tecTabs.SelectedIndex = 0;
            ShowUserControl(_personInfoUserControl);           
        }
                
        void mobjPersonInfoUserControl_OnPictureChanged(object sender, EventArgs e)
        {
            // Only informs the user; the picture is not saved by this handler.
            if (_person != null) 
                ShowMessage(MessageTypes.Info, "É necessário confirmar para executar a mudança de foto.");
        }

        private void tecTabs_SelectedIndexChanged_1(object sender, EventArgs e)
        { 
            // Index 0 shows personal data, 1 the address, and any other index the contact control.
            if (tecTabs.SelectedIndex == 0)
                ShowUserControl(_personInfoUserControl);
            else if (tecTabs.SelectedIndex == 1)
                ShowUserControl(_personAddressInfoUserControl);
            else
                ShowUserControl(_personContactInfoUserControl);
        }

        protected override void OnConfirmClicked()
        {
            // ValidateFields shows its own warning, so a failure here just stops without saving.
            if (!ValidateFields())
                return;

            // Roles other than Edit and Insert fall through the switch and do nothing.
            switch (InputRole)
            {
                case InputRoles.Edit:
                    {
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdatePerson());
                        if (_dialogOwner != null)
                            _dialogOwner.Dispose();
                    } break;
                case InputRoles.Insert:
                    {
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertPerson());
                        if (_dialogOwner != null)
                            _dialogOwner.Dispose();
                    } break;
            }
        }

        [PermissionRequired(@"Secretaria\Pessoas\Alterar")]
        public void UpdatePerson()
        {
            // Starts from the person identified by the id in InputDataRow, then overwrites the
            // fields with the form values.
            Person person = new Person(Convert.ToInt64(InputDataRow["id"]));

            person.Name = _personInfoUserControl.PersonName;
            person.BirthDate = _personInfoUserControl.BirthDate;
            person.Gender = _personInfoUserControl.Gender;
            person.Rg = _personInfoUserControl.Rg;
            person.Cpf = _personInfoUserControl.Cpf;
            person.MaritalStatus = _personInfoUserControl.MaritalStatus;

            long districtId = _personAddressInfoUserControl.DistrictId;
            // Runs before the form's address values are copied in, so it compares the Person as
            // built from the id with what is on screen; if any part differs, the coordinates are
            // cleared.
            if (person.Address != _personAddressInfoUserControl.Address ||
                (person.DistrictId != districtId) ||
                person.City != _personAddressInfoUserControl.City ||
                person.State != _personAddressInfoUserControl.State)
            {
                person.Latitude = null;
                person.Longitude = null;
            }

            // A positive id picks an existing district; otherwise a non-empty description is
            // inserted as a new District and its id used, and an empty description leaves
            // DistrictId as it was.
            if (_personAddressInfoUserControl.DistrictId > 0)
            {
                person.DistrictId = _personAddressInfoUserControl.DistrictId;
            }
            else
            {
                District district = new District();
                if (_personAddressInfoUserControl.DistrictDescription != string.Empty)
                {
                    district.Description = _personAddressInfoUserControl.DistrictDescription;
                    district.Insert();
                    person.DistrictId = district.Id;
                }
            }

            person.Address = _personAddressInfoUserControl.Address;
            person.City = _personAddressInfoUserControl.City;
            person.State = _personAddressInfoUserControl.State;
            person.Cep = _personAddressInfoUserControl.Cep;

            person.Mail = _personContactInfoUserControl.Mail;
            person.Phone = _personContactInfoUserControl.Phone;
            person.CellPhone = _personContactInfoUserControl.CellPhone;

            person.Code = _personInfoUserControl.Code;

            person.LastUpdateDate = DateTime.Now;

            // Fingerprints are saved after the update, under the same person id.
            person.Update();
            
            _personInfoUserControl.SaveFingerPrints(person.Id);

            RefreshRow(InputDataRow);            
            ShowMessage(MessageTypes.Info, string.Format("Dados de '{0}' alterados com sucesso!", person.Name));
        }

        [PermissionRequired(@"Secretaria\Pessoas\Inserir")]
        public void InsertPerson()
        {
            // Kept in the field rather than a local so InsertedPerson returns it once the insert
            // finishes.
            _insertedPerson = new Person();
            _insertedPerson.Name = _personInfoUserControl.PersonName;
            _insertedPerson.BirthDate = _personInfoUserControl.BirthDate;
            _insertedPerson.Gender = _personInfoUserControl.Gender;
            _insertedPerson.Rg = _personInfoUserControl.Rg;
            _insertedPerson.Cpf = _personInfoUserControl.Cpf;
            _insertedPerson.MaritalStatus = _personInfoUserControl.MaritalStatus;

            _insertedPerson.Code = _personInfoUserControl.Code;

            _insertedPerson.Address = _personAddressInfoUserControl.Address;
            _insertedPerson.City = _personAddressInfoUserControl.City;
            _insertedPerson.State = _personAddressInfoUserControl.State;
            _insertedPerson.Cep = _personAddressInfoUserControl.Cep;
            // A new person always starts without coordinates.
            _insertedPerson.Latitude = null;
            _insertedPerson.Longitude = null;

            // Same district rule as UpdatePerson: existing id, else a new District from a
            // non-empty description, else no district.
            if (_personAddressInfoUserControl.DistrictId > 0)
            {
                _insertedPerson.DistrictId = _personAddressInfoUserControl.DistrictId;
            }
            else
            {
                District district = new District();
                if (_personAddressInfoUserControl.DistrictDescription != string.Empty)
                {
                    district.Description = _personAddressInfoUserControl.DistrictDescription;
                    district.Insert();
                    _insertedPerson.DistrictId = district.Id;
                }
            }

            _insertedPerson.Mail = _personContactInfoUserControl.Mail;
            _insertedPerson.Phone = _personContactInfoUserControl.Phone;
            _insertedPerson.CellPhone = _personContactInfoUserControl.CellPhone;
            // InitialDate keeps only the date, while LastUpdateDate keeps the full time.
            _insertedPerson.InitialDate = DateTime.Now.Date;
            _insertedPerson.LastUpdateDate = DateTime.Now;
            // Must come before the lines below, which all use _insertedPerson.Id as read after
            // Insert.
            _insertedPerson.Insert();

            _personInfoUserControl.SaveFingerPrints(_insertedPerson.Id);
            _personInfoUserControl.SavePersonPicture(_insertedPerson.Id);
            // Assigns the freshly selected row to InputDataRow and adds that same row in one
            // expression.
            AddNewRow(InputDataRow = Person.SelectRow(_insertedPerson.Id));
            // Empties the three sub-controls so the panel is ready for another entry.
            ClearFields();

            IndividualPersonSectionControl sec = (IndividualPersonSectionControl)SectionOwner;
            // The owning section gets the new row so its input controls show the saved person.
            if (sec != null)
                sec.UpdateInputControls(Person.SelectRow(_insertedPerson.Id));

            // With AutoClose set, the success message is skipped and any shown message is hidden.
            if (!AutoClose)
                ShowMessage(MessageTypes.Info, string.Format("'{0}' cadastrado com sucesso!", _insertedPerson.Name));
            else
                HideMessage();

            // Raised only after the row is added and the fields are cleared, so handlers see the
            // finished insert.
            if (EventInserted != null)
                EventInserted(_insertedPerson.Id);
        }

        public override void Refresh()
        {
            base.Refresh();
            // Reloads the person from the database by the id in InputDataRow. Mono's
            // Control.OnEnabledChanged calls Refresh also on the insert panel, where there is none.
            if (InputDataRow != null)
                LoadFields();
        }

        /// <summary>
        /// Only the "ID" column of InputDataRow is used; the full record is read again from the
        /// database before filling the controls.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();

            DataObjectRow row = Person.SelectPersonToControl(Convert.ToInt64(InputDataRow["ID"]));
            LoadFields(row);
        }

        /// <summary>
        /// The info control is cleared first, then each field is set; nulls become empty text, the
        /// current time for birth date, and 0 for code and district.
        /// </summary>
        protected override void LoadFields(DataObjectRow row)
        {
            base.LoadFields(row);

            _personInfoUserControl.ClearFields();
            _personInfoUserControl.PersonName = row["name"] != DBNull.Value ? Convert.ToString(row["name"]) : string.Empty;
            _personInfoUserControl.BirthDate = row["birth_date"] != DBNull.Value ? Convert.ToDateTime(row["birth_date"]) : DateTime.Now;
            // Called after BirthDate is set, since the age is worked out from it.
            _personInfoUserControl.CalculateAge();
            _personInfoUserControl.Gender = row["gender"] != DBNull.Value ? Convert.ToString(row["gender"]) : string.Empty;
            _personInfoUserControl.Rg = row["rg"] != DBNull.Value ? Convert.ToString(row["rg"]) : string.Empty;
            _personInfoUserControl.Cpf = row["cpf"] != DBNull.Value ? Convert.ToString(row["cpf"]) : string.Empty;
            _personInfoUserControl.MaritalStatus = row["marital_status"] != null ? Convert.ToString(row["marital_status"]) : string.Empty;
            _personInfoUserControl.Code = row["code"] != DBNull.Value ? Convert.ToInt64(row["code"]) : 0;

            _personAddressInfoUserControl.Address = row["address"] != DBNull.Value ? Convert.ToString(row["address"]) : string.Empty;
            _personAddressInfoUserControl.City = row["city"] != DBNull.Value ? Convert.ToString(row["city"]) : string.Empty;
            _personAddressInfoUserControl.State = row["state"] != DBNull.Value ? Convert.ToString(row["state"]) : string.Empty;
            _personAddressInfoUserControl.Cep = row["cep"] != DBNull.Value ? Convert.ToString(row["cep"]) : string.Empty;
            _personAddressInfoUserControl.DistrictId = row["DISTRICT_ID"] != DBNull.Value ? Convert.ToInt64(row["DISTRICT_ID"]) : 0;

            _personContactInfoUserControl.Mail = row["mail"] != DBNull.Value ? Convert.ToString(row["mail"]) : string.Empty;
            _personContactInfoUserControl.Phone = row["phone"] != DBNull.Value ? Convert.ToString(row["phone"]) : string.Empty;
            _personContactInfoUserControl.CellPhone = row["cellphone"] != DBNull.Value ? Convert.ToString(row["cellphone"]) : string.Empty;

            // armazena o id
            _personInfoUserControl.PersonId = Convert.ToInt64(row["person_ID"]);

            //coloca o icone da impressao digital ligada caso tenha
            _personInfoUserControl.FingerPrintsCount = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["FINGER_PRINTS_COUNT"], 0);
            // Called after FingerPrintsCount is set so the icon reflects the loaded count.
            _personInfoUserControl.UpdateIcons();
        }

        /// <summary>
        /// Sealed, so classes deriving from this one cannot override it, which matters because the
        /// constructor calls it.
        /// </summary>
        protected override sealed void LoadTabExControl()
        {
            base.LoadTabExControl();

            // The contact tab is created and added here, and each tab item's Tag points to its
            // sub-control.
            PersonContactInfoExItem = new TalnoZa.TabExItem(@"Contato", "");
            tecTabs.Items.Add(PersonContactInfoExItem);

            PersonInfoTabExItem.Tag = _personInfoUserControl;
            PersonAddressInfoExItem.Tag = _personAddressInfoUserControl;
            PersonContactInfoExItem.Tag = _personContactInfoUserControl;
        }

        private void ClearFields()
        {
            _personInfoUserControl.ClearFields();
            _personAddressInfoUserControl.ClearFields();
            _personContactInfoUserControl.ClearFields();
        }

        /// <summary>
        /// Checks run in order and the first failure shows a warning and returns false: base
        /// checks, then for a new entry (no InputDataRow) a taken code or a person with the same
        /// name and birth date, then a code of 0, an empty name, and a badly formed e-mail.
        /// </summary>
        protected override bool ValidateFields()
        {
            HideMessage();

            if (!base.ValidateFields())
                return false;

            if (InputDataRow == null)
            {
                // An Id above 0 on the returned person means the code is already in use.
                if (Person.SelectByCode(_personInfoUserControl.Code).Id > 0)
                {
                    ShowMessage(MessageTypes.Warning, "O código preenchido já foi cadastrado para outra pessoa.");
                    return false;
                }
                else if (Person.SelectByName(_personInfoUserControl.PersonName, _personInfoUserControl.BirthDate).Count > 0)
                {
                    ShowMessage(MessageTypes.Warning, "Já existe outro aluno cadastrado com mesmo nome e data de nascimento. Para evitar duplicações de dados, o procure e use o cadastro existente.");
                    return false;
                }
            }

            if (_personInfoUserControl.Code == 0)
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Código");
                return false;
            }
            if (_personInfoUserControl.PersonName == string.Empty)
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Nome.");
                return false;
            }
            // An empty e-mail is allowed; only a filled one is checked for format.
            if (_personContactInfoUserControl.Mail != string.Empty)
            {
                if (!PersonUtil.VerifyEmail(_personContactInfoUserControl.Mail))
                {
                    ShowMessage(MessageTypes.Warning, "O email preenchido é inválido");
                    return false;
                }
            }

            return true;
        }

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tecTabs
            // 
            this.tecTabs.SelectedIndexChanged += new System.EventHandler(this.tecTabs_SelectedIndexChanged_1);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Message = "Todos os campos em negrito devem ser preenchidos.";
            // 
            // PupilDataInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PupilDataInputControl";
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }

}

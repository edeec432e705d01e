/*
 * Edits existing pupil records and creates new ones through a tabbed form built on a person input
 * base control. Five child user controls each hold one group of fields: personal, address,
 * contact, fitness and mobile devices. Each tab stores its control in Tag, and selecting a tab
 * shows that control. Loading runs in two stages: AsyncLoadData fetches the pupil row and the
 * mobile model, then LoadFields copies both into the child controls. On Confirm, ValidateFields
 * runs first, then InputRole picks UpdatePupil or InsertPupil; both read their values from the
 * child controls, not from the data row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Controls;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Extensions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Dialogs;
using TalnoZa;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    /// <summary>
    /// Input control for pupils; the base class supplies InputRole, InputDataRow, the tabs, the
    /// message area and the row helpers used below.
    /// </summary>
    public class PupilDataInputControl : PersonDataInputControl
    {
        /// <summary>
        /// Handler signature for EventInserted; it receives the id of the pupil that was just
        /// inserted.
        /// </summary>
        public delegate void DelegateInserted(long lngPupilId);
        /// <summary>
        /// Raised as the last step of InsertPupil, after the row is added and the success message
        /// is shown.
        /// </summary>
        public event DelegateInserted EventInserted;

        /// <summary>
        /// The constructor creates these child controls once, and they are reused for every record:
        /// LoadFields fills them and the save methods read them back.
        /// </summary>
        private readonly PupilAddressInfoUserControl _pupilAddressInfoUserControl;
        private readonly PupilContactInfoUserControl _pupilContactInfoUserControl;
        private readonly PupilFitnessInfoUserControl _pupilFitnessInfoUserControl;
        private readonly PupilInfoControl _pupilInfoUserControl;
        private readonly PupilMobileInfoUserControl _pupilMobileInfoUserControl;
        /// <summary>
        /// Set from outside through DialogOwner; OnConfirmClicked disposes it after a successful
        /// insert, and a null value is skipped there.
        /// </summary>
        private DlgFastInputControlContainer _dialogOwner;
        /// <summary>
        /// Pupil created by the most recent InsertPupil call, exposed through InsertedPupil.
        /// </summary>
        private Pupil _insertedPupil;
        private Person _person;
        private Pupil _pupil;

        /// <summary>
        /// controle responsável pelas atualizações e inclusões de novos alunos
        /// </summary>
        public PupilDataInputControl()
        {
            // Must run first because it configures tecTabs, which LoadTabExControl fills below.
            InitializeComponent();
            _pupilInfoUserControl = new PupilInfoControl();
            _pupilAddressInfoUserControl = new PupilAddressInfoUserControl();
            _pupilContactInfoUserControl = new PupilContactInfoUserControl();
            _pupilFitnessInfoUserControl = new PupilFitnessInfoUserControl();
            _pupilMobileInfoUserControl = new PupilMobileInfoUserControl();
            // Hands the same pupil info instance to the base class field, so base logic works on
            // the pupil info control.
            _personInfoUserControl = _pupilInfoUserControl;
            // Needs the child controls already created, because it stores them in the tab Tags.
            LoadTabExControl();
            _pupilInfoUserControl.OnPictureChanged += mobjPupilInfoUserControl_OnPictureChanged;
            // Starts on the personal info tab and shows its control directly.
            tecTabs.SelectedIndex = 0;
            ShowUserControl(_pupilInfoUserControl);
        }

        /// <summary>
        /// Atualiza os dados do cliente, inserindo em DataSet e persistindo no BD
        /// </summary>
        [PermissionRequired("Musculação\\Alunos\\Alterar")]
        public void UpdatePupil()
        {
            // Builds the pupil from the edited row's id and the person from that pupil's PersonId,
            // then overwrites their fields from the child controls.
            var objPupil = new Pupil(Convert.ToInt64(InputDataRow["id"]));
            var objPerson = new Person(objPupil.PersonId);
            objPerson.Name = _pupilInfoUserControl.PersonName;
            objPerson.BirthDate = _pupilInfoUserControl.BirthDate;
            objPerson.Gender = _pupilInfoUserControl.Gender;
            objPerson.Rg = _pupilInfoUserControl.Rg;
            objPerson.Cpf = _pupilInfoUserControl.Cpf;
            objPerson.MaritalStatus = _pupilInfoUserControl.MaritalStatus;
            objPerson.InitialDate = _pupilInfoUserControl.InitialDate;
            objPerson.IsSyncOn = _pupilInfoUserControl.IsSyncOn;
            objPerson.Code = _pupilInfoUserControl.Code;

            objPupil.Fat = _pupilFitnessInfoUserControl.Fat;
            objPupil.VisibilityFactor = _pupilFitnessInfoUserControl.VisibilityFactor;
            objPupil.Height = _pupilFitnessInfoUserControl.Height;
            objPupil.Weight = _pupilFitnessInfoUserControl.Weight;
            objPupil.TeacherEmployeeId = _pupilInfoUserControl.TeacherId;

            // Status is copied from the form only when the registry flag is set; otherwise the
            // status set here stays as the pupil object was constructed.
            if (AppRegistry.Instance.BodyBuilderExclusive)
            {
                objPupil.Status = _pupilInfoUserControl.Status;
            }

            // The comparison must run before the address fields are overwritten further down,
            // since it compares objPerson's current values with the control's; for example,
            // changing only the city clears both coordinates.
            var intNewDistrict = _pupilAddressInfoUserControl.DistrictId;
            // caso trocar o endereco limpa o campo de latitude e longitude para fazer novamente o calculo
            if ((objPerson.Address != _pupilAddressInfoUserControl.Address) || (objPerson.DistrictId != intNewDistrict) ||
                (objPerson.City != _pupilAddressInfoUserControl.City) || (objPerson.State != _pupilAddressInfoUserControl.State))
            {
                objPerson.Latitude = null;
                objPerson.Longitude = null;
            }


            // A positive id means an existing district was picked. Otherwise a non-empty typed
            // description inserts a new District and uses its id, while an empty description
            // leaves DistrictId as it was.
            if (_pupilAddressInfoUserControl.DistrictId > 0)
            {
                objPerson.DistrictId = _pupilAddressInfoUserControl.DistrictId;
            }
            else
            {
                var objDistrict = new District();
                if (_pupilAddressInfoUserControl.DistrictDescription != string.Empty)
                {
                    objDistrict.Description = _pupilAddressInfoUserControl.DistrictDescription;
                    objDistrict.Insert();
                    objPerson.DistrictId = objDistrict.Id;
                }
            }
            
            objPerson.Address = _pupilAddressInfoUserControl.Address;
            objPerson.City = _pupilAddressInfoUserControl.City;
            objPerson.State = _pupilAddressInfoUserControl.State;
            objPerson.Cep = _pupilAddressInfoUserControl.Cep;

            objPerson.Mail = _pupilContactInfoUserControl.Mail;
            objPerson.Phone = _pupilContactInfoUserControl.Phone;
            objPerson.CellPhone = _pupilContactInfoUserControl.CellPhone;
            objPerson.BusinessPhone = _pupilContactInfoUserControl.BusinessPhone;
            objPerson.MotherName = _pupilContactInfoUserControl.MotherName;
            objPerson.FatherName = _pupilContactInfoUserControl.FatherName;
            objPerson.MotherPhone = _pupilContactInfoUserControl.MotherPhone;
            objPerson.FatherPhone = _pupilContactInfoUserControl.FatherPhone;

            // The person is saved before the pupil; the enroll history then gets the saved teacher
            // and status for the main activity id taken from the registry.
            objPerson.Update();
            objPupil.Update();
            var lngBodyBuilderMainActivityId = AppRegistry.Instance.BodyBuilderMainActivityId;

            PupilUtil.UpdateEnrollHistoryWithoutClass(objPupil.Id, lngBodyBuilderMainActivityId,
                objPupil.TeacherEmployeeId, objPupil.Status);

            // Refreshes the edited grid row and notifies the timeline sync by person id before
            // confirming to the user.
            RefreshRow(InputDataRow);
            TimelinePersonSync.NotifyProfileChangedByPersonId(objPerson.Id);
            ShowMessage(MessageTypes.Info, $"Dados do aluno '{objPerson.Name}' alterados com sucesso!");
        }

        /// <summary>
        /// Insere os dados do cliente em banco de dados para criar um novo
        /// </summary>
        [PermissionRequired("Musculação\\Alunos\\Inserir")]
        public void InsertPupil()
        {
            // PersonId is positive when the form holds an existing person; otherwise that person
            // is inserted further down.
            var objPerson = new Person(_pupilInfoUserControl.PersonId);
            _insertedPupil = new Pupil();

            objPerson.Name = _pupilInfoUserControl.PersonName;
            objPerson.BirthDate = _pupilInfoUserControl.BirthDate;
            objPerson.Gender = _pupilInfoUserControl.Gender;
            objPerson.Rg = _pupilInfoUserControl.Rg;
            objPerson.Cpf = _pupilInfoUserControl.Cpf;
            objPerson.MaritalStatus = _pupilInfoUserControl.MaritalStatus;
            objPerson.InitialDate = _pupilInfoUserControl.InitialDate;
            objPerson.Code = _pupilInfoUserControl.Code;
            objPerson.IsSyncOn = _pupilInfoUserControl.IsSyncOn;

            objPerson.Address = _pupilAddressInfoUserControl.Address;
            objPerson.City = _pupilAddressInfoUserControl.City;
            objPerson.State = _pupilAddressInfoUserControl.State;
            objPerson.Cep = _pupilAddressInfoUserControl.Cep;
            // A new record always starts without coordinates.
            objPerson.Latitude = null;
            objPerson.Longitude = null;

            // caso escolhido um novo bairro pelo usuario
            if (_pupilAddressInfoUserControl.DistrictId > 0)
            {
                objPerson.DistrictId = _pupilAddressInfoUserControl.DistrictId;
            }
            else
            {
                var objDistrict = new District();
                if (_pupilAddressInfoUserControl.DistrictDescription != string.Empty)
                {
                    objDistrict.Description = _pupilAddressInfoUserControl.DistrictDescription;
                    objDistrict.Insert();
                    objPerson.DistrictId = objDistrict.Id;
                }
            }
            objPerson.Mail = _pupilContactInfoUserControl.Mail;
            objPerson.Phone = _pupilContactInfoUserControl.Phone;
            objPerson.CellPhone = _pupilContactInfoUserControl.CellPhone;
            objPerson.BusinessPhone = _pupilContactInfoUserControl.BusinessPhone;
            objPerson.MotherName = _pupilContactInfoUserControl.MotherName;
            objPerson.FatherName = _pupilContactInfoUserControl.FatherName;
            objPerson.MotherPhone = _pupilContactInfoUserControl.MotherPhone;
            objPerson.FatherPhone = _pupilContactInfoUserControl.FatherPhone;

            // PersonId of zero or less inserts a new person. Otherwise the existing person is
            // updated, and ValidateFields has already rejected persons who are pupils.
            if (_pupilInfoUserControl.PersonId <= 0)
            {
                objPerson.Insert();
            }
            else
            {
                objPerson.Update();
            }

            // Read after Insert/Update so the new pupil points at the saved person's id.
            _insertedPupil.PersonId = objPerson.Id;
            _insertedPupil.Fat = _pupilFitnessInfoUserControl.Fat;
            _insertedPupil.VisibilityFactor = _pupilFitnessInfoUserControl.VisibilityFactor;
            _insertedPupil.Height = _pupilFitnessInfoUserControl.Height;
            _insertedPupil.Weight = _pupilFitnessInfoUserControl.Weight;
            _insertedPupil.TeacherEmployeeId = _pupilInfoUserControl.TeacherId;
            // Every new pupil gets these fixed status and sub-status values; unlike UpdatePupil,
            // the Status from the info control is not used here.
            _insertedPupil.Status = 3;
            _insertedPupil.SubStatus = 32;
            _insertedPupil.Insert();

            // Adds the new grid row, clears the personal fields and passes the fresh row to the
            // owning section. The cast throws if SectionOwner is a different type; the
            // null-conditional only covers null.
            AddNewRow(Pupil.SelecBodyBuildertRow(_insertedPupil.Id));
            ClearFields();
            var pupilSection = (PupilSectionControl)SectionOwner;
            pupilSection?.UpdateInputControls(Pupil.SelectRow(_insertedPupil.Id));

            ShowMessage(MessageTypes.Info, $"Aluno '{objPerson.Name}' cadastrado com sucesso!");
            // Fired after InsertedPupil is set and saved, so handlers can read it.
            EventInserted?.Invoke(_insertedPupil.Id);
        }

        public override void Refresh()
        {
            base.Refresh();
            // Mono's Control.OnEnabledChanged calls Refresh, also on the insert panel (Confirm
            // disables the control), where reloading would only hide the message just shown.
            if (InputDataRow != null)
                LoadFields();
        }

        /// <summary>
        /// Shows the reminder only when _pupil is non-null; the new picture is not saved here.
        /// </summary>
        private void mobjPupilInfoUserControl_OnPictureChanged(object sender, EventArgs e)
        {
            if (_pupil != null)
            {
                ShowMessage(MessageTypes.Info, "É necessário confirmar para executar a mudança de foto.");
            }
        }

        private void tecTabs_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Each tab's Tag holds its user control, set in LoadTabExControl; SelectedIndex -1
            // means no tab is selected, so nothing changes.
            UserControl objUserControl = null;
            if (tecTabs.SelectedIndex != -1)
                objUserControl = (UserControl) tecTabs.Items[tecTabs.SelectedIndex].Tag;
            if (objUserControl != null)
                ShowUserControl(objUserControl);
        }

        protected override void OnConfirmClicked()
        {
            // Invalid input saves nothing; ValidateFields has already shown the warning.
            if (!ValidateFields())
                return;

            switch (InputRole)
            {
                case InputRoles.Edit:
                    UpdatePupil();
                    break;
                case InputRoles.Insert:
                    InsertPupil();
                    // Only the insert path disposes the owning dialog. If InsertPupil throws, this
                    // line is not reached.
                    _dialogOwner?.Dispose();
                    break;
            }
        }
        #region Propertys

        /// <summary>
        /// Mobile devices tab, created in LoadTabExControl and always added to tecTabs.
        /// </summary>
        public TabExItem PersonMobileInfoExItem { get; set; }

        /// <summary>
        /// Fitness ("Outros") tab, created in LoadTabExControl and always added to tecTabs.
        /// </summary>
        protected TabExItem PersonFitnesstInfoExItem { get; set; }

        #endregion Propertys
        #region Overrides


        /// <summary>
        /// Looks up the pupil by id, using 0 when the id doesn't convert, and builds the mobile
        /// model from the row's person_id. Returns both in an array whose order LoadFields(object)
        /// relies on.
        /// </summary>
        protected override object AsyncLoadData(object id)
        {
            var row = Pupil.SelectPupilToControl(DataConvert.ToInt64(id, 0));
            var model = _pupilMobileInfoUserControl.LoadFromPersonId(DataConvert.ToInt64(row["person_id"], 0));
            // Exceptions from model.Load are caught and ignored, so the row still loads with the
            // model as it stands.
            try
            {
                model.Load();
            }
            catch
            {
            }
            return new object[] { row, model };
        }

        protected override void LoadFields(object state)
        {
            if(state != null)
            {
                // Index 0 is the row and index 1 the model, matching AsyncLoadData; a null state
                // changes nothing, so Enabled also stays as it was.
                var row = ((object[])state)[0] as DataObjectRow;
                var model = ((object[])state)[1] as PupilMobileInfoModel;
                LoadFields(row, model);
            }
        }

        protected void LoadFields(DataObjectRow row, PupilMobileInfoModel model)
        {
            // Base loading runs first. Each column then falls back on DBNull: empty string for
            // text, 0 for numbers, DateTime.Now for birth date and DateTime.MinValue for the
            // initial date.
            base.LoadFields(row);

            _pupilInfoUserControl.PersonName = (row["name"] != DBNull.Value) ? Convert.ToString(row["name"]) : string.Empty;
            _pupilInfoUserControl.BirthDate = (row["birth_date"] != DBNull.Value) ? Convert.ToDateTime(row["birth_date"]) : DateTime.Now;
            // Called after BirthDate is set, so the age matches the loaded date.
            _pupilInfoUserControl.CalculateAge();
            _pupilInfoUserControl.Gender = (row["gender"] != DBNull.Value) ? Convert.ToString(row["gender"]) : string.Empty;
            _pupilInfoUserControl.Rg = (row["rg"] != DBNull.Value) ? Convert.ToString(row["rg"]) : string.Empty;
            _pupilInfoUserControl.Cpf = (row["cpf"] != DBNull.Value) ? Convert.ToString(row["cpf"]) : string.Empty;
            _pupilInfoUserControl.MaritalStatus = (row["marital_status"] != null) ? Convert.ToString(row["marital_status"]) : string.Empty;
            _pupilInfoUserControl.Code = (row["code"] != DBNull.Value) ? Convert.ToInt64(row["code"]) : 0;
            _pupilInfoUserControl.IsSyncOn = DataConvert.ToBoolean(row["is_sync_on"], false);

            _pupilFitnessInfoUserControl.Fat = (row["fat"] != DBNull.Value) ? Convert.ToDecimal(row["fat"]) : 0;
            // Uses DataConvert with its extra arguments instead of the DBNull pattern used for the
            // other fitness fields.
            _pupilFitnessInfoUserControl.VisibilityFactor = DataConvert.ToDecimal(row["visibility_factor"], 100, int.MaxValue);
            _pupilFitnessInfoUserControl.Height = (row["height"] != DBNull.Value) ? Convert.ToDecimal(row["height"]) : 0;
            _pupilFitnessInfoUserControl.Weight = (row["weight"] != DBNull.Value) ? Convert.ToDecimal(row["weight"]) : 0;

            
            _pupilInfoUserControl.TeacherId = (row["teacher_emp_id"] != DBNull.Value) ? Convert.ToInt64(row["teacher_emp_id"]) : 0;
            _pupilInfoUserControl.InitialDate = (row["INITIAL_DATE"] != DBNull.Value)
                ? Convert.ToDateTime(row["INITIAL_DATE"])
                : DateTime.MinValue;
            _pupilInfoUserControl.Status = (row["STATUS"] != DBNull.Value) ? Convert.ToInt32(row["STATUS"]) : 0;

            _pupilAddressInfoUserControl.Address = (row["address"] != DBNull.Value) ? Convert.ToString(row["address"]) : string.Empty;
            _pupilAddressInfoUserControl.City = (row["city"] != DBNull.Value) ? Convert.ToString(row["city"]) : string.Empty;
            _pupilAddressInfoUserControl.State = (row["state"] != DBNull.Value) ? Convert.ToString(row["state"]) : string.Empty;
            _pupilAddressInfoUserControl.Cep = (row["cep"] != DBNull.Value) ? Convert.ToString(row["cep"]) : string.Empty;
            _pupilAddressInfoUserControl.DistrictId = (row["DISTRICT_ID"] != DBNull.Value)
                ? Convert.ToInt64(row["DISTRICT_ID"])
                : 0;
            
            _pupilContactInfoUserControl.Mail = (row["mail"] != DBNull.Value) ? Convert.ToString(row["mail"]) : string.Empty;
            _pupilContactInfoUserControl.Phone = (row["phone"] != DBNull.Value) ? Convert.ToString(row["phone"]) : string.Empty;
            _pupilContactInfoUserControl.CellPhone = (row["cellphone"] != DBNull.Value) ? Convert.ToString(row["cellphone"]) : string.Empty;
            _pupilContactInfoUserControl.BusinessPhone = (row["business_phone"] != DBNull.Value) ? Convert.ToString(row["business_phone"]) : string.Empty;
            _pupilContactInfoUserControl.MotherName = (row["mother_name"] != DBNull.Value) ? Convert.ToString(row["mother_name"]) : string.Empty;
            _pupilContactInfoUserControl.MotherPhone = (row["mother_phone"] != DBNull.Value) ? Convert.ToString(row["mother_phone"]) : string.Empty;
            _pupilContactInfoUserControl.FatherName = (row["father_name"] != DBNull.Value) ? Convert.ToString(row["father_name"]) : string.Empty;
            _pupilContactInfoUserControl.FatherPhone = (row["father_phone"] != DBNull.Value) ? Convert.ToString(row["father_phone"]) : string.Empty;

            // Converted without a DBNull check, so the row must carry a person id; ValidateFields
            // and InsertPupil rely on this PersonId.
            _pupilInfoUserControl.PersonId = Convert.ToInt64(row["person_ID"]);
            _pupilInfoUserControl.FingerPrintsCount = DataConvert.ToInt32(row["FINGER_PRINTS_COUNT"], 0);
            // Called after FingerPrintsCount is set, so the icons reflect the loaded count.
            _pupilInfoUserControl.UpdateIcons();

            row["person_id"].To<long>();

            // Fills the mobile devices tab from the model built in AsyncLoadData.
            _pupilMobileInfoUserControl.LoadModel(model);
            // Re-enables the control once every field is filled.
            Enabled = true;
        }

        /// <summary>
        /// Sealed, so subclasses cannot override a method that the constructor calls.
        /// </summary>
        protected sealed override void LoadTabExControl()
        {
            PersonInfoTabExItem = new TabExItem("Informações Pessoais", string.Empty);
            PersonAddressInfoExItem = new TabExItem("Endereço", string.Empty);
            PersonContactInfoExItem = new TabExItem("Contato", string.Empty);
            PersonFitnesstInfoExItem = new TabExItem("Outros", string.Empty);
            PersonMobileInfoExItem = new TabExItem("Dispositivos Móveis", string.Empty);

            tecTabs.Items.Add(PersonInfoTabExItem);
            // The address and contact tabs are shown only when this registry flag is set. Their
            // controls still get Tags below and are still read by both save methods.
            if (AppRegistry.Instance.ViewPersonalInfoInBodyBuilder)
            {
                tecTabs.Items.Add(PersonAddressInfoExItem);
                tecTabs.Items.Add(PersonContactInfoExItem);
            }
            tecTabs.Items.Add(PersonFitnesstInfoExItem);
            tecTabs.Items.Add(PersonMobileInfoExItem);

            PersonInfoTabExItem.Tag = _pupilInfoUserControl;
            PersonAddressInfoExItem.Tag = _pupilAddressInfoUserControl;
            PersonContactInfoExItem.Tag = _pupilContactInfoUserControl;
            PersonFitnesstInfoExItem.Tag = _pupilFitnessInfoUserControl;
            PersonMobileInfoExItem.Tag = _pupilMobileInfoUserControl;
        }

        #endregion Overrides

        #region utils

        /// <summary>
        /// Limpa os campos que serão inseridos ou atualizados
        /// </summary>
        private void ClearFields()
        {
            // Clears only the personal info control; address, contact, fitness and mobile controls
            // keep their values after an insert.
            _pupilInfoUserControl.ClearFields();
        }

        #endregion utils

        #region Validation

        /// <summary>
        /// Valida os campos depois de preenchidos
        /// </summary>
        /// <returns>true caso os campos que foram preenchidos estejam válidos</returns>
        protected override bool ValidateFields()
        {
            // Clears any earlier message; base validation must pass before the pupil-specific
            // checks.
            HideMessage();
            if (!base.ValidateFields())
                return false;

            // The code lookup is done once and used by both the insert and the edit branches.
            var lngPupilIdFromCode = Pupil.GetFromCode(_pupilInfoUserControl.Code);
            // For a new record, rejects in this order: a person who is already a pupil, a code
            // used by any pupil, and a pupil with the same name and birth date.
            if (InputDataRow == null)       // verifica se a ficha nova, se for faz essa validação
            {
                //Testa se o cadastro informado já é pupilo.
                if (Pupil.GetByPersonId(_pupilInfoUserControl.PersonId).Id > 0)
                {
                    ShowMessage(MessageTypes.Warning,
                        "Essa pessoa já possui um cadastro de aluno. Faça uma consulta para alterar os dados.");
                    return false;
                }

                if (lngPupilIdFromCode > 0)
                {
                    ShowMessage(MessageTypes.Warning,
                        "O código preenchido já foi cadastrado para algum outro aluno.");
                    return false;
                }

                if (Pupil.SelectByName(_pupilInfoUserControl.PersonName, _pupilInfoUserControl.BirthDate).Count > 0)
                {
                    ShowMessage(MessageTypes.Warning,
                        "Já existe outro aluno cadastrado com mesmo nome e data de nascimento. Para evitar duplicações de dados, o procure e use o cadastro existente.");
                    return false;
                }
            }
            else if (lngPupilIdFromCode > 0 && lngPupilIdFromCode != DataConvert.ToInt64(InputDataRow["id"], 0))
            {
                ShowMessage(MessageTypes.Warning,
                    "O código preenchido já foi cadastrado para algum outro aluno.");
                return false;
            }
            // Code 0 means the enrollment field was left empty; this is checked after the
            // duplicate checks.
            if (_pupilInfoUserControl.Code == 0)
            {
                ShowMessage(MessageTypes.Warning,
                    "É necessário preencher o campo Matrícula do Aluno.");
                return false;
            }
            if (_pupilInfoUserControl.PersonName == string.Empty)
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Nome.");
                return false;
            }
            // Email is checked only when it is non-empty, and the current PersonId is passed to
            // the lookup along with it.
            if (!_pupilContactInfoUserControl.Mail.IsEmpty() &&
                Person.IsEmailInUseByAnotherPerson(_pupilContactInfoUserControl.Mail,
                    _pupilInfoUserControl.PersonId))
            {
                ShowMessage(MessageTypes.Warning,
                    $"O email '{_pupilContactInfoUserControl.Mail}' já está sendo utilizado por outra pessoa.");
                return false;
            }

            return true;
            
        }

        #endregion Validation

        #region Encapsulamentos

        /// <summary>
        /// Pupil from the last insert; it can also be replaced from outside.
        /// </summary>
        public Pupil InsertedPupil
        {
            get { return _insertedPupil; }
            set { _insertedPupil = value; }
        }

        /// <summary>
        /// Dialog that hosts this control; disposed after a successful insert.
        /// </summary>
        public DlgFastInputControlContainer DialogOwner
        {
            get { return _dialogOwner; }
            set { _dialogOwner = value; }
        }

        #endregion Encapsulamentos
        /// <summary>
        /// In insert role, turns on person search in the info control, whose PersonId InsertPupil
        /// then uses to insert or update the person.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (InputRole == InputRoles.Insert)
            {
                _pupilInfoUserControl.PersonFindOn = true;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base class
            // release its own.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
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
            this.tecTabs.Size = new System.Drawing.Size(626, 38);
            this.tecTabs.SelectedIndexChanged += new System.EventHandler(this.tecTabs_SelectedIndexChanged_1);
            // 
            // pnlMain
            // 
            this.pnlMain.Location = new System.Drawing.Point(0, 38);
            this.pnlMain.Size = new System.Drawing.Size(626, 159);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Size = new System.Drawing.Size(626, 254);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 197);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 226);
            this.msgCtrl.Message = "Todos os campos em negrito devem ser preenchidos.";
            // 
            // PupilDataInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PupilDataInputControl";
            this.Size = new System.Drawing.Size(626, 254);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

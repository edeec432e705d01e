using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Cadastro e alteração dos dados do aluno na Secretaria: informações pessoais, endereço,
    /// contato e as informações contratuais (convênio, profissão, indicação).
    /// </summary>
    public class PupilDataInputControl : PersonDataInputControl
    {
        private readonly PupilInfoUserControl _pupilInfoUserControl;
        private readonly PupilAddressInfoUserControl _pupilAddressInfoUserControl;
        private readonly PersonContactInfoUserControl _pupilContactInfoUserControl;
        private readonly PupilAccountInfoUserControl _pupilAccountInfoUserControl;
        private IContainer components;
        private Pupil _insertedPupil;

        public TabExItem PersonAccountInfoExItem { get; set; }

        public PupilDataInputControl()
        {
            InitializeComponent();

            _pupilInfoUserControl = new PupilInfoUserControl();
            _pupilAddressInfoUserControl = new PupilAddressInfoUserControl(_pupilInfoUserControl);
            _pupilContactInfoUserControl = new PersonContactInfoUserControl(_pupilInfoUserControl);
            _pupilAccountInfoUserControl = new PupilAccountInfoUserControl(_pupilInfoUserControl);
            _personInfoUserControl = _pupilInfoUserControl;
            _pupilInfoUserControl.Owner = this;

            // LoadTabExControl is sealed because it runs from this constructor, so no subclass can
            // override it and run before its own fields are set.
            LoadTabExControl();

            _pupilInfoUserControl.OnPictureChanged += OnPictureChanged;

            tecTabs.SelectedIndex = 0;
            ShowUserControl(_pupilInfoUserControl);
        }

        /// <summary>
        /// The pupil saved by the last insert; null until one is saved.
        /// </summary>
        public Pupil InsertedPupil
        {
            get { return _insertedPupil; }
            set { _insertedPupil = value; }
        }

        /// <summary>
        /// The quick-input dialog hosting this control, closed once a pupil is inserted.
        /// </summary>
        public DlgFastInputControlContainer DialogOwner { get; set; }

        /// <summary>
        /// Person search is turned on only for a new record, so an existing person can be given a
        /// pupil record.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (InputRole == InputRoles.Insert)
            {
                _pupilInfoUserControl.PersonFindOn = true;
            }
        }

        private void OnPictureChanged(object sender, EventArgs e)
        {
            if (InputDataRow != null)
            {
                ShowMessage(MessageTypes.Info, "É necessário confirmar para executar a mudança de foto.");
            }
        }

        private void tecTabs_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no tab is selected. Tabs whose Tag is not a UserControl are
            // ignored.
            if (tecTabs.SelectedIndex != -1 && tecTabs.Items[tecTabs.SelectedIndex].Tag is UserControl)
            {
                ShowUserControl((UserControl)tecTabs.Items[tecTabs.SelectedIndex].Tag);
            }
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            switch (InputRole)
            {
                case InputRoles.Edit:
                    // The Evaluate result is not used on edit; the control stays open either way.
                    PermissionManager.Instance.Evaluate(() => UpdatePupil());
                    break;
                case InputRoles.Insert:
                    // The dialog result is set only when Evaluate returns true and the control is
                    // hosted in a quick-input dialog.
                    if (PermissionManager.Instance.Evaluate(() => InsertPupil()) && DialogOwner != null)
                    {
                        DialogOwner.DialogResult = DialogResult.OK;
                    }
                    break;
            }
        }

        [PermissionRequired(@"Secretaria\Alunos\Inserir")]
        public void InsertPupil()
        {
            // An existing person found through the search keeps its record; only the pupil is new.
            var person = new Person(_pupilInfoUserControl.PersonId);
            var pupil = new Pupil();

            FillPerson(person);
            person.InitialDate = _pupilAccountInfoUserControl.InitialDate;

            // A PersonId of zero or less means no existing person was picked, so a new person row
            // is inserted. Otherwise the found person is updated.
            if (_pupilInfoUserControl.PersonId <= 0)
            {
                person.Insert();
            }
            else
            {
                person.Update();
            }

            // The person is saved before the pupil so that person.Id is set for the pupil's
            // foreign key.
            pupil.PersonId = person.Id;
            FillPupil(pupil);
            pupil.Insert();

            // Fingerprints and picture are keyed by person id, so they are saved only after the
            // person has one.
            _pupilInfoUserControl.SaveFingerPrints(person.Id);
            _pupilInfoUserControl.SavePersonPicture(person.Id);

            _insertedPupil = pupil;

            // The row is added before ClearFields wipes the inputs. _insertedPupil keeps the saved
            // pupil after the clear.
            AddNewRow(Pupil.SelectRow(pupil.Id));
            ClearFields();

            ShowMessage(MessageTypes.Info, string.Format("Aluno '{0}' cadastrado com sucesso!", person.Name));
        }

        [PermissionRequired(@"Secretaria\Alunos\Alterar")]
        public void UpdatePupil()
        {
            // The row's ID is the pupil id. The person is reached through pupil.PersonId.
            var pupil = new Pupil(Convert.ToInt64(InputDataRow["ID"]));
            var person = new Person(pupil.PersonId);

            FillPerson(person);
            person.InitialDate = _pupilAccountInfoUserControl.InitialDate;
            FillPupil(pupil);

            person.Update();
            pupil.Update();

            _pupilInfoUserControl.SaveFingerPrints(person.Id);

            RefreshRow(InputDataRow);

            ShowMessage(MessageTypes.Info, string.Format("Dados do aluno '{0}' alterados com sucesso!", person.Name));
        }

        /// <summary>
        /// Recalculates the status of the pupil being edited (link "Atualizar status").
        /// </summary>
        public void UpdatePupilStatus()
        {
            if (InputDataRow == null)
            {
                return;
            }

            PupilUtil.UpdatePupilStatus(Convert.ToInt64(InputDataRow["ID"]));
            // The row and the fields are both reloaded so the recalculated status is shown.
            RefreshRow(InputDataRow);
            LoadFields();
        }

        private void FillPerson(Person person)
        {
            person.Name = _pupilInfoUserControl.PersonName;
            person.BirthDate = _pupilInfoUserControl.BirthDate;
            person.Gender = _pupilInfoUserControl.Gender;
            person.Rg = _pupilInfoUserControl.Rg;
            person.Cpf = _pupilInfoUserControl.Cpf;
            person.MaritalStatus = _pupilInfoUserControl.MaritalStatus;
            person.Code = _pupilInfoUserControl.Code;
            person.Comments = _pupilInfoUserControl.Comments;

            person.Address = _pupilAddressInfoUserControl.Address;
            person.City = _pupilAddressInfoUserControl.City;
            person.State = _pupilAddressInfoUserControl.State;
            person.Cep = _pupilAddressInfoUserControl.Cep;

            // A typed district that is not in the list is created, so its id can be stored.
            if (_pupilAddressInfoUserControl.DistrictId > 0)
            {
                // If there is neither a district id nor a description, DistrictId is not assigned
                // here.
                person.DistrictId = _pupilAddressInfoUserControl.DistrictId;
            }
            else if (_pupilAddressInfoUserControl.DistrictDescription != string.Empty)
            {
                var district = new District { Description = _pupilAddressInfoUserControl.DistrictDescription };
                district.Insert();
                person.DistrictId = district.Id;
            }

            person.Mail = _pupilContactInfoUserControl.Mail;
            person.Phone = _pupilContactInfoUserControl.Phone;
            person.CellPhone = _pupilContactInfoUserControl.CellPhone;

            person.AccessControlMode = _pupilAccountInfoUserControl.AccessControlMode;
            person.PassCard = _pupilAccountInfoUserControl.PassCard;
            person.ObsIndication = _pupilAccountInfoUserControl.ObsIndication;
        }

        private void FillPupil(Pupil pupil)
        {
            pupil.Status = _pupilInfoUserControl.Status;
            pupil.AccordId = _pupilAccountInfoUserControl.AccordId;
            pupil.OccupationId = _pupilAccountInfoUserControl.OccupationId;
            pupil.IndicationId = GetIndicationId(_pupilAccountInfoUserControl.Indication);
        }

        /// <summary>
        /// The indication is typed as text: an existing description is reused, a new one is
        /// created, and an empty text means none.
        /// </summary>
        private static long GetIndicationId(string description)
        {
            if (string.IsNullOrEmpty(description))
            {
                return 0;
            }

            // The comparison ignores case, so "amigo" reuses a stored "Amigo". When nothing
            // matches, a new indication is inserted.
            var indication = Indication.SelectWhere("DESCRIPTION", description, 0, 100)
                .FirstOrDefault(x => string.Equals(x.Description, description, StringComparison.OrdinalIgnoreCase));
            if (indication == null)
            {
                indication = new Indication { Description = description };
                indication.Insert();
            }
            return indication.Id;
        }

        protected override object AsyncLoadData(object id)
        {
            // The returned object reaches UpdateGui as its state.
            return Pupil.SelectPupilToControl(Convert.ToInt64(id));
        }

        protected override void UpdateGui(object state)
        {
            // A state that is not a DataObjectRow, null included, leaves the fields untouched.
            var row = state as DataObjectRow;
            if (row != null)
            {
                LoadFields(row);
            }
        }

        protected override void LoadFields(DataObjectRow row)
        {
            base.LoadFields(row);

            _pupilInfoUserControl.PersonName = DataConvert.ToString(row["NAME"], string.Empty);
            // A null birth date shows today. CalculateAge runs after it so the age matches the
            // loaded date.
            _pupilInfoUserControl.BirthDate = (row["BIRTH_DATE"] != DBNull.Value) ? Convert.ToDateTime(row["BIRTH_DATE"]) : DateTime.Now;
            _pupilInfoUserControl.CalculateAge();
            _pupilInfoUserControl.Gender = DataConvert.ToString(row["GENDER"], string.Empty);
            _pupilInfoUserControl.Rg = DataConvert.ToString(row["RG"], string.Empty);
            _pupilInfoUserControl.Cpf = DataConvert.ToString(row["CPF"], string.Empty);
            _pupilInfoUserControl.MaritalStatus = DataConvert.ToString(row["MARITAL_STATUS"], string.Empty);
            _pupilInfoUserControl.Code = DataConvert.ToInt64(row["CODE"], 0);
            _pupilInfoUserControl.Comments = DataConvert.ToString(row["COMMENTS"], string.Empty);
            _pupilInfoUserControl.Status = DataConvert.ToInt32(row["STATUS"], 0);
            _pupilInfoUserControl.PupilId = DataConvert.ToInt64(row["PUPIL_ID"], 0);

            _pupilAddressInfoUserControl.Address = DataConvert.ToString(row["ADDRESS"], string.Empty);
            _pupilAddressInfoUserControl.City = DataConvert.ToString(row["CITY"], string.Empty);
            _pupilAddressInfoUserControl.State = DataConvert.ToString(row["STATE"], string.Empty);
            _pupilAddressInfoUserControl.Cep = DataConvert.ToString(row["CEP"], string.Empty);
            _pupilAddressInfoUserControl.DistrictDescription = DataConvert.ToString(row["DISTRICT_DESCRIPTION"], string.Empty);

            _pupilContactInfoUserControl.Mail = DataConvert.ToString(row["MAIL"], string.Empty);
            _pupilContactInfoUserControl.Phone = DataConvert.ToString(row["PHONE"], string.Empty);
            _pupilContactInfoUserControl.CellPhone = DataConvert.ToString(row["CELLPHONE"], string.Empty);

            // A null initial date shows today, and today is what gets saved if the field is left
            // as is.
            _pupilAccountInfoUserControl.InitialDate = (row["INITIAL_DATE"] != DBNull.Value) ? Convert.ToDateTime(row["INITIAL_DATE"]) : DateTime.Now;
            _pupilAccountInfoUserControl.AccessControlMode = DataConvert.ToInt32(row["ACCESS_CONTROL_MODE"], 0);
            _pupilAccountInfoUserControl.AccordId = DataConvert.ToInt64(row["ACCORD_ID"], 0);
            _pupilAccountInfoUserControl.SetOccupation(DataConvert.ToString(row["OCCUPATION_DESCRIPTION"], string.Empty), DataConvert.ToInt64(row["OCCUPATION_ID"], 0));
            _pupilAccountInfoUserControl.Indication = DataConvert.ToString(row["INDICATION_DESCRIPTION"], string.Empty);
            _pupilAccountInfoUserControl.ObsIndication = DataConvert.ToString(row["OBS_INDICATION"], string.Empty);
            _pupilAccountInfoUserControl.PassCard = DataConvert.ToString(row["PASS_CARD"], string.Empty);

            // PERSON_ID is read without a default, so the row must carry it: Convert.ToInt64
            // throws on DBNull.
            _pupilInfoUserControl.PersonId = Convert.ToInt64(row["PERSON_ID"]);
            _pupilInfoUserControl.FingerPrintsCount = DataConvert.ToInt32(row["FINGER_PRINTS_COUNT"], 0);
            // UpdateIcons runs after PersonId and FingerPrintsCount are set, so it sees the loaded
            // values.
            _pupilInfoUserControl.UpdateIcons();
            Enabled = true;
        }

        protected sealed override void LoadTabExControl()
        {
            base.LoadTabExControl();

            PersonContactInfoExItem = new TabExItem("Contato", string.Empty);
            PersonAccountInfoExItem = new TabExItem("Informações Contratuais", string.Empty);
            tecTabs.Items.Add(PersonContactInfoExItem);
            tecTabs.Items.Add(PersonAccountInfoExItem);

            // The Tags tie each tab to its user control for tecTabs_SelectedIndexChanged_1.
            PersonInfoTabExItem.Tag = _pupilInfoUserControl;
            PersonAddressInfoExItem.Tag = _pupilAddressInfoUserControl;
            PersonContactInfoExItem.Tag = _pupilContactInfoUserControl;
            PersonAccountInfoExItem.Tag = _pupilAccountInfoUserControl;
        }

        private void ClearFields()
        {
            _pupilInfoUserControl.ClearFields();
            _pupilAddressInfoUserControl.ClearFields();
            _pupilContactInfoUserControl.ClearFields();
            _pupilAccountInfoUserControl.ClearFields();
        }

        protected override bool ValidateFields()
        {
            // Clears the previous error so only the current validation's message is shown.
            HideMessage();

            if (!base.ValidateFields())
            {
                return false;
            }

            long pupilIdFromCode = Pupil.GetFromCode(_pupilInfoUserControl.Code);

            // With no InputDataRow this is an insert. A person found through the search must not
            // already have a pupil record.
            if (InputDataRow == null)
            {
                if (Pupil.GetByPersonId(_pupilInfoUserControl.PersonId).Id > 0)
                {
                    ShowMessage(MessageTypes.Error, "Essa pessoa já possui um cadastro de aluno. Faça uma consulta para alterar os dados.");
                    return false;
                }

                if (pupilIdFromCode > 0)
                {
                    ShowMessage(MessageTypes.Error, "O código preenchido já foi cadastrado para algum outro aluno.");
                    return false;
                }

                // The same name plus the same birth date counts as a duplicate pupil and blocks
                // the insert.
                if (Pupil.SelectByName(_pupilInfoUserControl.PersonName, _pupilInfoUserControl.BirthDate).Count > 0)
                {
                    ShowMessage(MessageTypes.Error, "Já existe outro aluno cadastrado com mesmo nome e data de nascimento. Para evitar duplicações de dados, o procure e use o cadastro existente.");
                    return false;
                }
            }
            else if (pupilIdFromCode > 0 && pupilIdFromCode != DataConvert.ToInt64(InputDataRow["ID"], 0))
            {
                ShowMessage(MessageTypes.Error, "O código preenchido já foi cadastrado para algum outro aluno.");
                return false;
            }

            // A code of 0 means the Matrícula field is empty.
            if (_pupilInfoUserControl.Code == 0)
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o campo Matrícula do Aluno.");
                return false;
            }

            if (_pupilInfoUserControl.PersonName == string.Empty)
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o campo Nome.");
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            // PupilDataInputControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "PupilDataInputControl";
            pnlUserArea.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

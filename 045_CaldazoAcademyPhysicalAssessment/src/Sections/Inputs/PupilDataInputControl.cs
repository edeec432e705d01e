/*
 * Edits and creates pupil records by reusing a person-input base control and splitting the form
 * into three sub-controls for personal data, address and contact, each shown through a tab. On
 * confirm, the form is validated and then either updates the pupil loaded from the current row
 * (edit role) or saves a person and a new pupil (insert role). Both save paths read every value
 * back from the three sub-controls. Both create a district on the fly when only a description was
 * typed. Loading goes the other way: the current row's ID selects a full pupil row whose columns
 * fill the sub-controls, with null columns turned into empty or zero defaults.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Controls;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using TalnoZa;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Inputs
{
    /// <summary>
    /// Pupil-specific input form; the base class supplies the tabs, panels, message control, role
    /// and current data row used throughout.
    /// </summary>
    public class PupilDataInputControl : PersonDataInputControl
    {
        #region Fields

        /// <summary>
        /// Personal-data sub-control; it is also handed to the base class as its person info
        /// control and bound to the first tab.
        /// </summary>
        private readonly PupilInfoControl _pupilInfoUserControl;
        /// <summary>
        /// Address sub-control, reached only through its tab, which may be hidden by a registry
        /// setting.
        /// </summary>
        private readonly PupilAddressInfoUserControl _pupilAddressInfoUserControl;
        private readonly PupilContactInfoUserControl _pupilContactInfoUserControl;
        /// <summary>
        /// Hosting dialog; after a successful insert it is disposed.
        /// </summary>
        private DlgFastInputControlContainer _dialogOwner;

        private readonly Pupil _pupil;
        /// <summary>
        /// Set by InsertPupil to the pupil it just created; its Id is also passed to EventInserted.
        /// </summary>
        private Pupil _insertedPupil;

        private IContainer components;

        /// <summary>
        /// Raised at the very end of InsertPupil, after the row is added and the success message
        /// shown.
        /// </summary>
        public event DelegateInserted EventInserted;

        #endregion

        #region Properties

        public Pupil InsertedPupil
        {
            get => _insertedPupil;
            set => _insertedPupil = value;
        }

        /// <summary>
        /// Optional; when it is null, an insert leaves the hosting window open.
        /// </summary>
        public DlgFastInputControlContainer DialogOwner
        {
            get => _dialogOwner;
            set => _dialogOwner = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The sub-controls must exist before LoadTabExControl runs, since that method stores them
        /// in the tab Tags that the tab handler later reads back.
        /// </summary>
        public PupilDataInputControl()
        {
            InitializeComponent();

            _pupilInfoUserControl = new PupilInfoControl();
            _pupilAddressInfoUserControl = new PupilAddressInfoUserControl();
            _pupilContactInfoUserControl = new PupilContactInfoUserControl();

            // Lets base-class code that works on the generic person info control act on the pupil
            // info control.
            _personInfoUserControl = _pupilInfoUserControl;

            LoadTabExControl();

            _pupilInfoUserControl.OnPictureChanged += mobjPupilInfoUserControl_OnPictureChanged;

            // Starts on the personal-data tab and shows its control directly, so the form is
            // filled even if no selection event arrives.
            tecTabs.SelectedIndex = 0;
            ShowUserControl(_pupilInfoUserControl);
        }

        private void mobjPupilInfoUserControl_OnPictureChanged(object sender, EventArgs e)
        {
            if (_pupil != null)
            {
                ShowMessage(MessageTypes.Info,
                            "É necessário confirmar para executar a mudança de foto.");
            }
        }

        /// <summary>
        /// Each tab's Tag holds its sub-control; a SelectedIndex of -1 (no tab selected) or a tab
        /// without a Tag leaves the current control on screen.
        /// </summary>
        private void tecTabs_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            UserControl uc = null;

            if (tecTabs.SelectedIndex != -1)
            {
                uc = (UserControl) tecTabs.Items[tecTabs.SelectedIndex].Tag;
            }

            if (uc != null)
            {
                ShowUserControl(uc);
            }
        }

        /// <summary>
        /// ValidateFields shows its own error message, so a failed check just returns; roles other
        /// than Edit and Insert do nothing here.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            switch (InputRole)
            {
                case InputRoles.Edit:
                    UpdatePupil();
                    break;
                case InputRoles.Insert:
                    InsertPupil();
                    // Disposes the hosting dialog only after InsertPupil has finished, including
                    // raising EventInserted.
                    if (_dialogOwner != null)
                    {
                        _dialogOwner.Dispose();
                    }
                    break;
            }
        }

        /// <summary>
        /// Permission-guarded update; the pupil ID comes from the current row, and the person ID is
        /// then taken from that pupil.
        /// </summary>
        [PermissionRequired("Musculação\\Alunos\\Alterar")]
        public void UpdatePupil()
        {
            var pupil = new Pupil(Convert.ToInt64(InputDataRow["id"]));
            var person = new Person(pupil.PersonId)
            {
                Name = _pupilInfoUserControl.PersonName,
                BirthDate = _pupilInfoUserControl.BirthDate,
                Gender = _pupilInfoUserControl.Gender,
                Rg = _pupilInfoUserControl.Rg,
                Cpf = _pupilInfoUserControl.Cpf,
                MaritalStatus = _pupilInfoUserControl.MaritalStatus,
                InitialDate = _pupilInfoUserControl.InitialDate,
                Code = _pupilInfoUserControl.Code
            };
            pupil.TeacherEmployeeId = _pupilInfoUserControl.TeacherId;

            long lngDistrictId = _pupilAddressInfoUserControl.DistrictId;

            // Compares the values the person object holds before the form values are copied in at
            // the assignments below, so this test must stay ahead of them; any change to address,
            // district, city or state clears the stored coordinates.
            if (person.Address != _pupilAddressInfoUserControl.Address 
                || person.DistrictId != lngDistrictId 
                || person.City != _pupilAddressInfoUserControl.City 
                || person.State != _pupilAddressInfoUserControl.State)
            {
                person.Latitude = null;
                person.Longitude = null;
            }

            // A positive DistrictId means an existing district was chosen; otherwise a typed
            // description is inserted as a new district and its new Id used, and an empty
            // description leaves the district untouched.
            if (_pupilAddressInfoUserControl.DistrictId > 0)
            {
                person.DistrictId = _pupilAddressInfoUserControl.DistrictId;
            }
            else
            {
                var district = new District();

                if (_pupilAddressInfoUserControl.DistrictDescription != string.Empty)
                {
                    district.Description = _pupilAddressInfoUserControl.DistrictDescription;
                    district.Insert();
                    person.DistrictId = district.Id;
                }
            }
            person.Address = _pupilAddressInfoUserControl.Address;
            person.City = _pupilAddressInfoUserControl.City;
            person.State = _pupilAddressInfoUserControl.State;
            person.Cep = _pupilAddressInfoUserControl.Cep;

            person.Mail = _pupilContactInfoUserControl.Mail;
            person.Phone = _pupilContactInfoUserControl.Phone;
            person.CellPhone = _pupilContactInfoUserControl.CellPhone;
            person.BusinessPhone = _pupilContactInfoUserControl.BusinessPhone;
            person.MotherName = _pupilContactInfoUserControl.MotherName;
            person.FatherName = _pupilContactInfoUserControl.FatherName;
            person.MotherPhone = _pupilContactInfoUserControl.MotherPhone;
            person.FatherPhone = _pupilContactInfoUserControl.FatherPhone;

            // The person is saved before the pupil. Afterwards the enrollment history is updated
            // for the main activity ID held in the app registry, using the pupil's teacher and
            // status.
            person.Update();
            pupil.Update();

            var mainActivityId = SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId;
            PupilUtil.UpdateEnrollHistoryWithoutClass(pupil.Id, mainActivityId, pupil.TeacherEmployeeId, pupil.Status);

            // Refreshes the grid row being edited, then notifies the timeline sync by person ID.
            RefreshRow(InputDataRow);
            
            TimelinePersonSync.NotifyProfileChangedByPersonId(person.Id);

            ShowMessage(MessageTypes.Info,
                        $"Dados do aluno '{person.Name}' alterados com sucesso!");
        }

        /// <summary>
        /// Permission-guarded insert; a PersonId above zero on the info control means an existing
        /// person is reused and updated, otherwise a new person is inserted.
        /// </summary>
        [PermissionRequired("Musculação\\Alunos\\Inserir")]
        public void InsertPupil()
        {
            var person = new Person(_pupilInfoUserControl.PersonId);
            _insertedPupil = new Pupil();

            person.Name = _pupilInfoUserControl.PersonName;
            person.BirthDate = _pupilInfoUserControl.BirthDate;
            person.Gender = _pupilInfoUserControl.Gender;
            person.Rg = _pupilInfoUserControl.Rg;
            person.Cpf = _pupilInfoUserControl.Cpf;
            person.MaritalStatus = _pupilInfoUserControl.MaritalStatus;
            person.InitialDate = _pupilInfoUserControl.InitialDate;
            person.Code = _pupilInfoUserControl.Code;
            person.Address = _pupilAddressInfoUserControl.Address;
            person.City = _pupilAddressInfoUserControl.City;
            person.State = _pupilAddressInfoUserControl.State;
            person.Cep = _pupilAddressInfoUserControl.Cep;
            // A new record starts without coordinates; unlike UpdatePupil, no comparison is
            // needed.
            person.Latitude = null;
            person.Longitude = null;

            if (_pupilAddressInfoUserControl.DistrictId > 0)
            {
                person.DistrictId = _pupilAddressInfoUserControl.DistrictId;
            }
            else
            {
                var district = new District();

                if (_pupilAddressInfoUserControl.DistrictDescription != string.Empty)
                {
                    district.Description = _pupilAddressInfoUserControl.DistrictDescription;
                    district.Insert();
                    person.DistrictId = district.Id;
                }
            }

            person.Mail = _pupilContactInfoUserControl.Mail;
            person.Phone = _pupilContactInfoUserControl.Phone;
            person.CellPhone = _pupilContactInfoUserControl.CellPhone;
            person.BusinessPhone = _pupilContactInfoUserControl.BusinessPhone;
            person.MotherName = _pupilContactInfoUserControl.MotherName;
            person.FatherName = _pupilContactInfoUserControl.FatherName;
            person.MotherPhone = _pupilContactInfoUserControl.MotherPhone;
            person.FatherPhone = _pupilContactInfoUserControl.FatherPhone;

            // The person must be saved first so that person.Id is set before it is copied to the
            // pupil.
            if (_pupilInfoUserControl.PersonId <= 0)
            {
                person.Insert();
            }
            else
            {
                person.Update();
            }

            // The new pupil starts today, linked to the saved person and chosen teacher, with
            // fixed status 3 and sub-status 32.
            _insertedPupil.DateInitial = DateTime.Now;
            _insertedPupil.PersonId = person.Id;
            _insertedPupil.TeacherEmployeeId = _pupilInfoUserControl.TeacherId;
            _insertedPupil.Status = 3;
            _insertedPupil.SubStatus = 32;
            _insertedPupil.Insert();

            // The row is re-selected by the new ID, so the grid shows database values rather than
            // form values.
            AddNewRow(Pupil.SelectRow(_insertedPupil.Id));

            // Only the personal-data sub-control is cleared; address and contact fields keep what
            // was typed.
            ClearFields();

            // A direct cast: a null owner skips the update, but an owner of any other type would
            // throw InvalidCastException.
            var sectionControl = (PupilSectionControl)SectionOwner;
            if (sectionControl != null)
            {
                sectionControl.UpdateInputControls(Pupil.SelectRow(_insertedPupil.Id));
            }

            ShowMessage(MessageTypes.Info,
                        $"Aluno '{person.Name}' cadastrado com sucesso!");
            if (EventInserted != null)
            {
                EventInserted(_insertedPupil.Id);
            }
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
        /// Needs InputDataRow to be non-null; its ID column selects the full pupil row, which the
        /// overload then copies into the sub-controls.
        /// </summary>
        protected override void LoadFields()
        {
            DataObjectRow pupilRow;

            base.LoadFields();

            pupilRow = Pupil.SelectPupilToControl(Convert.ToInt64(InputDataRow["ID"]));

            LoadFields(pupilRow);
        }

        /// <summary>
        /// Null columns become defaults: empty text, 0 for IDs and code, today for birth date and
        /// DateTime.MinValue for the initial date.
        /// </summary>
        protected override void LoadFields(DataObjectRow row)
        {
            base.LoadFields(row);

            _pupilInfoUserControl.PersonName = row["name"] != DBNull.Value ? Convert.ToString(row["name"]) : string.Empty;
            _pupilInfoUserControl.BirthDate = row["birth_date"] != DBNull.Value
                ? Convert.ToDateTime(row["birth_date"])
                : DateTime.Now;
            // Recomputes the age right after the birth date is set, so it reflects the loaded
            // value.
            _pupilInfoUserControl.CalculateAge();
            _pupilInfoUserControl.Gender = row["gender"] != DBNull.Value ? Convert.ToString(row["gender"]) : string.Empty;
            _pupilInfoUserControl.Rg = row["rg"] != DBNull.Value ? Convert.ToString(row["rg"]) : string.Empty;
            _pupilInfoUserControl.Cpf = row["cpf"] != DBNull.Value ? Convert.ToString(row["cpf"]) : string.Empty;
            _pupilInfoUserControl.MaritalStatus = row["marital_status"] != null
                ? Convert.ToString(row["marital_status"])
                : string.Empty;
            _pupilInfoUserControl.Code = row["code"] != DBNull.Value ? Convert.ToInt64(row["code"]) : 0;
            _pupilInfoUserControl.TeacherId = row["teacher_emp_id"] != DBNull.Value
                ? Convert.ToInt64(row["teacher_emp_id"])
                : 0;
            _pupilInfoUserControl.InitialDate = (row["INITIAL_DATE"] != DBNull.Value)
                                      ? Convert.ToDateTime(row["INITIAL_DATE"])
                                      : DateTime.MinValue;

            _pupilAddressInfoUserControl.Address = row["address"] != DBNull.Value
                ? Convert.ToString(row["address"])
                : string.Empty;
            _pupilAddressInfoUserControl.City = row["city"] != DBNull.Value ? Convert.ToString(row["city"]) : string.Empty;
            _pupilAddressInfoUserControl.State = row["state"] != DBNull.Value ? Convert.ToString(row["state"]) : string.Empty;
            _pupilAddressInfoUserControl.Cep = row["cep"] != DBNull.Value ? Convert.ToString(row["cep"]) : string.Empty;
            _pupilAddressInfoUserControl.DistrictId = row["DISTRICT_ID"] != DBNull.Value
                ? Convert.ToInt64(row["DISTRICT_ID"])
                : 0;

            _pupilContactInfoUserControl.Mail = row["mail"] != DBNull.Value ? Convert.ToString(row["mail"]) : string.Empty;
            _pupilContactInfoUserControl.Phone = row["phone"] != DBNull.Value ? Convert.ToString(row["phone"]) : string.Empty;
            _pupilContactInfoUserControl.CellPhone = row["cellphone"] != DBNull.Value
                ? Convert.ToString(row["cellphone"])
                : string.Empty;
            _pupilContactInfoUserControl.BusinessPhone = row["business_phone"] != DBNull.Value
                ? Convert.ToString(row["business_phone"])
                : string.Empty;
            _pupilContactInfoUserControl.MotherName = row["mother_name"] != DBNull.Value
                ? Convert.ToString(row["mother_name"])
                : string.Empty;
            _pupilContactInfoUserControl.MotherPhone = row["mother_phone"] != DBNull.Value
                ? Convert.ToString(row["mother_phone"])
                : string.Empty;
            _pupilContactInfoUserControl.FatherName = row["father_name"] != DBNull.Value
                ? Convert.ToString(row["father_name"])
                : string.Empty;
            _pupilContactInfoUserControl.FatherPhone = row["father_phone"] != DBNull.Value
                ? Convert.ToString(row["father_phone"])
                : string.Empty;

            // person_ID has no null fallback, so the row must carry it. The icons are refreshed
            // last, after both the person ID and the fingerprint count are set.
            _pupilInfoUserControl.PersonId = Convert.ToInt64(row["person_ID"]);
            // DataConvert supplies 0 when the fingerprint count cannot be read.
            _pupilInfoUserControl.FingerPrintsCount = DataConvert.ToInt32(row["FINGER_PRINTS_COUNT"], 0);
            _pupilInfoUserControl.UpdateIcons();
        }

        /// <summary>
        /// Sealed because the constructor calls it. Address and contact tabs are shown only when
        /// the registry's ViewPersonalInfoInBodyBuilder flag is set, but all three Tags are
        /// assigned either way.
        /// </summary>
        protected sealed override void LoadTabExControl()
        {
            PersonInfoTabExItem = new TabExItem("Informações Pessoais",
                                                "");
            PersonAddressInfoExItem = new TabExItem("Endereço",
                                                    "");
            PersonContactInfoExItem = new TabExItem("Contato",
                                                    "");

            tecTabs.Items.Add(PersonInfoTabExItem);

            if (SingletonPattern<AppRegistry>.Instance.ViewPersonalInfoInBodyBuilder)
            {
                tecTabs.Items.Add(PersonAddressInfoExItem);
                tecTabs.Items.Add(PersonContactInfoExItem);
            }

            PersonInfoTabExItem.Tag = _pupilInfoUserControl;
            PersonAddressInfoExItem.Tag = _pupilAddressInfoUserControl;
            PersonContactInfoExItem.Tag = _pupilContactInfoUserControl;
        }

        /// <summary>
        /// Only the personal-data control is reset; see InsertPupil.
        /// </summary>
        private void ClearFields()
        {
            _pupilInfoUserControl.ClearFields();
        }

        /// <summary>
        /// Clears any previous message, runs the base checks, then the pupil checks; the first
        /// failure shows one error and returns false.
        /// </summary>
        protected override bool ValidateFields()
        {
            HideMessage();

            if (!base.ValidateFields())
            {
                return false;
            }

            // Treated as the ID of the pupil already using this code, with zero or less meaning
            // the code is free.
            var lngNewPupilCode = Pupil.GetFromCode(_pupilInfoUserControl.Code);

            // A null InputDataRow means a new pupil. It is rejected when the person is already a
            // pupil, when the code is taken, or when any pupil has the same name and birth date.
            if (InputDataRow == null)
            {
                var pupil = Pupil.GetByPersonId(_pupilInfoUserControl.PersonId);
                if (pupil.Id > 0)
                {
                    ShowMessage(MessageTypes.Error,
                                "Essa pessoa já possui um cadastro de aluno. Faça uma consulta para alterar os dados.");
                    return false;
                }

                if (lngNewPupilCode > 0)
                {
                    ShowMessage(MessageTypes.Error,
                                "O código preenchido já foi cadastrado para algum outro aluno.");
                    return false;
                }

                var dtbPupils = Pupil.SelectByName(_pupilInfoUserControl.PersonName,
                                                   _pupilInfoUserControl.BirthDate);
                if (dtbPupils.Count > 0)
                {
                    ShowMessage(MessageTypes.Error,
                                "Já existe outro aluno cadastrado com mesmo nome e data de nascimento. Para evitar " +
                                "duplicações de dados, o procure e use o cadastro existente.");
                    return false;
                }
            } else
            {
                // For an edit, the code only clashes when another pupil owns it: a lookup of 15
                // while editing pupil 15 passes, while 22 fails.
                if (lngNewPupilCode > 0 && lngNewPupilCode != DataConvert.ToInt64(InputDataRow["id"], 0L))
                {
                    ShowMessage(MessageTypes.Error,
                                "O código preenchido já foi cadastrado para algum outro aluno.");
                    return false;
                }
            }

            // The required-field checks run after the uniqueness checks, so a zero code or an
            // empty name is reported only once those pass.
            if (_pupilInfoUserControl.Code == 0)
            {
                ShowMessage(MessageTypes.Error,
                            "É necessário preencher o campo Código do Aluno.");
                return false;
            }

            if (_pupilInfoUserControl.PersonName == string.Empty)
            {
                ShowMessage(MessageTypes.Error,
                            "É necessário preencher o campo Nome.");

                return false;
            }


            return true;
        }

        /// <summary>
        /// PersonFindOn is switched on for the insert role only; edits keep the person already
        /// linked to the pupil.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (InputRole == InputRoles.Insert)
            {
                _pupilInfoUserControl.PersonFindOn = true;
            }
        }

        #endregion

        #region UI

        /// <summary>
        /// Releases the designer container when disposing, then lets the base class dispose the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while sizes are set and resumed at the end; the tab selection
        /// handler is wired here, before the constructor adds the tabs.
        /// </summary>
        private void InitializeComponent()
        {
            pnlUserArea.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            tecTabs.Size = new System.Drawing.Size(626, 38);
            tecTabs.SelectedIndexChanged += new System.EventHandler(tecTabs_SelectedIndexChanged_1);
            pnlMain.Location = new System.Drawing.Point(0, 38);
            pnlMain.Size = new System.Drawing.Size(626, 159);
            pnlUserArea.Size = new System.Drawing.Size(626, 254);
            pnlButtons.Location = new System.Drawing.Point(0, 197);
            msgCtrl.Location = new System.Drawing.Point(0, 226);
            msgCtrl.Message = "Todos os campos em negrito devem ser preenchidos.";
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "PupilDataInputControl";
            Size = new System.Drawing.Size(626, 254);
            pnlUserArea.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Carries the ID of the pupil that InsertPupil created.
        /// </summary>
        public delegate void DelegateInserted(Int64 lngPupilId);
    }
}

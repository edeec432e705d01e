/*
 * Form for inserting and editing visitors, built on PersonDataInputControl. Three sub-controls
 * (personal info, address, contact) are created here, and the address and contact ones get the
 * info control as their constructor argument. A tab control switches between them. Confirm first
 * validates, then runs UpdateVisitor or InsertVisitor through PermissionManager.Evaluate; each of
 * those methods carries a PermissionRequired path. LoadFields copies a visitor row, fetched by
 * AsyncLoadData, into the three sub-controls, and the save methods read the values back from them.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Tela de entrada de dados dos visitantes.
    /// </summary>
    public sealed class VisitorDataInputControl : PersonDataInputControl
    {
        #region Components Declaration

        //--> NECESSÁRIAS CASO EXISTA TABEXITEM !!!
        private readonly VisitorInfoUserControl _visitorInfoUserControl;
        /// <summary>
        /// Both of these receive _visitorInfoUserControl in their constructors.
        /// </summary>
        private readonly PersonAddressInfoUserControl _visitorAddressInfoUserControl;
        private readonly PersonContactInfoUserControl _visitorContactInfoUserControl;

        /// <summary>
        /// Set through DialogOwner. OnConfirmClicked disposes it after an insert.
        /// </summary>
        private DlgFastInputControlContainer _dialogOwner;
        private readonly Visitor _visitor;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor
        public VisitorDataInputControl()
        {
            //--> Load Controls
            InitializeComponent();

            _visitorInfoUserControl = new VisitorInfoUserControl();

            //--> O componente private/dialog/PersonAddressInfoUserControl serve para todas as telas que possui estes dados com esta ordem. Basta trocar o pai a ser
            //    referenciado
            _visitorAddressInfoUserControl = new PersonAddressInfoUserControl(_visitorInfoUserControl);
            _visitorContactInfoUserControl = new PersonContactInfoUserControl(_visitorInfoUserControl);

            // Points the base class field at this same instance, so base members that use
            // _personInfoUserControl work on the visitor's info control.
            _personInfoUserControl = _visitorInfoUserControl;

            //--> Load Extended Items
            LoadTabExControl();

            // Subscribed only after the sub-controls and tabs exist. Then tab 0 is selected and
            // the info control is shown first.
            _visitorInfoUserControl.OnPictureChanged += mobjVisitorInfoUserControl_OnPictureChanged;
            tecTabs.SelectedIndex = 0;
            ShowUserControl(_visitorInfoUserControl);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Shows the confirm reminder only when _visitor is set.
        /// </summary>
        private void mobjVisitorInfoUserControl_OnPictureChanged(object sender, EventArgs e)
        {
            if (_visitor != null)
            {
                ShowMessage(MessageTypes.Info, "É necessário confirmar para executar a mudança de foto.");
            }
        }

        /// <summary>
        /// Index 0 shows info and 1 shows address. Any other index shows contact, which is the
        /// third tab added by LoadTabExControl.
        /// </summary>
        private void tecTabs_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (tecTabs.SelectedIndex == 0)
            {
                ShowUserControl(_visitorInfoUserControl);
            }
            else if (tecTabs.SelectedIndex == 1)
            {
                ShowUserControl(_visitorAddressInfoUserControl);
            }
            else
            {
                ShowUserControl(_visitorContactInfoUserControl);
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Nothing happens unless ValidateFields passes. Edit runs UpdateVisitor and Insert runs
        /// InsertVisitor. Any other role does nothing.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (ValidateFields()) //Validate fields 
            {
                switch (InputRole)
                {
                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateVisitor());
                        break;
                    case InputRoles.Insert:
                        // When IdentifyWhoRegisterPersons is on, Evaluate is called through its
                        // longer overload, with TimeSessionCritical turned into a TimeSpan of
                        // seconds.
                        if (!SingletonPattern<AppRegistry>.Instance.IdentifyWhoRegisterPersons)
                        {
                            SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertVisitor());
                        }
                        else
                        {
                            SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertVisitor(), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical), false, 0L, true);
                        }
                        // Runs once Evaluate returns, whether or not the insert was allowed.
                        if (_dialogOwner != null)
                        {
                            _dialogOwner.Dispose();
                        }
                        break;
                }
            }
        }


        [PermissionRequired("Secretaria\\Visitantes\\Alterar")]
        public void UpdateVisitor()
        {
            //--> Update Visitor
            var dataObjectVisitor = new Visitor(Convert.ToInt64(InputDataRow["id"]));
            var dataObjectPerson = new Person(dataObjectVisitor.PersonId)
            {
                Name = _visitorInfoUserControl.PersonName,
                BirthDate = _visitorInfoUserControl.BirthDate,
                Gender = _visitorInfoUserControl.Gender,
                Rg = _visitorInfoUserControl.Rg,
                Cpf = _visitorInfoUserControl.Cpf,
                MaritalStatus = _visitorInfoUserControl.MaritalStatus,
                Comments = _visitorInfoUserControl.Comments
            };
            dataObjectVisitor.VisitorType = _visitorInfoUserControl.VisitorType;
            dataObjectVisitor.ExpirationDate = _visitorInfoUserControl.ExpirationDate;
            
            var districtId = _visitorAddressInfoUserControl.DistrictId;

            // If any of address, district, city or state differs from the form, the coordinates
            // are cleared. Example: changing only the city sets Latitude and Longitude to null.
            if (dataObjectPerson.Address != _visitorAddressInfoUserControl.Address || dataObjectPerson.DistrictId != districtId || dataObjectPerson.City != _visitorAddressInfoUserControl.City || dataObjectPerson.State != _visitorAddressInfoUserControl.State)
            {
                dataObjectPerson.Latitude = null;
                dataObjectPerson.Longitude = null;
            }

            // A positive DistrictId is used as it is. Otherwise a non-empty description is
            // inserted as a new District and its Id is used. With an empty description the
            // person's DistrictId is left unchanged.
            if (_visitorAddressInfoUserControl.DistrictId > 0)
            {
                dataObjectPerson.DistrictId = _visitorAddressInfoUserControl.DistrictId;
            }
            else
            {
                var dataObjectDistrict = new District();
                if (_visitorAddressInfoUserControl.DistrictDescription != String.Empty)
                {
                    dataObjectDistrict.Description = _visitorAddressInfoUserControl.DistrictDescription;
                    dataObjectDistrict.Insert();
                    dataObjectPerson.DistrictId = dataObjectDistrict.Id;
                }
            }

            // These assignments must stay after the comparison above, or the change check would
            // always see equal values.
            dataObjectPerson.Address = _visitorAddressInfoUserControl.Address;
            dataObjectPerson.City = _visitorAddressInfoUserControl.City;
            dataObjectPerson.State = _visitorAddressInfoUserControl.State;
            dataObjectPerson.Cep = _visitorAddressInfoUserControl.Cep;
            dataObjectPerson.Mail = _visitorContactInfoUserControl.Mail;
            dataObjectPerson.Phone = _visitorContactInfoUserControl.Phone;
            dataObjectPerson.CellPhone = _visitorContactInfoUserControl.CellPhone;
            dataObjectPerson.Code = _visitorInfoUserControl.Code;
            dataObjectPerson.LastUpdateDate = DateTime.Now;

            //--> Update in database
            dataObjectPerson.Update();
            // The person is written before the visitor. Fingerprints are then saved under the
            // person's Id.
            dataObjectVisitor.Update();

            _visitorInfoUserControl.SaveFingerPrints(dataObjectPerson.Id);
            
            //Refresh data row at main list
            RefreshRow(InputDataRow);

            ShowMessage(MessageTypes.Info, String.Format("Dados do visitante '{0}' alterados com sucesso!", dataObjectPerson.Name));
        }

        [PermissionRequired("Secretaria\\Visitantes\\Inserir")]
        public void InsertVisitor()
        {
            //--> Insert PERSON
            var dataObjectPerson = new Person(_visitorInfoUserControl.PersonId);
            // Kept in a field so that InsertedVisitor and the EventInserted argument can reach the
            // new visitor afterwards.
            _insertedVisitor = new Visitor();

            dataObjectPerson.Name = _visitorInfoUserControl.PersonName;
            dataObjectPerson.BirthDate = _visitorInfoUserControl.BirthDate;
            dataObjectPerson.Gender = _visitorInfoUserControl.Gender;
            dataObjectPerson.Rg = _visitorInfoUserControl.Rg;
            dataObjectPerson.Cpf = _visitorInfoUserControl.Cpf;
            dataObjectPerson.MaritalStatus = _visitorInfoUserControl.MaritalStatus;
            dataObjectPerson.Comments = _visitorInfoUserControl.Comments;
            dataObjectPerson.Code = _visitorInfoUserControl.Code;

            // Only a new person (Id <= 0) gets RegisteredByPersonId, taken from the last
            // authenticated person. A reused person keeps its existing value.
            if (dataObjectPerson.Id <= 0)
            {
                dataObjectPerson.RegisteredByPersonId = SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId;
            }

            _insertedVisitor.VisitorType = _visitorInfoUserControl.VisitorType;
            _insertedVisitor.ExpirationDate = _visitorInfoUserControl.ExpirationDate;

            dataObjectPerson.Address = _visitorAddressInfoUserControl.Address;
            dataObjectPerson.City = _visitorAddressInfoUserControl.City;
            dataObjectPerson.State = _visitorAddressInfoUserControl.State;
            dataObjectPerson.Cep = _visitorAddressInfoUserControl.Cep;

            // Coordinates are always cleared on insert, whether the person is new or reused.
            dataObjectPerson.Latitude = null;
            dataObjectPerson.Longitude = null;

            // Uses the same district rule as UpdateVisitor: an existing Id, or a new District when
            // a description was typed, or no change.
            if (_visitorAddressInfoUserControl.DistrictId > 0)
            {
                dataObjectPerson.DistrictId = _visitorAddressInfoUserControl.DistrictId;
            }
            else
            {
                var dataObjectDistrict = new District();
                if (_visitorAddressInfoUserControl.DistrictDescription != String.Empty)
                {
                    dataObjectDistrict.Description = _visitorAddressInfoUserControl.DistrictDescription;
                    dataObjectDistrict.Insert();
                    dataObjectPerson.DistrictId = dataObjectDistrict.Id;
                }
            }

            dataObjectPerson.Mail = _visitorContactInfoUserControl.Mail;
            dataObjectPerson.Phone = _visitorContactInfoUserControl.Phone;
            dataObjectPerson.CellPhone = _visitorContactInfoUserControl.CellPhone;
            // Set for both paths below. An existing person chosen on the form is also updated with
            // today's InitialDate.
            dataObjectPerson.InitialDate = DateTime.Now.Date;
            dataObjectPerson.LastUpdateDate = DateTime.Now;
            //--> Insert or Update in database
            if (_visitorInfoUserControl.PersonId <= 0) dataObjectPerson.Insert();
            else dataObjectPerson.Update();

            // Read after the person has been inserted or updated, so the visitor links to the Id
            // the person has at that point.
            _insertedVisitor.PersonId = dataObjectPerson.Id;
            _insertedVisitor.Insert();
            _visitorInfoUserControl.SaveFingerPrints(dataObjectPerson.Id);
            _visitorInfoUserControl.SavePersonPicture(dataObjectPerson.Id);

            //--> Add new data row in DataGridView
            AddNewRow(InputDataRow = Visitor.SelectRow(_insertedVisitor.Id));
            // Fields are cleared only after the new row has been added to the grid.
            ClearFields();
            //--> Notify the grid that there is a new visitor registered
            var visitorSectionControl = (VisitorSectionControl)SectionOwner;

            // The direct cast throws if SectionOwner is some other type. The null check only
            // covers a null SectionOwner.
            if (visitorSectionControl != null)
            {
                visitorSectionControl.UpdateInputControls(Visitor.SelectRow(_insertedVisitor.Id));
            }

            // With AutoClose on, no success message is shown and any current message is hidden.
            if (!AutoClose)
            {
                ShowMessage(MessageTypes.Info, String.Format("Visitante '{0}' cadastrado com sucesso!", dataObjectPerson.Name));
            }
            else
            {
                HideMessage();
            }
            // Raised last, with the new visitor's Id, after the row, the section and the message
            // have been updated.
            if (EventInserted != null)
            {
                EventInserted.Invoke(_insertedVisitor.Id);
            }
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
        /// The id arrives boxed, so the unboxing cast needs a boxed long; a boxed int would throw
        /// InvalidCastException.
        /// </summary>
        protected override object AsyncLoadData(object id)
        {
            return Visitor.SelectVisitorToControl((long)id);
        }

        /// <summary>
        /// Most DBNull fields fall back to an empty string or 0. A missing birth date falls back to
        /// DateTime.Now.
        /// </summary>
        protected override void LoadFields(DataObjectRow row)
        {
            base.LoadFields(row);

            // Cleared first so values from a previously loaded row do not stay in fields this row
            // leaves empty.
            _visitorInfoUserControl.ClearFields();
            _visitorInfoUserControl.PersonName = row["name"] != DBNull.Value ? Convert.ToString(row["name"]) : String.Empty;
            _visitorInfoUserControl.BirthDate = row["birth_date"] != DBNull.Value ? Convert.ToDateTime(row["birth_date"]) : DateTime.Now;
            // Runs after BirthDate is set, so the age matches this row.
            _visitorInfoUserControl.CalculateAge();
            _visitorInfoUserControl.Gender = row["gender"] != DBNull.Value ? Convert.ToString(row["gender"]) : String.Empty;
            _visitorInfoUserControl.Rg = row["rg"] != DBNull.Value ? Convert.ToString(row["rg"]) : String.Empty;
            _visitorInfoUserControl.Cpf = row["cpf"] != DBNull.Value ? Convert.ToString(row["cpf"]) : String.Empty;
            _visitorInfoUserControl.MaritalStatus = row["marital_status"] != null ? Convert.ToString(row["marital_status"]) : String.Empty;
            _visitorInfoUserControl.Code = row["code"] != DBNull.Value ? Convert.ToInt64(row["code"]) : 0;
            _visitorInfoUserControl.Comments = (row["comments"] != DBNull.Value) ? Convert.ToString(row["comments"]) : String.Empty;
            _visitorInfoUserControl.VisitorType = DataConvert.ToInt32(row["visitor_type"], 0);
            _visitorInfoUserControl.ExpirationDate = DataConvert.ToDateTime(row["expiration_date"]);

            _visitorAddressInfoUserControl.Address = row["address"] != DBNull.Value ? Convert.ToString(row["address"]) : String.Empty;
            _visitorAddressInfoUserControl.City = row["city"] != DBNull.Value ? Convert.ToString(row["city"]) : String.Empty;
            _visitorAddressInfoUserControl.State = row["state"] != DBNull.Value ? Convert.ToString(row["state"]) : String.Empty;
            _visitorAddressInfoUserControl.Cep = row["cep"] != DBNull.Value ? Convert.ToString(row["cep"]) : String.Empty;
            _visitorAddressInfoUserControl.DistrictId = row["DISTRICT_ID"] != DBNull.Value ? Convert.ToInt64(row["DISTRICT_ID"]) : 0;

            _visitorContactInfoUserControl.Mail = row["mail"] != DBNull.Value ? Convert.ToString(row["mail"]) : String.Empty;
            _visitorContactInfoUserControl.Phone = row["phone"] != DBNull.Value ? Convert.ToString(row["phone"]) : String.Empty;
            _visitorContactInfoUserControl.CellPhone = row["cellphone"] != DBNull.Value ? Convert.ToString(row["cellphone"]) : String.Empty;
            
            // Converted with no DBNull check, so every row must carry person_ID; Convert.ToInt64
            // throws on DBNull.
            _visitorInfoUserControl.PersonId = Convert.ToInt64(row["person_ID"]);
            _visitorInfoUserControl.FingerPrintsCount = DataConvert.ToInt32(row["FINGER_PRINTS_COUNT"], 0);
            // Called after PersonId and FingerPrintsCount are set, since both are assigned just
            // before it.
            _visitorInfoUserControl.UpdateIcons();
        }

        /// <summary>
        /// Adds the "Contato" tab after the base tabs and links each tab item to its sub-control
        /// through Tag.
        /// </summary>
        protected override void LoadTabExControl()
        {
            base.LoadTabExControl();

            PersonContactInfoExItem = new TabExItem("Contato", "");

            tecTabs.Items.Add(PersonContactInfoExItem);

            PersonInfoTabExItem.Tag = _visitorInfoUserControl;
            PersonAddressInfoExItem.Tag = _visitorAddressInfoUserControl;
            PersonContactInfoExItem.Tag = _visitorContactInfoUserControl;
        }

        /// <summary>
        /// Clears all three sub-controls. InsertVisitor uses this to ready the form for the next
        /// visitor.
        /// </summary>
        private void ClearFields()
        {
            _visitorInfoUserControl.ClearFields();
            _visitorAddressInfoUserControl.ClearFields();
            _visitorContactInfoUserControl.ClearFields();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Validate required input fields
        /// </summary>
        /// <returns>True if all required fields are valid otherwise return false and shows the error message</returns>
        protected override bool ValidateFields()
        {
            // Hides any old message first, so only the outcome of this check stays on screen.
            HideMessage();

            if (base.ValidateFields() == false)
            {
                return false;
            }

            // Duplicate checks run only when inserting, that is when no row is loaded. A code
            // already in use is refused first, then a match on both name and birth date.
            if (InputDataRow == null)
            {
                if (Visitor.GetFromCode(_visitorInfoUserControl.Code) > 0)
                {
                    ShowMessage(MessageTypes.Warning, "O código preenchido já foi cadastrado para algum outro visitante.");
                    return false;
                }

                if (Visitor.SelectByName(_visitorInfoUserControl.PersonName, _visitorInfoUserControl.BirthDate).Count > 0)
                {
                    ShowMessage(MessageTypes.Warning, "Já existe outro aluno cadastrado com mesmo nome e data de nascimento. Para evitar duplicações de dados, o procure e use o cadastro existente.");
                    return false;
                }
            }

            // A code of 0 is refused in both modes. On insert this runs after the duplicate lookup
            // by code.
            if (_visitorInfoUserControl.Code == 0)
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Matrícula do Aluno.");
                return false;
            }

            if (_visitorInfoUserControl.PersonName == String.Empty)
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Nome.");
                return false;
            }

            // An empty email is allowed. A non-empty one must pass PersonUtil.VerifyEmail.
            if (_visitorContactInfoUserControl.Mail != String.Empty && PersonUtil.VerifyEmail(_visitorContactInfoUserControl.Mail) == false)
            {
                ShowMessage(MessageTypes.Warning, "O email preenchido é inválido");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Read by InsertVisitor to choose between showing the success message and hiding all
        /// messages.
        /// </summary>
        public bool AutoClose { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The person search is turned on only in insert mode, after the base load has run.
            if (InputRole == InputRoles.Insert)
            {
                _visitorInfoUserControl.PersonFindOn = true;
            }
        }
        #endregion
        /// <summary>
        /// Signature for EventInserted, which receives the new visitor's Id.
        /// </summary>
        public delegate void DelegateInserted(long visitorId);
        public event DelegateInserted EventInserted;
        private Visitor _insertedVisitor;
        /// <summary>
        /// Holds the last visitor inserted by InsertVisitor and can also be set from outside.
        /// </summary>
        public Visitor InsertedVisitor { get { return _insertedVisitor; } set { _insertedVisitor = value; } }

        public DlgFastInputControlContainer DialogOwner
        {
            get
            {
                return _dialogOwner;
            }

            set
            {
                _dialogOwner = value;
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class release its own
        /// resources.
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
        /// Wires the tab change handler and sets the default message. The base panels are suspended
        /// and resumed around the changes.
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
            // msgCtrl
            // 
            msgCtrl.Message = "Todos os campos em negrito devem ser preenchidos.";
            // 
            // VisitorDataInputControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "PupilDataInputControl";
            pnlUserArea.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

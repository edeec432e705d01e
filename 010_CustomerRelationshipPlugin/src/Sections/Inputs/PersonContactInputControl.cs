/*
 * Records a contact made with a person, in two modes. A new control fills the date box with the
 * current time and loads the contact-type list from EnumPersonContactType. In edit mode,
 * LoadFields reloads the stored record by the row's "id" and shows its content, date and type. On
 * confirm the description is checked, then Insert or Update runs through the permission manager
 * according to InputRole. The caller must set PersonId before saving, because both save paths
 * write it.
 */
using System;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace CustomerRelationshipPlugin.Sections.Inputs {
    public partial class PersonContactInputControl : InputControl {

        /// <summary>
        /// Set only in LoadFields, so Update works only after LoadFields has loaded an edit row.
        /// </summary>
        private PersonContact _personContact;

        public long PersonId { get; set; }

        public PersonContactInputControl() {
            InitializeComponent();
            // The date box is read-only, so this timestamp is the date Insert saves.
            htbDate.Text = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm");
            ktbContactType.FillWithEnum<EnumPersonContactType>();
        }

        protected override void LoadFields() {
            base.LoadFields();
            _personContact = new PersonContact(System.Convert.ToInt64(InputDataRow["id"]));
            tbContent.Text = _personContact.Content;
            // Edit mode shows date and time, like a new entry, so saving an edited record keeps
            // the time of day that is shown.
            htbDate.Text = _personContact.ContactDate.ToString("dd/MM/yyyy HH:mm");
            // The stored number is cast back to EnumPersonContactType and selected by its
            // description text.
            ktbContactType.SelectItemByText(((EnumPersonContactType)_personContact.ContactType).GetDescription());
        }

        // Validação
        private bool ValidateFields() {
            HideMessage();

            // A true result from ErrorOnTextEmpty means the description failed the check, and
            // nothing is saved.
            if(ErrorOnTextEmpty(tbContent, true, true, "É necessário preencher o campo Descrição.")) {
                return false;
            }
            return true;
        }

        protected override void OnConfirmClicked() {
            if(ValidateFields()) {
                // Any role other than Insert or Edit makes the confirm do nothing.
                switch(InputRole) {
                    case InputControl.InputRoles.Insert: {
                        // Insert and Update go to the permission manager as lambdas instead of
                        // being called directly. Their PermissionRequired attributes name the
                        // permission each one needs.
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => Insert()); break;
                    }
                    case InputControl.InputRoles.Edit: {
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => Update()); break;
                    }
                }
            }            
        }

        // Insert
        [PermissionRequired("Relacionamento com Clientes\\Alunos\\Contatos\\Inserir")]
        public void Insert() {
            new PersonContact {
                ContactDate = DataConvert.ToDateTime(htbDate.Text),
                ContactType = DataConvert.ToInt16(ktbContactType.SelectedItem),
                EmployeeId = Employee.GetByPersonId(LastAuthenticatedPerson.Instance.PersonId).Id,
                PersonId = PersonId,
                Content = tbContent.Text
            }.Insert();
            RefreshTable();
            // Only the description is cleared, so the next entry keeps the same date and contact
            // type.
            ClearFields();
            HideMessage();
            tbContent.Focus();
        }

        // Update
        [PermissionRequired("Relacionamento com Clientes\\Alunos\\Contatos\\Alterar")]
        public void Update() {
            _personContact.Content = tbContent.Text;
            _personContact.ContactDate = DataConvert.ToDateTime(htbDate.Text);
            _personContact.ContactType = DataConvert.ToInt16(ktbContactType.SelectedItem);
            _personContact.PersonId = PersonId;
            // The employee is looked up again from the person who is logged in, so an edit records
            // whoever saves it as the author.
            _personContact.EmployeeId = Employee.GetByPersonId(LastAuthenticatedPerson.Instance.PersonId).Id;
            _personContact.Update();
            RefreshTable();
            RefreshRow(InputDataRow);
            HideMessage();
            tbContent.Focus();
        }


        // Limpa os campos de entrada
        private void ClearFields() {
            tbContent.Text = string.Empty;
        }
    }
}

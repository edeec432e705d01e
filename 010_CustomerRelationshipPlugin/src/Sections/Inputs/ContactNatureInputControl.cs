/*
 * Edits one contact nature record through a single description box on the shared input form.
 * LoadFields reads the record whose id is in the row being edited and keeps it in a field. On
 * confirm, the text is validated, and then the form's role decides whether a new record is created
 * or the kept one is updated; either call goes through the permission manager. Updating therefore
 * relies on LoadFields having run for the edited row first.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace CustomerRelationshipPlugin.Sections.Inputs
{
    public partial class ContactNatureInputControl : InputControl
    {
        //Propriedades 
        private Caldazo.Academy.Lib.DataObjects.ContactNature mobjContactNature = null;

        public ContactNatureInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            // Converts the row's "id" column to a long and loads that record; the instance is kept
            // so UpdateContactNature changes and saves the same object.
            mobjContactNature = new ContactNature(Convert.ToInt64(base.InputDataRow["id"]));
            htbName.Text = mobjContactNature.Description;
        }

        private bool ValidateFields()
        {
            base.HideMessage();

            // A true result means the box failed the empty-text check, so confirmation stops here
            // and nothing is written.
            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo descrição."))
            {
                return false;
            }

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // Any role other than Insert or Edit matches no case, so nothing is saved.
                switch (InputRole)
                {
                    case InputControl.InputRoles.Insert:
                        // The insert is wrapped in a lambda and handed to Evaluate instead of
                        // being called directly.
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertContactNature());
                        break;
                    case InputControl.InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateContactNature());
                        break;
                }
            }
        }

        //Inserção de um novo motivo 
        [PermissionRequiredAttribute(@"Relacionamento com Clientes\Motivos de Mudança de Situação\Inserir")]
        public void InsertContactNature()
        {
            // Loads every stored record to look for a match; the string comparison is exact and
            // case-sensitive, so "Email" does not block "email".
            foreach (var item in Caldazo.Academy.Lib.DataObjects.ContactNature.SelectAll())
            {
                if (item.Description == htbName.Text)
                {
                    MessageBox.Show("Motivo ja cadastrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            var nature = new Caldazo.Academy.Lib.DataObjects.ContactNature()
            {
                Description = htbName.Text,
            };
            nature.Insert();
            // After saving, the grid is reloaded and the box is emptied and refocused so the next
            // entry can be typed at once.
            RefreshTable();
            ClearFields();
            HideMessage();
            htbName.Focus();
        }


        //Alteração de um motivo 
        [PermissionRequiredAttribute(@"Relacionamento com Clientes\Motivos de Mudança de Situação\Alterar")]
        public void UpdateContactNature()
        {
            // Unlike insert, this path does not look for an existing record with the same
            // description before saving.
            mobjContactNature.Description = htbName.Text;
            mobjContactNature.Update();
            RefreshRow(InputDataRow);
            HideMessage();
            htbName.Focus();
        }

        private void ClearFields()
        {
            htbName.Text = String.Empty;
        }
    }
}

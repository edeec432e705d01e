/*
 * Maintains contact origin records with one description box on the shared input form. When a row
 * is opened, its id loads the matching record into a field. Confirming checks that the box is not
 * empty, then runs the insert or update method through the permission manager according to the
 * form's role. The update method writes to the record loaded earlier, so it needs LoadFields to
 * have run.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace CustomerRelationshipPlugin.Sections.Inputs
{
    public partial class ContactOriginInputControl : InputControl
    {
        //Propriedades 
        private Caldazo.Academy.Lib.DataObjects.ContactOrigin mobjContactOrigin = null;

        public ContactOriginInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            // The "id" column is converted to a long; a value that cannot be converted makes
            // Convert throw before the box is filled.
            mobjContactOrigin = new ContactOrigin(Convert.ToInt64(base.InputDataRow["id"]));
            htbName.Text = mobjContactOrigin.Description;
        }

        private bool ValidateFields()
        {
            base.HideMessage();

            // An empty description makes this return true, which ends confirmation with the
            // message shown to the user.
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
                // Only Insert and Edit are handled; any other role leaves the record untouched.
                switch (InputRole)
                {
                    case InputControl.InputRoles.Insert:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertContactOrigin());
                        break;
                    case InputControl.InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateContactOrigin());
                        break;
                }
            }
        }

        //Inserção de um novo motivo 
        [PermissionRequiredAttribute(@"Relacionamento com Clientes\Motivos de Mudança de Situação\Inserir")]
        public void InsertContactOrigin()
        {
            // A record whose description matches exactly, including case, stops the insert with a
            // warning; any difference, even in case, lets it through.
            foreach (var item in ContactOrigin.SelectAll())
            {
                if (item.Description == htbName.Text)
                {
                    MessageBox.Show("Motivo ja cadastrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            var origin = new Caldazo.Academy.Lib.DataObjects.ContactOrigin()
            {
                Description = htbName.Text,
            };
            origin.Insert();
            // The table is reloaded so the new record appears, then the box is cleared for another
            // entry.
            RefreshTable();
            ClearFields();
            HideMessage();
            htbName.Focus();
        }


        //Alteração de um motivo 
        [PermissionRequiredAttribute(@"Relacionamento com Clientes\Motivos de Mudança de Situação\Alterar")]
        public void UpdateContactOrigin()
        {
            mobjContactOrigin.Description = htbName.Text;
            mobjContactOrigin.Update();
            // Only the edited row is refreshed, not the whole table as after an insert.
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

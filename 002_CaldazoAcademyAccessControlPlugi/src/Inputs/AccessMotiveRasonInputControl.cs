/*
 * Lets a user create or edit a manual-access reason, which holds only a description typed into one
 * name box. For an existing row, LoadFields loads the record by the row's id and shows its
 * description. Confirming checks that the name is filled, then picks insert or update from
 * InputRole and runs it through PermissionManager. Inserting normalizes the capitalization,
 * rejects a name that is already stored, writes the record and clears the box for the next entry.
 * Updating writes the loaded record back and refreshes only its row.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    public partial class AccessMotiveRasonInputControl : InputControl
    {
        /// <summary>
        /// Record loaded in LoadFields. UpdateAccessMotiveRason writes back to this same instance,
        /// so an edit depends on LoadFields having run first.
        /// </summary>
        private AccessRason mobjAccessMotiveRason;

        public AccessMotiveRasonInputControl()
        {
            this.InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            this.mobjAccessMotiveRason = new AccessRason(Convert.ToInt64(this.InputDataRow["id"]));

            this.htbName.Text = this.mobjAccessMotiveRason.Description;

        }

        private bool ValidateFields()
        {
            this.HideMessage();

            // ErrorOnTextEmpty returns true when the box is empty, so an empty name stops the
            // confirm before any permission check or database call.
            if (base.ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
            {
                return false;
            }
            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (this.ValidateFields())
            {
                switch (InputRole)
                {
                    case InputControl.InputRoles.Insert:
                        // The call is passed as an expression tree rather than invoked directly.
                        // GetMethod with a bare name only finds public methods, so both target
                        // methods must stay public. Otherwise it returns null and Expression.Call
                        // throws.
                        PermissionManager.Instance.Evaluate(
                            Expression.Lambda<Action>(
                                Expression.Call(Expression.Constant(this), 
                                    typeof(AccessMotiveRasonInputControl).GetMethod(nameof(InsertAccessMotiveRason))))
                        );
                        break;
                    case InputControl.InputRoles.Edit:
                        PermissionManager.Instance.Evaluate(
                            Expression.Lambda<Action>(
                                Expression.Call(Expression.Constant(this), 
                                    typeof(AccessMotiveRasonInputControl).GetMethod(nameof(UpdateAccessMotiveRason))))
                        );
                        break;
                    // Any role other than Insert or Edit takes the insert path.
                    default:
                        PermissionManager.Instance.Evaluate(
                            Expression.Lambda<Action>(
                                Expression.Call(Expression.Constant(this), 
                                    typeof(AccessMotiveRasonInputControl).GetMethod(nameof(InsertAccessMotiveRason))))
                        );
                        break;
                }
            }
        }

        /// <summary>
        /// Uppercases the first character at the start or after a space and lowercases every other
        /// character; only spaces separate words. Example: "acesso  MANUAL" gives "Acesso  Manual".
        /// The second space still sees the flag set but is not a letter, so the flag stays on until
        /// M. An empty string returns empty.
        /// </summary>
        public static string PrimeiraMaiusculaTodasPalavras (string strString)
		{
			string strResultado = "";
			bool primMaius = true;
			if (strString.Length > 0)
			{
				for (int i = 0; i <= strString.Length - 1; i++)
				{
					if (primMaius && !strString.Substring(i, 1).Equals(" "))
					{
						strResultado = strResultado + strString.Substring(i, 1).ToUpper();
						primMaius = false;
					}
					else
					{
						strResultado = strResultado + strString.Substring(i, 1).ToLower();
						if (strString.Substring(i, 1).Equals(" "))
						{
							primMaius = true;
						}
					}
				}
			}
			return strResultado;
		}

        [PermissionRequired("Controle de Acesso\\Motivos de Acesso Manual\\Inserir")]
        public void InsertAccessMotiveRason()
        {
            var objTable = AccessRason.SelectAll();
            foreach (AccessRason row in objTable)
            {
                // The normalized text is written back into the box, so the comparison, the stored
                // description and what the user sees all use the same form.
                htbName.Text = PrimeiraMaiusculaTodasPalavras(htbName.Text);
                // The comparison is exact and case-sensitive, so it only catches names stored in
                // the same normalized form.
                if (row.Description == htbName.Text)
                {
                    MessageBox.Show("Motivo ja cadastrado!", "Atenção",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return;
                }
            }

            AccessRason objActivity = new AccessRason
            {
                Description = this.htbName.Text,
            };

            objActivity.Insert();

            // Reloads the whole table so the new record appears, then empties the box for another
            // entry.
            this.RefreshTable();
            this.ClearFields();
            this.HideMessage();
            this.htbName.Focus();
        }

        [PermissionRequired("Controle de Acesso\\Motivos de Acesso Manual\\Alterar")]
        public void UpdateAccessMotiveRason()
        {
            this.mobjAccessMotiveRason.Description = this.htbName.Text;

            this.mobjAccessMotiveRason.Update();

            // Only the edited row is refreshed, not the whole table.
            this.RefreshRow(this.InputDataRow);

            this.HideMessage();
            this.htbName.Focus();
        }

        private void ClearFields()
        {
            this.htbName.Text = string.Empty;
        }
    }
}

/*
 * Edits one loyalty award through two text boxes. When a row is supplied, the award is reloaded by
 * id and its description and points are shown. On confirm, the description must be non-empty, and
 * then the input role decides between inserting a new award and updating the loaded one. Both
 * write paths are wrapped in lambdas handed to the permission manager's Evaluate, and each target
 * method carries its own permission attribute. Afterwards the inherited table or row refresh runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public partial class LoyaltyAwardInputControl : InputControl
    {
        /// <summary>
        /// Set only by LoadFields. UpdateLoyaltyAward writes into this same object, so the edit
        /// path depends on LoadFields having run first.
        /// </summary>
        private LoyaltyAward mobjLoyaltyAward;

        public LoyaltyAwardInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            // Only the row's "id" value is used; description and amount come from the reloaded
            // award, not from the row's other columns.
            mobjLoyaltyAward = new LoyaltyAward(Convert.ToInt64(InputDataRow["id"]));
            htbName.Text = mobjLoyaltyAward.Description;
            htbAmount.Text = mobjLoyaltyAward.Amount.ToString();
        }

        private bool ValidateFields()
        {
            HideMessage();
            // Only the description box is checked. The points text is converted later with 0 and
            // int.MaxValue passed as bounds.
            if (ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
                return false;
            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
                switch (InputRole)
                {
                    case InputRoles.Insert:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertLoyaltyAward());
                        break;
                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateLoyaltyAward());
                        break;
                }
        }

        /// <summary>
        /// Title-cases text: the first non-space character after the start or after a space is
        /// uppercased, and all other characters are lowercased. For example, "  bônus ANUAL"
        /// becomes "  Bônus Anual". An empty string returns empty, and null throws on Length.
        /// </summary>
        public static string PrimeiraMaiusculaTodasPalavras(string strString) { 
            string strRetorno = "";
			bool blnMaiusculo = true;

			if (strString.Length > 0) {
				for (int intCont = 0; intCont <= strString.Length - 1; intCont++) { 
			 		// Only the literal space character starts a new word; tabs and other
			 		// whitespace do not.
			 		if (blnMaiusculo && !strString.Substring(intCont, 1).Equals(" ")) { 
				  		strRetorno = strRetorno + strString.Substring(intCont, 1).ToUpper();
				  		blnMaiusculo = false;
					}
					else { 
				  		strRetorno = strRetorno + strString.Substring(intCont, 1).ToLower();
				  		if (strString.Substring(intCont, 1).Equals(" "))
				     		blnMaiusculo = true;
					}
				}
			}
			return strRetorno;
		}

        [PermissionRequired("Secretaria\\Prêmios Fidelidade\\Inserir")]
        public void InsertLoyaltyAward()
        {
            // The duplicate check compares the title-cased name with every stored description
            // using exact, case-sensitive equality. If no awards exist, the loop body never runs
            // and the name is inserted as typed.
            var list = LoyaltyAward.SelectAll();
            foreach (var loyaltyAward in list)
            {
                htbName.Text = PrimeiraMaiusculaTodasPalavras(htbName.Text);
                if (loyaltyAward.Description == htbName.Text)
                {
                    MessageBox.Show("Prêmio já cadastrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            (new LoyaltyAward
                         {
                             Description = htbName.Text,
                             Amount = DataConvert.ToDecimal(htbAmount.Text, 0, int.MaxValue)
                         }).Insert();
            // The name box is cleared for the next entry, but the points box keeps its text.
            RefreshTable();
            ClearFields();
            HideMessage();
            htbName.Focus();
        }

        [PermissionRequired("Secretaria\\Prêmios Fidelidade\\Alterar")]
        public void UpdateLoyaltyAward()
        {
            mobjLoyaltyAward.Description = htbName.Text;
            mobjLoyaltyAward.Amount = DataConvert.ToDecimal(htbAmount.Text, 0, int.MaxValue);
            mobjLoyaltyAward.Update();

            // RefreshRow receives the same row that LoadFields read, so the grid shows the saved
            // values.
            RefreshRow(InputDataRow);
            HideMessage();
            htbName.Focus();
        }

        private void ClearFields()
        {
            htbName.Text = string.Empty;
        }
    }
}

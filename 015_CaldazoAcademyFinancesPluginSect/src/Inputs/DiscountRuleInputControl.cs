/*
 * Builds one discount rule as a chain of alternatives joined by OR. The user picks a rule type in
 * the list, whose own editor control is shown in the panel; the "or" button stores that editor's
 * machine and friendly strings in two parallel lists and clears the selection for the next
 * alternative. On confirm, the stored alternatives plus the current selection are joined with "|"
 * and " ou " and saved as a new or an existing DiscountRule. Setting DiscountId fills the type
 * list, and LoadFields loads the rule being edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public partial class DiscountRuleInputControl : InputControl
    {
        /// <summary>
        /// Set only by LoadFields from the edited row and written back only by UpdateDiscountRule.
        /// </summary>
        private DiscountRule _discountRule;
        private long _discountId;
        /// <summary>
        /// Kept in step with _ruleStringFriendlyList: each accepted "or" adds one entry to both, so
        /// index n in each describes the same alternative.
        /// </summary>
        private List<string> _ruleStringList = new List<string>();
        private List<string> _ruleStringFriendlyList = new List<string>();

        public long DiscountId
        {
            get
            {
                return _discountId;
            }
            set
            {
                _discountId = value;
                // Assigning the id is what populates the rule type list; the list stays empty
                // until this setter runs.
                LoadRulesOptionList();
            }
        }

        public DiscountRuleInputControl() 
            : base()
        {
            InitializeComponent();

            // Clears the designer's placeholder text so the summary label starts blank.
            lbRuleStringFriendly.Text = string.Empty;
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            // The edit target is looked up by the ID column of InputDataRow, converted to long.
            _discountRule = new DiscountRule(Convert.ToInt64(InputDataRow["ID"]));
        }


        private void LoadRulesOptionList()
        {
            Discount discount = new Discount(DiscountId);

            // Each entry pairs a rule type constant with its own editor instance, given this
            // control as its InputControl; the list shows the entry's ToString name.
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.Quantity, new QuantityRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.Period, new PeriodRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.PaymentMethod, new PaymentMethodRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.FamilyMember, new FamilyMemberRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.Gender, new GenderRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.Activity, new ActivityRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.Category, new CategoryRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.Product, new ProductRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.Accord, new AccordRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.Parcels, new ParcelsRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.AdvancePayment, new AdvancePaymentRuleControl() { InputControl = this }));
            lstRuleType.Items.Add(new RuleTypeListItem(Constants.DiscountRuleType.SchemeAge, new SchemeAgeRuleControl() { InputControl = this }));
        }


        private bool ValidateFields()
        {
            HideMessage();

            // Fails only when there is neither a selected type nor any stored alternative; stored
            // alternatives alone are enough to save.
            if (lstRuleType.SelectedItem == null && _ruleStringList.Count == 0)
            {
                this.ErrorOnCondition(false, lstRuleType, true, "Selecione o  tipo da condição para montar a regra.");

                return false;
            }
            // The selected editor validates its own inputs; no message is shown here when it
            // fails.
            if (lstRuleType.SelectedItem != null && !((RuleTypeListItem)lstRuleType.SelectedItem).RuleControl.ValidateFields())
            {
                return false;
            }

            return true;
        }


        #region ---------- Butões -------------

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            // Only Edit and Insert do anything; any other role leaves the click without effect.
            switch (InputRole)
            {
                case InputRoles.Edit:
                    // The save is passed as a lambda to PermissionManager.Instance.Evaluate
                    // instead of being called directly; the target methods carry
                    // PermissionRequired attributes with their permission paths.
                    PermissionManager.Instance.Evaluate(() => UpdateDiscountRule());
                    break;
                case InputRoles.Insert:
                    PermissionManager.Instance.Evaluate(() => InsertDiscountRule());
                    break;
            }
        }


        /// <summary>
        /// List entry joining a rule type value to its editor; ToString gives the display name
        /// through Constants.DiscountRuleTypeConst.GetNameByValue.
        /// </summary>
        private class RuleTypeListItem
        {
            private int _intType;

            public IRuleControl RuleControl { get; set; }
            
            public RuleTypeListItem(int intType, IRuleControl objRuleControl)
            {
                _intType = intType;
                RuleControl = objRuleControl;
            }

            public int Value
            {
                get { return _intType; }
            }

            public override string ToString()
            {
                return Constants.DiscountRuleTypeConst.GetNameByValue(_intType);
            }
        }


        [PermissionRequired("Secretaria\\Descontos\\Regras\\Inserir")]
        public void InsertDiscountRule()
        {
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilderFirendly = new StringBuilder();
            // Both builders start empty, so they hold exactly what MakeStrings joins.
            MakeStrings(stringBuilder, stringBuilderFirendly);

            DiscountRule objDiscountRule = new DiscountRule();
            objDiscountRule.DiscountId = _discountId;
            objDiscountRule.RuleString = stringBuilder.ToString();
            objDiscountRule.RuleStringFriendly = stringBuilderFirendly.ToString();
            objDiscountRule.Insert();

            // After inserting, the table is reloaded, the fields are cleared and any message is
            // hidden.
            RefreshTable();
            ClearFields();
            HideMessage();
        }

        [PermissionRequired("Secretaria\\Descontos\\Regras\\Alterar")]
        public void UpdateDiscountRule()
        {
            StringBuilder stringBuilder = new StringBuilder();
            StringBuilder stringBuilderFirendly = new StringBuilder();
            MakeStrings(stringBuilder, stringBuilderFirendly);
            _discountRule.RuleString = stringBuilder.ToString();
            _discountRule.RuleStringFriendly = stringBuilderFirendly.ToString();
            _discountRule.Update();

            // Only the edited row is refreshed, not the whole table.
            RefreshRow(InputDataRow);
            HideMessage();
        }

        /// <summary>
        /// Joins stored alternatives and then the current selection. Example: stored "A","B" with
        /// friendly "a","b" and selected editor giving "C"/"c" yields "A|B|C" and "a ou b ou c";
        /// with nothing stored and nothing selected both builders stay empty.
        /// </summary>
        private void MakeStrings(StringBuilder stringBuilder, StringBuilder stringBuilderFriendly)
        {
            string listResult = string.Empty;

            if (_ruleStringList.Count > 0)
            {
                // Aggregate without a seed throws on an empty sequence, which is why the count is
                // checked first.
                listResult = _ruleStringList.Aggregate((a, b) => { return a + "|" + b; });
                stringBuilder.Append(listResult);
            }

            string listFriendlyResult = string.Empty;
            if (_ruleStringFriendlyList.Count > 0)
            {
                listFriendlyResult = _ruleStringFriendlyList.Aggregate((a, b) => { return a + " ou " + b; });
                stringBuilderFriendly.Append(listFriendlyResult);
            }

            if (lstRuleType.SelectedItem != null)
            {
                IRuleControl ruleControl = ((RuleTypeListItem)lstRuleType.SelectedItem).RuleControl;

                // A separator goes in only if earlier alternatives were appended, so a lone rule
                // has no leading "|".
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append("|");
                }
                stringBuilder.Append(ruleControl.RuleString);

                if (stringBuilderFriendly.Length > 0)
                {
                    stringBuilderFriendly.Append(" ou ");
                }
                stringBuilderFriendly.Append(ruleControl.RuleStringFriendly);
            }
        }


        private void FillHyperTextBoxes()
        {
        }

        private void ClearFields()
        {
        }


        #endregion


        private void lstRuleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous editor is removed first; with no selection the panel is left empty.
            panelRuleControl.Controls.Clear();
            if (lstRuleType.SelectedItem != null)
            {
                panelRuleControl.Controls.Add(((RuleTypeListItem)lstRuleType.SelectedItem).RuleControl.Control);
            }
        }

        private void buttonOr_Click(object sender, EventArgs e)
        {
            // Selection is checked separately because ValidateFields passes with nothing selected
            // once alternatives are stored.
            if (ValidateFields() && lstRuleType.SelectedItem != null)
            {
                IRuleControl ruleControlCurrent = ((RuleTypeListItem)lstRuleType.SelectedItem).RuleControl;

                _ruleStringList.Add(ruleControlCurrent.RuleString);
                _ruleStringFriendlyList.Add(ruleControlCurrent.RuleStringFriendly);
                
                // Clearing the selection raises SelectedIndexChanged, which empties the panel so
                // the next alternative starts from the list.
                lstRuleType.SelectedItem = null;
                // The label shows only stored alternatives, not the one currently being edited.
                RefreshStringFriendly();
            }
        }

        private void RefreshStringFriendly()
        {
            string stringFiendly = string.Empty;

            int i=0;
            // The counter marks position; " ou " follows every item except the last. Example:
            // "a","b","c" gives "a ou b ou c"; an empty list gives an empty label.
            foreach (string item in _ruleStringFriendlyList)
            {
                stringFiendly += item;

                if (i++ < (_ruleStringFriendlyList.Count - 1))
                {
                    stringFiendly += " ou ";
                }
            }

            lbRuleStringFriendly.Text = stringFiendly;
        }

    }
}

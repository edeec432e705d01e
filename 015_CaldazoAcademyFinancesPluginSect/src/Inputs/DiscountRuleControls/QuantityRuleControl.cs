/*
 * Edits the minimum-quantity discount rule. One drop-down offers 1 to 6. RuleString writes and
 * reads back a "Qtd: n;" fragment, and validation goes through the InputControl the host assigns.
 */
#region Using

using System.Windows.Forms;

using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;

#endregion

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class QuantityRuleControl : UserControl, IRuleControl
    {
        public QuantityRuleControl()
        {
            InitializeComponent();

            // Adds items 1 through 6, each tagged with its number; the loop stops before 7.
            for (int q = 1; q < 7; q++)
            {
                htbQuantity.Items.Add(new KurupiTextItem(q.ToString(), q));
            }
        }

        public string RuleString
        {
            get
            {
                if (htbQuantity.SelectedItem != null)
                {
                    // A selected quantity of 3 yields "Qtd: 3;".
                    return string.Format("Qtd: {0};", htbQuantity.SelectedItem.Tag);
                }
                return "";
            }
            set
            {
                var rules = DiscountUtil.GetRules(value);

                if (rules["Qtd"] != null)
                {
                    // Selects the item whose text equals the stored Qtd value, such as "3".
                    htbQuantity.SelectItemByText(rules["Qtd"].ToString());
                }
            }
        }

        public string RuleStringFriendly
        {
            get
            {
                // Joins the label caption and the chosen quantity with a single space.
                return lbQuantity.Text + " " + htbQuantity.Text;
            }
        }

        public bool ValidateFields()
        {
            // Returns false, leaving the error to InputControl, when no quantity is filled in.
            if (InputControl.ErrorOnTextEmpty(htbQuantity, true, true, "É necessário a quantide mínima de produtos para essa regra."))
                return false;

            return true;
        }

        public InputControl InputControl { get; set; }    

        public UserControl Control
        {
            get
            {
                return this;
            }
        }
    }
}

/*
 * Edits the product discount rule. The constructor offers the condition codes 5 and 4 and
 * quantities 0 to 10. Once a product is chosen, RuleString emits "Product:
 * id,condition,quantity;", and RuleStringFriendly describes the same choice. ValidateFields relies
 * on an InputControl assigned by the host.
 */
#region Using

using System.Windows.Forms;

using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.KurupiText;

#endregion

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class ProductRuleControl : UserControl, IRuleControl
    {
        public ProductRuleControl()
        {
            InitializeComponent();
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(5), 5));
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(4), 4));

            // Quantities run from 0 through 10, each tagged with its integer.
            for (int q = 0; q < 11; q++)
            {
                htbQuantity.Items.Add(new KurupiTextItem(q.ToString(), q));
            }
        }

        public string RuleString
        {
            get
            {
                if (htbProduct.SelectedItem != null)
                {
                    // The product tag, the condition tag and the quantity's text are joined with
                    // commas. For example, product tag 12, condition 5 and quantity 3 give
                    // "Product: 12,5,3;".
                    return
                        string.Format(
                            "Product: {0},{1},{2};", htbProduct.SelectedItem.Tag, htbIncludingRule.SelectedItem.Tag, htbQuantity.Text);
                }
                return "";
            }
            set
            {
            }
        }

        public string RuleStringFriendly
        {
            get
            {
                // Tag 4 reads as " ou menos " and any other condition as " ou mais ".
                return string.Format("Contenha {0} {1} produtos(s) iguais a {2}  ", htbQuantity.Text,
                                     (htbIncludingRule.SelectedItem.Tag.Equals(4)) ? " ou menos " : " ou mais ",
                                     htbProduct.Text);
            }
        }

        /// <summary>
        /// Checks the condition, then the product, then the quantity, and stops at the first empty
        /// one.
        /// </summary>
        public bool ValidateFields()
        {
            if (InputControl.ErrorOnTextEmpty(htbIncludingRule, true, true, "É necessário escolher a condição lógica."))
                return false;

            if (InputControl.ErrorOnTextEmpty(htbProduct, true, true, "É necessário escolher o produto."))
                return false;

            if (InputControl.ErrorOnTextEmpty(htbQuantity, true, true, "É necessário escolher a quantidade."))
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

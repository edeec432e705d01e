/*
 * Lets the user choose a payment method from the PAYMENT_METHOD table and converts that choice to
 * and from "PaymentMethod: id;" rule text. The getter writes the selected item's tag. The setter
 * reads the id back through DiscountUtil.GetRules and builds a PaymentMethod object to get the
 * name to display. ValidateFields only requires the box to be filled and uses InputControl, which
 * must be assigned first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class PaymentMethodRuleControl : UserControl, IRuleControl
    {
        public PaymentMethodRuleControl()
        {
            InitializeComponent();
        }


        public string RuleString
        {
            get
            {
                // No selection gives an empty string; a method tagged 3 gives "PaymentMethod: 3;".
                if(htbPaymentMethod.SelectedItem != null)
                    return string.Format("{0}: {1};", "PaymentMethod", htbPaymentMethod.SelectedItem.Tag);
                return "";
            }
            set
            {
                // The stored value is the method's id; its name is what the box shows. Without a
                // PaymentMethod entry the current selection is kept.
                Hashtable rules = DiscountUtil.GetRules(value);
                if (rules["PaymentMethod"] != null)
                {
                    // Convert.ToInt64 takes a boxed number or a numeric string; a non-numeric
                    // string throws FormatException, and the selection is left unchanged.
                    long paymentMethodId = Convert.ToInt64(rules["PaymentMethod"]);
                    // The box receives both the loaded Name for display and the id, so stored
                    // value 3 shows the name of method 3.
                    htbPaymentMethod.SetSelectedItem(new PaymentMethod(paymentMethodId).Name, paymentMethodId);
                }
            }
        }

        public string RuleStringFriendly
        {
            get { 
                // Label caption "Forma de Pagamento" and the chosen method's text, joined by one
                // space.
                return lbPaymentMethod.Text + " " + htbPaymentMethod.Text;
            }
        }

        public bool ValidateFields()
        {
            if (InputControl.ErrorOnTextEmpty(htbPaymentMethod, true, true, "É necessário preencher a forma de pagamento que deseja."))
                return false;

            return true;
        }

        #region IRuleControl Members

        public InputControl InputControl { get; set; }
        public UserControl Control
        {
            get { return this; }
        }

        #endregion
    }
}

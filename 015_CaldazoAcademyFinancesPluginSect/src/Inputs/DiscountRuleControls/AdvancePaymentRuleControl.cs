/*
 * Edits one advance-payment discount rule as a logical condition plus a period in days, and
 * implements IRuleControl so a host can read and write it as text. The constructor fills the
 * condition list, and RuleString turns the two boxes into a rule string or fills them back from
 * one. RuleStringFriendly builds the readable version, and ValidateFields checks the input through
 * the host-assigned InputControl. That property must be set before ValidateFields runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class AdvancePaymentRuleControl : UserControl, IRuleControl
    {
        public AdvancePaymentRuleControl()
        {
            InitializeComponent();

            // Each item's tag is the numeric condition code that RuleString writes, and its text
            // is the name InclusionRoleConst gives that code; they are listed in the order 5, 4,
            // 7, 6.
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(5), 5));
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(4), 4));
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(7), 7));
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(6), 6));
        }

        #region IRuleControl Members

        public string RuleString
        {
            get
            {
                // With condition tag 5 and period text "30", this gives "AdvancePayment: 5,30;".
                return string.Format(@"AdvancePayment: {0},{1};", htbIncludingRule.SelectedItem.Tag, DataConvert.ToInt16(htbPeriod.Text, 0).ToString().Replace(",", ".")); ;
            }
            set
            {
                // The condition selection and the period box are set from the parsed rules.
                Hashtable dcHt = DiscountUtil.GetRules(value);
                if (dcHt["AdvancePayment"] != null)
                {
                    // The stored value has the form "code,period"; "5,30" splits into ["5", "30"].
                    string[] parts = dcHt["AdvancePayment"].ToString().Split(',');
                    int code;
                    // When there is no comma, only the period is filled and the condition
                    // selection is left as it was.
                    if (parts.Length > 1 && int.TryParse(parts[0].Trim(), out code))
                    {
                        htbIncludingRule.SelectItemByText(InclusionRoleConst.GetNameByValue(code));
                    }
                    // The last part is used, so "5,30" puts "30" in the period box.
                    htbPeriod.Text = parts[parts.Length - 1].Trim();
                }
            }
        }

        public string RuleStringFriendly
        {
            get 
            {
                // The selected item's tag is turned back into the condition's name, so the
                // condition must be chosen before this is read.
                return "Pagamento Antecipado:  " + InclusionRoleConst.GetNameByValue(htbIncludingRule.SelectedItem.Tag) + " a "  + htbPeriod.Text + " dias";
            }
        }

        public bool ValidateFields()
        {
            // The period must be a whole number, as RuleString writes it, and the condition must be
            // chosen.
            if (InputControl.ErrorOnTextEmpty(htbPeriod, true, true, "É necessário preencher o tempo de fidelidade que deseja."))
            {
                return false;
            }
            short period;
            // A period such as "abc" or "40000" fails to parse as a short and is rejected here.
            if (!short.TryParse(htbPeriod.Text, out period))
            {
                InputControl.ShowMessage(Lib.Sections.Inputs.InputControl.MessageTypes.Error, "O tempo de fidelidade deve ser um número inteiro válido.");
                htbPeriod.Focus();
                return false;
            }
            if (InputControl.ErrorOnTextEmpty(htbIncludingRule, true, true, "É necessário escolher a condição lógica."))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region IConfigurationControl Members

        /// <summary>
        /// Assigned by the host; ValidateFields shows its errors through this object.
        /// </summary>
        public Lib.Sections.Inputs.InputControl InputControl
        {
            get;
            set;
        }

        public UserControl Control
        {
            get { return this; }
        }
        #endregion
    }
}

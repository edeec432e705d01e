/*
 * Edits the period discount rule. The constructor fills two drop-downs. RuleString turns the
 * chosen logical condition and fidelity time into a "Period: condition,time;" fragment, and reads
 * such a fragment back through DiscountUtil.GetRules. RuleStringFriendly gives a readable summary
 * of the same choice. The host must assign InputControl before ValidateFields runs, since every
 * check goes through it.
 */
#region Using

using System.Windows.Forms;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.KurupiText;

#endregion

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class PeriodRuleControl : UserControl, IRuleControl
    {
        public PeriodRuleControl()
        {
            InitializeComponent();
            // The condition list offers the codes 5, 4, 7 and 6 in that order. Each item is tagged
            // with its code and shows the name InclusionRoleConst gives it.
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(5), 5));
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(4), 4));
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(7), 7));
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(6), 6));

            foreach (SchemeFidelity schemeFidelity in SchemeFidelity.SelectAll())
            {
                // Each period item carries its FidelityTime as its tag, and RuleString writes that
                // tag out.
                htbPeriod.Items.Add(new KurupiTextItem(schemeFidelity.Description, schemeFidelity.FidelityTime));
            }
        }

        public string RuleString
        {
            get
            {
                if (htbPeriod.SelectedItem != null)
                {
                    // Commas in the time become dots so they cannot be taken for the field
                    // separator. For example, condition tag 5 with a time that prints as "1,5"
                    // yields "Period: 5,1.5;".
                    return string.Format("Period: {0},{1};", htbIncludingRule.SelectedItem.Tag, htbPeriod.SelectedItem.Tag.ToString().Replace(",", "."));
                }
                return "";
            }
            set
            {
                var rules = DiscountUtil.GetRules(value);

                // Nothing is restored when the Period entry is null.
                if (rules["Period"] != null)
                {
                    // For "5,1.5" the parts are "5" and "1.5". With a single part, only the period
                    // is restored and the condition is left as it was.
                    var parts = rules["Period"].ToString().Split(',');
                    if (parts.Length > 1)
                        htbIncludingRule.SelectItemByText(InclusionRoleConst.GetNameByValue(int.Parse(parts[0])));
                    foreach (SchemeFidelity schemeFidelity in SchemeFidelity.SelectAll())
                    {
                        // Each time is normalized the same way as in the getter before it is
                        // compared with the last part, and the first match is selected.
                        if (schemeFidelity.FidelityTime.ToString().Replace(",", ".") == parts[parts.Length - 1])
                        {
                            htbPeriod.SelectItemByText(schemeFidelity.Description);
                            break;
                        }
                    }
                }
            }
        }
                                                                             
        public string RuleStringFriendly
        {
            get
            {
                return "Fidelidade:  " + InclusionRoleConst.GetNameByValue(htbIncludingRule.SelectedItem.Tag) + " a " + htbPeriod.Text;
            }
        }

        /// <summary>
        /// Returns false at the first empty field, with the period checked before the condition.
        /// </summary>
        public bool ValidateFields()
        {
            // The period and the logical condition are checked here.
            if (InputControl.ErrorOnTextEmpty(htbPeriod, true, true, "É necessário preencher o tempo de fidelidade que deseja."))
                return false;

            if (InputControl.ErrorOnTextEmpty(htbIncludingRule, true, true, "É necessário escolher a condição lógica."))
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

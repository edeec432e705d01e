/*
 * Edits one activity-based discount rule with three drop-downs: an activity from the ACTIVITY
 * table, one of two comparison options and a quantity from 0 to 10. The constructor fills the two
 * fixed lists, and RuleString turns the three choices into stored rule text. RuleStringFriendly
 * renders them as a Portuguese sentence, and ValidateFields checks that none is empty, using
 * InputControl, which must be assigned before it is called.
 */
using System;
using System.Windows.Forms;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class ActivityRuleControl : UserControl, IRuleControl
    {
        public ActivityRuleControl()
        {
            InitializeComponent();
            // Only two comparison options are offered, tagged 5 and 4; RuleStringFriendly reads
            // tag 4 as the "ou menos" case and any other tag as "ou mais".
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(5), 5));
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(4), 4));
            // Eleven passes give the quantity options 0 through 10, each tagged with its int
            // value.
            for (int i = 0; i < 11; i++)
            {
                htbQuantity.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(i.ToString(), i));
            }
        }

        public string RuleString
        {
            get
            { 
                // With no activity chosen the rule adds nothing. Otherwise activity tag 7,
                // comparison tag 5 and quantity text "3" give "Activity: 7,5,3;".
                if(htbActivity.SelectedItem != null)
                    return string.Format("{0}: {1},{2},{3};", "Activity", htbActivity.SelectedItem.Tag, htbIncludingRule.SelectedItem.Tag, htbQuantity.Text);
                return "";
            }
            // Writes are discarded, so assigning a stored rule string leaves all three selections
            // as they are.
            set
            {
                //NOTHING TO DO
            }
        }

        public string RuleStringFriendly
        {
            get
            {
                string comparison = htbIncludingRule.SelectedItem.Tag.Equals(4) ? " ou menos " : " ou mais ";
                return string.Format("Contenha {0} {1} atividade(s) iguais a {2}  ", htbQuantity.Text, comparison, htbActivity.Text);
            }
        }

        public bool ValidateFields()
        {
            // Boxes are checked in order: comparison, activity, quantity. The first one for which
            // ErrorOnTextEmpty returns true ends validation with false, and later boxes are not
            // checked.
            if (InputControl.ErrorOnTextEmpty(htbIncludingRule, true, true, "É necessário escolher a condição lógica."))
                return false;

            if (InputControl.ErrorOnTextEmpty(htbActivity, true, true, "É necessário escolher a atividade."))
                return false;

            if (InputControl.ErrorOnTextEmpty(htbQuantity, true, true, "É necessário escolher a quantidade."))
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

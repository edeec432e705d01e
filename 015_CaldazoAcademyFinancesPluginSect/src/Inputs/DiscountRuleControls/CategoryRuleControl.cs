/*
 * Edits a category-based discount rule with three drop-downs: an entry from the CATEGORY table,
 * one of two comparison options and a quantity from 0 to 10. The constructor fills the two fixed
 * lists, and RuleString encodes the selections as "Category: ...;" text. RuleStringFriendly words
 * them in Portuguese, and ValidateFields requires all three boxes, calling InputControl, which
 * must be set beforehand.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class CategoryRuleControl : UserControl, IRuleControl
    {
        public CategoryRuleControl()
        {
            InitializeComponent();
            // Two comparison options, tagged 5 and 4; only tag 4 produces the "ou menos" wording
            // in RuleStringFriendly.
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(5), 5));
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(4), 4));
            // Quantities 0 to 10 are added, with text written in the invariant culture and the int
            // value as tag.
            for (int i = 0; i < 11; i++)
            {
                htbQuantity.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(i.ToString(System.Globalization.CultureInfo.InvariantCulture), i));
            }
        }

        public string RuleString
        {
            get 
            {
                // An unselected category yields an empty string. Category tag 2, comparison tag 4
                // and quantity "1" give "Category: 2,4,1;".
                if(htbCategory.SelectedItem != null)
                    return string.Format("{0}: {1},{2},{3};", "Category", htbCategory.SelectedItem.Tag, htbIncludingRule.SelectedItem.Tag, htbQuantity.Text);
                return "";
            }
            // Assigned values are ignored; the selections are not restored from stored text.
            set
            {
            }
        }

        public string RuleStringFriendly
        {
            get
            {
                // Compares the boxed tag with the int 4, so only an int tag of 4 picks " ou menos
                // ".
                string comparison = htbIncludingRule.SelectedItem.Tag.Equals(4) ? " ou menos " : " ou mais ";
                return string.Format("Contenha {0} {1} itens em horários iguais a {2}  ", htbQuantity.Text, comparison, htbCategory.Text);
            }
        }

        public bool ValidateFields()
        {
            // The first empty box, in the order comparison, category, quantity, makes the method
            // return false and skips the remaining checks.
            if (InputControl.ErrorOnTextEmpty(htbIncludingRule, true, true,"É necessário escolher a condição lógica."))
                return false;

            if (InputControl.ErrorOnTextEmpty(htbCategory, true, true, "É necessário escolher o horário."))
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

/*
 * Lets the user pick one family-member option, listed from FamilyMemberConst, and converts that
 * choice to and from "FamilyMember: x;" rule text. The getter writes the selected item's tag. The
 * setter parses a rule string with DiscountUtil.GetRules, maps the stored value back to an option
 * name and selects the box entry by that text. ValidateFields needs InputControl to be assigned
 * before it runs.
 */
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using static TalnoZa.ConstantsList;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class FamilyMemberRuleControl : UserControl, IRuleControl
    {
        public FamilyMemberRuleControl()
        {
            InitializeComponent();
            // Each constant becomes an option whose text is its Name and whose tag is its Value.
            foreach (NameValue item in FamilyMemberConst.GetNameValues())
            {
                htbFamilyMember.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(item.Name, item.Value));
            }
        }


        public string RuleString
        {
            get
            {
                // Nothing selected gives an empty string; a selection tagged 2 gives
                // "FamilyMember: 2;".
                if(htbFamilyMember.SelectedItem != null)
                    return string.Format("{0}: {1};", "FamilyMember", htbFamilyMember.SelectedItem.Tag);
                return "";
            }
            set
            {
                // The stored value is matched against the option tag. A string with no FamilyMember
                // entry leaves the current selection as it is.
                Hashtable rules = DiscountUtil.GetRules(value);
                if (rules["FamilyMember"] != null)
                {
                    // Trimming makes " 2 " compare as "2".
                    string stored = rules["FamilyMember"].ToString().Trim();
                    // If no option matches, the raw stored value itself is used as the text to
                    // select.
                    string text = stored;
                    // Scans the options in order and stops at the first whose Value prints the
                    // same as the stored string, taking its display name.
                    foreach (NameValue item in FamilyMemberConst.GetNameValues())
                    {
                        if (item.Value != null && item.Value.ToString() == stored)
                        {
                            text = item.Name;
                            break;
                        }
                    }
                    htbFamilyMember.SelectItemByText(text);
                }
            }
        }

        public string RuleStringFriendly
        {
            get
            {
                // Joins the label caption "Membro da Família" and the shown option text with a
                // single space.
                return lbFamilyMember.Text + " " + htbFamilyMember.Text;
            }
        }

        public bool ValidateFields()
        {
            // The only required field; a true result from ErrorOnTextEmpty means the box is empty,
            // and validation fails.
            if (InputControl.ErrorOnTextEmpty(htbFamilyMember, true, true, "É necessário a quantidade mínima de mebros da família."))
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

/*
 * Edits the instalment-count condition of a discount rule with two drop-downs, one for a logical
 * condition and one for a count from 1 to 36. The selection is written as "Parcels:
 * condition,count;" and the setter parses that form back into both boxes. The friendly text and
 * the required-field checks read the same two boxes, so InputControl must be assigned before
 * ValidateFields runs.
 */
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class ParcelsRuleControl : UserControl, IRuleControl
    {
		public ParcelsRuleControl()
		{
			InitializeComponent();

			// Each condition item shows the name InclusionRoleConst gives for its value and keeps
			// the integer as its tag, which is what goes into the rule string.
			htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(5), 5));
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(4), 4));
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(7), 7));
            htbIncludingRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(InclusionRoleConst.GetNameByValue(6), 6));

            for (int i = 1; i <= 36; i++)
            {
                // Item text is zero-padded with "d2", so 5 shows as "05"; the setter formats the
                // parsed count the same way so it can find the item by text.
                htbParcels.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(i.ToString("d2"), i));
            }		    
		}

		#region IRuleControl Members

		public string RuleString
		{
			get
			{
			    // Yields text only when a count is chosen; condition 4 with count 12 gives
			    // "Parcels: 4,12;".
			    return htbParcels.SelectedItem != null ? string.Format("Parcels: {0},{1};", htbIncludingRule.SelectedItem.Tag, htbParcels.SelectedItem.Tag) : "";
			}
			set
			{
				Hashtable rules = DiscountUtil.GetRules(value);
				if (rules["Parcels"]!= null)
				{
					// The stored value holds the condition first and the count second: "4,7"
					// selects the name of condition 4 and then the item "07", since 7 is
					// re-formatted with "d2".
					string[] parts = rules["Parcels"].ToString().Split(',');
					htbIncludingRule.SelectItemByText(InclusionRoleConst.GetNameByValue(int.Parse(parts[0])));
					htbParcels.SelectItemByText(int.Parse(parts[1]).ToString("d2"));
				}
			}
		}

		public string RuleStringFriendly
		{
			get
			{
			    return "Parcelas:  " + InclusionRoleConst.GetNameByValue(htbIncludingRule.SelectedItem.Tag) + " a " +
			           htbParcels.Text;
			}
		}

		public bool ValidateFields()
		{
            // Both the condition box and the instalment box are checked here.
            if (InputControl.ErrorOnTextEmpty(htbIncludingRule, true, true, "É necessário escolher a condição lógica."))
                return false;
            if (InputControl.ErrorOnTextEmpty(htbParcels, true, true, "É necessário selecionar a quantidade de parcelas que deseja."))
                return false;

			return true;
		}

        public InputControl InputControl { get; set; }

		#endregion

		#region IRuleControl Members


	    public UserControl Control
	    {
	        get { return this; }
	    }

	    #endregion

		
    }
}

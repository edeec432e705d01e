/*
 * Edits the gender condition of a discount rule through one drop-down with two options, writes the
 * chosen option's tag as "Gender:X;", reads such a string back into a selection, and builds
 * readable text and a required-field check from the same box.
 */
using System.Collections;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class GenderRuleControl : UserControl, IRuleControl
    {
		public GenderRuleControl()
		{
			InitializeComponent();

			// Each item pairs display text with a tag; the rule string uses the tag and the
			// friendly text uses the display text.
			htbGender.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Masculino", "M"));
			htbGender.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Feminino", "F"));
		}

		#region IRuleControl Members

		public string RuleString
		{
			get
			{
				 if (htbGender.SelectedItem != null)
                    return string.Format("Gender:{0};", htbGender.SelectedItem.Tag);
                return "";
			}
			set
			{
				// SelectItemByText matches on display text, so the stored code is mapped back:
				// "Gender:F;" selects "Feminino", and any other code is tried as text unchanged.
				Hashtable rules = DiscountUtil.GetRules(value);
				if (rules["Gender"]!= null)
				{
					string gender = rules["Gender"].ToString();
					htbGender.SelectItemByText(gender == "M" ? "Masculino" : gender == "F" ? "Feminino" : gender);
				}
			}
		}

		public string RuleStringFriendly
		{
			get { return lbFamilyMember.Text + " " + htbGender.Text; }
		}

		public bool ValidateFields()
		{
			if (InputControl.ErrorOnTextEmpty(htbGender, true, true, "É necessário selecionar o sexo."))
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

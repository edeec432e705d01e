/*
 * Fills the IRuleControl contract with no rule content. Both rule strings are always empty, writes
 * to RuleString are discarded, and ValidateFields accepts every state.
 */
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public partial class CancelOtherRulesControl : UserControl, IRuleControl
    {
        public CancelOtherRulesControl()
        {
            InitializeComponent();
        }

        public string RuleString
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        public string RuleStringFriendly
        {
            get { return ""; }
        }

        #region IRuleControl Members


        public InputControl InputControl { get; set; }

        /// <summary>
        /// No field is required, so a form holding this control never fails validation because of
        /// it.
        /// </summary>
        public bool ValidateFields()
        {
            return true;
        }

        public UserControl Control
        {
            // The host reaches the control as a UserControl through this property.
            get { return this; }
        }

        #endregion
    }
}

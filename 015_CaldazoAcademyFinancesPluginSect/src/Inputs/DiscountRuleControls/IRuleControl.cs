/*
 * Contract for a discount-rule editor that exposes its rule as raw and readable text, validates
 * its fields, and gives its InputControl and hosting UserControl.
 */
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public interface IRuleControl
    {
        string RuleString { get; set; }
        string RuleStringFriendly { get; }
        InputControl InputControl { get; set; }
        bool ValidateFields();
        UserControl Control { get; }
    }
}

/*
 * Edits a discount rule based on how long a plan has existed. The user picks a logical condition
 * from four InclusionRoleConst values and enters a number of days. RuleString turns the two
 * choices into a "SchemeAge: condition,days;" fragment, and RuleStringFriendly turns them into
 * readable text. Callers should pass ValidateFields first, since both getters read the selected
 * condition without a null check. InputControl must be assigned beforehand, because validation
 * reports its errors through it.
 */
#region

using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;

#endregion

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public class SchemeAgeRuleControl : UserControl, IRuleControl
    {
        public SchemeAgeRuleControl()
        {
            InitializeComponent();
            // Items are added in the order 5, 4, 7, 6. Each shows the name from
            // InclusionRoleConst, and its tag keeps the number that RuleString writes.
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(5), 5));
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(4), 4));
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(7), 7));
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(6), 6));

        }

        #region IRuleControl

        public string RuleString
        {
            get
            {
                // For example, condition 5 and days "30" produce "SchemeAge: 5,30;". The days text
                // goes through DataConvert.ToInt16 before it is formatted.
                return string.Format("SchemeAge: {0},{1};", htbIncludingRule.SelectedItem.Tag, DataConvert.ToInt16(htbPeriod.Text).ToString().Replace(",", "."));
            }
            set
            {
                // If the parsed rules have no SchemeAge entry, the control is left as it is.
                Hashtable rules = DiscountUtil.GetRules(value);

                if (rules["SchemeAge"] != null)
                {
                    htbPeriod.SelectItemByText(rules["SchemeAge"].ToString());
                }
            }
        }

        public string RuleStringFriendly
        {
            get
            {
                // Shows the days text exactly as typed, not the parsed number used in RuleString.
                return "Idade do plano:  " + InclusionRoleConst.GetNameByValue(htbIncludingRule.SelectedItem.Tag) + " a " + htbPeriod.Text + " dias";
            }
        }

        public bool ValidateFields()
        {
            // The checks run in order (period filled, period parses, condition chosen) and stop at
            // the first failure. For example, "99999" fails here because it exceeds short's range
            // of 32767.
            if (InputControl.ErrorOnTextEmpty(htbPeriod, true, true, "É necessário preencher a idade do plano."))
                return false;

            // RuleString writes the age as a whole number, so other text is refused rather than
            // saved as 0.
            short period;
            if (!short.TryParse(htbPeriod.Text, out period))
            {
                InputControl.ShowMessage(InputControl.MessageTypes.Error, "A idade do plano deve ser um número inteiro válido.");
                htbPeriod.Focus();
                return false;
            }

            if (InputControl.ErrorOnTextEmpty(htbIncludingRule, true, true, "É necessário escolher a condição lógica."))
                return false;

            return true;
        }

        /// <summary>
        /// Used by ValidateFields to flag empty fields and show messages.
        /// </summary>
        public InputControl InputControl { get; set; }

        public UserControl Control
        {
            // Hands this control itself to the host so it can be placed on the input form.
            get { return this; }
        }
        #endregion

        #region Designer

        private IContainer components = null;
        private Label lbPeriod;
        private KurupiTextBox htbIncludingRule;
        private Label label1;
        private KurupiTextBox htbPeriod;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbPeriod = new Label();
            this.htbIncludingRule = new KurupiTextBox();
            this.label1 = new Label();
            this.htbPeriod = new KurupiTextBox();
            this.SuspendLayout();
            // 
            // lbPeriod
            // 
            this.lbPeriod.AutoSize = true;
            this.lbPeriod.Location = new Point(139, 1);
            this.lbPeriod.Name = "lbPeriod";
            this.lbPeriod.Size = new Size(71, 13);
            this.lbPeriod.TabIndex = 53;
            this.lbPeriod.Text = "Tempo (dias):";
            // 
            // htbIncludingRule
            // 
            this.htbIncludingRule.Blocked = false;
            this.htbIncludingRule.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.htbIncludingRule.DontProcessValidating = false;
            this.htbIncludingRule.DontValidate = false;
            this.htbIncludingRule.InputType = default(KurupiTextBox.InputTypes);
            this.htbIncludingRule.IsDigits = false;
            this.htbIncludingRule.IsDropDown = true;
            this.htbIncludingRule.IsFloat = false;
            this.htbIncludingRule.Location = new Point(3, 17);
            this.htbIncludingRule.MaxTextLength = int.MaxValue;
            this.htbIncludingRule.Name = "htbIncludingRule";
            this.htbIncludingRule.PopupTimeout = 1000;
            this.htbIncludingRule.SelectedItem = null;
            this.htbIncludingRule.ShowPopDown = true;
            this.htbIncludingRule.ShowPopupOnEnter = true;
            this.htbIncludingRule.Size = new Size(115, 20);
            this.htbIncludingRule.TabIndex = 69;
            this.htbIncludingRule.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(86, 13);
            this.label1.TabIndex = 70;
            this.label1.Text = "Condição lógica:";
            // 
            // htbPeriod
            // 
            this.htbPeriod.Blocked = false;
            this.htbPeriod.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.htbPeriod.DontProcessValidating = false;
            this.htbPeriod.DontValidate = true;
            this.htbPeriod.InputType = default(KurupiTextBox.InputTypes);
            this.htbPeriod.IsDigits = false;
            this.htbPeriod.IsDropDown = false;
            this.htbPeriod.IsFloat = false;
            this.htbPeriod.Location = new Point(142, 17);
            this.htbPeriod.MaxTextLength = int.MaxValue;
            this.htbPeriod.Name = "htbPeriod";
            this.htbPeriod.PopupTimeout = 1000;
            this.htbPeriod.SelectedItem = null;
            this.htbPeriod.ShowPopDown = true;
            this.htbPeriod.ShowPopupOnEnter = true;
            this.htbPeriod.Size = new Size(116, 20);
            this.htbPeriod.TabIndex = 71;
            this.htbPeriod.UseItemsAsHeader = false;
            // 
            // SchemeAgeRuleControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.htbPeriod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbIncludingRule);
            this.Controls.Add(this.lbPeriod);
            this.Name = "SchemeAgeRuleControl";
            this.Size = new Size(297, 51);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

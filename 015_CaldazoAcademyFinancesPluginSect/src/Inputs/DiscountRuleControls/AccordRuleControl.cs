/*
 * Builds one discount rule from three drop-downs: an accord loaded from the ACCORD table (NAME
 * shown, ID kept), a condition item, and a quantity. RuleString turns the selections into a
 * machine string and RuleStringFriendly turns them into Portuguese text. Both getters read
 * htbIncludingRule.SelectedItem.Tag with no null check, so they expect a condition to be chosen;
 * ValidateFields checks that each box is filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    public class AccordRuleControl : UserControl, IRuleControl
    {
        #region Membros Privados
        private System.ComponentModel.IContainer components;
        private DataKurupiTextBox htbAccord;
        private Label lbAccord;
        private Label label1;
        private KurupiTextBox htbQuantity;
        private KurupiTextBox htbIncludingRule;
        #endregion

        #region Construtores
        public AccordRuleControl()
        {
            InitializeComponent();

            // The condition items carry the values 5 and 4. RuleStringFriendly writes " ou menos "
            // for 4 and " ou mais " for any other tag.
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(5), 5));
            htbIncludingRule.Items.Add(new KurupiTextItem(InclusionRoleConst.GetNameByValue(4), 4));

            // Adds the quantities 0 through 10. The text uses the invariant culture, and
            // RuleString copies that text as it is.
            for (int lintIndex = 0; lintIndex < 11; lintIndex++)
            {
                htbQuantity.Items.Add(new KurupiTextItem(lintIndex.ToString(System.Globalization.CultureInfo.InvariantCulture), lintIndex));
            }
            
            // This extra item has tag 0. RuleString also writes 0 when no accord is selected, so
            // "any of them" and "nothing chosen" produce the same string.
            htbAccord.Items.Add(new KurupiTextItem("Qualquer um deles", 0));
        }
        #endregion

        #region Propriedades

        public string RuleString
        {
            get
            {
                // Example: accord tag 12, condition tag 5 and quantity text "3" give "Accord:
                // 12,5,3;".
                if (htbAccord.SelectedItem != null)
                    return String.Format("Accord: {0},{1},{2};", htbAccord.SelectedItem.Tag, htbIncludingRule.SelectedItem.Tag, htbQuantity.Text);
                else
                    return String.Format("Accord: {0},{1},{2};", 0, htbIncludingRule.SelectedItem.Tag, htbQuantity.Text);
            }
            set { }
        }

        public string RuleStringFriendly
        {
            get { return String.Format("Contenha {0} {1} convênio(s) iguais a {2}  ", htbQuantity.Text, htbIncludingRule.SelectedItem.Tag.Equals(4) ?" ou menos " : " ou mais ", htbAccord.Text); }
        }

        /// <summary>
        /// Checks the condition, then the accord, then the quantity. The first empty box shows its
        /// message through InputControl and stops the check with false.
        /// </summary>
        public bool ValidateFields()
        {
            if (InputControl.ErrorOnTextEmpty(htbIncludingRule, true, true, "É necessário escolher a condição lógica."))
            {
                return false;
            }
            if (InputControl.ErrorOnTextEmpty(htbAccord, true, true, "É necessário escolher o produto."))
            {
                return false;
            }
            if (InputControl.ErrorOnTextEmpty(htbQuantity, true, true, "É necessário escolher a quantidade."))
            {
                return false;
            }

            return true;
        }

        public InputControl InputControl { get; set; }

        public UserControl Control
        {
            get { return this; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            htbAccord = new DataKurupiTextBox();
            lbAccord = new Label();
            label1 = new Label();
            htbQuantity = new KurupiTextBox();
            htbIncludingRule = new KurupiTextBox();
            SuspendLayout();
            // 
            // htbAccord
            // 
            htbAccord.Blocked = false;
            htbAccord.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            htbAccord.DataFieldText = "NAME";
            htbAccord.DataFieldValue = "ID";
            htbAccord.DataTable = "ACCORD";
            htbAccord.DontProcessValidating = false;
            htbAccord.DontValidate = false;
            htbAccord.InputType = KurupiTextBox.InputTypes.String;
            htbAccord.IsDigits = false;
            htbAccord.IsDropDown = true;
            htbAccord.IsFloat = false;
            htbAccord.Limit = 20;
            htbAccord.Location = new Point(12, 14);
            htbAccord.MaxTextLength = int.MaxValue;
            htbAccord.Name = "htbAccord";
            htbAccord.PopupTimeout = 1000;
            htbAccord.SelectedItem = null;
            htbAccord.ShowPopDown = true;
            htbAccord.ShowPopupOnEnter = true;
            htbAccord.Size = new Size(239, 20);
            htbAccord.TabIndex = 59;
            htbAccord.UseItemsAsHeader = true;
            // 
            // lbAccord
            // 
            lbAccord.AutoSize = true;
            lbAccord.Location = new Point(9, -2);
            lbAccord.Name = "lbAccord";
            lbAccord.Size = new Size(55, 13);
            lbAccord.TabIndex = 60;
            lbAccord.Text = "Convênio:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(377, -2);
            label1.Name = "label1";
            label1.Size = new Size(68, 13);
            label1.TabIndex = 70;
            label1.Text = "Quantidade :";
            // 
            // htbQuantity
            // 
            htbQuantity.Blocked = false;
            htbQuantity.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            htbQuantity.DontProcessValidating = false;
            htbQuantity.DontValidate = false;
            htbQuantity.InputType = KurupiTextBox.InputTypes.String;
            htbQuantity.IsDigits = false;
            htbQuantity.IsDropDown = true;
            htbQuantity.IsFloat = false;
            htbQuantity.Location = new Point(380, 14);
            htbQuantity.MaxTextLength = int.MaxValue;
            htbQuantity.Name = "htbQuantity";
            htbQuantity.PopupTimeout = 1000;
            htbQuantity.SelectedItem = null;
            htbQuantity.ShowPopDown = true;
            htbQuantity.ShowPopupOnEnter = true;
            htbQuantity.Size = new Size(36, 20);
            htbQuantity.TabIndex = 69;
            htbQuantity.UseItemsAsHeader = false;
            // 
            // htbIncludingRule
            // 
            htbIncludingRule.Blocked = false;
            htbIncludingRule.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            htbIncludingRule.DontProcessValidating = false;
            htbIncludingRule.DontValidate = false;
            htbIncludingRule.InputType = KurupiTextBox.InputTypes.String;
            htbIncludingRule.IsDigits = false;
            htbIncludingRule.IsDropDown = true;
            htbIncludingRule.IsFloat = false;
            htbIncludingRule.Location = new Point(257, 14);
            htbIncludingRule.MaxTextLength = int.MaxValue;
            htbIncludingRule.Name = "htbIncludingRule";
            htbIncludingRule.PopupTimeout = 1000;
            htbIncludingRule.SelectedItem = null;
            htbIncludingRule.ShowPopDown = true;
            htbIncludingRule.ShowPopupOnEnter = true;
            htbIncludingRule.Size = new Size(115, 20);
            htbIncludingRule.TabIndex = 68;
            htbIncludingRule.UseItemsAsHeader = false;
            // 
            // AccordRuleControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(htbQuantity);
            Controls.Add(htbIncludingRule);
            Controls.Add(htbAccord);
            Controls.Add(lbAccord);
            Name = "AccordRuleControl";
            Size = new Size(459, 48);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

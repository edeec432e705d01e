/*
 * Edits one discount record (description, impact, percentage and an optional product) inside the
 * shared InputControl frame. The constructor builds the controls and fills the impact and product
 * pickers. In the edit role, LoadFields reads the discount by the row id. Confirm validates the
 * fields, then runs InsertDiscount or UpdateDiscount through the PermissionManager singleton,
 * depending on InputRole. When the impact tag is 2, the product fields are shown, and the
 * percentage and the final monthly value recompute each other from the product's stored value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TalnoZa.KurupiText.Data.TextBox;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.Util;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public class DiscountInputControl : InputControl
    {
        /// <summary>
        /// Loaded by LoadFields and written back by UpdateDiscount, so the Edit path relies on
        /// LoadFields having run first.
        /// </summary>
        private Discount _discount;

        private System.ComponentModel.IContainer components = null;
        private TalnoZa.KurupiText.KurupiTextBox htbDescription;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox htbDiscountValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.KurupiTextBox htbImpact;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbProduct;
        private System.Windows.Forms.Label lbProduct;
        private System.Windows.Forms.Label lbFinalProductValue;
        private TalnoZa.KurupiText.KurupiTextBox htbFinalProductValue;
        private System.Windows.Forms.Label lbProductValue;
        private TalnoZa.KurupiText.KurupiTextBox htbProductValue;

        public DiscountInputControl()
        {
            InitializeComponent();

            FillHyperTextBoxes();
        }

        /// <summary>
        /// Each impact item carries its int value as Tag; UpdateVisibleControls compares that Tag
        /// with 2. The product picker gets a catch-all item tagged 0, and the rest of the class
        /// treats product id 0 as "no specific product".
        /// </summary>
        private void FillHyperTextBoxes()
        {
            foreach(int discountImpact in DiscountImpactConst.Values)
            {
                htbImpact.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(DiscountImpactConst.GetNameByValue(discountImpact), discountImpact));
            }

            htbProduct.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Qualquer produto dentro das regras", 0));
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            // The record is re-read by the row's "id", so the fields show stored values rather
            // than the grid row's copy.
            _discount = new Discount(Convert.ToInt64(InputDataRow["id"]));

            htbDescription.Text = _discount.Description;
            htbImpact.SelectItemByText(DiscountImpactConst.GetNameByValue(_discount.Impact));
            htbDiscountValue.Text = _discount.DiscountValue.ToString("n4");

            // Any id of 0 or less is shown as the catch-all item.
            if (_discount.ProductId > 0)
            {
                htbProduct.SetSelectedItem(new Product(_discount.ProductId).Description, _discount.ProductId);
            }
            else
            {
                htbProduct.SetSelectedItem("Qualquer produto dentro das regras", 0);
            }

            // Runs after the percentage text is set, because UpdateProductValue reads
            // htbDiscountValue.
            UpdateProductValue();
            UpdateVisibleControls();
        }

        #region Data access

        /// <summary>
        /// Checks run in order and stop at the first empty field, so only one message appears at a
        /// time.
        /// </summary>
        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição."))
            {
                return false;
            }

            if (ErrorOnTextEmpty(htbImpact, true, true, "É necessário preencher o campo de Impacto do desconto."))
            {
                return false;
            }

            if (ErrorOnTextEmpty(htbDiscountValue, true, true, "É necessário preencher o campo Desconto."))
            {
                return false;
            }

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                // Validation only requires the impact text to be non-empty; both save paths read
                // the selected item, so a selection is required here as well.
                if (htbImpact.SelectedItem == null)
                {
                    ShowMessage(InputControl.MessageTypes.Warning, "Selecione onde o desconto irá impactar.");
                }
                else
                {
                    // Any role other than Insert or Edit does nothing on confirm.
                    switch (InputRole)
                    {
                        case InputControl.InputRoles.Insert:
                            SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertDiscount());

                            break;

                        case InputControl.InputRoles.Edit:
                            SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateDiscount());

                            break;
                    }
                }
            }
        }

        [PermissionRequired(@"Secretaria\Descontos\Inserir")]
        public void InsertDiscount()
        {
            Discount newDiscount = new Discount();
            // With no product selected, ProductId falls back to 0, the catch-all.
            newDiscount.Impact                 = Convert.ToInt32(htbImpact.SelectedItem.Tag);
            newDiscount.Description            = htbDescription.Text;
            newDiscount.DiscountValue          = Convert.ToDecimal(htbDiscountValue.Text);
            newDiscount.ProductId = Convert.ToInt64((htbProduct.SelectedItem != null) ? htbProduct.SelectedItem.Tag : 0);

            newDiscount.Insert();            
            // The grid row is fetched by newDiscount.Id, so Insert must have assigned the new id.
            AddNewRow(Discount.SelectRow(newDiscount.Id));

            // Only description, percentage and an unlocked impact are cleared; the product selection and any
            // read-only state set by SetProduct are kept for the next insert.
            ClearFields();
            HideMessage();

            htbDescription.Focus();
        }

        [PermissionRequired(@"Secretaria\Descontos\Alterar")]
        public void UpdateDiscount()
        {
            _discount.Description            = htbDescription.Text;
            // Unlike InsertDiscount, values are read through DataConvert with a default of 0
            // rather than Convert.
            _discount.Impact = DataConvert.ToInt32(htbImpact.SelectedValue, 0);
            _discount.DiscountValue          = DataConvert.ToDecimal(htbDiscountValue.Text, 0, int.MaxValue);
            _discount.ProductId = DataConvert.ToInt64(htbProduct.SelectedValue, 0);

            _discount.Update();

            RefreshRow(InputDataRow);

            HideMessage();

            htbDescription.Focus();
        }
        #endregion

        /// <summary>
        /// Normalizes the typed percentage to four decimals, for example "10" becomes 10.0000 in
        /// the current culture. It then refreshes the product values with the new rate.
        /// </summary>
        private void OnDiscountValidating(object sender, CancelEventArgs e)
        {
            htbDiscountValue.Text = DataConvert.ToDecimal(htbDiscountValue.Text, 0, int.MaxValue).ToString("n4");

            UpdateProductValue();
        }

        #region Methods

        private void ClearFields()
        {
            htbDescription.Clear();
            if (!htbImpact.ReadOnly)
            {
                htbImpact.Clear();
            }
            htbDiscountValue.Clear();
        }
        #endregion

        private void htbImpact_SelectionChanged(object sender, EventArgs e)
        {
            UpdateVisibleControls();         
        }

        /// <summary>
        /// Tag.Equals(2) compares against a boxed int, which matches the int tags added in
        /// FillHyperTextBoxes. An impact of 2 shows the product, value and final-value controls;
        /// any other impact, or no selection, hides them.
        /// </summary>
        private void UpdateVisibleControls()
        {
            if (htbImpact.SelectedItem != null)
            {
                if (htbImpact.SelectedItem.Tag.Equals(2))
                {
                    lbProduct.Visible = true;
                    htbProduct.Visible = true;
                    lbFinalProductValue.Visible = true;
                    htbFinalProductValue.Visible = true;
                    lbProductValue.Visible = true;
                    htbProductValue.Visible = true;
                }
                else
                {
                    lbProduct.Visible          = false;
                    htbProduct.Visible         = false;
                    lbFinalProductValue.Visible = false;
                    htbFinalProductValue.Visible = false;
                    lbProductValue.Visible = false;
                    htbProductValue.Visible = false;
                }
            }
            else
            {
                lbProduct.Visible = false;
                htbProduct.Visible = false;
                lbFinalProductValue.Visible = false;
                htbFinalProductValue.Visible = false;
                lbProductValue.Visible = false;
                htbProductValue.Visible = false;
            }
        }

        private void htbProduct_SelectionChanged(object sender, EventArgs e)
        {
            UpdateProductValue();
        }

        /// <summary>
        /// Fills the monthly value and the discounted value for the selected product. For a value
        /// of 200 and a rate of 10, the factor is 1 - 10/100 = 0.9, giving 180.0000. If the rate is
        /// 100 or more, the factor is not positive and the final-value text is left as it was.
        /// </summary>
        private void UpdateProductValue()
        {
            long productId = Convert.ToInt64((htbProduct.SelectedItem != null) ? htbProduct.SelectedItem.Tag : 0);

            // Product id 0 (none or catch-all) clears both value boxes.
            if (productId == 0)
            {
                htbFinalProductValue.Text = "";
                htbProductValue.Text = "";
            }
            else
            {
                Product product           = new Product(productId);
                decimal discount          = DataConvert.ToDecimal(htbDiscountValue.Text, 0, int.MaxValue);
                htbProductValue.Text      = product.ProductValue.ToString("n4");

                if (1 - discount / 100 > 0)
                {
                    htbFinalProductValue.Text = (product.ProductValue * (1 - discount / 100)).ToString("n4");
                }
            }
        }

        /// <summary>
        /// Attached to htbFinalProductValue.Validating, this is the reverse of UpdateProductValue:
        /// it derives the percentage from a typed final value. For a final value of 150 and a
        /// product value of 200, the rate is (1 - 150/200) * 100 = 25.0000. The typed value is
        /// normalized to four decimals first.
        /// </summary>
        private void htbProductValue_Validating(object sender, CancelEventArgs e)
        {
            htbFinalProductValue.Text = DataConvert.ToDecimal(htbFinalProductValue.Text, 0, int.MaxValue).ToString("n4");

            long productId = Convert.ToInt64((htbProduct.SelectedItem != null) ? htbProduct.SelectedItem.Tag : 0);

            if (productId == 0)
            {
                htbFinalProductValue.Text = "";
            }
            else
            {
                Product product           = new Product(productId);

                // A zero product value would divide by zero, so the rate is set to zero instead.
                if (product.ProductValue == 0)
                {
                    htbDiscountValue.Text = "0,00";
                    return;
                }

                htbDiscountValue.Text = ((1 - DataConvert.ToDecimal(htbFinalProductValue.Text, 0, int.MaxValue) / product.ProductValue) * 100).ToString("n4");
            }
        }

        /// <summary>
        /// Preselects impact 2 and the given product, then makes both pickers read-only so the
        /// discount stays tied to that product. ClearFields respects the impact lock.
        /// </summary>
        internal void SetProduct(string description, long productId)
        {
            htbImpact.SelectItemByText(DiscountImpactConst.GetNameByValue(2));
            htbProduct.SetSelectedItem(description, productId);

            htbImpact.ReadOnly = true;
            htbProduct.ReadOnly = true;
        }

        /// <summary>
        /// Disposes the designer container, when one exists, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers: percentage Validating, final-value Validating,
        /// and both pickers' SelectionChanged. The product picker loads DESCRIPTION/ID pairs from
        /// the PRODUCT table. The monthly value box is read-only and skipped when tabbing.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbDescription = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.htbDiscountValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.htbImpact = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbProduct = new System.Windows.Forms.Label();
            this.htbProduct = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.htbFinalProductValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.lbFinalProductValue = new System.Windows.Forms.Label();
            this.lbProductValue = new System.Windows.Forms.Label();
            this.htbProductValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lbProductValue);
            this.pnlUserArea.Controls.Add(this.htbProductValue);
            this.pnlUserArea.Controls.Add(this.lbFinalProductValue);
            this.pnlUserArea.Controls.Add(this.htbFinalProductValue);
            this.pnlUserArea.Controls.Add(this.htbProduct);
            this.pnlUserArea.Controls.Add(this.lbProduct);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbImpact);
            this.pnlUserArea.Controls.Add(this.htbDiscountValue);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(636, 149);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 149);
            this.pnlButtons.Size = new System.Drawing.Size(636, 57);
            this.pnlButtons.TabIndex = 6;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 178);
            this.msgCtrl.Size = new System.Drawing.Size(636, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(636, 206);
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.EnableAsyncSearch = false;
            this.htbDescription.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.IsFloat = false;
            this.htbDescription.Location = new System.Drawing.Point(20, 26);
            this.htbDescription.MaxTextLength = int.MaxValue;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.PopupTimeout = 1000;
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.ShowPopupOnEnter = true;
            this.htbDescription.Size = new System.Drawing.Size(600, 20);
            this.htbDescription.TabIndex = 0;
            this.htbDescription.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Descrição:";
            // 
            // htbDiscountValue
            // 
            this.htbDiscountValue.Blocked = false;
            this.htbDiscountValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDiscountValue.DontProcessValidating = false;
            this.htbDiscountValue.DontValidate = false;
            this.htbDiscountValue.EnableAsyncSearch = false;
            this.htbDiscountValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDiscountValue.IsDigits = false;
            this.htbDiscountValue.IsDropDown = false;
            this.htbDiscountValue.IsFloat = false;
            this.htbDiscountValue.Location = new System.Drawing.Point(364, 65);
            this.htbDiscountValue.MaxTextLength = int.MaxValue;
            this.htbDiscountValue.Name = "htbDiscountValue";
            this.htbDiscountValue.PopupTimeout = 1000;
            this.htbDiscountValue.SelectedItem = null;
            this.htbDiscountValue.ShowPopDown = false;
            this.htbDiscountValue.ShowPopupOnEnter = true;
            this.htbDiscountValue.Size = new System.Drawing.Size(79, 20);
            this.htbDiscountValue.TabIndex = 3;
            this.htbDiscountValue.UseItemsAsHeader = false;
            this.htbDiscountValue.Validating += new System.ComponentModel.CancelEventHandler(this.OnDiscountValidating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(361, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Desconto (%)";
            // 
            // htbImpact
            // 
            this.htbImpact.Blocked = false;
            this.htbImpact.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbImpact.DontProcessValidating = false;
            this.htbImpact.DontValidate = false;
            this.htbImpact.EnableAsyncSearch = false;
            this.htbImpact.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbImpact.IsDigits = false;
            this.htbImpact.IsDropDown = true;
            this.htbImpact.IsFloat = false;
            this.htbImpact.Location = new System.Drawing.Point(20, 65);
            this.htbImpact.MaxTextLength = int.MaxValue;
            this.htbImpact.Name = "htbImpact";
            this.htbImpact.PopupTimeout = 1000;
            this.htbImpact.SelectedItem = null;
            this.htbImpact.ShowPopDown = true;
            this.htbImpact.ShowPopupOnEnter = true;
            this.htbImpact.Size = new System.Drawing.Size(104, 20);
            this.htbImpact.TabIndex = 1;
            this.htbImpact.UseItemsAsHeader = false;
            this.htbImpact.SelectionChanged += new System.EventHandler(this.htbImpact_SelectionChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Impacta no valor do :";
            // 
            // lbProduct
            // 
            this.lbProduct.AutoSize = true;
            this.lbProduct.Location = new System.Drawing.Point(130, 49);
            this.lbProduct.Name = "lbProduct";
            this.lbProduct.Size = new System.Drawing.Size(47, 13);
            this.lbProduct.TabIndex = 47;
            this.lbProduct.Text = "Produto:";
            // 
            // htbProduct
            // 
            this.htbProduct.Blocked = false;
            this.htbProduct.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbProduct.DataFieldText = "DESCRIPTION";
            this.htbProduct.DataFieldValue = "ID";
            this.htbProduct.DataTable = "PRODUCT";
            this.htbProduct.DontProcessValidating = false;
            this.htbProduct.DontValidate = false;
            this.htbProduct.EnableAsyncSearch = false;
            this.htbProduct.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbProduct.IsDigits = false;
            this.htbProduct.IsDropDown = true;
            this.htbProduct.IsFloat = false;
            this.htbProduct.Limit = 20;
            this.htbProduct.Location = new System.Drawing.Point(130, 65);
            this.htbProduct.MaxTextLength = int.MaxValue;
            this.htbProduct.Name = "htbProduct";
            this.htbProduct.PopupTimeout = 1000;
            this.htbProduct.SelectedItem = null;
            this.htbProduct.ShowPopDown = true;
            this.htbProduct.ShowPopupOnEnter = true;
            this.htbProduct.Size = new System.Drawing.Size(228, 20);
            this.htbProduct.TabIndex = 2;
            this.htbProduct.UseItemsAsHeader = true;
            this.htbProduct.SelectionChanged += new System.EventHandler(this.htbProduct_SelectionChanged);
            // 
            // htbFinalProductValue
            // 
            this.htbFinalProductValue.Blocked = false;
            this.htbFinalProductValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFinalProductValue.DontProcessValidating = false;
            this.htbFinalProductValue.DontValidate = false;
            this.htbFinalProductValue.EnableAsyncSearch = false;
            this.htbFinalProductValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFinalProductValue.IsDigits = false;
            this.htbFinalProductValue.IsDropDown = false;
            this.htbFinalProductValue.IsFloat = false;
            this.htbFinalProductValue.Location = new System.Drawing.Point(534, 65);
            this.htbFinalProductValue.MaxTextLength = int.MaxValue;
            this.htbFinalProductValue.Name = "htbFinalProductValue";
            this.htbFinalProductValue.PopupTimeout = 1000;
            this.htbFinalProductValue.SelectedItem = null;
            this.htbFinalProductValue.ShowPopDown = false;
            this.htbFinalProductValue.ShowPopupOnEnter = true;
            this.htbFinalProductValue.Size = new System.Drawing.Size(79, 20);
            this.htbFinalProductValue.TabIndex = 5;
            this.htbFinalProductValue.UseItemsAsHeader = false;
            this.htbFinalProductValue.Validating += new System.ComponentModel.CancelEventHandler(this.htbProductValue_Validating);
            // 
            // lbFinalProductValue
            // 
            this.lbFinalProductValue.AutoSize = true;
            this.lbFinalProductValue.Location = new System.Drawing.Point(531, 49);
            this.lbFinalProductValue.Name = "lbFinalProductValue";
            this.lbFinalProductValue.Size = new System.Drawing.Size(93, 13);
            this.lbFinalProductValue.TabIndex = 51;
            this.lbFinalProductValue.Text = "Valor Mensal Final";
            // 
            // lbProductValue
            // 
            this.lbProductValue.AutoSize = true;
            this.lbProductValue.Location = new System.Drawing.Point(446, 49);
            this.lbProductValue.Name = "lbProductValue";
            this.lbProductValue.Size = new System.Drawing.Size(68, 13);
            this.lbProductValue.TabIndex = 53;
            this.lbProductValue.Text = "Valor Mensal";
            // 
            // htbProductValue
            // 
            this.htbProductValue.Blocked = false;
            this.htbProductValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbProductValue.DontProcessValidating = false;
            this.htbProductValue.DontValidate = false;
            this.htbProductValue.EnableAsyncSearch = false;
            this.htbProductValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbProductValue.IsDigits = false;
            this.htbProductValue.IsDropDown = false;
            this.htbProductValue.IsFloat = false;
            this.htbProductValue.Location = new System.Drawing.Point(449, 65);
            this.htbProductValue.MaxTextLength = int.MaxValue;
            this.htbProductValue.Name = "htbProductValue";
            this.htbProductValue.PopupTimeout = 1000;
            this.htbProductValue.ReadOnly = true;
            this.htbProductValue.SelectedItem = null;
            this.htbProductValue.ShowPopDown = false;
            this.htbProductValue.ShowPopupOnEnter = true;
            this.htbProductValue.Size = new System.Drawing.Size(79, 20);
            this.htbProductValue.TabIndex = 4;
            this.htbProductValue.TabStop = false;
            this.htbProductValue.UseItemsAsHeader = false;
            // 
            // DiscountInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "DiscountInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(636, 206);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

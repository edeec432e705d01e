/*
 * Loads, validates and saves income entries. In edit mode LoadFields fills the fields from an
 * existing Deal and locks the prorated options. On confirm, OnConfirmClicked copies the chosen
 * person and product ids into fields, runs ValidateFields and, through the permission manager,
 * calls InsertIncome or UpdateIncome. A non-prorated insert writes a Deal, then an Income that
 * points at it, then, when a product is chosen, a RelIncomeProduct link with the same amount.
 * Amounts travel as currency text, and the "R$ " prefix is stripped before parsing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using System.Linq;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa;
using TalnoZa.Patterns;
using System.Windows.Forms;
using TalnoZa.Data.TextBox;
using TalnoZa.KurupiText.Data.TextBox;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Input de Lançamento de Receitas
    /// </summary> 
    public class IncomeInputControl : InputControl
    {
        #region Atributos
        /// <summary>
        /// Set by LoadFields in edit mode and then changed and saved by UpdateIncome, so an edit
        /// relies on LoadFields having run first.
        /// </summary>
        Deal _objDeal;
        /// <summary>
        /// Copied from the selection boxes at confirm time; zero or less is read as no selection by
        /// the save paths.
        /// </summary>
        private long _personId;
        private long _productId;
        #endregion

        #region Componentes
        private IContainer components;
        protected HyperTextBox htbDescription;
        protected Label label1;
        protected HyperTextBox htbAmount;
        protected Label label3;
        private HyperTextBox htbDealDate;
        protected Label label5;
        private Label lblProrated;
        private NumericUpDown nudProrated;
        private RadioButton rdbProrated;
        private RadioButton rdbContingency;
        private DataHyperTextBox htbPaymentMethod;
        protected Label lblPaymentMethod;
        protected Label label4;
        protected Label label2;
        private QueryKurupiTextBox htbName;
        private DataHyperTextBox htbProduct;
        #endregion

        #region Propriedades
        public long PersonId
        {
            get
            {
                return _personId;
            }
            set
            {
                _personId = value;
            }
        }

        public long ProductId
        {
            get
            {
                return _productId;
            }

            set
            {
                _productId = value;
            }
        }

        #endregion

        #region Construtores
        public IncomeInputControl()
            : base()
        {
            InitializeComponent();

            // The fixed "Outros" entry has value -1, which HtbProductSelectionChanged and
            // InsertIncome treat as no real product.
            htbProduct.AdditionalItems.Add(new HyperTextItem("Outros", -1));

            // Offers today's date in the dd/MM/yyyy form that the masked date box uses.
            htbDealDate.Items.Add(new HyperTextItem(DateTime.Today.ToString("dd/MM/yyyy")));

        }
        #endregion
        #region Funções e Procedimentos
        /// <summary>
        /// Ao carregar os campos
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();

            // The Deal object supplies payment method, person and prorated state, while the raw
            // row for the same id supplies description, amount and date.
            _objDeal = new Deal(Convert.ToInt64(InputDataRow["id"]));

            DataObjectRow row = Deal.Select(Convert.ToInt64(InputDataRow["ID"]));

            htbDescription.Text = row["DESCRIPTION"].ToString();
            // Shown as currency text; the save paths strip "R$ " from this text before parsing it
            // back.
            htbAmount.Text = string.Format("{0:C}", Convert.ToDouble(row["AMOUNT"]));
            htbDealDate.Text = Convert.ToDateTime(row["DEAL_DATE"]).ToString("dd/MM/yyyy");
            // A payment method id of 0 means none and leaves the box empty.
            htbPaymentMethod.Text = _objDeal.PaymentMethodId != 0
                                        ? new PaymentMethod(Convert.ToInt64(_objDeal.PaymentMethodId)).Name
                                        : string.Empty;

            // A null person clears the selection with value 0, which OnConfirmClicked later reads
            // as no person.
            if (_objDeal.PersonId != null)
            {
                htbName.SetSelectedItem(new Person(Convert.ToInt64(_objDeal.PersonId)).Name, _objDeal.PersonId);
            }
            else
            {
                htbName.SetSelectedItem("", 0);
            }

            if (_objDeal.Prorated)
            {
                rdbProrated.Checked = true;
                // The designer limits this spinner to 2 through 48.
                nudProrated.Value = _objDeal.GetParcelsCount();
            }
            else
            {
                rdbContingency.Checked = true;
            }


            if (htbPaymentMethod.SelectedItem != null)
            {
                _objDeal.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);
            }

            // Prorated state is shown but locked when editing, because UpdateIncome never changes
            // it.
            lblProrated.Enabled = nudProrated.Enabled = rdbProrated.Enabled = rdbContingency.Enabled = false;
        }

        /// <summary>
        /// Evento ao clicar no botão Confirmar.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            // Convert.ToInt64 turns a null SelectedValue into 0, which the save paths read as
            // nothing chosen.
            PersonId = Convert.ToInt64(htbName.SelectedValue);
            ProductId = Convert.ToInt64(htbProduct.SelectedValue);

            if (ValidateFields())
            {
                // Roles other than Insert and Edit do nothing here.
                switch (InputRole)
                {
                    case InputRoles.Insert:
                        // The permission manager runs the action with a time span of
                        // TimeSessionCritical seconds. InsertIncome's PermissionRequired attribute
                        // names the permission it needs.
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertIncome(),
                                                                              TimeSpan.FromSeconds(
                                                                                  SingletonPattern<AppRegistry>.
                                                                                      Instance.TimeSessionCritical));
                        break;

                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateIncome(),
                                                                              TimeSpan.FromSeconds(
                                                                                  SingletonPattern<AppRegistry>.
                                                                                      Instance.TimeSessionCritical));
                        break;
                }
            }
        }

        [PermissionRequired("Secretaria\\Receitas e Despesas\\Lançar Receitas")]
        public void InsertIncome()
        {
            if (rdbProrated.Checked)
            {
                using (var frmControlContainer = new DlgFastInputControlContainer())
                {
                    frmControlContainer.Text = "Confirmar Parcelas...";

                    frmControlContainer.Description = "Confirme os dados das parcelas abaixo.";

                    var inputParcels = new ProratedDealInputControl(new List<DealInfo>());
                    // Parsed without "R$ ", formatted with F to two decimals and parsed again, so
                    // with a comma-decimal culture "10,5" becomes 10,50.
                    inputParcels.Amount =
                        Convert.ToDecimal(
                            String.Format("{0:F}",
                                          Convert.ToDecimal(htbAmount.Text.Replace("R$ ", ""))));
                    inputParcels.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);

                    throw new Exception("Ajustar o recebimento das parcelas ja prontas no controle");

                }
            }
            else
            {
                var deal = new Deal();
                var income = new Income();
                var newRelIncomeProduct = new RelIncomeProduct((IDbTransaction)null);

                // ValidateFields has already rewritten this text as currency, so only the prefix
                // needs removing.
                deal.Amount = Convert.ToDecimal(htbAmount.Text.Replace("R$ ", ""));
                deal.Description = htbDescription.Text;
                deal.DealDate = Convert.ToDateTime(htbDealDate.Text);
                // Every income inserted here gets OperationType 1 and has the prorated,
                // proportional-payment and accord flags off.
                deal.OperationType = 1;
                deal.Prorated = false;
                if (htbPaymentMethod.SelectedItem != null)
                {
                    deal.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);
                }
                // Ties the deal to the active cashier of the last authenticated person.
                deal.ActiveCashierDealId = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId;
                deal.IsPropPayment = false;
                deal.UseAccord = false;
                // A person is set only when an id was chosen and the name text is not empty, so
                // clearing the text after a selection leaves the deal without a person.
                if (_personId > 0 && htbName.Text != "")
                {
                    deal.PersonId = _personId;
                }
                deal.CreateDate = DateTime.Now;

                // Order matters: deal.Insert must run first so that deal.Id exists for the Income,
                // and income.Insert must run before the product link so that income.Id exists.
                deal.Insert();

                income.DealId = deal.Id;

                income.Insert();

                // Both 0 (no selection) and -1 ("Outros") skip the product link.
                if (_productId > 0)
                {
                    newRelIncomeProduct.IncomeId = income.Id;
                    newRelIncomeProduct.ProductId = _productId;
                    newRelIncomeProduct.Amount = deal.Amount;

                    newRelIncomeProduct.Insert();
                }



                // After an insert the list is refreshed and the form is emptied for the next
                // entry, with the cursor back on the description.
                RefreshTable();
                ClearFields();
                HideMessage();
                htbDescription.Focus();
            }
        }

        void UpdateIncome()
        {
            _objDeal.Description = htbDescription.Text;
            // Rounds to two decimals through F formatting, as the prorated insert does.
            _objDeal.Amount = Convert.ToDecimal(String.Format("{0:F}", Convert.ToDecimal(htbAmount.Text.Replace("R$ ", ""))));
            _objDeal.DealDate = Convert.ToDateTime(htbDealDate.Text);
            // A person is only ever replaced here, never removed, so clearing the name keeps the
            // stored person.
            if (_personId > 0)
            {
                _objDeal.PersonId = _personId;
            }
            if (htbPaymentMethod.SelectedItem != null)
            {
                _objDeal.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);
            }

            _objDeal.Update();

            // Unlike InsertIncome, the fields are kept after saving.
            RefreshTable();

            HideMessage();
            htbDescription.Focus();
        }


        /// <summary>
        /// Runs when the amount box loses focus. Empty text becomes "0,00", then the text is
        /// reformatted as currency. Unparsable text shows an error and returns focus without
        /// cancelling the event.
        /// </summary>
        private void htbAmount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (htbAmount.Text.Length == 0)
                {
                    htbAmount.Text = "0,00";
                }
                htbAmount.Text = string.Format("{0:C}", Convert.ToDouble(htbAmount.Text.Replace("R$ ", "")));
                HideMessage();
            }
            catch (FormatException)
            {
                ShowMessage(MessageTypes.Error, "Formato de valor inválido.");
                htbAmount.Focus();

            }
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so the count spinner and its label are
            // enabled only while prorated is checked.
            nudProrated.Enabled = lblProrated.Enabled = rdbProrated.Checked;
        }

        /// <summary>
        /// Limpar campos.
        /// </summary>
        protected void ClearFields()
        {
            // PersonId and ProductId keep their values until the next confirm overwrites them.
            htbDescription.Clear();
            htbAmount.Clear();
            htbDealDate.Clear();
            htbPaymentMethod.Clear();
            htbProduct.Clear();
            htbName.Clear();
        }

        /// <summary>
        /// Valida campos
        /// </summary>
        protected bool ValidateFields()
        {
            HideMessage();

            // Description, date and amount are checked in that order, and the first failure stops
            // validation.
            if (ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição."))
            {
                return false;
            }

            if (ErrorOnTextEmpty(htbDealDate, true, true, "É necessário preencher o campo Vencimento."))
            {
                return false;
            }

            try
            {
                if (ErrorOnTextEmpty(htbAmount, true, true, "É necessário preencher o campo Valor."))
                {
                    return false;
                }

                // Dots are removed as thousands separators before parsing, so with a comma-decimal
                // culture "R$ 1.234,56" parses as 1234,56. The result is written back as currency
                // text for the save paths to read.
                htbAmount.Text = string.Format("{0:C}", Convert.ToDouble(htbAmount.Text.Replace(".", "").
                                                                               Replace("R$ ", "")));
                return true;

            }
            catch (FormatException)
            {
                ShowMessage(MessageTypes.Error, "Formato de Valor inválido.");
                return false;
            }
        }

        private void htbPaymentMethod_ItemNotInCollection(object sender, EventArgs e)
        {
            // Text that matches no payment method is discarded and focus returns to the box.
            htbPaymentMethod.Clear();
            htbPaymentMethod.Focus();
        }

        private void HtbProductSelectionChanged(object sender, EventArgs e)
        {
            // A null selection, as when the box is cleared, leaves the other fields alone.
            if (htbProduct.SelectedValue == null)
            {
                return;
            }
            var productId = Convert.ToInt64(htbProduct.SelectedValue);

            if (productId == -1)
            {
                // "Outros" clears the description and sets a zero amount.
                htbDescription.Text = string.Empty;
                htbAmount.Text = 0.ToString("C");
                return;
            }

            // Loads the product and overwrites whatever description and amount were typed.
            var product = new Product(productId);

            htbDescription.Text = product.Description;
            htbAmount.Text = product.ProductValue.ToString("C");

        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. By default "Eventual" is checked and the parcel spinner is disabled at
        /// 2. The name box queries PERSON rows with a non-empty NAME, and the payment method and
        /// product boxes list ID/NAME and ID/DESCRIPTION from their tables.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbDescription = new HyperTextBox();
            this.label1 = new Label();
            this.htbAmount = new HyperTextBox();
            this.label3 = new Label();
            this.htbDealDate = new HyperTextBox();
            this.label5 = new Label();
            this.lblProrated = new Label();
            this.nudProrated = new NumericUpDown();
            this.rdbProrated = new RadioButton();
            this.rdbContingency = new RadioButton();
            this.htbPaymentMethod = new DataHyperTextBox();
            this.lblPaymentMethod = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.htbName = new QueryKurupiTextBox();
            this.htbProduct = new DataHyperTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((ISupportInitialize)(this.nudProrated)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbProduct);
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbPaymentMethod);
            this.pnlUserArea.Controls.Add(this.lblPaymentMethod);
            this.pnlUserArea.Controls.Add(this.lblProrated);
            this.pnlUserArea.Controls.Add(this.nudProrated);
            this.pnlUserArea.Controls.Add(this.rdbProrated);
            this.pnlUserArea.Controls.Add(this.rdbContingency);
            this.pnlUserArea.Controls.Add(this.htbDealDate);
            this.pnlUserArea.Controls.Add(this.label5);
            this.pnlUserArea.Controls.Add(this.htbAmount);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 201);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDescription, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbAmount, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label5, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDealDate, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.rdbContingency, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.rdbProrated, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.nudProrated, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.lblProrated, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.lblPaymentMethod, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbPaymentMethod, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label4, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbProduct, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 144);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // btCancel
            // 
            this.btCancel.TabIndex = 10;
            // 
            // btConfirm
            // 
            this.btConfirm.TabIndex = 9;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 173);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.Location = new System.Drawing.Point(195, 66);
            this.htbDescription.MaxTextLength = int.MaxValue;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.Size = new System.Drawing.Size(334, 20);
            this.htbDescription.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(192, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Descrição";
            // 
            // htbAmount
            // 
            this.htbAmount.Blocked = false;
            this.htbAmount.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbAmount.DontProcessValidating = false;
            this.htbAmount.DontValidate = false;
            this.htbAmount.IsDigits = false;
            this.htbAmount.IsDropDown = false;
            this.htbAmount.Location = new System.Drawing.Point(535, 66);
            this.htbAmount.MaxTextLength = int.MaxValue;
            this.htbAmount.Name = "htbAmount";
            this.htbAmount.SelectedItem = null;
            this.htbAmount.ShowPopDown = false;
            this.htbAmount.Size = new System.Drawing.Size(81, 20);
            this.htbAmount.TabIndex = 3;
            this.htbAmount.Validating += new CancelEventHandler(this.htbAmount_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(532, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Valor (R$)";
            // 
            // htbDealDate
            // 
            this.htbDealDate.Blocked = false;
            this.htbDealDate.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDealDate.DontProcessValidating = false;
            this.htbDealDate.DontValidate = false;
            this.htbDealDate.IsDigits = false;
            this.htbDealDate.IsDropDown = false;
            this.htbDealDate.Location = new System.Drawing.Point(20, 105);
            this.htbDealDate.Mask = "00/00/0000";
            this.htbDealDate.MaxTextLength = int.MaxValue;
            this.htbDealDate.Name = "htbDealDate";
            this.htbDealDate.SelectedItem = null;
            this.htbDealDate.ShowPopDown = true;
            this.htbDealDate.Size = new System.Drawing.Size(74, 20);
            this.htbDealDate.TabIndex = 4;
            this.htbDealDate.ValidatingType = typeof(DateTime);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 55;
            this.label5.Text = "Vencimento";
            // 
            // lblProrated
            // 
            this.lblProrated.AutoSize = true;
            this.lblProrated.Enabled = false;
            this.lblProrated.Location = new System.Drawing.Point(483, 108);
            this.lblProrated.Name = "lblProrated";
            this.lblProrated.Size = new System.Drawing.Size(35, 13);
            this.lblProrated.TabIndex = 7;
            this.lblProrated.Text = "vezes";
            // 
            // nudProrated
            // 
            this.nudProrated.Enabled = false;
            this.nudProrated.Location = new System.Drawing.Point(441, 106);
            this.nudProrated.Maximum = new decimal(new int[] {
            48,
            0,
            0,
            0});
            this.nudProrated.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudProrated.Name = "nudProrated";
            this.nudProrated.Size = new System.Drawing.Size(40, 20);
            this.nudProrated.TabIndex = 8;
            this.nudProrated.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // rdbProrated
            // 
            this.rdbProrated.AutoSize = true;
            this.rdbProrated.Location = new System.Drawing.Point(354, 106);
            this.rdbProrated.Name = "rdbProrated";
            this.rdbProrated.Size = new System.Drawing.Size(90, 17);
            this.rdbProrated.TabIndex = 7;
            this.rdbProrated.Text = "Parcelada em";
            this.rdbProrated.UseVisualStyleBackColor = true;
            this.rdbProrated.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // rdbContingency
            // 
            this.rdbContingency.AutoSize = true;
            this.rdbContingency.Checked = true;
            this.rdbContingency.Location = new System.Drawing.Point(281, 106);
            this.rdbContingency.Name = "rdbContingency";
            this.rdbContingency.Size = new System.Drawing.Size(67, 17);
            this.rdbContingency.TabIndex = 6;
            this.rdbContingency.TabStop = true;
            this.rdbContingency.Text = "Eventual";
            this.rdbContingency.UseVisualStyleBackColor = true;
            this.rdbContingency.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // htbPaymentMethod
            // 
            this.htbPaymentMethod.Blocked = true;
            this.htbPaymentMethod.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbPaymentMethod.DataFieldText = "NAME";
            this.htbPaymentMethod.DataFieldValue = "ID";
            this.htbPaymentMethod.DataTable = "PAYMENT_METHOD";
            this.htbPaymentMethod.DontProcessValidating = false;
            this.htbPaymentMethod.DontValidate = false;
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.Limit = 20;
            this.htbPaymentMethod.Location = new System.Drawing.Point(102, 105);
            this.htbPaymentMethod.MaxTextLength = int.MaxValue;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.Size = new System.Drawing.Size(173, 20);
            this.htbPaymentMethod.TabIndex = 5;
            this.htbPaymentMethod.ItemNotInCollection += new EventHandler(this.htbPaymentMethod_ItemNotInCollection);
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.AutoSize = true;
            this.lblPaymentMethod.Location = new System.Drawing.Point(99, 89);
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            this.lblPaymentMethod.Size = new System.Drawing.Size(108, 13);
            this.lblPaymentMethod.TabIndex = 64;
            this.lblPaymentMethod.Text = "Forma de Pagamento";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 65;
            this.label2.Text = "Produto";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 67;
            this.label4.Text = "Nome";
            // 
            // htbName
            // 
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbName.DataFieldOrderBy = "";
            this.htbName.DataFieldText = "NAME";
            this.htbName.DataFieldValue = "ID";
            this.htbName.DontProcessValidating = false;
            this.htbName.DontValidate = false;
            this.htbName.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.IsFloat = false;
            this.htbName.Limit = 10;
            this.htbName.Location = new System.Drawing.Point(20, 27);
            this.htbName.MaxTextLength = int.MaxValue;
            this.htbName.Name = "htbName";
            this.htbName.PopupTimeout = 1000;
            this.htbName.QuerySQL = "SELECT * FROM PERSON WHERE NAME != ''";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = true;
            this.htbName.ShowPopupOnEnter = true;
            this.htbName.Size = new System.Drawing.Size(596, 20);
            this.htbName.TabIndex = 0;
            // 
            // htbProduct
            // 
            this.htbProduct.Blocked = false;
            this.htbProduct.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbProduct.DataFieldText = "DESCRIPTION";
            this.htbProduct.DataFieldValue = "ID";
            this.htbProduct.DataTable = "PRODUCT";
            this.htbProduct.DontProcessValidating = false;
            this.htbProduct.DontValidate = false;
            this.htbProduct.IsDigits = false;
            this.htbProduct.IsDropDown = true;
            this.htbProduct.Limit = 20;
            this.htbProduct.Location = new System.Drawing.Point(20, 66);
            this.htbProduct.MaxTextLength = int.MaxValue;
            this.htbProduct.Name = "htbProduct";
            this.htbProduct.SelectedItem = null;
            this.htbProduct.ShowPopDown = true;
            this.htbProduct.Size = new System.Drawing.Size(169, 20);
            this.htbProduct.TabIndex = 1;
            this.htbProduct.SelectionChanged += new EventHandler(this.HtbProductSelectionChanged);
            // 
            // IncomeInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "IncomeInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 201);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.nudProrated)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

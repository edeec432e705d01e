/*
 * Provides the form for entering and editing a person's income (a deal with an attached income
 * record), with product, description, amount, due date and payment method fields. In edit mode the
 * base class calls LoadFields, which fills the inputs from the stored deal and keeps it in
 * _objDeal for UpdateIncome. Confirming requires an open cashier and passing ValidateFields, then
 * runs InsertIncome or UpdateIncome through the PermissionManager with the registry's critical
 * session time. Inserting writes a deal, an income, and, when a product is chosen, a product link
 * plus loose classes and a money account credit for the person's pupil record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class PersonIncomeInputControl : InputControl
    {
        /// <summary>
        /// Para object de input
        /// </summary>
        private Deal _objDeal;

        /// <summary>
        /// Recuperar o aluno que vai receber o recebimento
        /// </summary>
        private long _personId;
        public long PersonId
        {
            set { _personId = value; }
            get { return _personId; }
        }

        /// <summary>
        /// Recuperar o produto referente ao recebimento
        /// </summary>
        private long _productId;
        public long ProductId
        {
            set { _productId = value; }
            get { return _productId; }
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        protected TalnoZa.HyperTextBox htbDescription;
        protected System.Windows.Forms.Label label1;
        protected TalnoZa.HyperTextBox htbAmount;
        protected System.Windows.Forms.Label label3;
        private TalnoZa.HyperTextBox htbDealDate;
        protected System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblProrated;
        private System.Windows.Forms.NumericUpDown nudProrated;
        private System.Windows.Forms.RadioButton rdbProrated;
        private System.Windows.Forms.RadioButton rdbContingency;
        private TalnoZa.Data.TextBox.DataHyperTextBox htbPaymentMethod;
        protected System.Windows.Forms.Label lblPaymentMethod;
        protected System.Windows.Forms.Label label2;
        private TalnoZa.Data.TextBox.DataHyperTextBox htbProduct;
        #endregion
        #region Constructor
        /// <summary>
        /// Construtor da tela
        /// </summary>
        public PersonIncomeInputControl()
        {
            InitializeComponent();
            // The "Outros" entry carries value -1, which InsertIncome and
            // htbProduct_SelectionChanged treat as "use or create the generic 'Outros' product".
            htbProduct.AdditionalItems.Add(new TalnoZa.HyperTextItem("Outros", -1));
            // Today's date is offered in the same dd/MM/yyyy form as the field's 00/00/0000 mask
            // and as LoadFields writes it.
            htbDealDate.Items.Add(new TalnoZa.HyperTextItem(DateTime.Today.ToString("dd/MM/yyyy")));
        }
        #endregion

        #region Overrided Methods for Security
        /// <summary>
        /// Onloadfields
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();

            _objDeal = new Deal(Convert.ToInt64(InputDataRow["id"]));
            var dealRow = Deal.Select(Convert.ToInt64(InputDataRow["ID"]));
            htbDescription.Text = dealRow["DESCRIPTION"].ToString();
            // The "{0:n}" format adds group separators and two decimals, e.g. 1234.5 becomes
            // "1.234,50" under a comma-decimal culture.
            htbAmount.Text = String.Format("{0:n}", Convert.ToDouble(dealRow["AMOUNT"]));
            htbDealDate.Text = Convert.ToDateTime(dealRow["DEAL_DATE"]).ToString("dd/MM/yyyy");

            // A payment method id of 0 means none, and the field is left empty instead of loading
            // a PaymentMethod.
            htbPaymentMethod.Text = _objDeal.PaymentMethodId != 0 ? new PaymentMethod(Convert.ToInt64(_objDeal.PaymentMethodId)).Name : string.Empty;

            if (_objDeal.Prorated)
            {
                rdbProrated.Checked = true;
                // Prorated deals show their stored parcel count in the 2 to 48 spinner.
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

            // Disabled last so the prorated or one-off choice shown cannot be changed while
            // editing.
            lblProrated.Enabled = nudProrated.Enabled = rdbProrated.Enabled = rdbContingency.Enabled = false;
        }

        /// <summary>
        /// Botoes, verifica se é de inclusao ou alteracao
        /// </summary>
        protected override void OnConfirmClicked()
        {
            // Without an active cashier nothing is validated or saved; only a warning is shown.
            if (SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId != null)
            {
                if (ValidateFields())
                {
                    // Roles other than Insert and Edit fall through and do nothing after
                    // validation.
                    switch (InputRole)
                    {
                        case InputRoles.Insert:
                            // The call is handed to the PermissionManager as a lambda together
                            // with the critical session time, read from the registry as seconds.
                            SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertIncome(), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
                            break;
                        case InputRoles.Edit:
                            SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateIncome(), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
                            break;
                    }
                }
            }
            else
            {
                MessageBox.Show("Não existe nenhum caixa aberto para você. Certifique-se de ter algum aberto antes de lançar " +
                                "qualquer movimentação.",
                                "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Metodo para inserir a receita
        /// </summary>
        [PermissionRequired(@"Secretaria\Alunos\Pagamentos\Inserir")]
        public void InsertIncome()
        {
            if (rdbProrated.Checked)
            {
                using (var dlgParcels = new DlgFastInputControlContainer())
                {
                    dlgParcels.Text = "Confirmar Parcelas...";
                    dlgParcels.Description = "Confirme os dados das parcelas abaixo.";
                    var control = new ProratedDealInputControl(new List<DealInfo>());
                    control.Amount = Convert.ToDecimal(String.Format("{0:F}", Convert.ToDecimal(htbAmount.Text.Replace("R$ ", ""))));
                    control.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);
                    throw new Exception("Ajustar o recebimento das parcelas ja prontas no controle");
                }
            }

            // Only the one-off (non-prorated) path reaches this point; the deal is saved with
            // operation type 1 and no prorated, proportional or accord flags.
            var deal = new Deal();
            deal.Amount = Convert.ToDecimal(htbAmount.Text.Replace("R$ ", ""));
            deal.Description = htbDescription.Text;
            deal.DealDate = Convert.ToDateTime(htbDealDate.Text);
            deal.OperationType = 1;
            deal.Prorated = false;
            deal.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);
            deal.ActiveCashierDealId = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId;
            // The paid cashier is the active cashier only for documented payment methods;
            // otherwise it is stored as 0.
            deal.ActiveCashierPaidId = PaymentUtil.IsPaymentMethodDocumented(deal.PaymentMethodId) ? SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId : 0;
            deal.IsPropPayment = false;
            deal.UseAccord = false;

            if (_personId > 0)
                deal.PersonId = _personId;

            deal.CreateDate = DateTime.Now;
            // The deal must be inserted before the income so that deal.Id is available as the
            // income's DealId.
            deal.Insert();

            Income income = new Income();
            income.DealId = deal.Id;
            income.Insert();

            //Pegar o produto relacionado ao recebimento
            _productId = Convert.ToInt64(htbProduct.SelectedValue);

            //Verificar se é o "Outros"
            if (_productId < 0)
            {
                // Verificar se já existe o produto "Outros" cadastrado
                var existingProduct =
                    Product.SelectByDescription("Outros").Where(item => item.ProductType == Constants.ProductType.SimpleProduct).ToList();
                // An existing simple product named "Outros" is reused; only when none is found is
                // a new one created with value 0.
                if (existingProduct.Count > 0)
                {
                    _productId = existingProduct[0].Id;
                }
                else
                {
                    var product = new Product();
                    product.Description = "Outros";
                    product.ProductType = Constants.ProductType.SimpleProduct;
                    product.ProductValue = 0;
                    product.Insert();
                    _productId = product.Id;
                }
            }

            // When the product box had no selection, Convert.ToInt64(null) gives 0 and the deal
            // and income are saved without any product link, loose classes or account credit.
            if (_productId > 0)
            {
                //Inserir na rel_income_product
                RelIncomeProduct relIncomeProduct = new RelIncomeProduct();
                relIncomeProduct.IncomeId = income.Id;
                relIncomeProduct.ProductId = _productId;
                relIncomeProduct.Amount = deal.Amount;
                // The whole deal amount is booked on a single unit of the product with no
                // discount.
                relIncomeProduct.Quantity = 1;
                relIncomeProduct.Description = new Product(_productId).Description;
                relIncomeProduct.ProductDiscount = 0;
                relIncomeProduct.Insert();

                // The pupil is looked up by _personId, so this step assumes the person has a pupil
                // record.
                long pupilId = Pupil.GetByPersonId(_personId).Id;
                var product2 = new Product(_productId);

                //Adicionar as aulas avulsas compradas
                LooseClassUtil.AddLooseClasses(pupilId, product2, deal.Description, relIncomeProduct.Quantity, null);

                //Adicionar movimentação na conta.
                MoneyAccountUtil.AddMoneyAccountCredit(pupilId, product2, relIncomeProduct.Description,
                    relIncomeProduct.Amount, null);
            }

            // Refreshing, clearing and refocusing the description leaves the form ready for the
            // next entry.
            RefreshTable();
            ClearFields();
            HideMessage();

            htbDescription.Focus();
        }
        /// <summary>
        /// Método interno para alteração de receita
        /// </summary>
        [PermissionRequired(@"Secretaria\Receitas e Despesas\Alterar Receitas")]
        public void UpdateIncome()
        {
            _objDeal.Description = htbDescription.Text;
            // The amount is passed through "{0:F}", so it is rounded to the culture's default
            // decimals, e.g. 10,456 becomes 10,46 with two decimals.
            _objDeal.Amount = Convert.ToDecimal(String.Format("{0:F}", Convert.ToDecimal(htbAmount.Text.Replace("R$ ", ""))));
            _objDeal.DealDate = Convert.ToDateTime(htbDealDate.Text);

            if (_personId > 0)
                _objDeal.PersonId = _personId;

            // With no new selection the deal keeps the payment method it already had.
            if (htbPaymentMethod.SelectedItem != null)
            {
                _objDeal.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);
            }

            _objDeal.Update();

            // Unlike InsertIncome, the fields are not cleared, so the edited values stay on
            // screen.
            RefreshTable();
            HideMessage();

            htbDescription.Focus();
        }

        private void HtbAmountValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // An empty amount is treated as zero instead of a format error.
                if (htbAmount.Text.Length == 0)
                {
                    htbAmount.Text = "0,00";
                }

                // The "R$ " prefix written by htbProduct_SelectionChanged is stripped before
                // parsing, and the value is reformatted with group separators.
                htbAmount.Text = String.Format("{0:n}", Convert.ToDouble(htbAmount.Text.Replace("R$ ", "")));
                HideMessage();
            }
            catch (FormatException)
            {
                // On unparseable text the message is shown and focus returns to the field, but the
                // event is not cancelled.
                ShowMessage(MessageTypes.Error, "Formato de valor inválido.");
                htbAmount.Focus();
            }
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so the spinner and its label follow whichever
            // choice is checked.
            nudProrated.Enabled = lblProrated.Enabled = rdbProrated.Checked;
        }

        /// <summary>
        /// apaga a tela
        /// </summary>
        protected void ClearFields()
        {
            // Radio buttons and the parcel spinner are left as they were.
            htbDescription.Clear();
            htbAmount.Clear();
            htbDealDate.Clear();
            htbPaymentMethod.Clear();
            htbProduct.Clear();
        }

        /// <summary>
        /// Verificar integridade das informacoes
        /// </summary>
        protected bool ValidateFields()
        {
            // Checks run in a fixed order and stop at the first failure, which leaves exactly one
            // error message showing.
            HideMessage();

            if (ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição."))
            {
                return false;
            }
            else if (ErrorOnTextEmpty(htbDealDate, true, true, "É necessário preencher o campo Vencimento."))
            {
                return false;
            }
            else if (htbPaymentMethod.SelectedItem == null)
            {
                ShowMessage(MessageTypes.Error, "É necessário preencher o campo Forma de Pagamento.");
                return false;
            }
            else
            {
                try
                {
                    if (ErrorOnTextEmpty(htbAmount, true, true, "É necessário preencher o campo Valor."))
                    {
                        return false;
                    }
                    // Dots are removed before parsing, e.g. "1.234,56" becomes "1234,56", parses
                    // as 1234.56 under a comma-decimal culture and is written back as "1.234,56".
                    htbAmount.Text = String.Format("{0:n}", Convert.ToDouble(htbAmount.Text.Replace(".", "").Replace("R$ ", "")));
                    return true;
                }
                catch (FormatException)
                {
                    ShowMessage(MessageTypes.Error, "Formato de Valor inválido.");
                    return false;
                }
            }
        }

        #endregion

        private void HtbPaymentMethodItemNotInCollection(object sender, EventArgs e)
        {
            // Text that matches no PAYMENT_METHOD row is cleared so the field cannot keep a value
            // with no selected item.
            htbPaymentMethod.Clear();
            htbPaymentMethod.Focus();
        }

        private void htbProduct_SelectionChanged(object sender, EventArgs e)
        {
            // A null selection changes nothing, keeping whatever description and amount were
            // typed.
            if (htbProduct.SelectedValue == null) return;
            var id = Convert.ToInt64(htbProduct.SelectedValue);

            if (id == -1)
            {
                htbDescription.Text = string.Empty;
                // The amount is written in currency format, whose "R$ " prefix the amount parsing
                // strips.
                htbAmount.Text = 0.ToString("C");
            }
            else
            {
                var product = new Product(id);
                htbDescription.Text = product.Description;
                // Picking a real product prefills its description and price, which the user can
                // still change before confirming.
                htbAmount.Text = product.ProductValue.ToString("C");
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two lookup boxes are bound to PRODUCT (DESCRIPTION/ID) and PAYMENT_METHOD (NAME/ID),
        /// and the parcel spinner allows 2 to 48 parcels.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbDescription = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.htbAmount = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.htbDealDate = new TalnoZa.HyperTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblProrated = new System.Windows.Forms.Label();
            this.nudProrated = new System.Windows.Forms.NumericUpDown();
            this.rdbProrated = new System.Windows.Forms.RadioButton();
            this.rdbContingency = new System.Windows.Forms.RadioButton();
            this.htbPaymentMethod = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.lblPaymentMethod = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.htbProduct = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudProrated)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbProduct);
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
            this.pnlUserArea.Size = new System.Drawing.Size(625, 163);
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
            this.pnlUserArea.Controls.SetChildIndex(this.htbProduct, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 106);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            this.pnlButtons.TabIndex = 14;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 135);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.Location = new System.Drawing.Point(195, 26);
            this.htbDescription.MaxTextLength = 2147483647;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.Size = new System.Drawing.Size(319, 20);
            this.htbDescription.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(192, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Descrição";
            // 
            // htbAmount
            // 
            this.htbAmount.Blocked = false;
            this.htbAmount.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbAmount.DontProcessValidating = false;
            this.htbAmount.DontValidate = false;
            this.htbAmount.IsDigits = false;
            this.htbAmount.IsDropDown = false;
            this.htbAmount.Location = new System.Drawing.Point(520, 26);
            this.htbAmount.MaxTextLength = 2147483647;
            this.htbAmount.Name = "htbAmount";
            this.htbAmount.SelectedItem = null;
            this.htbAmount.ShowPopDown = false;
            this.htbAmount.Size = new System.Drawing.Size(81, 20);
            this.htbAmount.TabIndex = 5;
            this.htbAmount.Validating += new System.ComponentModel.CancelEventHandler(this.HtbAmountValidating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(517, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Valor (R$)";
            // 
            // htbDealDate
            // 
            this.htbDealDate.Blocked = false;
            this.htbDealDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDealDate.DontProcessValidating = false;
            this.htbDealDate.DontValidate = false;
            this.htbDealDate.IsDigits = false;
            this.htbDealDate.IsDropDown = false;
            this.htbDealDate.Location = new System.Drawing.Point(20, 70);
            this.htbDealDate.Mask = "00/00/0000";
            this.htbDealDate.MaxTextLength = 2147483647;
            this.htbDealDate.Name = "htbDealDate";
            this.htbDealDate.SelectedItem = null;
            this.htbDealDate.ShowPopDown = true;
            this.htbDealDate.Size = new System.Drawing.Size(67, 20);
            this.htbDealDate.TabIndex = 7;
            this.htbDealDate.ValidatingType = typeof(System.DateTime);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Vencimento";
            // 
            // lblProrated
            // 
            this.lblProrated.AutoSize = true;
            this.lblProrated.Enabled = false;
            this.lblProrated.Location = new System.Drawing.Point(518, 75);
            this.lblProrated.Name = "lblProrated";
            this.lblProrated.Size = new System.Drawing.Size(35, 13);
            this.lblProrated.TabIndex = 13;
            this.lblProrated.Text = "vezes";
            this.lblProrated.Visible = false;
            // 
            // nudProrated
            // 
            this.nudProrated.Enabled = false;
            this.nudProrated.Location = new System.Drawing.Point(476, 73);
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
            this.nudProrated.TabIndex = 12;
            this.nudProrated.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudProrated.Visible = false;
            // 
            // rdbProrated
            // 
            this.rdbProrated.AutoSize = true;
            this.rdbProrated.Location = new System.Drawing.Point(389, 73);
            this.rdbProrated.Name = "rdbProrated";
            this.rdbProrated.Size = new System.Drawing.Size(90, 17);
            this.rdbProrated.TabIndex = 11;
            this.rdbProrated.Text = "Parcelada em";
            this.rdbProrated.UseVisualStyleBackColor = true;
            this.rdbProrated.Visible = false;
            this.rdbProrated.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // rdbContingency
            // 
            this.rdbContingency.AutoSize = true;
            this.rdbContingency.Checked = true;
            this.rdbContingency.Location = new System.Drawing.Point(316, 73);
            this.rdbContingency.Name = "rdbContingency";
            this.rdbContingency.Size = new System.Drawing.Size(67, 17);
            this.rdbContingency.TabIndex = 10;
            this.rdbContingency.TabStop = true;
            this.rdbContingency.Text = "Eventual";
            this.rdbContingency.UseVisualStyleBackColor = true;
            this.rdbContingency.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // htbPaymentMethod
            // 
            this.htbPaymentMethod.Blocked = true;
            this.htbPaymentMethod.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbPaymentMethod.DataFieldText = "NAME";
            this.htbPaymentMethod.DataFieldValue = "ID";
            this.htbPaymentMethod.DataTable = "PAYMENT_METHOD";
            this.htbPaymentMethod.DontProcessValidating = false;
            this.htbPaymentMethod.DontValidate = false;
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.Limit = 20;
            this.htbPaymentMethod.Location = new System.Drawing.Point(104, 70);
            this.htbPaymentMethod.MaxTextLength = 2147483647;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.Size = new System.Drawing.Size(173, 20);
            this.htbPaymentMethod.TabIndex = 9;
            this.htbPaymentMethod.ItemNotInCollection += new System.EventHandler(this.HtbPaymentMethodItemNotInCollection);
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.AutoSize = true;
            this.lblPaymentMethod.Location = new System.Drawing.Point(101, 54);
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            this.lblPaymentMethod.Size = new System.Drawing.Size(108, 13);
            this.lblPaymentMethod.TabIndex = 8;
            this.lblPaymentMethod.Text = "Forma de Pagamento";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Produto";
            // 
            // htbProduct
            // 
            this.htbProduct.Blocked = false;
            this.htbProduct.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbProduct.DataFieldText = "DESCRIPTION";
            this.htbProduct.DataFieldValue = "ID";
            this.htbProduct.DataTable = "PRODUCT";
            this.htbProduct.DontProcessValidating = false;
            this.htbProduct.DontValidate = false;
            this.htbProduct.IsDigits = false;
            this.htbProduct.IsDropDown = true;
            this.htbProduct.Limit = 20;
            this.htbProduct.Location = new System.Drawing.Point(20, 26);
            this.htbProduct.MaxTextLength = 2147483647;
            this.htbProduct.Name = "htbProduct";
            this.htbProduct.SelectedItem = null;
            this.htbProduct.ShowPopDown = true;
            this.htbProduct.Size = new System.Drawing.Size(169, 20);
            this.htbProduct.TabIndex = 1;
            this.htbProduct.SelectionChanged += new System.EventHandler(this.htbProduct_SelectionChanged);
            // 
            // PupilIncomeInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PupilIncomeInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 163);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudProrated)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * Takes one person's payment. The form loads that person's plans into a combo box, plus a
 * "products only" entry. It builds a gross value from the plan total times a proportion plus loose
 * products, applies fine and discount to get a final value, and splits that into parcels. Most
 * amounts are stored as the text of their boxes: the BruteValue, Discount, Fine, FirstParcel and
 * Parcels properties read and write that text, so each recomputation flows through them
 * (UpdateBruteValueField, then UpdateFinalValue, then UpdateParcels). A caller sets PupilId,
 * PersonalTrainerId or PersonId before the form loads; OnLoad then builds the plan list and runs
 * the first computation while _eventsOff mutes the change handlers. OnConfirmClick writes the
 * receipt, deals, incomes, product links, stock moves, money-account entries and the plan's next
 * due date inside one database transaction, then prints and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Asynchronous;
using TalnoZa.ComboBox;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.ListView;
using TalnoZa.Patterns;
using ControlsLib.Date;
using PersonalTrainerPlugin.Sections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Validation;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.EnumsUtil;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// classe de dialogo para o controle de pagamentos
    /// </summary>
    public class DlgPayment : Form
    {
        /// <summary>
        /// Multiplier applied to the plan value when the gross is built. It is 1 for a full period;
        /// UpdateProportional sets it to the fraction of the period between the plan's Pay date and
        /// the chosen due date.
        /// </summary>
        private decimal _proportion = 1;
        /// <summary>
        /// Next due date for the plan. It stays MinValue until UpdateNextPay computes it or the
        /// user types one. It feeds the period label, the receipt text and the proportion, and on
        /// confirm it becomes the plan's new Pay date.
        /// </summary>
        private DateTime _nextPay = DateTime.MinValue; 
        /// <summary>
        /// Holds the single "Products" table of loose items bound to dlvProducts. It is created
        /// only when the form runs outside the designer, so it is null there.
        /// </summary>
        private readonly DataSet _productsDataSet;
        /// <summary>
        /// Payment methods whose type is MoneyAccount. Everywhere in this form only the first
        /// entry's Id stands for "paid from the money account", so any code that indexes [0] needs
        /// at least one such method.
        /// </summary>
        private readonly List<PaymentMethod> _paymentMethodsMoneyAccount;
        
        /// <summary>
        /// Valor do plano que esta selecionado no combo
        /// </summary>
        private decimal _planValue;
        /// <summary>
        /// Sum of LIQUID_VALUE over the loose product rows. UpdateExtraProductsValue rebuilds it
        /// from the table, while removing and altering a row adjust it by difference instead.
        /// </summary>
        private decimal _extraProductsValue;
        /// <summary>
        /// Parcel count proposed by CalcSuggestedParcels. RefreshParcels falls back to it in plans
        /// mode when no parcel list exists yet, and a payment method change only rebuilds parcels
        /// when the new suggestion differs from this value.
        /// </summary>
        private int _suggestedParcels = 1;
        /// <summary>
        /// Shared tooltip used by htbParcels_Validating to show the hint about extra items going
        /// into the first parcel.
        /// </summary>
        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Gets or sets Load Scheme Id
        /// </summary>
        /// <value>LoadSchemeId</value>
        public long LoadSchemeId { get; set; } 
        /// <summary>
        /// Pupil id. It is set directly through PupilId or derived through PersonId.
        /// InitializeSchemeTable uses it to list pupil plans, and confirm uses it to add loose
        /// classes and reactivate the pupil.
        /// </summary>
        private long _pupilId;
        /// <summary>
        /// Stays true from construction until OnLoad finishes. While it is set, the plan combo and
        /// payment-method handlers return at once, so the initial fill does not trigger
        /// recomputations.
        /// </summary>
        private bool _eventsOff = true;

        private long _personalTrainerId;
        private long _schemeId;
        /// <summary>
        /// Plan link chosen by RefreshSchemeData: either a pupil link or a personal trainer link,
        /// marked by SchemeType. Its Pay date is the start of the period being paid. Fine, next
        /// pay, proportion, parcels and receipt all read it, so it must be loaded before those run.
        /// </summary>
        private IRelPersonScheme _relPersonScheme;
        /// <summary>
        /// Backing field for FinalValue. It keeps full decimal precision, while the text box shows
        /// two places.
        /// </summary>
        private decimal _finalValue;
        /// <summary>
        /// Parcels produced by PaymentUtil.MakeParcels. Each UpdateParcels call replaces the list.
        /// The parcel dialog can edit it, and OnConfirmClick stores deal and income ids in it and
        /// may insert extra entries before the receipt footer is built.
        /// </summary>
        private List<Util.DealInfo> _parcelsData = new List<Util.DealInfo>();
        private Person _person;
        private long _personId;
        /// <summary>
        /// Created in the constructor. RefreshDiscount asks it for the discount that applies to the
        /// plan as the scheme builder currently holds it.
        /// </summary>
        private readonly Util.DiscountUtil _discountUtil;

        /// <summary>
        /// Fine amount and fine mode are read from the registry once, when the form is built. A
        /// registry change made while the dialog is open is not seen by it.
        /// </summary>
        private readonly decimal _fineValue = (decimal)SingletonPattern<AppRegistry>.Instance.FineValue;
        private readonly int _fineMode = SingletonPattern<AppRegistry>.Instance.FineMode;
        /// <summary>
        /// Layout bounds captured in OnLoad. SetPlansModeEnable uses them to restore the plan
        /// layout after products-only mode has moved and stretched these controls.
        /// </summary>
        private Rectangle _schemeControlOriginalBounds;
        private Rectangle _productsPanelOriginalBounds;
        private Rectangle _htbPaymentMethodOriginalBounds;
        public Rectangle _lblPaymentMethodOriginalBounds { get; set; }
        /// <summary>
        /// False while the "products only" entry is selected. It then zeroes the fine, hides the
        /// due-date and proportional controls, and skips plan updates, commissions and plan lines
        /// on the receipt.
        /// </summary>
        public bool PlansModeEnabled = true;

        /// <summary>
        /// Aluno que realiza o pagamento
        /// </summary>
        public long PupilId
        {
            get { return _pupilId; }
            set
            {
                // Loads the person from the pupil id, titles the form and hands the person to the
                // scheme builder. It does not set _personalTrainerId. The picture is fetched
                // through the asynchronous manager, and its result is passed to ShowPersonPicture.
                _pupilId = value;
                _person = Person.GetFromPupilId(_pupilId);
                _personId = _person.Id;
                lbTitle.Text = "Pagamento de " + _person.Name;
                schemeBuilderControlMain.Person = _person;
                SingletonPattern<AsynchronousActionManager>.Instance.Add(
                    () => PersonPicture.SelectByPerson(_person.Id).Picture,
                    state => ShowPersonPicture(state as Image));
            }
        }

        /// <summary>
        /// Personal trainer que realiza o pagamento
        /// </summary>
        public long PersonalTrainerId
        {
            get { return _personalTrainerId; }
            set
            {
                // Same as PupilId but resolves the person through the personal trainer id;
                // _pupilId is left unchanged.
                _personalTrainerId = value;
                _person = Person.GetFromPersonalTrainerId(_personalTrainerId);
                _personId = _person.Id;
                lbTitle.Text = "Pagamento de " + _person.Name;
                schemeBuilderControlMain.Person = _person;
                SingletonPattern<AsynchronousActionManager>.Instance.Add(
                    () => PersonPicture.SelectByPerson(_person.Id).Picture,
                    state => ShowPersonPicture(state as Image));
            }
        }

        /// <summary>
        /// Pessoa que realiza o pagamento
        /// </summary>
        public long PersonId
        {
            get { return _personId; }
            set
            {
                // Unlike the other two setters, this one derives both the pupil id and the trainer
                // id from the person. The database work is skipped in design mode, so only the id
                // is stored there.
                _personId = value;
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    _person = new Person(value);
                    _pupilId = Pupil.GetByPersonId(value).Id;
                    _personalTrainerId = PersonalTrainer.GetByPersonId(value).Id;
                    lbTitle.Text = "Pagamento de " + _person.Name;
                    schemeBuilderControlMain.Person = _person;
                    SingletonPattern<AsynchronousActionManager>.Instance.Add(
                        () => PersonPicture.SelectByPerson(_person.Id).Picture,
                        state => ShowPersonPicture(state as Image));
                }
            }
        }

        public DlgPayment()
        {
             // True only when the usage mode is Runtime. Together with !DesignMode it skips all
             // data setup in the designer, which leaves the data set and discount helper null
             // there.
             bool underDevelopment = LicenseManager.UsageMode == LicenseUsageMode.Runtime; 
            InitializeComponent();            
            if (underDevelopment && !DesignMode)
            {
                _productsDataSet = new DataSet("ProductsDataSet");

                // The fine box label defaults to a percent caption. In value mode it is switched
                // to a currency caption, matching the two-decimal format the Fine setter uses in
                // that mode.
                if (_fineMode == Constants.FineMode.Value)
                {
                    lblFine.Text = "Multa(R$)";
                }
                _discountUtil = Util.DiscountUtil.Create();
                // An empty payment method is set so CalcSuggestedParcels and UpdateParcels can
                // read SelectedPaymentMethod.Id before the user picks one.
                SelectedPaymentMethod = new PaymentMethod();
                // The active cashier and employee come from the last authenticated person. OnLoad
                // closes the dialog when the cashier id is not positive, and every deal written on
                // confirm carries this cashier id.
                _activeCashierId = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId;
                _employeePersonId = SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId;
                // Column order is description, unit value, quantity, discount, total.
                // ChangeProductItem and dlvProducts_ItemFill address SubItems by index in exactly
                // this order, so reordering these calls changes what those methods read.
                AddProductColumn("DESCRIPTION", "Descrição", null, 280);
                AddProductColumn("PRODUCT_VALUE", "V. Unitário", "{0:n}", 80);
                AddProductColumn("QUANTITY", "Qtd.", "{0}", 50);
                AddProductColumn("DISCOUNT", "Desc.", "{0:n} %", 60);
                AddProductColumn("LIQUID_VALUE", "Total", "{0:n}", 80);

                // The column order here must match the object array that OnInsertClick adds: ID,
                // CATEGORY_ID, DESCRIPTION, LIQUID_VALUE, PRODUCT_VALUE, QUANTITY, DISCOUNT,
                // EXPIRATION_DATE.
                DataTable products = new DataTable("Products");
                products.Columns.Add("ID");
                products.Columns.Add("CATEGORY_ID", typeof(long));
                products.Columns.Add("DESCRIPTION", typeof(string));
                products.Columns.Add("LIQUID_VALUE", typeof(Decimal));
                products.Columns.Add("PRODUCT_VALUE", typeof(Decimal));
                products.Columns.Add("QUANTITY", typeof(int));
                products.Columns.Add("DISCOUNT", typeof(decimal));
                products.Columns.Add("EXPIRATION_DATE", typeof(DateTime));
                _productsDataSet.Tables.Add(products);
                _paymentMethodsMoneyAccount = PaymentMethod.SelectAll().Where(item => item.PaymentType == Constants.PaymentType.MoneyAccount).ToList();

                // The ticket sale box appears only when the registry enables it. Its checked state
                // is copied onto every income written on confirm.
                chkNeedTicktSale.Visible = SingletonPattern<AppRegistry>.Instance.UseTicketSale;
            }
        }

        /// <summary>
        /// Obtém o vínculo do plano da pessoa dentro da transação informada.
        /// </summary>
        protected virtual IRelPersonScheme GetRelPersonScheme(IDbTransaction transaction)
        {
            // Re-reads the plan link by Id inside the confirm transaction, so later updates to Pay
            // run in that transaction. The concrete type follows the SchemeType that
            // RefreshSchemeData stamped on the link.
            if (_relPersonScheme.SchemeType == EnumSchemeType.PupilScheme)
            {
                return new RelPupilScheme(_relPersonScheme.Id, transaction);
            }
            return new RelPersonalTrainerScheme(_relPersonScheme.Id, transaction);

        }
        /// <summary>
        /// Method AddProductColumn
        /// </summary>
        /// <param name="fieldName">A fieldName instance of String</param>
        /// <param name="alias">A alias instance of String</param>
        /// <param name="format">A format instance of String</param>
        /// <param name="width">A width instance of Int32</param>
        private void AddProductColumn(string fieldName, string alias, string format, int width)
        {
            // A non-null format selects the overload with a format string and left alignment.
            // Without a format, the column shows the raw value.
            if (format != null)
            {
                dlvProducts.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            }
            else
            {
                dlvProducts.AddColumnField(fieldName, alias, width);
            }
        }
        /// <summary>
        /// valida os campos
        /// </summary>
        /// <returns></returns>
        private bool ValidateFields()
        {
            //verifica se o aluno foi informado
            if (_person == null)
            {
                // Checks run in order and stop at the first failure, after showing a message. A
                // payment method is only required when the final value is above zero, so a
                // zero-value payment passes without one.
                MessageBox.Show(this,
                    "É necessário escolher algum cliente para finalizar o pagamento.",
                    "Erro de Preenchimento",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            if (htbPaymentMethod.SelectedItem == null && FinalValue > 0)
            {
                MessageBox.Show(this,
                   "É necessário escolher alguma forma de pagamento.",
                   "Erro de Preenchimento",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                return false;
            }
            // The parcel count is only demanded while its box is visible.
            if (htbParcels.Visible && htbParcels.Text == string.Empty)
            {
                MessageBox.Show(this,
                  "É necessário definir a quantidade de parcelas.",
                  "Erro de Preenchimento",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
                return false;
            }
            // The masked date keeps its slashes even when empty, so they are stripped before the
            // emptiness test. The check only applies to combo indexes above 0.
            if (PlansModeEnabled && cmbSchemes.SelectedIndex > 0 && htbNextPay.Text.Replace("/", "").Trim() == string.Empty)
            {
                MessageBox.Show(this,
                  "É necessário definir o dia do próximo vencimento para o plano em questão.",
                  "Erro de Preenchimento",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
                return false;
            }
            if (_person != null)
            {
                // The duplicate search covers today only, from midnight to the last millisecond
                // before the next midnight. At 15:00, for example, it spans 00:00:00.000 to
                // 23:59:59.999 of the same day. Answering Yes lets the payment go ahead anyway.
                DateTime repeatingPaymentsGroupDate = DateTime.Now;
                if (Deal.CheckRepeatedPayments(repeatingPaymentsGroupDate.Date, DateTime.Now.AddDays(1).AddMilliseconds(-1), _person.Id, FinalValue))
                {
                    if (System.Windows.Forms.MessageBox.Show(this, "Já houve um lançamento com valor similar para essa pessoa hoje. Realmente deseja confirmar esse pagamento ?", "Valor similar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Method InitializeSchemeTable
        /// </summary>
        protected void InitializeSchemeTable()
        {            
            // Lists pupil plans first, then personal trainer plans, then a "products only" entry
            // with id -1. Any item whose id equals LoadSchemeId is selected, and a later match
            // overrides an earlier one.
            this.cmbSchemes.Items.Clear();            
            DataSet schemeDs = Scheme.SelectSchemesForPupil(_pupilId);
            foreach (DataRow row in schemeDs.Tables[0].Rows)
            {
                ComboBoxItem cmbItem = new ComboBoxItem(row["description"].ToString(), row["id"]);
                cmbSchemes.Items.Add(cmbItem);
                if (Convert.ToInt64(row["id"]) == LoadSchemeId)
                {
                    cmbSchemes.SelectedIndex = (cmbSchemes.Items.Count - 1);
                }
            }
            schemeDs = Scheme.SelectSchemesForPersonalTrainer(_personalTrainerId);
            foreach (DataRow row in schemeDs.Tables[0].Rows)
            {
                var item = new ComboBoxItem(row["description"].ToString(), row["id"]);
                cmbSchemes.Items.Add(item);
                if (Convert.ToInt64(row["id"]) == LoadSchemeId)
                {
                    cmbSchemes.SelectedIndex = (cmbSchemes.Items.Count - 1);
                }
            }
            var cmbItems = new ComboBoxItem("Somente produtos avulsos", -1);
            cmbSchemes.Items.Add(cmbItems);
            // A LoadSchemeId of -1 preselects the "products only" entry.
            if (-1 == LoadSchemeId)
            {
                cmbSchemes.SelectedIndex = (cmbSchemes.Items.Count - 1);


            }
            // With no match, index 0 is selected. When the person has no plans, index 0 is the
            // "products only" entry itself.
            if (cmbSchemes.SelectedIndex < 0)
            {
                cmbSchemes.SelectedIndex = 0;
            }
            // Called directly because, during OnLoad, _eventsOff stops the combo's change handler
            // from applying plan mode.
            SelectSchemeUpdated();
        }

        /// <summary>
        /// Method RefreshProductsTable
        /// </summary>
        private void RefreshProductsTable()
        {            
            // Rebinding refills dlvProducts, which raises ItemFill for each row and attaches the
            // cell editors again. The fine is then recomputed, because percentage fines depend on
            // the gross value.
            dlvProducts.DataSource = _productsDataSet;
            RefreshFine();
        }
        /// <summary>
        /// atualiza o valor do desconto através
        /// do sistema de descontos
        /// </summary>
        protected void RefreshDiscount()
        {
            // Plan value and gross are refreshed first. When no payment method is selected (tag
            // treated as 0), the method returns with the discount unchanged. Otherwise the
            // discount util supplies a new discount from the scheme builder's state and the final
            // value follows.
            _planValue = schemeBuilderControlMain.TotalValue;
            UpdateBruteValueField();
            var usrPaymentMethodId = Convert.ToInt32(htbPaymentMethod.SelectedItem == null ? 0 : htbPaymentMethod.SelectedItem.Tag);
            if (usrPaymentMethodId == 0)
            {
                return;
            }
            Discount = _discountUtil.GetPaymentDiscount(schemeBuilderControlMain);
            UpdateFinalValue();
        }

        /// <summary>
        /// Monta o valor bruto ---> O Valor Bruto é a soma dos itens, ou seja, o valor que a pessoas tem que pagar sem desconto
        /// </summary>
        private void UpdateBruteValueField()
        {
            // Gross is the plan value scaled by the proportion plus the loose products. For a plan
            // of 200, a proportion of 0.5 and extras of 30, it is 0.5 × 200 + 30 = 130. The
            // BruteValue setter stores it as two-decimal text.
            BruteValue = (_proportion * _planValue) + _extraProductsValue;
            UpdateFinalValue();
        }

        /// <summary>
        /// Cria as parcelas e as insere na tabela temporaria
        /// </summary>
        private void UpdateParcels(IRelPersonScheme relPersonScheme)
        {
            decimal first;
            // Stays 0 when no money-account payment method exists, so MakeParcels receives no
            // method for money-account parcels.
            long moneyAccountPaymentId = 0;
            if (_paymentMethodsMoneyAccount != null && _paymentMethodsMoneyAccount.Count > 0)
            {
                moneyAccountPaymentId = _paymentMethodsMoneyAccount[0].Id;
            }
            
            // Builds the parcel list from the current final value, plan value, fine, plan Pay
            // date, payment method and both product row sets. The person's credit is passed only
            // when HaveAutomaticMoneyAccount allows it; otherwise 0 is passed. The out value is
            // the first parcel's amount, shown in FirstParcel. relPersonScheme.Pay is read, so a
            // plan link must be loaded.
            _parcelsData = PaymentUtil.MakeParcels(Parcels, 
                                                   out first,
                                                   FinalValue, 
                                                   _planValue, 
                                                   Fine, 
                                                   relPersonScheme.Pay, 
                                                   SelectedPaymentMethod.Id,
                                                   PlansModeEnabled,
                                                   HaveAutomaticMoneyAccount() ? _person.MoneyAccount : 0,
			                                       moneyAccountPaymentId,
                                                   chbProportional.Checked,
                                                   _proportion, schemeBuilderControlMain.ProductRows.Cast<DataRow>().ToList(), 
                                                   _productsDataSet.Tables[0].Rows.Cast<DataRow>().ToList(),
                                                   Discount);

            FirstParcel = first;
        }

        /// <summary>
        /// Verifica e indica se possui crédito em caderneta, esse tipo de lançamento, para de acordo com a configuração do.
        /// </summary>
        /// <returns></returns>
        private bool HaveAutomaticMoneyAccount()
        {
            // True only for a positive balance (a credit), with at least one money-account method
            // and the credits box checked. A debt, a negative balance, always gives false.
            return (_person != null && _person.MoneyAccount > 0 && _paymentMethodsMoneyAccount.Count > 0 && chkUseCredits.Checked);
        }

        /// <summary>
        /// Method UpdateNextPay
        /// </summary>
        private void UpdateNextPay(IRelPersonScheme relPersonScheme)
        {
            int i;
            // With no plan selected, the due-date box is emptied and nothing else is updated,
            // including the fine, label and proportion.
            if (_schemeId == 0)
            {
                htbNextPay.Clear();
                return;
            }

            // Starts from the plan's Pay date, or from its InitialDate when Pay is still MinValue
            // (never paid). It then adds the fidelity months and days that SchemeUtil gives for
            // the scheme builder's period.
            _nextPay = (relPersonScheme.Pay == DateTime.MinValue ? relPersonScheme.InitialDate : _relPersonScheme.Pay).AddMonths(SchemeUtil.GetFidelityMonths(schemeBuilderControlMain.Period)).AddDays((double)SchemeUtil.GetFidelityDays(schemeBuilderControlMain.Period));
            

            // The fine is recomputed here because its lateness test uses the plan's Pay date,
            // which may have changed with the plan.
            RefreshFine();
            
            // With a fixed pay day, the date moves to that day. It stays in the same month when
            // its day is after FineDay and goes to the previous month when it is before. Day 20
            // with FineDay 10 becomes the 10th of the same month. Day 5 becomes the 10th of the
            // month before. When FineDay does not exist in that month, e.g. 30 in February, the
            // last day of that month is used.
            if (SingletonPattern<AppRegistry>.Instance.FixedPayDate && _nextPay.Day != SingletonPattern<AppRegistry>.Instance.FineDay)
            {
                var payMonth = _nextPay.AddMonths((_nextPay.Day < SingletonPattern<AppRegistry>.Instance.FineDay) ? -1 : 0);
                _nextPay = new DateTime(payMonth.Year, payMonth.Month,
                        Math.Min(SingletonPattern<AppRegistry>.Instance.FineDay, DateTime.DaysInMonth(payMonth.Year, payMonth.Month)));

                // For periods above PaymentfractionateMaxPeriod, the due date may have been moved
                // back. The code steps back one period from it, and if that start falls before the
                // current Pay date, the due date gains a month. With Pay on 15 Jan, a 3-month
                // period (3 fidelity months, 0 days) and FineDay 10: 15 Apr becomes 10 Apr,
                // stepping back gives 10 Jan, which is before 15 Jan, so the due date becomes 10
                // May.
                if (schemeBuilderControlMain.Period > SingletonPattern<AppRegistry>.Instance.PaymentfractionateMaxPeriod)
                {
                    DateTime lastPay = _nextPay.AddMonths(-(SchemeUtil.GetFidelityMonths(schemeBuilderControlMain.Period)));
                    if (lastPay.AddDays(-(SchemeUtil.GetFidelityDays(schemeBuilderControlMain.Period))) < _relPersonScheme.Pay)
                    {

                        _nextPay = _nextPay.AddMonths(1);

                    }
                }

            }
            htbNextPay.Clear();
            // Offers 24 dates, one per month, from 6 months before the computed due date to 17
            // months after it.
            for (i = 0; i < 24; i++)
            {
                htbNextPay.Items.Add(new KurupiTextItem(_nextPay.AddMonths(-6 + i).ToString("dd/MM/yyyy")));
            }
            // Writes the date in the dd/MM/yyyy form the box's mask expects, then refreshes the
            // period label and the proportion, which both depend on _nextPay.
            htbNextPay.Text = _nextPay.ToString("dd/MM/yyyy");
            UpdatePeriodLabel();
            UpdateProportional();            
        }
             

        /// <summary>
        /// Atualiza a multa conforme o atraso no pagamento.
        /// </summary>
        private void RefreshFine()
        {
           
            // Products-only mode never carries a fine. In plans mode the fine is recalculated only
            // when the days since the plan's Pay date exceed LatePaymentDays; when not late, the
            // current Fine is left as it is.
            if (!PlansModeEnabled)
            {
                Fine = 0;
            }
            else
            {
                if ((DateTime.Now.Date - _relPersonScheme.Pay).Days >
                    SingletonPattern<AppRegistry>.Instance.LatePaymentDays)
                {
                    // In value mode the fine is the fixed registry amount. In percent mode with
                    // FineType AllPayment, the registry percent applies to the whole gross.
                    if (_fineMode == Constants.FineMode.Value)
                    {
                        Fine = _fineValue;
                    }
                    else if (SingletonPattern<AppRegistry>.Instance.FineType == Constants.FineType.AllPayment)
                    {
                        Fine = _fineValue;
                    }
                    else if (SingletonPattern<AppRegistry>.Instance.FineType ==
                             Constants.FineType.OnlySchemeProducts)
                    {
                        // Converts a percent of the plan total into a percent of the whole gross.
                        // With a plan total of 100, a 2% fine and a gross of 150: 100 × 2 / 100 =
                        // 2, and (152 / 150 − 1) × 100 ≈ 1.3333%.
                        var fineValue = (schemeBuilderControlMain.TotalValue * _fineValue) / 100;
                        var bruteValue = (_proportion * _planValue) + _extraProductsValue;
                        Fine = (((bruteValue + fineValue) / bruteValue) - 1) * 100;
                    }
                    else if (SingletonPattern<AppRegistry>.Instance.FineType ==
                             Constants.FineType.OnlySchemeMonthly)
                    {
                        // Same conversion as above, but only for one-month periods. For longer
                        // periods the Fine is left unchanged.
                        if (schemeBuilderControlMain.Period == 1m)
                        {
                            var fineValue = (schemeBuilderControlMain.TotalValue * _fineValue) / 100;
                            var bruteValue = (_proportion * _planValue) + _extraProductsValue;
                            Fine = (((bruteValue + fineValue) / bruteValue) - 1) * 100;
                        }
                    }
                    else if (SingletonPattern<AppRegistry>.Instance.FineType ==
                             Constants.FineType.OnlySchemeProductsOverdueMonths)
                    {
                        // Counts late months by stepping from Pay one month at a time until the
                        // date is no longer late. The loop breaks once the count passes 12, so it
                        // is at most 13.
                        DateTime testingTime = _relPersonScheme.Pay;
                        int monthscount = 0;
                        while ((DateTime.Now.Date - testingTime).Days >
                               SingletonPattern<AppRegistry>.Instance.LatePaymentDays)
                        {
                            testingTime = testingTime.AddMonths(1);
                            monthscount += 1;
                            if (monthscount > 12)
                            {
                                break;
                            }
                        }
                        var multipliedTotalValue = 0m;
                        if (PlansModeEnabled)
                        {
                            // Charges the fine rate on the monthly share of the plan for each late
                            // month. With a total of 300, period 3, 2 late months and 2%: 300 × 2
                            // / 3 × 2 / 100 = 4. On a gross of 300 that is (304 / 300 − 1) × 100 ≈
                            // 1.3333%. A zero gross gives a fine of 0.
                            multipliedTotalValue = ((schemeBuilderControlMain.TotalValue * monthscount) /
                                                    schemeBuilderControlMain.Period) * _fineValue / 100;                            
                        }
                        var extraProducts = (_proportion * _planValue) + _extraProductsValue;
                        if (extraProducts > 0)
                        {
                            Fine = (((extraProducts + multipliedTotalValue) / extraProducts) - 1) * 100;
                        }
                        else
                        {
                            Fine = 0;
                        }
                    }
                }
            }

            // Runs in every branch, so a changed fine always reaches the final value and, through
            // it, the parcels.
            UpdateFinalValue();
        }
        /// <summary>
        /// Method UpdateDiscount
        /// Atualiza o valor do desconto aplicado de acordo
        /// com o preço bruto e do preço final que foi digitado
        /// </summary>
        private void UpdateDiscount()
        {
            // Back-calculates the discount from a typed final value so that UpdateFinalValue would
            // reproduce it. In percent mode the fine is added to the discount, because there the
            // fine acts as a negative discount. For gross 100, final 90 and fine 2, the discount
            // is 12 in both modes. Percent mode: 10% + 2 = 12. Value mode: (10 + 2) / 100 × 100 =
            // 12.
            if (BruteValue > 0)
            {
                if (_fineMode == Constants.FineMode.Percent)
                {
                    Discount = (((BruteValue - FinalValue) / BruteValue) * 100) + Fine;
                }
                else
                {
                    Discount = (((BruteValue - FinalValue) + Fine) / BruteValue) * 100;
                }
            }
            else
            {
                // A zero or negative gross gives a discount of 0 instead of dividing by it.
                Discount = 0;
            }

            // Above the registry's final range, the permission manager is asked once.
            // CanReleaseExtraDiscounts sets _canChange; if it stays false, the discount is clamped
            // to the range limit. The final value is recomputed either way.
            if (Discount > SingletonPattern<AppRegistry>.Instance.PaymentSettingsFinalDiscountRange)
            {

                if (!_canChange)
                {
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => CanReleaseExtraDiscounts(ref _canChange)); //throws exception if invalid
                    if (!_canChange)
                    {
                        Discount = SingletonPattern<AppRegistry>.Instance.PaymentSettingsFinalDiscountRange;
                    }
                }
                UpdateFinalValue();

            }
            // Below the registry's initial range, the same permission flow applies, with clamping
            // to the lower limit.
            if (Discount < SingletonPattern<AppRegistry>.Instance.PaymentSettingsInitialDiscountRange)
            {

                if (!_canChange)
                {
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => CanReleaseExtraDiscounts(ref _canChange)); //throws exception if invalid
                    if (!_canChange)
                    {
                        Discount = SingletonPattern<AppRegistry>.Instance.PaymentSettingsInitialDiscountRange;
                    }
                }
                UpdateFinalValue();
            }
        }
        /// <summary>
        /// Set by CanReleaseExtraDiscounts and never reset, so after one grant, later out-of-range
        /// discounts in this dialog are accepted without asking again.
        /// </summary>
        private bool _canChange = false;

        [PermissionRequired("Secretaria\\Descontos\\Liberar descontos extras")]
        public void CanReleaseExtraDiscounts(ref bool canChange)
        {
            // The attribute names the permission the permission manager evaluates. The body only
            // raises the flag that UpdateDiscount reads.
            canChange = true; //throws exception if invalid
        }

        /// <summary>
        /// Atualiza o valor final de acordo com o 
        /// bruto e a multa *desconto
        /// </summary>
        private void UpdateFinalValue()
        {
            // Percent mode treats the fine as a negative discount. Value mode adds the fine as
            // money after the discount. For gross 100, discount 10 and fine 2, both give 92.0049.
            // The added 0.0049 lifts values sitting just under a cent before the cents are
            // truncated.
            decimal result;
            if (_fineMode == Constants.FineMode.Percent)
            {
                result = BruteValue * (1 - ((Discount - Fine) / 100)) + 0.0049M;
            }
            else
            {
                result = BruteValue * (1 - (Discount / 100)) + 0.0049M + Fine;
            }

            //a multiplicação abaixo é utilizada para igualar os valores com pouca precisão
            //sao casos que BruteValue = 1094 - Discount = 0 - finalValue = 1093.99997954071
            if ((int)(FinalValue * 100) != (int)(result * 100))
            {
                FinalValue = result;
                // A negative result is stored but does not rebuild the parcels. The second pass
                // computes the same cents and stops.
                if (FinalValue < 0)
                {
                    UpdateFinalValue();
                }
                else
                {
                    UpdateParcels(_relPersonScheme);
                }
            }
        }

        /// <summary>
        /// Method dlvProducts_OnChangeItem
        /// </summary>
        /// <param name="item">A item instance of ListViewItem</param>
        /// <param name="subItem">A subItem instance of ListViewItem.ListViewSubItem</param>
        private void dlvProducts_OnChangeItem(ListViewItem item, ListViewItem.ListViewSubItem subItem)
        {
            // Cell edits from the list view go through the same routine that the products-only
            // auto-adjust step in this form also uses.
            ChangeProductItem(item, subItem);            
        }

        private void ChangeProductItem(ListViewItem item, ListViewItem.ListViewSubItem subItem)
        {
            // The row's QUANTITY is set to the new value before the stock test, so the sum below
            // already counts it. On a shortage, both the row and the cell go back to the old
            // quantity.
            var tag = ((DataRow)item.Tag);
            var description = item.SubItems[0].Text;
            var productValue = DataConvert.ToDecimal(item.SubItems[1].Text);
            var quantity = DataConvert.ToDecimal(item.SubItems[2].Text);
            var newQty = quantity;
            var oldQty = DataConvert.ToDecimal(tag["QUANTITY"]);
            var oldQtyStr = oldQty.ToString();
            tag["QUANTITY"] = newQty;
            // The stock test runs only when the quantity changed and the registry blocks negative
            // stock. It sums every row with the same product ID, so duplicate rows are counted
            // together. For example, stock of 5 with two rows of 3 gives 5 − 6 < 0, and the edit
            // is undone.
            if (oldQty != quantity && SingletonPattern<AppRegistry>.Instance.BlockNegativeStockSale)
            {
                IEnumerable<DataRow> productsDataSetRows =
                    _productsDataSet.Tables[0].Rows.Cast<DataRow>();
                var product = new Product(DataConvert.ToInt64(tag["ID"]));
                var allAlreadyAdded =
                    productsDataSetRows.Where(r => DataConvert.ToInt64(r["ID"]) == product.Id)
                                       .Sum(r => DataConvert.ToDecimal(r["QUANTITY"]));
                if (product.ProductType == Constants.ProductType.SimpleProduct && ((product.Quantity - allAlreadyAdded) < 0))
                {
                    MessageBox.Show("Não há estoque o suficiente para a venda do item.");
                    tag["QUANTITY"] = oldQty;
                    item.SubItems[2].Text = oldQtyStr;
                    return;
                }
            }


            var discountValue = DataConvert.ToDecimal(item.SubItems[3].Text.Replace("%", "").Trim());
            var finalValue = DataConvert.ToDecimal(item.SubItems[4].Text);
            // A zero unit price takes the row total as its unit price.
            if (productValue == 0)
            {
                productValue = finalValue;
            }
            // Editing the unit price, quantity or discount recomputes the total, e.g. 50 × 2 × (1
            // − 10 / 100) = 90.
            if (subItem == item.SubItems[1])
            {
                finalValue = productValue * newQty * (1 - discountValue / 100);
            }
            else if (subItem == item.SubItems[2])
            {
                finalValue = productValue * newQty * (1 - discountValue / 100);
            }
            else if (subItem == item.SubItems[3])
            {
                finalValue = productValue * newQty * (1 - discountValue / 100);
            }
            else if (subItem == item.SubItems[4])
            {
                if (productValue * newQty > 0)
                {
                    discountValue = (1 - finalValue / (productValue * newQty)) * 100;
                }
                else
                {
                    discountValue = 0;
                }
            }
            // Cells and the backing row are rewritten with the normalized values. The extras sum
            // and gross are then rebuilt, so the final value and parcels follow the edit.
            item.SubItems[1].Text = productValue.ToString("n");
            item.SubItems[3].Text = discountValue.ToString("n") + " %";
            item.SubItems[4].Text = finalValue.ToString("n");

            tag["DESCRIPTION"] = description;
            tag["PRODUCT_VALUE"] = productValue;
            tag["DISCOUNT"] = discountValue;
            tag["LIQUID_VALUE"] = finalValue;
            UpdateExtraProductsValue();
            UpdateBruteValueField();
        }
        /// <summary>
        /// Method OnPnlMainPaint
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of PaintEventArgs</param>
        private void OnPnlMainPaint(object sender, PaintEventArgs e)
        {
            // Shared by pnlMain and pnlButtons; it draws an etched line along the top edge only.
            Panel pnl = (Panel)sender;
            //desenha uma borda no topo do painel
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnl.Width, pnl.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        /// <summary>
        /// Method OnLoad
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void OnLoad(object sender, EventArgs e)
        {
            // Runs only outside the designer. The original bounds are captured before
            // InitializeSchemeTable, because that call can enter products-only mode, which moves
            // these controls.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !DesignMode)
            {
                //evita que os eventos de mudança de item sejam
                //lançados
                _eventsOff = true;
                _schemeControlOriginalBounds = schemeBuilderControlMain.Bounds;
                _productsPanelOriginalBounds = panel1.Bounds;
                _htbPaymentMethodOriginalBounds = htbPaymentMethod.Bounds;
                _lblPaymentMethodOriginalBounds = lblPaymentMethod.Bounds;
                // Order matters: the plan list is built and plan mode applied first, then the
                // money-account box, then plan data (link, next pay, gross) and the discount,
                // which reads the payment method and scheme builder.
                InitializeSchemeTable();
                UpdateMoneyAccount();
                RefreshSchemeData();
                RefreshDiscount();

                // A single combo item means the person has no plans and only "products only" is
                // listed, so focus goes straight to the payment method.
                if (cmbSchemes.Items.Count == 1)
                {
                    this.Focus();
                    Select();

                    htbPaymentMethod.Focus();
                    htbPaymentMethod.Select();
                }
                // Change handlers start working from here on.
                _eventsOff = false;
                // A null or non-positive cashier id shows an error and closes the dialog, since
                // every deal written on confirm carries this id.
                if (DataConvert.ToInt64(_activeCashierId) <= 0)
                {
                    MessageBox.Show("Ocorreu um erro que impossibilitou a finalização do pagamento.\r\n            Tente novamente e se tornar a acontecer entre em contato com nosso suporte técnico");
                    Close();
                }

            }
        }

        /// <summary>
        /// Atualiza os valores da caderneta na tela.
        /// </summary>
        protected void UpdateMoneyAccount()
        {
            // A zero balance leaves the box untouched, so it stays hidden. A positive balance
            // offers to use the credit and a negative one offers to charge the debt, shown as an
            // absolute value. In both cases the box is shown and checked.
            if (_person != null && _person.MoneyAccount != 0)
            {
                chkUseCredits.Text =
                    string.Format(
                        _person.MoneyAccount > 0
                            ? "Utilizar o crédito que aluno possui de {0:C}"
                            : "Cobrar o débito pendente do aluno de {0:C}.", Math.Abs(_person.MoneyAccount));
                chkUseCredits.Visible = chkUseCredits.Checked = true;
            }            
        }

        /// <summary>
        /// Method OnConfirmClick
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void OnConfirmClick(object sender, EventArgs e)
        {
            // Nothing is written when validation fails.
            if (!ValidateFields())
            {
                return;
            }

            // With a plan selected, the scheme's gross is set to the scheme builder's gross
            // rounded to cents, and its cost to that gross less the scheme's own discount percent.
            // A gross of 200 with 10% gives a cost of 180. This runs before the transaction below
            // is opened.
            if(_schemeId > 0)
            {
                Scheme scheme = new Scheme(_schemeId);
                scheme.BruteValue = Math.Round(schemeBuilderControlMain.BruteValue, 2);
                scheme.Cost = Math.Round(scheme.BruteValue - (scheme.BruteValue * scheme.Discount / 100), 2);
                scheme.Update();
            }

            bool hasFidelityPoints = SingletonPattern<AppRegistry>.Instance.HasLoyalty;
            decimal moneyAccountValue = 0;
            // moneyAccountValue is the debt as a positive number when the balance is negative, and
            // 0 otherwise.
            if (_person.MoneyAccount < 0)
            {
                moneyAccountValue = -_person.MoneyAccount;
            }
            var proportional = chbProportional.Checked;
            var receiptDescription = string.Format("Pagamento do Aluno '{0}'", _person.Name);
            // The due date and the plan's previous Pay date are captured here. They later become
            // the new Pay date and the date passed to CommissionManager.
            var nextDate = _nextPay;
            List<Deal> dealsAchieved = new List<Deal>();
            var oldDate = _relPersonScheme.Pay;                        
                        
            
            var dialogValue = new DlgConfirmPayment { PupilName = _person.Name };
            // With more than one parcel, the user confirms them in a dialog whose changes can
            // alter FinalValue. A cancel restores the earlier final value and aborts.
            if (_parcelsData.Count > 1)
            {
                var oldFinalValue = FinalValue;
                if (!ShowParcelsValues())
                {
                    FinalValue = oldFinalValue;
                    return;
                }
            }
            // Stops when a recurring method is used and the person still has no card on file.
            if (!VerifyRepeatingPayments(_parcelsData))
            {
                return;
            }
            /* Montando parcelas*/
            var parcelsCount = _parcelsData.Count;
            // Received parcels are those with a status of 1 or more. Their sum is the amount
            // expected to change hands now.
            var receivedParcels = GetReceivedParcels(_parcelsData);
            var receivedParcelsValue = receivedParcels.Sum(item => item.Value);
            // Fills each parcel's product breakdown, which InsertRelIncomeProduct later spreads
            // across the income's product links.
            PaymentUtil.MakeParcelsRelProducts(_parcelsData, _proportion, schemeBuilderControlMain.Period, Fine,
                                               schemeBuilderControlMain.ProductRows.Cast<DataRow>().ToList(),
                                               _productsDataSet.Tables[0].Rows.Cast<DataRow>().ToList(), _schemeId, Discount);

            // When money-account methods exist and the registry adds to the money account
            // automatically, the amount shown excludes parcels paid from the money account. It
            // adds the debt when the credits box is checked. The parcel count used for numbering
            // excludes money-account parcels too.
            if (_paymentMethodsMoneyAccount.Count > 0 && SingletonPattern<AppRegistry>.Instance.PaymentAutomaticAddMoneyAccount)
            {
                receivedParcelsValue = receivedParcels.Where(item => _paymentMethodsMoneyAccount != null && item.PaymentMethodId != _paymentMethodsMoneyAccount[0].Id).Sum(item => item.Value);
                dialogValue.FinalValue = receivedParcelsValue;
                if (chkUseCredits.Checked)
                {
                    dialogValue.FinalValue = dialogValue.FinalValue + moneyAccountValue;
                }
                parcelsCount = _parcelsData.Count(item => _paymentMethodsMoneyAccount != null && item.PaymentMethodId != _paymentMethodsMoneyAccount[0].Id);
            }
            else
            {
                // Otherwise the confirmation dialog hides its total and simply shows the received
                // value.
                dialogValue.FinalValueAllwaysHide = true;
                dialogValue.FinalValue = receivedParcelsValue;
            }

             // The confirmation dialog appears only when something is to be received. Cancelling
             // it returns before any database write.
             if (dialogValue.FinalValue > 0 || receivedParcelsValue > 0)
            {
                var dialogResult = dialogValue.ShowDialog();
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            // Stays 0 until the deal at index 0 is inserted. Later deals then point to it as their
            // first parcel.
            long firstParcelId = 0;
            IntelliConnection connection = null;
            IDbTransaction transaction = null;
            /* Montando parcelas com recibo*/
            Receipt receipt;
            DateTime today = DateTime.Now;
            long receiptId = 0;
            try
            {
                // Every write below shares this transaction. Any exception rolls all of it back,
                // and the connection is released in finally whatever the outcome.
                connection = IntelliConnection.GetFreeConnection();
                transaction = connection.Connection.BeginTransaction();
                receipt = new Receipt
                {
                    AcademyInfoId = AcademyInfo.SelectAll(transaction).First().Id,
                    Transaction = transaction
                };
                // The receipt is inserted first to obtain its Id. Incomes and money-account
                // descriptions reference that Id, and an Id that is not positive throws so that
                // everything rolls back.
                receipt.Insert();
                var relPersonScheme = GetRelPersonScheme(transaction);
                // With an existing plan link, the receipt covers the period from the current Pay
                // date to the new due date.
                if (relPersonScheme.Id > 0)
                {
                    receipt.InitialDate = relPersonScheme.Pay;
                    receipt.FinalDate = _nextPay;
                    receipt.SchemeId = relPersonScheme.SchemeId;
                }
                if (receipt.Id <= 0)
                {
                    throw new Exception();
                }

                // A negative discount (a surcharge) is folded into the gross. A gross of 100 with
                // −5% becomes 105 with a 0% discount.
                if (Discount < 0)
                {
                    BruteValue -= (BruteValue * Discount) / 100;
                    Discount = 0;
                }
                receipt.PersonId = _person.Id;
                receipt.EmployeeId = Employee.GetByPersonId(_employeePersonId).Id;
                receipt.ReceiptDate = DateTime.Now;
                receipt.AcademyInfoId = AcademyInfo.SelectAll(transaction).First().Id;
                receipt.BruteValue = BruteValue;
                // The receipt stores the fine as money. In percent mode it is gross × fine / 100.
                if (_fineMode == Constants.FineMode.Percent)
                {
                    receipt.FineValue = BruteValue * Fine / 100;
                }
                else
                {
                    receipt.FineValue = Fine;
                }
                receipt.DiscountValue = BruteValue * Discount / 100;

                // fxLiquidValue is the computed amount due, while LiquidValue is the amount from
                // the confirmation dialog. MakeReceiptDescription uses the difference between them
                // to print credit and debt lines.
                var fxLiquidValue = receipt.BruteValue + receipt.FineValue - receipt.DiscountValue;
                receipt.LiquidValue = dialogValue.FinalValue;
                receipt.Comments = htbComments.Text;

                var receiptDescriptionSb = new StringBuilder();
                ReceiptDescriptionModel receiptDescriptionModel = new ReceiptDescriptionModel();
                receiptDescriptionSb = MakeReceiptDescription(relPersonScheme, SingletonPattern<PrintManager>.Instance.PrinterColumns,
                    receivedParcels, receipt.LiquidValue, fxLiquidValue, receiptDescriptionModel);                
                // aux counts non-money-account parcels inserted so far and gives the "n" in "par.
                // n/m". moneyAccountOperation is the month offset used for recurring card parcels.
                int aux = 0;
                int moneyAccountOperation = 0;
                /* Montando parcelas com recibo - Inserindo parcelas no banco*/
                for (int i = 0; i < _parcelsData.Count; i++)
                {
                    // Parcels of half a cent or less are skipped and produce no deal or income.
                    if (_parcelsData[i].Value > 0.0049M)
                    {
                        var parcelData = _parcelsData[i];
                        var deal = new Deal { Transaction = transaction };
                        var income = new Income { Transaction = transaction };
                        if (receipt.Id > 0)
                        {
                            income.ReceiptId = receipt.Id;
                        }
                        deal.Description = receiptDescription;
                        deal.Amount = Math.Round(parcelData.Value, 2);
                        // A deal is flagged as prorated whenever the payment has more than one
                        // parcel.
                        if (_parcelsData.Count > 1)
                        {
                            deal.Prorated = true;
                        }
                        if (parcelData.DealDate.Date == today.Date) //Ajusta hora da parcela no caso de ser no mesmo dia pois gravar precisão de segundos pode fazer lancar no dia errado no fechamento de caixa.
                            parcelData.DealDate = today;
                        deal.PayDate = deal.DealDate = parcelData.DealDate;
                        deal.OperationType = 1;
                        deal.PaymentMethodId = parcelData.PaymentMethodId;
                        // Is 0 for the deal at index 0. That deal then points to itself after its
                        // insert, and every later deal points to it.
                        deal.FirstParcelId = firstParcelId;
                        deal.ActiveCashierDealId = deal.ActiveCashierPaidId = _activeCashierId;
                        deal.PersonId = _person.Id;
                        deal.Discount = 0;
                        // Only pupil plan links in plans mode are tied to the deal. Personal
                        // trainer links are not.
                        if (relPersonScheme != null && PlansModeEnabled && relPersonScheme.IsPupilScheme)
                        {
                            deal.RelPupilSchemeId = relPersonScheme.Id;
                        }
                        var pm = new PaymentMethod(deal.PaymentMethodId, transaction);
                        //se o método do pagamento é um cartão recorrente, altera a data de acordo com a parcela sequencial.
                        //Isso deve ser transparente para o usuário.

                        if (pm.PaymentType == Constants.PaymentType.CreditCard && pm.Repeating)
                        {
                            if (Validator.Instance.Email == "finance@customer-one.example")
                            {
                                deal.PayDate = DateTime.Now.AddMonths(moneyAccountOperation++);
                            }
                        }
                        // A money-account parcel also writes a negative money-account entry naming
                        // the receipt. The deal's final Paid value still comes from the parcel
                        // status assigned below.
                        if (pm.PaymentType == Constants.PaymentType.MoneyAccount)
                        {
                            deal.Paid = Constants.PayStatus.Paid;
                            deal.PayDate = DateTime.Now;
                            deal.ActiveCashierPaidId = _activeCashierId;
                            var pmoa = new PersonMoneyAccount()
                            {
                                Transaction = transaction,
                                PersonId = _person.Id,
                                Description = $"Debitado na caderneta. Recibo:{receipt.Id}. ",
                                MoneyValue = -deal.Amount,
                                OperationDate = DateTime.Now
                            };
                            pmoa.Insert();
                        }
                        else
                        {
                            aux++;
                        }
                        deal.Paid = parcelData.PayParcelStatus;
                        deal.Obs = parcelData.Obs;
                        // A status of 1 or more marks the deal as handled by this cashier and adds
                        // it to dealsAchieved, which the overpay and underpay steps below work on.
                        // An exact Paid status moves the pay date to today.
                        if (parcelData.PayParcelStatus >= 1)
                        {
                            if (parcelData.PayParcelStatus == Constants.PayStatus.Paid)
                            {
                                deal.PayDate = today;
                            }
                            
                            deal.ActiveCashierPaidId = _activeCashierId;
                            dealsAchieved.Add(deal);
                        }
                        deal.CreateDate = today;
                        deal.Insert();
                        // Only index 0 sets firstParcelId. If that parcel was skipped for being
                        // half a cent or less, later deals keep 0.
                        if (i == 0)
                        {
                            firstParcelId = deal.Id;
                            deal.FirstParcelId = deal.Id;
                            deal.Update();
                        }
                        // A paid deal adds its amount to the cashier's running amount inside the
                        // same transaction.
                        if (deal.Paid == 1)
                        {
                            var activeCashier = new ActiveCashier(Convert.ToInt64(_activeCashierId), transaction);
                            var cashier = new Cashier(activeCashier.CashierId, transaction);
                            cashier.Amount += deal.Amount;
                            cashier.Update();
                        }



                        //Gerando Descrição para o Recibo
                        income.DealId = deal.Id;
                        income.NeedTicketSale = (short) (chkNeedTicktSale.Checked ? 1 : 0); 
                        income.Insert();
                        var description = _parcelsData[i].GetProductsDescription();
                        var parcelNumber = string.Empty;
                        // Numbering counts only non-money-account parcels. For 3 such parcels,
                        // descriptions read "par. 1/3", "par. 2/3" and so on. A money-account deal
                        // keeps the plain description, and while aux is still 0 the number shown
                        // is 1.
                        if (parcelsCount > 1)
                        {
                            if (_paymentMethodsMoneyAccount.Count > 0)
                            {
                                deal.Description = deal.PaymentMethodId != _paymentMethodsMoneyAccount[0].Id ? description + " par. " + (aux > 0 ? aux : 1) + "/" + parcelsCount : description;
                                parcelNumber = (aux > 0 ? aux : 1) + "/" + parcelsCount;
                            }
                            else
                            {
                                deal.Description = description + " par. " + (aux > 0 ? aux : 1) + "/" + parcelsCount; 
                                parcelNumber = (aux > 0 ? aux : 1) + "/" + parcelsCount;
                            }
                        }
                        else
                        {
                            deal.Description = description;
                        }

                        deal.Comments = htbComments.Text;
                        deal.ParcelNumber = StringUtil.BreakString(parcelNumber, 7, false, false);
                        deal.Update();

                        // The deal and income ids are stored on the parcel so the reconciliation
                        // below can find and rewrite them.
                        _parcelsData[i].DealId = deal.Id;
                        _parcelsData[i].IncomeId = income.Id;

                        InsertRelIncomeProduct(_parcelsData, i, income.Id, relPersonScheme, transaction);
                    }
                }
                // Loose products are taken from the list view rows' tags. Per row: loose classes
                // are added for a pupil; credits and money-account credit are added for the
                // person; stock is deducted for simple products; maintenance fees open a period
                // dialog.
                foreach (var row in dlvProducts.Items.Cast<ListViewItem>().Select(item => item.Tag))
                {
                    if ((_pupilId > 0 || _person.Id > 0) )
                    {
                        var productId = DataConvert.ToInt64(((DataRow)(row))["id"]);
                        var product = new Product(productId, transaction);
                        if (_pupilId > 0)
                        {
                            LooseClassUtil.AddLooseClasses(_pupilId, product, DataConvert.ToString(((DataRow)(row))["description"]),
                                                DataConvert.ToDecimal(((DataRow)(row))["quantity"]),
                                                transaction);
                        }
                        if (_person.Id > 0)
                        {
                            PersonCreditUtil.AddCredits(_person.Id, product,
                                                    DataConvert.ToString(((DataRow)(row))["description"]), DataConvert.ToDecimal(((DataRow)(row))["quantity"]),
                                                    transaction);
                            //Adiciona credito na caderneta do aluno/cliente
                            MoneyAccountUtil.AddMoneyAccountCredit(_person.Id, product,
                                                                   DataConvert.ToString(((DataRow)(row))["description"]),
                                                                   DataConvert.ToDecimal(((DataRow)(row))["liquid_value"]),
                                                                   transaction);
                        }
                        if (product.ProductType == Constants.ProductType.SimpleProduct)
                        {
                            // Stock moves are marked Prorated unless a plan is selected and the
                            // parcel rule is not equal parcels. In that case they are Exclusive,
                            // matching the hint that extras go into the first parcel.
                            var exclusiveDeal = EnumExclusiveDeal.Prorated;
                            if (_schemeId > 0 && SingletonPattern<AppRegistry>.Instance.ParcelRulesType != Constants.ParcelRules.EqualParcels)
                            {
                                exclusiveDeal = EnumExclusiveDeal.Exclusive;
                            }
                            // The quantity is negated so the stock decreases by the amount sold.
                            Product.AddQuantity(product.Id,
                                                -1 * DataConvert.ToDecimal(((DataRow)(row))["quantity"]),
                                                PersonId,
                                                receipt.EmployeeId,
                                                transaction, firstParcelId, exclusiveDeal);
                        }
                        if (product.ProductType == Constants.ProductType.MaintenanceImpost)
                        {
                            // For a maintenance fee the user picks a start date and a plan link
                            // while the transaction is still open. The lock runs from that start
                            // date for the product's MaintenanceDays.
                            using (DlgMaintenanceImpost DlgMaintenance = new DlgMaintenanceImpost(_pupilId, product.Id))
                            {
                                DlgMaintenance.Text = "Taxa de Manutenção do Aluno " + _person.Name;
                                if (DlgMaintenance.ShowDialog() == DialogResult.OK)
                                {
                                    var dt  = DlgMaintenance.InitialDate;
                                    var initialDate = dt.Date;
                                    var finalDate = initialDate.AddDays(product.MaintenanceDays);
                                    var rpsId = DataConvert.ToInt64(DlgMaintenance.RpsId);
                                    var add = "Taxa de Manutenção";                                    
                                    if (rpsId > 0)
                                    {
                                        var pupilScheme = new RelPupilScheme(rpsId);
                                        // For a locked plan, each lock history that contains the
                                        // start date is deleted and re-locked from its own start
                                        // to the new start, and locks starting later are removed.
                                        // A lock from 1 to 20 Mar with a fee starting on 10 Mar
                                        // becomes 1 to 10 Mar, followed by the new maintenance
                                        // lock.
                                        if (pupilScheme.Locked)
                                        {
                                            var lockHistory = PupilLockHistory.GetByRelPupilScheme(rpsId);
                                            foreach (var history in lockHistory)
                                            {
                                                if (history.FinalDate >= initialDate && history.InitialDate <= initialDate)
                                                {
                                                    var motive = history.Motive;
                                                    var initial = history.InitialDate;
                                                    var lockMotive = (EnumLockMotive)history.LockMotive;
                                                    history.Delete();
                                                    PupilUtil.RemoveLockPeriod(rpsId, history.InitialDate, history.FinalDate,
                                                                              SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId);
                                                    SchemeUtil.LockSchemePeriod(initial, initialDate, rpsId, motive, lockMotive,
                                                                               SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId);
                                                }
                                                if (history.InitialDate > initialDate)
                                                {
                                                    PupilUtil.RemoveLockPeriod(rpsId, history.InitialDate, history.FinalDate,
                                                                               SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId);
                                                    history.Delete();
                                                }
                                            }
                                        }
                                        SchemeUtil.LockSchemePeriod(initialDate, finalDate, rpsId, add, EnumLockMotive.MaintenanceImpost,
                                                                   Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id);
                                    }                                    
                                }
                            }
                        }
                    }
                }
                // Loyalty points are 10 per whole unit of proportion × period. The int cast
                // truncates before the ×10, so a proportion of 0.5 with a period of 3 gives
                // (int)1.5 × 10 = 10 points.
                if (hasFidelityPoints)
                {
                    var personCredit = PersonCreditUtil.GetPersonCredit(PersonId, EnumCreditType.PersonLoyalty, transaction);
                    var pointsPayed = (int)(_proportion * schemeBuilderControlMain.Period)*10;
                    if (pointsPayed > 0)
                    {
                        var personCreditOperation = new PersonCreditOperation()
                                                        {
                                                            Transaction = transaction,
                                                            PersonCreditId = personCredit,
                                                            Description = receiptDescription,
                                                            OperationDate = DateTime.Now,
                                                            OperationAmount = pointsPayed
                                                        };
                        personCreditOperation.Insert();
                    }
                }
                // Reconciles the amount handed over (from the dialog) with the received parcels
                // when the registry adds to the money account automatically.
                if (_paymentMethodsMoneyAccount.Count > 0 && SingletonPattern<AppRegistry>.Instance.PaymentAutomaticAddMoneyAccount)
                {
                    // Overpay by more than a cent becomes a paid deal for the difference, with an
                    // income, a product link to the "others" product and a positive money-account
                    // entry. Received 100 with 120 handed over gives a deal of 20.0049. Its
                    // description says debt payment when there was a debt, and change turned into
                    // credit otherwise.
                    if (dialogValue.FinalValue > receivedParcelsValue && Math.Abs(dialogValue.FinalValue - receivedParcelsValue) > (decimal)0.01)
                    {
                        var payid = 0L;
                        // The extra deal uses the first non-money-account parcel's method, or the
                        // selected method when every parcel was paid from the money account.
                        if (_parcelsData.Any(item => item.PaymentMethodId != _paymentMethodsMoneyAccount[0].Id))
                        {
                            payid = _parcelsData.First(item => item.PaymentMethodId != _paymentMethodsMoneyAccount[0].Id).PaymentMethodId;
                        }
                        if (payid == 0)
                        {
                            payid = SelectedPaymentMethod.Id;
                        }
                        var overdealDeal = new Deal {Transaction = transaction};
                        var newIncome = new Income {Transaction = transaction, ReceiptId = receipt.Id};
                        if (moneyAccountValue > 0)
                        {
                            overdealDeal.Description = "Pagamento de débito pendente. Recibo :" + receipt.Id;                            
                        }
                        else
                        {
                            overdealDeal.Description = "Troco transformado em créditos. Recibo :" + receipt.Id;
                        }
                        overdealDeal.Amount = (dialogValue.FinalValue - receivedParcelsValue) + 0.0049M;
                        overdealDeal.PayDate = overdealDeal.DealDate = DateTime.Now;
                        overdealDeal.OperationType = 1;
                        overdealDeal.PaymentMethodId = payid;
                        if (dealsAchieved.Count > 0)
                        {
                            overdealDeal.FirstParcelId = dealsAchieved[0].Id;
                        }
                        overdealDeal.ActiveCashierDealId = _activeCashierId;
                        overdealDeal.PersonId = _person.Id;
                        overdealDeal.Discount = 0;
                        
                        overdealDeal.Paid = Constants.PayStatus.Paid;
                        
                        if (dealsAchieved.Count > 0)
                        {
                            overdealDeal.PayDate = dealsAchieved[0].PayDate;
                        }
                        else
                        {
                            overdealDeal.PayDate = DateTime.Now;    
                        }
                        overdealDeal.ActiveCashierPaidId = _activeCashierId;
                        dealsAchieved.Add(overdealDeal);
                        overdealDeal.CreateDate = DateTime.Now;
                        overdealDeal.Insert();
						// dealsAchieved always holds at least the deal just added, so the extra
						// deal becomes its own first parcel.
						if (dealsAchieved.Count > 0)
                        {
                            overdealDeal.FirstParcelId = overdealDeal.Id;
                            overdealDeal.Update();
                        }
                        newIncome.DealId = overdealDeal.Id;
                        newIncome.ReceiptId = receipt.Id;
                        newIncome.Insert();
                        var newProduct = new RelIncomeProduct(null)
                                            {
                                                IncomeId = newIncome.Id,
                                                Description = overdealDeal.Description,
                                                ProductValue = overdealDeal.Amount,
                                                Amount = overdealDeal.Amount,
                                                Quantity = 1,
                                                ProductDiscount = 0,
                                                Transaction = transaction,
                                                ProductId = Product.GetOthersId(transaction)
                                            };
                        newProduct.Insert();

                        var pmoa = new PersonMoneyAccount()
                        {
                            Transaction = transaction,
                            PersonId = _person.Id,
                            Description = $"Acrescentado na caderneta. Recibo:{receipt.Id}. ",
                            MoneyValue = overdealDeal.Amount,
                            OperationDate = DateTime.Now
                        };
                        pmoa.Insert();
                        var dlg = new Util.DealInfo()
                                             {
                                                 PaymentMethodId = dealsAchieved[0].PaymentMethodId,
                                                 DealDate = dealsAchieved[0].PayDate,
                                                 Value = overdealDeal.Amount,
                                                 PayParcelStatus = overdealDeal.Paid
                                             };
                        // The matching parcel entry goes in at index 1, or at 0 when the list is
                        // empty, so the receipt footer lists it.
                        _parcelsData.Insert(_parcelsData.Count>0?1:0, dlg);
                    }
                    else if (dialogValue.FinalValue < receivedParcelsValue - (decimal)0.0049 && receivedParcelsValue - Math.Abs(dialogValue.FinalValue) > (decimal)0.01)
                    {
                        //Dinheiro a mais em banco
                        decimal creditsIncreaseValue = receivedParcelsValue - dialogValue.FinalValue;

                        for (int i = 0; i < dealsAchieved.Count; i++)
                        {
                            if (dealsAchieved[i].PaymentMethodId != _paymentMethodsMoneyAccount[0].Id)
                            {
                                var parcelIndex = _parcelsData.FindIndex(item => item.DealId == dealsAchieved[i].Id);
                                // A deal larger than the remaining shortfall is split. Received
                                // 100 as two 50 parcels with 70 handed over leaves 30 short: the
                                // first deal drops to 20 and its product links are rebuilt. The
                                // same Deal object is then inserted again for 30 under the
                                // money-account method with its own income, and the loop stops.
                                if (dealsAchieved[i].Amount > creditsIncreaseValue) //quando o troco é menor que a parcela, separa os lancamentos de forma distinta
                                {
                                    dealsAchieved[i].Amount = Math.Round(dealsAchieved[i].Amount - creditsIncreaseValue, 2);
                                    dealsAchieved[i].Update();
                                    _parcelsData[parcelIndex].Value = Math.Round(_parcelsData[parcelIndex].Value - creditsIncreaseValue, 2);
                                    //tira qualquer lancamento de referencia em relincomeproduct para refazer o lancamento corretamente
                                    RelIncomeProduct.Delete(_parcelsData[parcelIndex].IncomeId, transaction);

                                    InsertRelIncomeProduct(_parcelsData, parcelIndex, _parcelsData[parcelIndex].IncomeId, relPersonScheme, transaction);

                                    //Lancando creditos
                                    var creditPmoa = new PersonMoneyAccount()
                                    {
                                        Transaction = transaction,
                                        PersonId = _person.Id,
                                        Description = $"Marcado na caderneta. Recibo:{receipt.Id}. ",
                                        MoneyValue = -creditsIncreaseValue,
                                        OperationDate = DateTime.Now
                                    };
                                    creditPmoa.Insert();

                                    var dlg = new Util.DealInfo()
                                    {
                                        PaymentMethodId = _paymentMethodsMoneyAccount[0].Id,
                                        DealDate = DateTime.Now,
                                        Value = creditsIncreaseValue,
                                        RelProductDealInfo = _parcelsData.First(item => item.DealId == dealsAchieved[i].Id).RelProductDealInfo
                                    };
                                    _parcelsData.Insert(0, dlg);
                                    dealsAchieved[i].PaymentMethodId = _paymentMethodsMoneyAccount[0].Id;
                                    dealsAchieved[i].Amount = creditsIncreaseValue;
                                    dealsAchieved[i].Insert();
                                    var creditIncome = new Income() { Transaction = transaction, ReceiptId = receipt.Id };
                                    dealsAchieved.Insert(0, dealsAchieved[i]);
                                    creditIncome.DealId = dealsAchieved[0].Id;
                                    creditIncome.Insert();
                                    InsertRelIncomeProduct(_parcelsData, 0, creditIncome.Id, relPersonScheme, transaction);
                                    break;
                                }
                                // A deal no larger than the shortfall is switched to the
                                // money-account method as a whole, and the shortfall shrinks by
                                // its amount.
                                var pmoa = new PersonMoneyAccount()
                                {
                                    Transaction = transaction,
                                    PersonId = _person.Id,
                                    Description = $"Marcado na caderneta. Recibo:{receipt.Id}. ",
                                    MoneyValue = -dealsAchieved[i].Amount,
                                    OperationDate = DateTime.Now
                                };
                                pmoa.Insert();
                                //Dinheiro não antecipado em banco troca a forma de pagamento para troco e define
                                //os valores extraordinarios como troco em crédito na caderneta do aluno
                                _parcelsData[parcelIndex].PaymentMethodId = _paymentMethodsMoneyAccount[0].Id;

                                dealsAchieved[i].PaymentMethodId = _paymentMethodsMoneyAccount[0].Id;
                                dealsAchieved[i].Update();
                                creditsIncreaseValue -= dealsAchieved[i].Amount;

                            }
                        }
                    }
                }
                //atualiza o plano do usuario
                if (PlansModeEnabled && relPersonScheme != null)
                {
                    // A status entry records the paid period. The plan link's Pay date then moves
                    // to the new due date, and the discount used is saved on it.
                    var schemeStatus = new SchemeStatus();
                    schemeStatus.Transaction = transaction;
                    schemeStatus.Description = $"Pagamento referente ao período de {relPersonScheme.Pay.ToString("dd/MM/yyyy")} a {nextDate.ToString("dd/MM/yyyy")}.";
                    
                    schemeStatus.SchemeId = relPersonScheme.SchemeId;
                    schemeStatus.StatusDate = DateTime.Now;
                    schemeStatus.EmployeeId = receipt.EmployeeId;
                    schemeStatus.Insert();
                    relPersonScheme.Pay = nextDate;
                    relPersonScheme.LastTotalDiscount = Discount;
                    relPersonScheme.Update();
                }
                // The footer is built from _parcelsData after the reconciliation, so parcels added
                // there are printed too.
                receipt.Description = receiptDescriptionSb.ToString();
                receipt.BottomDescription =
                    MakeReceiptBottomDescription(
                        SingletonPattern<PrintManager>.Instance.PrinterColumns, _parcelsData, receiptDescriptionModel.Bottom).ToString();
                receipt.TopDescription = MakeReceiptTopDescription(receiptDescriptionModel.Top, transaction).ToString();
                receipt.DescriptionModel = XmlUtil.DismountModel(receiptDescriptionModel);
                if (receivedParcelsValue > 0)
                {
                    receipt.Update();
                }
                PupilUtil.ActivateSituation(_pupilId, transaction);
                if (PlansModeEnabled)
                {
                    //gera o pontos referente a última mensalidade:
                    if (receipt.Id > 0)
                    {
                        // Links the receipt to the scheme and period paid.
                        var relReceiptScheme = new RelReceiptScheme
                        {
                            Transaction = transaction,
                            ReceiptId = receipt.Id,
                            SchemeId = _schemeId,
                            Period = schemeBuilderControlMain.Period
                        };
                        relReceiptScheme.Insert();
                    }
                    // Stores the last paid value per month, the plan total divided by the period.
                    // For example, 300 over 3 months is 100.
                    if (schemeBuilderControlMain.TotalValue > 0)
                    {
                        SchemeUtil.UpdateLastPayedValue(Discount, schemeBuilderControlMain.TotalValue / schemeBuilderControlMain.Period, schemeBuilderControlMain.ItemsDataset, transaction);
                    }
                    else
                    {
                        try
                        {
                            var chargerPerMonth = (FinalValue - (_extraProductsValue * (1 - Discount)));
                            SchemeUtil.UpdateLastPayedValue(0, chargerPerMonth / schemeBuilderControlMain.Period, schemeBuilderControlMain.ItemsDataset, transaction);
                        }
                        catch
                        {                            
                        }
                    }
                    // Commissions receive the previous Pay date captured before the plan was
                    // updated.
                    CommissionManager.UpdateScheme(_pupilId, _schemeId, oldDate, transaction);
                }

                // The balance read inside the transaction already includes this payment's entries.
                // A credit or a debt, shown as an absolute value, is appended to the footer.
                var currentMoneyAccount = Person.GetMoneyAccount(_person.Id, transaction);
                if (currentMoneyAccount > 0)
                {
                    receipt.BottomDescription += "\r\n\r\nCrédito atual :" + currentMoneyAccount.ToString("n");
                }
                else if (currentMoneyAccount < 0)
                {
                    receipt.BottomDescription += "\r\n\r\nDébito atual :" + Math.Abs(currentMoneyAccount).ToString("n");
                }
                if (hasFidelityPoints)
                {
                    var personCredit  = PersonCredit.Select(PersonId, 1, transaction);
                    if (personCredit.Count > 0)
                    {
                        receipt.BottomDescription += "\r\n\r\nPontos Fidelidade :" +
                                                 personCredit[0].Amount.ToString(CultureInfo.InvariantCulture);
                    }                                        
                }
                receipt.Update();
                receiptId = receipt.Id;
                // Commits only after the last receipt update. A failure anywhere above reaches the
                // catch and rolls everything back.
                transaction.Commit();

            }
            catch
            {
                // On failure, the error message is shown and the dialog stays open without
                // printing or closing, so the user can try again.
                transaction.Rollback();
                receiptId = 0;
                MessageBox.Show("Ocorreu um erro que impossibilitou a finalização do pagamento.\r\nTente novamente e se tornar a acontecer entre em contato com nosso suporte técnico");
                return;
            }
            finally
            {
               if (connection != null)
                {
                    connection.Free();
                }
            }
            // Printing uses the committed receipt id, and the confirmation dialog's print choice
            // is passed along.
            if (receiptId > 0)
            {
                ReceiptUtil.Print(receiptId, dialogValue.PrintReceipt);
            }
            // The subclass hook runs after printing and before the queued background work and
            // Close.
            AfterPayment();
            // Queued work: offers to archive recurring card charges, fills a missing employee on
            // the scheme's last status entry, and calls AdjustPaymentRason.
            SingletonPattern<AsynchronousActionManager>.Instance.Add(() =>
                                                                        {
                                                                            if (PaymentUtil.HaveRepeatPayments(firstParcelId, -1))
                                                                            {
                                                                                PaymentRepeatingArchive(_person.Id);
                                                                            }

                                                                            if (_schemeId > 0)
                                                                            {
                                                                                var ssStatus = SchemeStatus.SelectByScheme(_schemeId);
                                                                                if (ssStatus.Tables[0].Rows.Count > 0)
                                                                                {
                                                                                    var row =
                                                                                        ssStatus.Tables[0].Rows[
                                                                                            ssStatus.Tables[0].Rows.Count - 1];
                                                                                    var ss =
                                                                                        new SchemeStatus(
                                                                                            DataConvert.ToInt64(row["ID"]));
                                                                                    if (DataConvert.ToInt64(ss.EmployeeId) <= 0)
                                                                                    {
                                                                                        ss.EmployeeId =
                                                                                            SingletonPattern
                                                                                                <LastAuthenticatedPerson>.
                                                                                                Instance.EmployeeId;
                                                                                        ss.Update();
                                                                                    }
                                                                                }
                                                                            }
                                                                            PaymentUtil.AdjustPaymentRason();
                                                                            return 0;
                                                                        }, null);
                                                                                                  
            Close();
        }

        /// <summary>
        /// Method PaymentRepeatingArchive
        /// </summary>
        private static void PaymentRepeatingArchive(long personId)
        {
            // Answering No leaves the recurring charges for later, for example to group several
            // people's payments on one card.
            if (System.Windows.Forms.MessageBox.Show("Deseja passar o cartão agora ? \r\nResponda \"NÃO\" se houver mais algum pagamento de outro aluno para ser lançado no mesmo cartão, por exemplo, pagamentos unificados de toda a família.", "Pagamentos recorrentes", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            PaymentUtil.ArchiveRepeatPayments(personId);
        }

        private bool VerifyRepeatingPayments(List<Util.DealInfo> dealInfoList)
        {
            // Loads each parcel's payment method. If any is recurring, the person needs a card on
            // file: the card dialog opens when none exists, and cards are read again afterwards.
            var cards = PersonCreditCard.SelectByPersonId(PersonId);
            var containRepeating = false;
            foreach (var dealInfo in dealInfoList)
            {
                var pm = new PaymentMethod(dealInfo.PaymentMethodId);
                if (pm.Repeating)
                {
                    containRepeating = true;
                }
            }
            if (containRepeating)
            {
                if (cards.Count == 0)
                {
                    using (var dialog = new DlgPersonCreditCard(DataConvert.ToInt64(PersonId)))
                    {
                        dialog.ShowDialog();
                    }
                }
                cards = PersonCreditCard.SelectByPersonId(PersonId);
                if (cards.Count == 0)
                {
                    MessageBox.Show("Sem cartão de crédito vinculado, por favor, cadastre e tente novamente!");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Realiza uma acção após confirmar o pagamento.
        /// </summary>
        protected virtual void AfterPayment()
        {
        }

        /// <summary>
        /// Method GetReceivedParcels
        /// </summary>
        /// <param name="parcelsData">A parcelsData instance of List&lt;DealInfo&gt;</param>
        /// <returns>Returns the List&lt;DealInfo&gt; type list of DealInfo</returns>
        private List<Util.DealInfo> GetReceivedParcels(List<Util.DealInfo> parcelsData)
        {
            // Keeps parcels with a status of 1 or more, in their original order.
            return parcelsData.Where(item => item.PayParcelStatus >= 1).ToList();
        }

        /// <summary>
        /// Method InsertRelIncomeProduct
        /// </summary>
        /// <param name="parcelsData">A parcelsData instance of List&lt;DealInfo&gt;</param>
        /// <param name="i">A i instance of int</param>
        /// <param name="incomeId">A incomeId instance of long</param>
        /// <param name="relPersonScheme">A relPersonScheme instance of IRelPersonScheme</param>
        /// <param name="transaction">A transaction instance of IDbTransaction</param>
        private void InsertRelIncomeProduct(List<Util.DealInfo> parcelsData, int i, long incomeId, IRelPersonScheme relPersonScheme, IDbTransaction transaction = null)
        {
            // Spreads the parcel's value over its product breakdown in order. Each item is capped
            // at what remains, and its quantity is scaled to match. For a parcel of 100 with items
            // of 80 and 50 (one unit each), the first gets 80 and the second gets 20 with quantity
            // 0.4. Later items get 0.
            var parcelValue = parcelsData[i].Value;
            foreach (var rpd in parcelsData[i].RelProductDealInfo)
            {
                var itemValue = rpd.FinalValue;
                var quantity = rpd.Quantity;
                if (itemValue > parcelValue)
                {
                    itemValue = parcelValue;
                    quantity = itemValue / rpd.ProductValue;
                }
                parcelValue -= itemValue;
                // Each link's interval runs from the plan's Pay date to the date typed in the
                // due-date box, which is parsed from its text.
                var relIncomeProduct = new RelIncomeProduct(null)
                {
                    Transaction = transaction,
                    IncomeId = incomeId,
                    ProductId = rpd.ProductId,
                    Amount = Math.Round(itemValue, 2),
                    Period = schemeBuilderControlMain.Period,
                    PeriodStartDate = relPersonScheme.Pay,
                    Description = rpd.Description,
                    ProductValue = rpd.ProductValue,
                    Quantity = quantity,
                    ProductDiscount = rpd.Discount,
                    IntervalStart = relPersonScheme.Pay,
                    IntervalEnd = DataConvert.ToDateTime(htbNextPay.Text)
                };
                relIncomeProduct.Insert();
            }
        }

        protected virtual void ShowPersonPicture(Image img)
        {
            // Draws into a new bitmap the size of the picture box, stretching the image to fit. A
            // null image draws the bundled avatar instead.
            var picture = new Bitmap(pbPicture.Width, pbPicture.Height);
            var graphics = Graphics.FromImage(picture);
            if (img != null)
            {
                graphics.DrawImage(img, 0, 0, pbPicture.Width, pbPicture.Height);
            }
            else
            {
                graphics.DrawImage(Resources.avatar, 0, 0, pbPicture.Width, pbPicture.Height);
            }
            pbPicture.Image = picture;
        }

        /// <summary>
        /// Gera a descrição do comprovante de acordo com a configuração do mesmo.
        /// </summary>
        /// <param name="relPersonScheme"></param>
        /// <param name="printerColumns"></param>
        /// <param name="parcelsData"></param>
        /// <param name="finalValue"></param>
        /// <param name="productsValue"></param>
        /// <returns></returns>
        private StringBuilder MakeReceiptDescription(IRelPersonScheme relPersonScheme, int printerColumns, List<Util.DealInfo> parcelsData, decimal finalValue, decimal productsValue, ReceiptDescriptionModel model)
        {
            // In plans mode, the text opens with the period from Pay to the day before the due
            // date, then the plan's products and any total discount. The same lines are stored in
            // the model used for templates.
            var receiptDescriptionSb = new StringBuilder();
            if (PlansModeEnabled)
            {
                var line1 = "Pagamento referente ao período de :";
                receiptDescriptionSb.Append(line1).Append(ReceiptUtil.NewLine());
                var line2 = $"{relPersonScheme.Pay.ToString("dd/MM/yyyy")} até {_nextPay.AddDays(-1).ToString("dd/MM/yyyy")}";
                receiptDescriptionSb.Append(line2).Append(ReceiptUtil.NewLine(2));
                model.HeaderLines.Add(line1);
                model.HeaderLines.Add(line2);
                line1 = "Para usufruir das seguintes atividades :";
                receiptDescriptionSb.Append(line1).Append(ReceiptUtil.NewLine());
                foreach (DataRow item in schemeBuilderControlMain.ProductRows)
                {
                    receiptDescriptionSb.Append(ReceiptUtil.MakeProductLine(item, printerColumns, model, true)).Append(ReceiptUtil.NewLine());
                }
                if (schemeBuilderControlMain.TotalDiscount != 0)
                {
                    receiptDescriptionSb.Append(ReceiptUtil.MakeDiscountLine(schemeBuilderControlMain.TotalDiscount, printerColumns, model, true)).Append(ReceiptUtil.NewLine());
                }
            }

            string itemsAdditionalItems;
            string itemsaditionalItems;
            // The loose items heading reads "Itens" in products-only mode and "Itens adicionais"
            // otherwise, padded to 60% of the printer width.
            if (_productsDataSet.Tables[0].Rows.Count > 0)
            {
                if (!PlansModeEnabled)
                {
                    itemsaditionalItems =
                    StringUtil.BreakStringorComplete("Itens", (int)(printerColumns * 0.6), true, false);
                    receiptDescriptionSb.Append(ReceiptUtil.NewLine(2)).Append(itemsaditionalItems).Append(ReceiptUtil.NewLine());
                }
                else
                {
                    itemsAdditionalItems =
                    StringUtil.BreakStringorComplete("Itens adicionais", (int)(printerColumns * 0.6), true, false);
                    receiptDescriptionSb.Append(ReceiptUtil.NewLine(2)).Append(itemsAdditionalItems).Append(ReceiptUtil.NewLine());
                }

                foreach (DataRow item in _productsDataSet.Tables[0].Rows)
                {
                    receiptDescriptionSb.Append(ReceiptUtil.MakeProductLine(item, printerColumns, model, false)).Append(ReceiptUtil.NewLine());
                }
            }
            var balance = finalValue - productsValue;
            var balance2 = balance + _person.MoneyAccount;
            if (balance2 > 0.001M)
            {
                var line = ReceiptUtil.ReceiptLine.Create(" ", printerColumns);
                var value2 = $"{balance2:C}";
                line.InsertStart("Inserção de créditos em caderneta").InsertEnd(value2);

                receiptDescriptionSb.Append(ReceiptUtil.NewLine()).Append(line).Append(ReceiptUtil.NewLine());
            }
            if (balance > -_person.MoneyAccount)
            {
                balance = -_person.MoneyAccount;
            }
            if (balance > 0)
            {
                var line = ReceiptUtil.ReceiptLine.Create(" ", printerColumns);
                var value2 = $"{balance:C}";
                line.InsertStart("Pagamento de débitos pendentes").InsertEnd(value2);

                receiptDescriptionSb.Append(ReceiptUtil.NewLine()).Append(line).Append(ReceiptUtil.NewLine());
            }
            return receiptDescriptionSb;
        }

        private StringBuilder MakeReceiptTopDescription(ReceiptDescriptionTopModel model, IDbTransaction transaction)
        {
            // When the scheme builder has an agreement (AccordId above 0), its name heads the
            // receipt and is inserted first in the model's lines.
            var topDescriptionSb = new StringBuilder();
            if (schemeBuilderControlMain.AccordId > 0)
            {
                var accordName = new Accord(schemeBuilderControlMain.AccordId, transaction).Name;
                model.Lines.Insert(0, $"Convênio :{accordName}");
                topDescriptionSb.Append("Convênio :").Append(accordName).Append(ReceiptUtil.NewLine());
            }
            return topDescriptionSb;
        }

        private StringBuilder MakeReceiptBottomDescription(int printerColumns, List<Util.DealInfo> parcelsData, ReceiptDescriptionBottomModel model)
        {
            var bottomDescriptionSb = new StringBuilder();
            // The footer lists payment methods only when the registry enables it.
            if (SingletonPattern<AppRegistry>.Instance.PrintReceiptPaymentMethod)
            {
                bottomDescriptionSb.Append(ReceiptUtil.NewLine()).Append("Forma de pagamento :").Append(ReceiptUtil.NewLine()).Append(ReceiptUtil.NewLine());
                //Imprime a forma de pagamento utilizada. Não possui tag para uso em templates.
                foreach (var items in parcelsData)
                {
                    // Paid parcels are dated today. Scheduled and unpaid parcels show their own
                    // date, parcels with a zero value are skipped, and status 0 parcels are
                    // printed with method id −1.
                    var date = DateTime.Now.Date;
                    if (items.PayParcelStatus == Constants.PayStatus.PaidSchedule || items.PayParcelStatus == Constants.PayStatus.NotPaid)
                    {
                        date = items.DealDate;
                    }
                    if (items.Value != 0)
                    {
                        if (items.PayParcelStatus == 0)
                        {
                            bottomDescriptionSb.Append(ReceiptUtil.MakeParcelLine(date, -1, model, items.Value, printerColumns)).Append(ReceiptUtil.NewLine());
                        }
                        else
                        {
                            bottomDescriptionSb.Append(ReceiptUtil.MakeParcelLine(date, items.PaymentMethodId, model, items.Value, printerColumns)).Append(ReceiptUtil.NewLine());
                        }
                    }
                }
            }
            return bottomDescriptionSb;
        }

        /// <summary>
        /// Exibe uma tela para confirmar os valores das parcelas.
        /// </summary>
        private bool ShowParcelsValues()
        {
            // Opens a fixed, centered dialog with the parcel editor. Edits raise
            // OnChangeParcelsValues, which updates the final value and discount. It returns true
            // only when the user confirms with OK.
            using (var dialogInput = new DlgFastInputControlContainer())
            {
                dialogInput.Text = "Confirmar Parcelas...";
                dialogInput.Description = "Confirme os dados das parcelas abaixo.";
                var inputControl = new ProratedDealInputControl(_parcelsData);
                inputControl.ViewMode = false;
                inputControl.OnChangeParcelsValues += _proratedDealInputControl_OnChangeParcelsValues;
                dialogInput.InnerControl = inputControl;
                dialogInput.ControlBox = false;
                dialogInput.FormBorderStyle = FormBorderStyle.FixedSingle;
                dialogInput.MaximizeBox = false;
                dialogInput.MinimizeBox = false;
                dialogInput.ShowInTaskbar = false;
                dialogInput.StartPosition = FormStartPosition.CenterScreen;
                if (dialogInput.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Method _proratedDealInputControl_OnChangeParcelsValues
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void _proratedDealInputControl_OnChangeParcelsValues(object sender, EventArgs e)
        {
            // The parcels' new total becomes the final value, and the discount is back-derived
            // from it.
            FinalValue = ((UpdateParcelValueEventArgs)e).TotalValue;
            UpdateDiscount();
        }

        protected decimal Amount { get; set; }

        #region IPaymentProducts Members

        /// <summary>
        /// Method OnInsertClick
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void OnInsertClick(object sender, EventArgs e)
        {
            // The picker receives the current product table along with the extra products. A
            // chosen item is added with quantity 1, no discount, and its list value as both unit
            // price and total. The value order matches the table's columns.
            var dlg = new DlgInsertSubRecordProduct();
            var products = Product.SelectExtraProducts();

            dlg.Text = "Inserir Item...";
            dlg.Title = "Lista Geral de Itens.";
            dlg.Decription = "Selecione o Item que deseja incluir no pagamento.";
            dlg.DataValue = "ID";
            dlg.UseQueryDataSet = true;
            dlg.QueryDataSet = products;
            dlg.ProductsDataSet = _productsDataSet;
            dlg.AddColumn("DESCRIPTION", "Descrição", 220, null);
            dlg.AddColumn("LIQUID_VALUE", "Valor", 100, "{0:n}");
            dlg.AddColumn("QUANTITY", "Estoque", 100, "{0}");
            dlg.AddColumn("BARCODE", "Cód. de Barras", 220, null);

            if (dlg.ShowDialog(this) != DialogResult.OK || dlg.Row == null)
            {
                return;
            }
            var row = dlg.Row;
            _productsDataSet.Tables[0].Rows.Add(new object[] { DataConvert.ToInt64(row["ID"]), DataConvert.ToInt64(row["CATEGORY_ID"]), row["DESCRIPTION"].ToString(), DataConvert.ToDecimal(row["LIQUID_VALUE"].ToString()), DataConvert.ToDecimal(row["LIQUID_VALUE"].ToString()), 1, 0, DateTime.Now });
            // Order matters: the extras sum, then the gross, then the rebound list and fine.
            UpdateExtraProductsValue();
            UpdateBruteValueField();
            RefreshProductsTable();
        }

        /// <summary>
        /// Method UpdateExtraProductsValue
        /// </summary>
        private void UpdateExtraProductsValue()
        {
            // Rebuilt from scratch over every row, so it always matches the table.
            _extraProductsValue = 0;
            foreach (DataRow row in _productsDataSet.Tables[0].Rows)
            {
                _extraProductsValue += Convert.ToDecimal(row["LIQUID_VALUE"]);
            }
        }

        /// <summary>
        /// Method OnRemoveClick
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (dlvProducts.Items.Count <= 0)
            {
                return;
            }
            if (dlvProducts.SelectedItems.Count == 0)
            {
                return;
            }
            var row = (DataRow)(dlvProducts.SelectedItems[0].Tag);
            if (row == null)
            {
                return;
            }
            // The row's value is subtracted from the running sum before the row is removed from
            // the table.
            _extraProductsValue -= Convert.ToDecimal(row["LIQUID_VALUE"]);
            dlvProducts.RemoveItem(dlvProducts.SelectedItems[0]);
            _productsDataSet.Tables[0].Rows.Remove(row);
            UpdateBruteValueField();
            RefreshProductsTable();
        }

        /// <summary>
        /// Method OnFineValidating
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of CancelEventArgs</param>
        private void OnFineValidating(object sender, CancelEventArgs e)
        {
            // A typed fine is applied as it stands, with no range check.
            Fine = ConvertToDecimalWithNull(htbFine.Text);
            UpdateFinalValue();
        }

        /// <summary>
        /// Method OnDiscountValidating
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of CancelEventArgs</param>
        private void OnDiscountValidating(object sender, CancelEventArgs e)
        {
            // A typed discount is clamped to the registry range with no permission check. For a
            // range of 0 to 10, a typed 15 becomes 10.
            Discount = ConvertToDecimalWithNull(htbDiscount.Text);

            if (Discount > SingletonPattern<AppRegistry>.Instance.PaymentSettingsFinalDiscountRange)
            {
                Discount = SingletonPattern<AppRegistry>.Instance.PaymentSettingsFinalDiscountRange;
            }
            if (Discount < SingletonPattern<AppRegistry>.Instance.PaymentSettingsInitialDiscountRange)
            {
                Discount = SingletonPattern<AppRegistry>.Instance.PaymentSettingsInitialDiscountRange;
            }
            UpdateFinalValue();
        }

        /// <summary>
        /// Method OnFinalValueValidating
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of CancelEventArgs</param>
        private void OnFinalValueValidating(object sender, CancelEventArgs e)
        {
            // Acts only when the typed value differs from the stored one. Products-only amounts
            // are adjusted first, then the discount is back-derived and the parcels are rebuilt.
            if (FinalValue != ConvertToDecimalWithNull(htbFinalValue.Text))
            {
                FinalValue = ConvertToDecimalWithNull(htbFinalValue.Text);

                AutoFixPaymentProblems();

                UpdateDiscount();
                UpdateParcels(_relPersonScheme);
            }
        }

        private void AutoFixPaymentProblems()
        {
            // In products-only mode, a positive final value on a zero gross becomes the first
            // product's unit price, so the gross matches the final value. With no products, the
            // final value is reset to 0.
            if (!PlansModeEnabled && BruteValue == 0 && FinalValue > 0)
            {
                if (dlvProducts.Items.Count > 0)
                {
                    var item = dlvProducts.Items[0];
                    item.SubItems[1].Text = FinalValue.ToString("n");
                    ChangeProductItem(item, item.SubItems[1]);
                }
                else
                {
                    FinalValue = 0;
                }
            }
        }

        /// <summary>
        /// Method OnNextPayValidating
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of CancelEventArgs</param>
        private void OnNextPayValidating(object sender, CancelEventArgs e)
        {
            try
            {
                // An empty mask is ignored. Text that cannot be parsed sends focus back to the box
                // and leaves _nextPay unchanged.
                if (htbNextPay.Text.Replace("/", "").Trim() == String.Empty)
                {
                    return;
                }
                _nextPay = Convert.ToDateTime(htbNextPay.Text);
                UpdatePeriodLabel();
            }
            catch (Exception)
            {
                htbNextPay.Focus();
            }
        }

        private void UpdatePeriodLabel()
        {
            // The end shown is the day before the due date. With Pay on 10/03 and a due date of
            // 10/04, the label reads 10/03 to 09/04.
            lblPaymentPeriod.Text = string.Format("Pagamento referente ao período de : {0} até {1}", _relPersonScheme.Pay.ToString("dd/MM/yyyy"), _nextPay.AddDays(-1).ToString("dd/MM/yyyy"));
        }

        /// <summary>
        /// Method OnPaymentMethodSelectionChanged
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void OnPaymentMethodSelectionChanged(object sender, EventArgs e)
        {
            // Ignored during the initial fill in OnLoad.
            if (_eventsOff)
            {
                return;
            }
            // A missing selection yields an empty method with id 0. The scheme builder receives
            // the id because its discount rules depend on it.
            SelectedPaymentMethod = new PaymentMethod(htbPaymentMethod.SelectedItem == null ? 0 : Convert.ToInt32(htbPaymentMethod.SelectedItem.Tag));
            schemeBuilderControlMain.PaymentMethodId = SelectedPaymentMethod.Id;
            RefreshDiscount();
            // Parcels are rebuilt only when the suggested count changes. Otherwise the existing
            // list is kept and just restamped below.
            var suggestedParcels = CalcSuggestedParcels(null);
            if (suggestedParcels != _suggestedParcels)
            {
                Parcels = _suggestedParcels = suggestedParcels;
                UpdateParcels(_relPersonScheme);
                RefreshParcels();
            }
            // Every parcel with a visible number takes the new method. A parcel due today or
            // earlier is Paid; a future one is PaidSchedule for methods that allow installments
            // and Paid otherwise.
            for (int i = 0; i < _parcelsData.Count; i++)
            {
                if (!_parcelsData[i].HideNumber)
                {
                    _parcelsData[i].PaymentMethodId = SelectedPaymentMethod.Id;
                    _parcelsData[i].PayParcelStatus = _parcelsData[i].DealDate.Date <= DateTime.Now ? Constants.PayStatus.Paid : (PaymentUtil.IsPaymentMethodDocumented(_parcelsData[i].PaymentMethodId) ? Constants.PayStatus.PaidSchedule : Constants.PayStatus.Paid);
                }
            }
            // Editing controls unlock only once a real payment method (id above 0) is chosen.
            if (SelectedPaymentMethod.Id > 0)
            {
                EnableControls(true);
            }
            else
            {
                EnableControls(false);
            }
        }

        /// <summary>
        /// Method EnableControls
        /// </summary>
        /// <param name="blnEnable">A blnEnable instance of Boolean</param>
        private void EnableControls(bool blnEnable)
        {
            htbFine.ReadOnly = !blnEnable;
            htbDiscount.ReadOnly = !blnEnable;
            htbFinalValue.ReadOnly = !blnEnable;
            htbParcels.ReadOnly = !blnEnable;
            lnkViewParcels.Enabled = blnEnable;
            chbProportional.Enabled = blnEnable;
            htbNextPay.ReadOnly = !blnEnable;
        }

        /// <summary>
        /// Method OnViewParcelsLinkClicked
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of LinkLabelLinkClickedEventArgs</param>
        private void OnViewParcelsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A cancel restores the final value the dialog may have changed. OK refreshes the
            // first parcel box from the list's first entry.
            var old = FinalValue;
            if (!ShowParcelsValues())
            {
                FinalValue = old;
                return;
            }
            FirstParcel = _parcelsData[0].Value;
        }

        /// <summary>
        /// Atualiza os dados relacionados ao plano em questão.
        /// </summary>
        protected void RefreshSchemeData()
        {
            // Loads the scheme behind the selected item. It tries a pupil link for the scheme
            // first and uses a personal trainer link when none exists, loading the scheme builder
            // from the link found. The plan value is then taken from the builder's total.
            if (cmbSchemes.SelectedIndex >= 0)
            {
                var scheme = new Scheme(Convert.ToInt64(((ComboBoxItem)cmbSchemes.SelectedItem).Id));
                _planValue = scheme.Cost;
                _schemeId = scheme.Id;
                _suggestedParcels = CalcSuggestedParcels(scheme);
                chbProportional.Enabled = true;
                var rps = RelPupilScheme.GetByScheme(_schemeId);
                if (rps.Id > 0)
                {
                    _relPersonScheme = rps;
                    _relPersonScheme.SchemeType = EnumSchemeType.PupilScheme;
                    schemeBuilderControlMain.LoadByRelPupilSchemeId(_relPersonScheme.Id);
                }
                else
                {
                    _relPersonScheme = RelPersonalTrainerScheme.GetByScheme(_schemeId);
                    _relPersonScheme.SchemeType = EnumSchemeType.PersonalTrainerScheme;
                    schemeBuilderControlMain.LoadByRelPersonalSchemeId(_relPersonScheme.Id);
                }
                _planValue = schemeBuilderControlMain.TotalValue;
            }
            else
            {
                _planValue = 0;
                _schemeId = 0;
                _suggestedParcels = CalcSuggestedParcels();
                chbProportional.Enabled = false;
            }
            // The parcel count is set before the due date and gross are recomputed. Discount and
            // fine restart at 0 for the newly chosen plan.
            RefreshParcels();
            Discount = 0;
            Fine = 0;
            UpdateNextPay(_relPersonScheme);
            UpdateBruteValueField();
        }

        /// <summary>
        /// Method CalcSuggestedParcels
        /// </summary>
        /// <param name="objScheme">A objScheme instance of Scheme</param>
        /// <returns>Returns the Int32 type value</returns>
        private int CalcSuggestedParcels(Scheme objScheme = null)
        {
            // A method that cannot be paid in installments always gives 1.
            int parcels = 1;
            if (SelectedPaymentMethod != null) //verifica se a forma de pagamento esta selecionada
            {
                if (!PaymentUtil.IsPaymentMethodDocumented(SelectedPaymentMethod.Id)) //verifica se a forma de pagamento pode ser parcelada
                {
                    return 1; //retorna 1 indicando que não é parcelado
                }
            }
            if (objScheme == null)
            {
                if (cmbSchemes.SelectedIndex >= 0)
                {
                    objScheme = new Scheme(Convert.ToInt64(((ComboBoxItem)cmbSchemes.SelectedItem).Id));
                }
            }
            // Starts from the parcel count for the scheme's month period (values of 0 or less
            // count as 1). It lowers that to the smallest Parcels of any fidelity-product rule
            // with LockDaysAvailable above 0 whose product is in the scheme builder. For example,
            // 12 by period with such a rule allowing 6 gives 6.
            if (objScheme != null)
            {
                var period = objScheme.MonthPeriod <= 0 ? 1 : objScheme.MonthPeriod;
                //Busca quantidade de parcelas de acordo com o periodo no plano selecionado
                parcels = SchemeFidelity.GetParcelsByMonth(period);
                var fidelity = SchemeFidelity.GetByFidelityTime(objScheme.MonthPeriod);
                var productRows = schemeBuilderControlMain.ProductRows.Cast<DataRow>().ToList();
                var relSchemeFidelityProducts = RelSchemeFidelityProduct.SelectAllBySchemeFidelityId(fidelity.Id);
                foreach (var rsfp in relSchemeFidelityProducts)
                {
                    if (rsfp.LockDaysAvailable > 0)
                    {
                        var rows = productRows;
                        if (rows.Any(i => DataConvert.ToInt64(i["PRODUCT_ID"]) == rsfp.ProductId))
                        {
                            if (rsfp.Parcels < parcels)
                            {
                                parcels = rsfp.Parcels;
                            }
                        }
                    }
                }
            }
            return parcels;
        }

        /// <summary>
        /// Method HtbNextPayValidated
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void HtbNextPayValidated(object sender, EventArgs e)
        {
            // A validated due date recomputes the proportion, which also updates the gross and
            // parcels.
            UpdateProportional();
        }

        /// <summary>
        /// Method OnItemFill
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of DataListViewArgs</param>
        private void OnItemFill(object sender, DataListViewArgs e)
        {
            // Keeps the month count in the cell's Tag and replaces the text with its description.
            var mouths = Convert.ToInt32(e.Item.SubItems["MONTH_PERIOD"].Text);
            e.Item.SubItems["MONTH_PERIOD"].Tag = mouths;
            e.Item.SubItems["MONTH_PERIOD"].Text = SchemeFidelity.GetDescriptionByFidelityTime(mouths);
        }

        /// <summary>
        /// Method OnAlterClick
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void OnAlterClick(object sender, EventArgs e)
        {
            if (dlvProducts.Items.Count <= 0)
            {
                return;
            }
            if (dlvProducts.SelectedItems.Count == 0)
            {
                return;
            }
            var row = (DataRow)(dlvProducts.SelectedItems[0].Tag);
            if (row == null)
            {
                return;
            }
            // ProductValue is read once ShowDialog returns, and the extras sum changes by the
            // difference. Changing 50 to 40 lowers it by 10.
            var dialogAlterProduct = new DlgAlterProduct(Convert.ToString(row["DESCRIPTION"]), Convert.ToDecimal(row["LIQUID_VALUE"]));
            dialogAlterProduct.ShowDialog();
            _extraProductsValue += -Convert.ToDecimal(row["LIQUID_VALUE"]) + dialogAlterProduct.ProductValue;
            row["LIQUID_VALUE"] = dialogAlterProduct.ProductValue;
            UpdateBruteValueField();
            RefreshProductsTable();
        }

        /// <summary>
        /// Method cmbSchemes_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void cmbSchemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during the initial fill in OnLoad.
            if (_eventsOff)
            {
                return;
            }
            SelectSchemeUpdated();
        }

        private void SelectSchemeUpdated()
        {
            // Equals compares the item's boxed id with int −1, the value the "products only" item
            // was created with.
            var isSchemePayment = !((ComboBoxItem)cmbSchemes.SelectedItem).Id.Equals(-1);
            SetPlansModeEnable(isSchemePayment);
        }

        private void SetPlansModeEnable(bool enable)
        {
            // Toggles the plan-only controls. Enabling restores the layout captured in OnLoad and
            // reloads plan data.
            PlansModeEnabled = enable;
            schemeBuilderControlMain.Visible = enable;
            htbFine.Visible = enable;
            htbNextPay.Visible = enable;
            chbProportional.Visible = enable;
            lblPaymentPeriod.Visible = enable;
            lblMonthly.Visible = enable;

            lblFine.Visible = enable;
            if (enable)
            {
                schemeBuilderControlMain.Bounds = _schemeControlOriginalBounds;
                panel1.Bounds = _productsPanelOriginalBounds;
                htbPaymentMethod.Bounds = _htbPaymentMethodOriginalBounds;
                lblPaymentMethod.Bounds = _lblPaymentMethodOriginalBounds;
                RefreshSchemeData();
            }
            else
            {
                // Disabling reloads data, then forces 1 parcel and no fine. It stretches the
                // products panel up to the scheme builder's top: with the panel at 267 and height
                // 96 (bottom 363) and the builder at 47, the panel becomes 47 to 363. It then
                // rebuilds the parcels.
                RefreshSchemeData();                
                Parcels = 1;
                Fine = 0;                
                panel1.Height = panel1.Bottom - schemeBuilderControlMain.Top;
                panel1.Top = schemeBuilderControlMain.Top;
                htbPaymentMethod.Left = lblPaymentMethod.Left = htbBruteValue.Left;
                UpdateParcels(_relPersonScheme);
            }
        }

        /// <summary>
        /// Method get_FinalValue
        /// </summary>
        /// <returns>Returns the Decimal type value</returns>
        public decimal FinalValue
        {
            // Returns the full-precision field, while the text box shows two decimals.
            get
            {
                return _finalValue;
            }
            set
            {
                _finalValue = value;
                htbFinalValue.Text = value.ToString("n");
            }
        }

        public decimal Discount
        {
            // Backed only by the box text with four decimals, so reads return the value rounded to
            // 4 places.
            get { return ConvertToDecimalWithNull(htbDiscount.Text); }
            set
            {
                htbDiscount.Text = value.ToString("n4");
            }
        }

        public decimal Fine
        {
            get { return ConvertToDecimalWithNull(htbFine.Text); }
            // Backed by the box text. It uses four decimals in percent mode and two in value mode.
            set
            {
                htbFine.Text = value.ToString(_fineMode == Constants.FineMode.Percent ? "n4" : "n2");
            }
        }

        public decimal FirstParcel
        {
            get
            {
                // Shown value of the first parcel, set from MakeParcels' out value or the parcel
                // dialog.
                return ConvertToDecimalWithNull(htbFirstParcelValue.Text);
            }
            set
            {
                htbFirstParcelValue.Text = value.ToString("n");
            }
        }

        public decimal BruteValue
        {
            // Backed by two-decimal text, so a gross of 130.456 reads back as 130.46.
            // UpdateFinalValue works from that rounded value.
            get { return ConvertToDecimalWithNull(htbBruteValue.Text); }
            set { htbBruteValue.Text = value.ToString("n"); }
        }

        public int Parcels
        {
            // Writing this property changes htbParcels' text, which raises its TextChanged handler
            // and recomputes the discount.
            get { return DataConvert.ToInt32(htbParcels.Text); }
            set { htbParcels.Text = value.ToString(); }
        }

        private decimal ConvertToDecimalWithNull(object objValue)
        {
            // DBNull and empty text give 0, and text that fails to convert also gives 0 without an
            // error.
            if (objValue == DBNull.Value)
            {
                return 0;
            }
            if (objValue.ToString() == string.Empty)
            {
                return 0;
            }
            decimal val = 0;
            try
            {
                val = Convert.ToDecimal(objValue);
            }
            catch
            {
            }
            return val;
        }
        private int ConvertToIntWithNull(object objValue)
        {
            // Same rules as the decimal version, for integers.
            if (objValue == DBNull.Value)
            {
                return 0;
            }
            if (objValue.ToString() == string.Empty)
            {
                return 0;
            }
            int val = 0;
            try
            {
                val = Convert.ToInt32(objValue);
            }
            catch
            {
            }
            return val;
        }

        /// <summary>
        /// The attribute names the permission the permission manager checks before this runs. When
        /// allowed, it flips the box and recomputes the proportion.
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Planos\\Manipular Vencimentos")]
        public void VerifyProportionalClick()
        {
            chbProportional.Checked = !chbProportional.Checked;
            UpdateProportional();
        }

        /// <summary>
        /// Atualiza os valores proporcionais e utiliza o vencimento extraordinario em caso de necessidade 
        /// </summary>
        public void UpdateProportional()
        {
            // When checked, the expected due date is Pay plus the period's fidelity months and
            // days. A due date that differs from it prorates the plan.
            if (chbProportional.Checked)
            {
                var lastPay = _relPersonScheme.Pay;
                var currentPay = lastPay.AddMonths(SchemeUtil.GetFidelityMonths(schemeBuilderControlMain.Period));
                var shouldPay = currentPay.AddDays((double)(SchemeUtil.GetFidelityDays(schemeBuilderControlMain.Period)));

                if (shouldPay.Date != _nextPay.Date)//proporcionaliza os valores quando o sistema detecta pagamento fora do dia marcado (inclui o dia)
                {
                    // Counts whole months back from the due date to Pay, then adds the leftover
                    // days divided by Pay's GetMonthDays, and finally divides by the period. With
                    // Pay on 10 Jan, due on 25 Feb and period 1: 1 month to 25 Jan, then 15 days /
                    // 31 (if GetMonthDays gives 31), so about 1.4839.
                    _proportion = 0;
                    DateTime changingDate = _nextPay;
                    while (changingDate.AddMonths(-1) >= _relPersonScheme.Pay)
                    {
                        changingDate = changingDate.AddMonths(-1);
                        _proportion++;
                    }
                    if (changingDate > _relPersonScheme.Pay)
                        _proportion += Convert.ToDecimal((changingDate - _relPersonScheme.Pay).TotalDays / _relPersonScheme.Pay.GetMonthDays());
                    _proportion /= schemeBuilderControlMain.Period;
                }
                else
                    _proportion = 1;
            }
            else
                _proportion = 1;
            // Gross and parcels always follow, even when the proportion is reset to 1.
            UpdateBruteValueField();
            UpdateParcels(_relPersonScheme);
        }

        #endregion
        /// <summary>
        /// Method chbProportional_CheckedChanged
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void chbProportional_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is unhooked, the user's click is undone, and the permission manager runs
            // VerifyProportionalClick to redo the toggle only when allowed. Without unhooking,
            // undoing the click would re-enter this handler.
            chbProportional.CheckedChanged -= new EventHandler(chbProportional_CheckedChanged);
            chbProportional.Checked = !chbProportional.Checked;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => VerifyProportionalClick(), _employeePersonId); //throws exception if invalid
            chbProportional.CheckedChanged += new EventHandler(chbProportional_CheckedChanged);
        }

        /// <summary>
        /// Cashier session from the last authenticated person. OnLoad requires it to be positive,
        /// and every deal and cashier update uses it.
        /// </summary>
        public long? _activeCashierId { get; set; }

        /// <summary>
        /// Employee's person id. It is used for the proportional permission check and to find the
        /// employee recorded on the receipt.
        /// </summary>
        public long _employeePersonId { get; set; }

        /// <summary>
        /// Method lbMoneyAccount_Click
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void lbMoneyAccount_Click(object sender, EventArgs e)
        {
            // After the money-account dialog closes, the credits box is refreshed to the current
            // balance.
            using (var dlg = new DlgPersonMoneyAccount())
            {
                dlg.PersonId = _person.Id;
                dlg.ShowDialog();
                UpdateMoneyAccount();
            }
        }

        /// <summary>
        /// Method htbParcels_Validating
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of CancelEventArgs</param>
        private void htbParcels_Validating(object sender, CancelEventArgs e)
        {
            // Zero or negative counts become 1 before the parcels are rebuilt. When extras are not
            // split evenly, a three-second hint says they go into the first parcel.
            if (Parcels <= 0)
            {
                Parcels = 1;
            }
            UpdateParcels(_relPersonScheme);
            if (SingletonPattern<AppRegistry>.Instance.ParcelRulesType != Constants.ParcelRules.EqualParcels)
            {
                _toolTip.SetToolTip(htbParcels, "");
                _toolTip.UseAnimation = true;
                _toolTip.Show("Os itens adicionais (ex: matriculas, etc) serão inclusos na primeira parcela.", pnlMain, htbParcels.Location.X, htbParcels.Location.Y + htbParcels.Height, 3000);
            }
        }

        /// <summary>
        /// Method chkUseCredits_CheckedChanged
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of EventArgs</param>
        private void chkUseCredits_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the parcels because credit use depends on this box. The count shown then
            // excludes money-account parcels.
            UpdateParcels(_relPersonScheme);
            RefreshParcels();
        }

        /// <summary>
        /// Method RefreshParcels
        /// </summary>
        private void RefreshParcels()
        {
            // Parcels paid from the money account are not counted. Three parcels with one paid
            // from the money account shows 2. An empty list falls back to the suggested count in
            // plans mode and to 1 otherwise.
            List<Util.DealInfo> parcelsDataModified = _parcelsData;
            if (_paymentMethodsMoneyAccount.Count > 0)
            {
                parcelsDataModified = _parcelsData.Where(item => item.PaymentMethodId != _paymentMethodsMoneyAccount[0].Id).ToList();
            }
            if (PlansModeEnabled)
            {
                Parcels = parcelsDataModified.Count > 0 ? parcelsDataModified.Count : _suggestedParcels;
            }
            else
            {
                Parcels = parcelsDataModified.Count > 0 ? parcelsDataModified.Count : 1;
            }
        }

        /// <summary>
        /// Method dlvProducts_ItemFill
        /// </summary>
        /// <param name="sender">A sender instance of Object</param>
        /// <param name="e">A e instance of DataListViewArgs</param>
        private void dlvProducts_ItemFill(object sender, DataListViewArgs e)
        {
            // Quantity gets a numeric up-down editor and the other four columns get text editors.
            // Their edits arrive through OnChangeItem.
            new DataListViewEx.NumericUpDownItem(e.Item, e.Item.SubItems[2], dlvProducts);
            
            new DataListViewEx.TextBoxItem(e.Item, e.Item.SubItems[0], dlvProducts);
            new DataListViewEx.TextBoxItem(e.Item, e.Item.SubItems[1], dlvProducts);
            new DataListViewEx.TextBoxItem(e.Item, e.Item.SubItems[3], dlvProducts);
            new DataListViewEx.TextBoxItem(e.Item, e.Item.SubItems[4], dlvProducts);
        }

        private void htbParcels_TextChanged(object sender, EventArgs e)
        {
            //----- Informa o número de parcelas para rules de descontos
            schemeBuilderControlMain.Parcels = Parcels;
            // The scheme builder's discount rules receive the parcel count and the days until the
            // plan's Pay date, which is positive when paying early. With Pay on the 20th and today
            // the 15th, that is 5.
            schemeBuilderControlMain.AdvancePaymentDays = DataConvert.ToInt32((_relPersonScheme.Pay.Date - DateTime.Now.Date).TotalDays);

            RefreshDiscount();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The container disposed here holds tmrToolTip.
            if (disposing)
            {
                if (app != null)
                    app.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método para ativação do Designer
        /// </summary>
        protected void InitializeComponent()
        {
            this.app = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPayment));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.lbTitleDescription = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.chkNeedTicktSale = new System.Windows.Forms.CheckBox();
            this.chkUseCredits = new System.Windows.Forms.CheckBox();
            this.lblPaymentPeriod = new System.Windows.Forms.Label();
            this.schemeBuilderControlMain = new Caldazo.Academy.Lib.Sections.Controls.SchemeBuilderControl();
            this.cmbSchemes = new System.Windows.Forms.ComboBox();
            this.lblFine = new System.Windows.Forms.Label();
            this.htbFine = new TalnoZa.KurupiText.KurupiTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.htbFinalValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lnkViewParcels = new System.Windows.Forms.LinkLabel();
            this.htbParcels = new TalnoZa.KurupiText.KurupiTextBox();
            this.lblParcel1 = new System.Windows.Forms.Label();
            this.chbProportional = new System.Windows.Forms.CheckBox();
            this.lblMonthly = new System.Windows.Forms.Label();
            this.htbNextPay = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lblPaymentMethod = new System.Windows.Forms.Label();
            this.lbComments = new System.Windows.Forms.Label();
            this.htbFirstParcelValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.lblParcelValue = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.htbDiscount = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbBruteValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.lblBruteValue = new System.Windows.Forms.Label();
            this.htbComments = new TalnoZa.KurupiText.KurupiTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dlvProducts = new TalnoZa.ListView.DataListViewEx();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbInsert = new System.Windows.Forms.ToolStripButton();
            this.tsbRemove = new System.Windows.Forms.ToolStripButton();
            this.label3 = new System.Windows.Forms.Label();
            this.tmrToolTip = new System.Windows.Forms.Timer(this.app);
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.pbPicture);
            this.pnlHeader.Controls.Add(this.lbTitleDescription);
            this.pnlHeader.Controls.Add(this.lbTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(616, 82);
            this.pnlHeader.TabIndex = 0;
            // 
            // pbPicture
            // 
            this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPicture.Location = new System.Drawing.Point(24, 3);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(93, 73);
            this.pbPicture.TabIndex = 2;
            this.pbPicture.TabStop = false;
            // 
            // lbTitleDescription
            // 
            this.lbTitleDescription.Location = new System.Drawing.Point(123, 22);
            this.lbTitleDescription.Name = "lbTitleDescription";
            this.lbTitleDescription.Size = new System.Drawing.Size(380, 18);
            this.lbTitleDescription.TabIndex = 1;
            this.lbTitleDescription.Text = "Nesta janela você pode receber ou agendar  pagamentos. ";
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(123, 9);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(72, 13);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Pagamento";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(532, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnConfirm);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 616);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(616, 44);
            this.pnlButtons.TabIndex = 2;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlMainPaint);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(451, 9);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.OnConfirmClick);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chkNeedTicktSale);
            this.pnlMain.Controls.Add(this.chkUseCredits);
            this.pnlMain.Controls.Add(this.lblPaymentPeriod);
            this.pnlMain.Controls.Add(this.schemeBuilderControlMain);
            this.pnlMain.Controls.Add(this.cmbSchemes);
            this.pnlMain.Controls.Add(this.lblFine);
            this.pnlMain.Controls.Add(this.htbFine);
            this.pnlMain.Controls.Add(this.label7);
            this.pnlMain.Controls.Add(this.htbFinalValue);
            this.pnlMain.Controls.Add(this.label5);
            this.pnlMain.Controls.Add(this.lnkViewParcels);
            this.pnlMain.Controls.Add(this.htbParcels);
            this.pnlMain.Controls.Add(this.lblParcel1);
            this.pnlMain.Controls.Add(this.chbProportional);
            this.pnlMain.Controls.Add(this.lblMonthly);
            this.pnlMain.Controls.Add(this.htbNextPay);
            this.pnlMain.Controls.Add(this.htbPaymentMethod);
            this.pnlMain.Controls.Add(this.lblPaymentMethod);
            this.pnlMain.Controls.Add(this.lbComments);
            this.pnlMain.Controls.Add(this.htbFirstParcelValue);
            this.pnlMain.Controls.Add(this.lblParcelValue);
            this.pnlMain.Controls.Add(this.lblDiscount);
            this.pnlMain.Controls.Add(this.htbDiscount);
            this.pnlMain.Controls.Add(this.htbBruteValue);
            this.pnlMain.Controls.Add(this.lblBruteValue);
            this.pnlMain.Controls.Add(this.htbComments);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.label3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 82);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(616, 534);
            this.pnlMain.TabIndex = 1;
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlMainPaint);
            // 
            // chkNeedTicktSale
            // 
            this.chkNeedTicktSale.AutoSize = true;
            this.chkNeedTicktSale.Location = new System.Drawing.Point(23, 443);
            this.chkNeedTicktSale.Name = "chkNeedTicktSale";
            this.chkNeedTicktSale.Size = new System.Drawing.Size(154, 17);
            this.chkNeedTicktSale.TabIndex = 63;
            this.chkNeedTicktSale.Text = "Emitir nota fiscal eletrônica";
            this.chkNeedTicktSale.UseVisualStyleBackColor = true;
            this.chkNeedTicktSale.Visible = false;
            // 
            // chkUseCredits
            // 
            this.chkUseCredits.AutoSize = true;
            this.chkUseCredits.Location = new System.Drawing.Point(22, 508);
            this.chkUseCredits.Name = "chkUseCredits";
            this.chkUseCredits.Size = new System.Drawing.Size(66, 17);
            this.chkUseCredits.TabIndex = 62;
            this.chkUseCredits.Text = "Creditos";
            this.chkUseCredits.UseVisualStyleBackColor = true;
            this.chkUseCredits.Visible = false;
            this.chkUseCredits.CheckedChanged += new System.EventHandler(this.chkUseCredits_CheckedChanged);
            // 
            // lblPaymentPeriod
            // 
            this.lblPaymentPeriod.AutoSize = true;
            this.lblPaymentPeriod.Location = new System.Drawing.Point(20, 365);
            this.lblPaymentPeriod.Name = "lblPaymentPeriod";
            this.lblPaymentPeriod.Size = new System.Drawing.Size(43, 13);
            this.lblPaymentPeriod.TabIndex = 17;
            this.lblPaymentPeriod.Text = "Periodo";
            // 
            // schemeBuilderControlMain
            // 
            this.schemeBuilderControlMain.AccordId = ((long)(-1));
            this.schemeBuilderControlMain.BruteValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.schemeBuilderControlMain.ExtraDiscount = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.schemeBuilderControlMain.FamilyMember = 1;
            this.schemeBuilderControlMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.schemeBuilderControlMain.Location = new System.Drawing.Point(21, 47);
            this.schemeBuilderControlMain.Name = "schemeBuilderControlMain";
            this.schemeBuilderControlMain.Parcels = 0;
            this.schemeBuilderControlMain.PaymentMethodId = -1L;
            this.schemeBuilderControlMain.Period = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.schemeBuilderControlMain.Person = null;
            this.schemeBuilderControlMain.PersonalTrainerId = 0L;
            this.schemeBuilderControlMain.PupilId = 0L;
            this.schemeBuilderControlMain.SchemeId = ((long)(-1));
            this.schemeBuilderControlMain.Size = new System.Drawing.Size(584, 200);
            this.schemeBuilderControlMain.SystemDiscount = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.schemeBuilderControlMain.TabIndex = 3;
            this.schemeBuilderControlMain.TotalDiscount = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.schemeBuilderControlMain.TotalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // cmbSchemes
            // 
            this.cmbSchemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchemes.Location = new System.Drawing.Point(24, 20);
            this.cmbSchemes.Name = "cmbSchemes";
            this.cmbSchemes.Size = new System.Drawing.Size(584, 21);
            this.cmbSchemes.TabIndex = 1;
            this.cmbSchemes.SelectedIndexChanged += new System.EventHandler(this.cmbSchemes_SelectedIndexChanged);
            // 
            // lblFine
            // 
            this.lblFine.AutoSize = true;
            this.lblFine.Location = new System.Drawing.Point(319, 429);
            this.lblFine.Name = "lblFine";
            this.lblFine.Size = new System.Drawing.Size(55, 13);
            this.lblFine.TabIndex = 25;
            this.lblFine.Text = "Multa (%)";
            // 
            // htbFine
            // 
            this.htbFine.Blocked = false;
            this.htbFine.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFine.DontProcessValidating = false;
            this.htbFine.DontValidate = false;
            this.htbFine.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFine.IsDigits = false;
            this.htbFine.IsDropDown = false;
            this.htbFine.IsFloat = false;
            this.htbFine.Location = new System.Drawing.Point(322, 445);
            this.htbFine.MaxTextLength = 10;
            this.htbFine.Name = "htbFine";
            this.htbFine.PopupTimeout = 1000;
            this.htbFine.ReadOnly = true;
            this.htbFine.SelectedItem = null;
            this.htbFine.ShowPopDown = false;
            this.htbFine.ShowPopupOnEnter = true;
            this.htbFine.Size = new System.Drawing.Size(86, 21);
            this.htbFine.TabIndex = 23;
            this.htbFine.TabStop = false;
            this.htbFine.UseItemsAsHeader = false;
            this.htbFine.Validating += new System.ComponentModel.CancelEventHandler(this.OnFineValidating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(516, 429);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Valor Final (R$)";
            // 
            // htbFinalValue
            // 
            this.htbFinalValue.Blocked = false;
            this.htbFinalValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFinalValue.DontProcessValidating = false;
            this.htbFinalValue.DontValidate = false;
            this.htbFinalValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFinalValue.IsDigits = false;
            this.htbFinalValue.IsDropDown = false;
            this.htbFinalValue.IsFloat = false;
            this.htbFinalValue.Location = new System.Drawing.Point(513, 445);
            this.htbFinalValue.MaxTextLength = 10;
            this.htbFinalValue.Name = "htbFinalValue";
            this.htbFinalValue.PopupTimeout = 1000;
            this.htbFinalValue.ReadOnly = true;
            this.htbFinalValue.SelectedItem = null;
            this.htbFinalValue.ShowPopDown = false;
            this.htbFinalValue.ShowPopupOnEnter = true;
            this.htbFinalValue.Size = new System.Drawing.Size(91, 21);
            this.htbFinalValue.TabIndex = 25;
            this.htbFinalValue.TabStop = false;
            this.htbFinalValue.UseItemsAsHeader = false;
            this.htbFinalValue.Validating += new System.ComponentModel.CancelEventHandler(this.OnFinalValueValidating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(257, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Selecione o tipo de pagamento que deseja receber :";
            // 
            // lnkViewParcels
            // 
            this.lnkViewParcels.AutoSize = true;
            this.lnkViewParcels.Enabled = false;
            this.lnkViewParcels.Location = new System.Drawing.Point(412, 388);
            this.lnkViewParcels.Name = "lnkViewParcels";
            this.lnkViewParcels.Size = new System.Drawing.Size(94, 13);
            this.lnkViewParcels.TabIndex = 8;
            this.lnkViewParcels.TabStop = true;
            this.lnkViewParcels.Text = "Visualizar Parcelas";
            this.lnkViewParcels.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnViewParcelsLinkClicked);
            // 
            // htbParcels
            // 
            this.htbParcels.Blocked = false;
            this.htbParcels.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbParcels.DontProcessValidating = false;
            this.htbParcels.DontValidate = false;
            this.htbParcels.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbParcels.IsDigits = false;
            this.htbParcels.IsDropDown = false;
            this.htbParcels.IsFloat = false;
            this.htbParcels.Location = new System.Drawing.Point(415, 403);
            this.htbParcels.MaxTextLength = 10;
            this.htbParcels.Name = "htbParcels";
            this.htbParcels.PopupTimeout = 1000;
            this.htbParcels.ReadOnly = true;
            this.htbParcels.SelectedItem = null;
            this.htbParcels.ShowPopDown = false;
            this.htbParcels.ShowPopupOnEnter = false;
            this.htbParcels.Size = new System.Drawing.Size(42, 21);
            this.htbParcels.TabIndex = 9;
            this.htbParcels.TabStop = false;
            this.htbParcels.UseItemsAsHeader = false;
            this.htbParcels.TextChanged += new System.EventHandler(this.htbParcels_TextChanged);
            this.htbParcels.Validating += new System.ComponentModel.CancelEventHandler(this.htbParcels_Validating);
            // 
            // lblParcel1
            // 
            this.lblParcel1.AutoSize = true;
            this.lblParcel1.Location = new System.Drawing.Point(459, 406);
            this.lblParcel1.Name = "lblParcel1";
            this.lblParcel1.Size = new System.Drawing.Size(51, 13);
            this.lblParcel1.TabIndex = 10;
            this.lblParcel1.Text = "parcelas.";
            // 
            // chbProportional
            // 
            this.chbProportional.AutoSize = true;
            this.chbProportional.Checked = true;
            this.chbProportional.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbProportional.Enabled = false;
            this.chbProportional.Location = new System.Drawing.Point(322, 405);
            this.chbProportional.Name = "chbProportional";
            this.chbProportional.Size = new System.Drawing.Size(85, 17);
            this.chbProportional.TabIndex = 7;
            this.chbProportional.TabStop = false;
            this.chbProportional.Text = "Proporcional";
            this.chbProportional.UseVisualStyleBackColor = true;
            this.chbProportional.CheckedChanged += new System.EventHandler(this.chbProportional_CheckedChanged);
            // 
            // lblMonthly
            // 
            this.lblMonthly.AutoSize = true;
            this.lblMonthly.Location = new System.Drawing.Point(214, 388);
            this.lblMonthly.Name = "lblMonthly";
            this.lblMonthly.Size = new System.Drawing.Size(103, 13);
            this.lblMonthly.TabIndex = 5;
            this.lblMonthly.Text = "Próximo Vencimento";
            // 
            // htbNextPay
            // 
            this.htbNextPay.Blocked = true;
            this.htbNextPay.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbNextPay.DontProcessValidating = false;
            this.htbNextPay.DontValidate = false;
            this.htbNextPay.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbNextPay.IsDigits = false;
            this.htbNextPay.IsDropDown = false;
            this.htbNextPay.IsFloat = false;
            this.htbNextPay.Location = new System.Drawing.Point(217, 403);
            this.htbNextPay.Mask = "00/00/0000";
            this.htbNextPay.MaxTextLength = 2147483647;
            this.htbNextPay.Name = "htbNextPay";
            this.htbNextPay.PopupTimeout = 1000;
            this.htbNextPay.ReadOnly = true;
            this.htbNextPay.SelectedItem = null;
            this.htbNextPay.ShowPopDown = true;
            this.htbNextPay.ShowPopupOnEnter = true;
            this.htbNextPay.Size = new System.Drawing.Size(98, 21);
            this.htbNextPay.TabIndex = 6;
            this.htbNextPay.TabStop = false;
            this.htbNextPay.UseItemsAsHeader = false;
            this.htbNextPay.ValidatingType = typeof(System.DateTime);
            this.htbNextPay.Validating += new System.ComponentModel.CancelEventHandler(this.OnNextPayValidating);
            this.htbNextPay.Validated += new System.EventHandler(this.HtbNextPayValidated);
            // 
            // htbPaymentMethod
            // 
            this.htbPaymentMethod.Blocked = true;
            this.htbPaymentMethod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPaymentMethod.DataFieldText = "NAME";
            this.htbPaymentMethod.DataFieldValue = "ID";
            this.htbPaymentMethod.DataTable = "PAYMENT_METHOD";
            this.htbPaymentMethod.DontProcessValidating = false;
            this.htbPaymentMethod.DontValidate = false;
            this.htbPaymentMethod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.IsFloat = false;
            this.htbPaymentMethod.Limit = ((short)(20));
            this.htbPaymentMethod.Location = new System.Drawing.Point(22, 403);
            this.htbPaymentMethod.MaxTextLength = 2147483647;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.PopupTimeout = 1000;
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.ShowPopupOnEnter = true;
            this.htbPaymentMethod.Size = new System.Drawing.Size(183, 21);
            this.htbPaymentMethod.TabIndex = 21;
            this.htbPaymentMethod.UseItemsAsHeader = false;
            this.htbPaymentMethod.SelectionChanged += new System.EventHandler(this.OnPaymentMethodSelectionChanged);
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.AutoSize = true;
            this.lblPaymentMethod.Location = new System.Drawing.Point(19, 387);
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            this.lblPaymentMethod.Size = new System.Drawing.Size(109, 13);
            this.lblPaymentMethod.TabIndex = 18;
            this.lblPaymentMethod.Text = "Forma de Pagamento";
            // 
            // lbComments
            // 
            this.lbComments.AutoSize = true;
            this.lbComments.Location = new System.Drawing.Point(20, 465);
            this.lbComments.Name = "lbComments";
            this.lbComments.Size = new System.Drawing.Size(70, 13);
            this.lbComments.TabIndex = 19;
            this.lbComments.Text = "Observações";
            // 
            // htbFirstParcelValue
            // 
            this.htbFirstParcelValue.Blocked = false;
            this.htbFirstParcelValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFirstParcelValue.DontProcessValidating = false;
            this.htbFirstParcelValue.DontValidate = false;
            this.htbFirstParcelValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFirstParcelValue.IsDigits = false;
            this.htbFirstParcelValue.IsDropDown = false;
            this.htbFirstParcelValue.IsFloat = false;
            this.htbFirstParcelValue.Location = new System.Drawing.Point(513, 405);
            this.htbFirstParcelValue.MaxTextLength = 10;
            this.htbFirstParcelValue.Name = "htbFirstParcelValue";
            this.htbFirstParcelValue.PopupTimeout = 1000;
            this.htbFirstParcelValue.ReadOnly = true;
            this.htbFirstParcelValue.SelectedItem = null;
            this.htbFirstParcelValue.ShowPopDown = false;
            this.htbFirstParcelValue.ShowPopupOnEnter = true;
            this.htbFirstParcelValue.Size = new System.Drawing.Size(91, 21);
            this.htbFirstParcelValue.TabIndex = 12;
            this.htbFirstParcelValue.TabStop = false;
            this.htbFirstParcelValue.UseItemsAsHeader = false;
            // 
            // lblParcelValue
            // 
            this.lblParcelValue.AutoSize = true;
            this.lblParcelValue.Location = new System.Drawing.Point(510, 389);
            this.lblParcelValue.Name = "lblParcelValue";
            this.lblParcelValue.Size = new System.Drawing.Size(98, 13);
            this.lblParcelValue.TabIndex = 11;
            this.lblParcelValue.Text = "Valor da 1ª Parcela";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(412, 429);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(74, 13);
            this.lblDiscount.TabIndex = 26;
            this.lblDiscount.Text = "Desconto (%)";
            // 
            // htbDiscount
            // 
            this.htbDiscount.Blocked = false;
            this.htbDiscount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDiscount.DontProcessValidating = false;
            this.htbDiscount.DontValidate = false;
            this.htbDiscount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDiscount.IsDigits = false;
            this.htbDiscount.IsDropDown = false;
            this.htbDiscount.IsFloat = false;
            this.htbDiscount.Location = new System.Drawing.Point(415, 445);
            this.htbDiscount.MaxTextLength = 10;
            this.htbDiscount.Name = "htbDiscount";
            this.htbDiscount.PopupTimeout = 1000;
            this.htbDiscount.ReadOnly = true;
            this.htbDiscount.SelectedItem = null;
            this.htbDiscount.ShowPopDown = false;
            this.htbDiscount.ShowPopupOnEnter = true;
            this.htbDiscount.Size = new System.Drawing.Size(91, 21);
            this.htbDiscount.TabIndex = 24;
            this.htbDiscount.TabStop = false;
            this.htbDiscount.UseItemsAsHeader = false;
            this.htbDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.OnDiscountValidating);
            // 
            // htbBruteValue
            // 
            this.htbBruteValue.Blocked = false;
            this.htbBruteValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbBruteValue.DontProcessValidating = false;
            this.htbBruteValue.DontValidate = false;
            this.htbBruteValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbBruteValue.IsDigits = false;
            this.htbBruteValue.IsDropDown = false;
            this.htbBruteValue.IsFloat = false;
            this.htbBruteValue.Location = new System.Drawing.Point(221, 445);
            this.htbBruteValue.MaxTextLength = 10;
            this.htbBruteValue.Name = "htbBruteValue";
            this.htbBruteValue.PopupTimeout = 1000;
            this.htbBruteValue.ReadOnly = true;
            this.htbBruteValue.SelectedItem = null;
            this.htbBruteValue.ShowPopDown = false;
            this.htbBruteValue.ShowPopupOnEnter = true;
            this.htbBruteValue.Size = new System.Drawing.Size(94, 21);
            this.htbBruteValue.TabIndex = 22;
            this.htbBruteValue.TabStop = false;
            this.htbBruteValue.UseItemsAsHeader = false;
            // 
            // lblBruteValue
            // 
            this.lblBruteValue.AutoSize = true;
            this.lblBruteValue.Location = new System.Drawing.Point(220, 429);
            this.lblBruteValue.Name = "lblBruteValue";
            this.lblBruteValue.Size = new System.Drawing.Size(87, 13);
            this.lblBruteValue.TabIndex = 15;
            this.lblBruteValue.Text = "Valor Total Bruto";
            // 
            // htbComments
            // 
            this.htbComments.Blocked = false;
            this.htbComments.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbComments.DontProcessValidating = false;
            this.htbComments.DontValidate = false;
            this.htbComments.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbComments.IsDigits = false;
            this.htbComments.IsDropDown = false;
            this.htbComments.IsFloat = false;
            this.htbComments.Location = new System.Drawing.Point(23, 481);
            this.htbComments.MaxTextLength = 1000;
            this.htbComments.Name = "htbComments";
            this.htbComments.PopupTimeout = 1000;
            this.htbComments.SelectedItem = null;
            this.htbComments.ShowPopDown = false;
            this.htbComments.ShowPopupOnEnter = true;
            this.htbComments.Size = new System.Drawing.Size(581, 21);
            this.htbComments.TabIndex = 20;
            this.htbComments.TabStop = false;
            this.htbComments.UseItemsAsHeader = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dlvProducts);
            this.panel1.Controls.Add(this.toolStrip);
            this.panel1.Location = new System.Drawing.Point(20, 267);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(588, 96);
            this.panel1.TabIndex = 61;
            // 
            // dlvProducts
            // 
            this.dlvProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvProducts.DataSource = null;
            this.dlvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvProducts.FullRowSelect = true;
            this.dlvProducts.Location = new System.Drawing.Point(0, 25);
            this.dlvProducts.MultiSelect = false;
            this.dlvProducts.Name = "dlvProducts";
            this.dlvProducts.SelectFirstRowOnFill = true;
            this.dlvProducts.Size = new System.Drawing.Size(586, 69);
            this.dlvProducts.TabIndex = 1;
            this.dlvProducts.TabStop = false;
            this.dlvProducts.UseCompatibleStateImageBehavior = false;
            this.dlvProducts.View = System.Windows.Forms.View.Details;
            this.dlvProducts.OnChangeItem += new TalnoZa.ListView.DataListViewEx.ChangeItemDelegate(this.dlvProducts_OnChangeItem);
            this.dlvProducts.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvProducts_ItemFill);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbInsert,
            this.tsbRemove});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(586, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // tsbInsert
            // 
            this.tsbInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInsert.Name = "tsbInsert";
            this.tsbInsert.Size = new System.Drawing.Size(43, 22);
            this.tsbInsert.Text = "Inserir";
            this.tsbInsert.Click += new System.EventHandler(this.OnInsertClick);
            // 
            // tsbRemove
            // 
            this.tsbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new System.Drawing.Size(58, 22);
            this.tsbRemove.Text = "Remover";
            this.tsbRemove.Click += new System.EventHandler(this.OnRemoveClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 250);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Outros Produtos";
            // 
            // tmrToolTip
            // 
            this.tmrToolTip.Interval = 5000;
            // 
            // DlgPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(616, 655);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPayment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pagamento";
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// controle para seleção de formas de pagamento
        /// </summary>
        private PaymentMethod SelectedPaymentMethod { get; set; }
        /// <summary>
        /// Component container that owns tmrToolTip; Dispose releases it.
        /// </summary>
        protected System.ComponentModel.IContainer app;
        protected Panel pnlHeader;
        protected Label lbTitleDescription;
        protected Label lbTitle;
        protected Button btnClose;
        protected Panel pnlButtons;
        protected Button btnConfirm;
        protected Panel panel1;
        protected TalnoZa.ListView.DataListViewEx dlvProducts;
        protected ToolStrip toolStrip;
        protected ToolStripButton tsbInsert;
        protected ToolStripButton tsbRemove;
        protected Label lblDiscount;
        /// <summary>
        /// Its text is the only storage behind the Discount property.
        /// </summary>
        protected TalnoZa.KurupiText.KurupiTextBox htbDiscount;
        /// <summary>
        /// Its text is the only storage behind the BruteValue property.
        /// </summary>
        protected TalnoZa.KurupiText.KurupiTextBox htbBruteValue;
        protected Label lblBruteValue;
        protected TalnoZa.KurupiText.KurupiTextBox htbComments;
        protected  Timer tmrToolTip;
        protected TalnoZa.KurupiText.KurupiTextBox htbFirstParcelValue;
        protected Label lblParcelValue;
        /// <summary>
        /// Its text backs Parcels. Typing or setting it raises TextChanged, which recomputes the
        /// discount.
        /// </summary>
        protected TalnoZa.KurupiText.KurupiTextBox htbParcels;
        protected Label lblParcel1;
        protected CheckBox chbProportional;
        protected Label lblMonthly;
        protected TalnoZa.KurupiText.KurupiTextBox htbNextPay;
        protected TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbPaymentMethod;
        protected Label lblPaymentMethod;
        protected Label lbComments;
        protected LinkLabel lnkViewParcels;
        /// <summary>
        /// Items are ComboBoxItem entries holding scheme ids, with −1 for the "products only"
        /// entry.
        /// </summary>
        protected ComboBox cmbSchemes;
        protected Label label3;
        protected Label label5;
        protected Label label7;
        protected TalnoZa.KurupiText.KurupiTextBox htbFinalValue;
        /// <summary>
        /// Its text backs the Fine property. The format depends on the fine mode.
        /// </summary>
        protected TalnoZa.KurupiText.KurupiTextBox htbFine;
        protected Label lblFine;
        /// <summary>
        /// Supplies the plan total, gross, period, product rows, discount and agreement. It is
        /// loaded from the plan link in RefreshSchemeData.
        /// </summary>
        protected SchemeBuilderControl schemeBuilderControlMain;
        protected Label lblPaymentPeriod;
        protected CheckBox chkUseCredits;
        protected CheckBox chkNeedTicktSale;
        protected Panel pnlMain;
        protected PictureBox pbPicture;
    }
}

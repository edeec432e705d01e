/*
 * A WinForms input control for recording expenses, either by inserting new ones or by editing an
 * existing one. Confirm first requires an active cashier for the last authenticated person and a
 * pass through ValidateFields. Insert expands the form into one or more monthly parcels, shows
 * them for confirmation when there are several, and writes a Deal plus a linked Expense for each
 * parcel. Edit writes back the Deal and Expense loaded earlier by LoadFields. _parcelsData is
 * shared by MakeParcels, ShowParcels and InsertExpense and is rebuilt on every insert.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Constants = Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Classe geradora dos controles de gerenciamento de despesas.
    /// </summary>
    public class ExpenseInputControl : InputControl
    {
        #region Campos Privados

        /// <summary>
        /// Set only in LoadFields and read by UpdateExpense, so the edit path depends on LoadFields
        /// having run for the current row.
        /// </summary>
        private Deal _objDeal;
        private Expense _objExpense;

        #endregion Campos Privados

        #region Pulic Properties

        #region Public Fields

        /// <summary>
        /// Filled by MakeParcels and read by InsertExpense. ShowParcels empties it when the dialog
        /// is cancelled, and InsertExpense treats that empty list as the signal to stop.
        /// </summary>
        public List<DealInfo> _parcelsData = new List<DealInfo>();
        #endregion Public Fields

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor da janela do controle de despesas
        /// </summary>
        public ExpenseInputControl()
        {
            InitializeComponent();
            // Offers today's date as a pick in dd/MM/yyyy, the same shape as the field's
            // "00/00/0000" mask.
            htbDealDate.Items.Add(new KurupiTextItem(DateTime.Today.ToString("dd/MM/yyyy")));
            // Status items are added once here. ClearFields never clears htbStatus, so these items
            // persist between entries.
            LoadStatus();
        }

        #endregion Construtor

        #region Métodos Públicos

        /// <summary>
        /// Carrega os controles na interface com os dados do objeto da base de dados.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();

            // The deal is read twice: once as an object to edit and save, and once as a raw row
            // that supplies the displayed description and amount.
            _objDeal = new Deal(Convert.ToInt64(InputDataRow["ID"]));
            _objExpense = Expense.GetByDealId(_objDeal.Id);

            var dealRow = Deal.Select(Convert.ToInt64(InputDataRow["ID"]));

            htbDescription.Text = dealRow["DESCRIPTION"].ToString();
            // Shown with the current culture's currency format. The Validating handler later
            // rewrites the amount in "n" format.
            htbAmount.Text = string.Format("{0:C}", Convert.ToDouble(dealRow["AMOUNT"]));
            // A null or zero chart-of-accounts id leaves the field empty instead of loading a
            // ChartOfAccounts.
            htbChartOfAccounts.Text = _objExpense.ChartOfAccountsId.HasValue && _objExpense.ChartOfAccountsId != 0 ? new ChartOfAccounts(Convert.ToInt64(_objExpense.ChartOfAccountsId)).Name : "";
            htbDealDate.Text = _objDeal.DealDate.ToString("dd/MM/yyyy");
            htbPaymentMethod.Text = _objDeal.PaymentMethodId != 0 ? new PaymentMethod(Convert.ToInt64(_objDeal.PaymentMethodId)).Name : String.Empty;

        }

        /// <summary>
        /// Script executado ao clicar em confirmar inserção/edição.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            // Each inserted deal is stamped with this cashier id, so nothing is saved while none
            // is open.
            if (!SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId.HasValue)
            {
                MessageBox.Show("Não existe nenhum caixa aberto para você. Certifique-se de ter algum aberto antes de lançar qualquer movimentação.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!ValidateFields()) return;

            switch (InputRole)
            {
                case InputRoles.Edit:

                    // The edit runs UpdateExpense as a delegate through
                    // PermissionManager.Evaluate, with a span of AppRegistry.TimeSessionCritical
                    // seconds. Insert instead calls InsertExpense directly, and that method
                    // carries a PermissionRequired attribute.
                    SingletonPattern<PermissionManager>.Instance.Evaluate(
                        () => UpdateExpense(),
                        TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical),
                        true);

                    break;


                case InputRoles.Insert:

                    InsertExpense();
                    break;
            }
        }

        [PermissionRequired("Secretaria\\Receitas e Despesas\\Lançar Despesas")]
        public void InsertExpense()
        {
            // MakeParcels always builds the list. The confirmation dialog appears only when more
            // than one parcel is requested, and a cancelled dialog leaves the list empty so
            // nothing is written.
            MakeParcels();
            if (nudProrated.Value > 1)
            {
                ShowParcels();
                if (_parcelsData.Count == 0) return;
            }
            foreach (DealInfo parcel in _parcelsData)
            {
                var deal = new Deal();
                var expense = new Expense();

                // MakeParcels gives every parcel the full entered amount. For example, 300 with 3
                // parcels yields three parcels of 300 each before the dialog sees them.
                deal.Amount = parcel.Value;
                deal.Description = htbDescription.Text;
                // The due date and the pay date are both set to the parcel's date.
                deal.DealDate = deal.PayDate = parcel.DealDate;
                deal.OperationType = 2;
                // True only when more than one parcel is being written.
                deal.Prorated = (_parcelsData.Count > 1) ? true : false;
                deal.PaymentMethodId = parcel.PaymentMethodId;
                // Both cashier references are set to the currently active cashier.
                deal.ActiveCashierPaidId = deal.ActiveCashierDealId = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId;
                deal.IsPropPayment = false;
                deal.UseAccord = false;
                deal.Paid = parcel.PayParcelStatus;
                deal.CreateDate = DateTime.Now;

                // The deal must be inserted first, because its Id becomes the expense's DealId.
                deal.Insert();

                expense.DealId = deal.Id;
                expense.ChartOfAccountsId = htbChartOfAccounts.SelectedValue.ToInt64(0);

                expense.Insert();
            }

            // Runs once, after every parcel is saved. ClearFields also resets the parcel count to
            // 1.
            RefreshTable();
            ClearFields();
            HideMessage();
            htbDescription.Focus();
        }

        private void MakeParcels()
        {
            // ValidateFields has already checked this text with IsDate, so the conversion here is
            // not guarded.
            DateTime date = htbDealDate.Text.ToDateTime();

            _parcelsData.Clear();

            // The count comes from nudProrated, which the designer limits to 1–48.
            for (int i = 0; i < nudProrated.Value; i++)
            {
                var parcel = new DealInfo();

                // Parcels fall on the same day in consecutive months. AddMonths clamps to the end
                // of a shorter month, so 31/01 followed by one month gives the last day of
                // February.
                parcel.DealDate = date.AddMonths(i);
                parcel.Value = htbAmount.Text.ToDecimal(0, int.MaxValue);
                parcel.PaymentMethodId = htbPaymentMethod.SelectedValue.ToInt64(0);
                // The selected status value, or 0 when none is selected, becomes the deal's Paid
                // value in InsertExpense.
                parcel.PayParcelStatus = htbStatus.SelectedValue.ToInt32(0);

                _parcelsData.Add(parcel);
            }
        }

        private void ShowParcels()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Confirmar Parcelas...";
                dlg.Description = "Confirme os dados das parcelas abaixo.";
                var proratedControl = new ProratedDealInputControl(_parcelsData);
                proratedControl.ViewMode = false;
                dlg.InnerControl = proratedControl;

                dlg.ControlBox = false;
                dlg.FormBorderStyle = FormBorderStyle.FixedSingle;
                dlg.MaximizeBox = dlg.MinimizeBox = dlg.ShowInTaskbar = false;
                dlg.StartPosition = FormStartPosition.CenterScreen;

                // Any result other than OK empties _parcelsData, which makes InsertExpense return
                // without inserting.
                if (dlg.ShowDialog(this) != DialogResult.OK) { _parcelsData.Clear(); return; }
            }
        }

        /// <summary>
        /// Atualiza a despesa.
        /// </summary>
        public void UpdateExpense()
        {
            //ATUALIZA OS DADOS NOS OBJETOS.
            _objDeal.Description = htbDescription.Text;
            _objDeal.Amount = htbAmount.Text.ToDecimal(0, int.MaxValue);
            // An empty chart-of-accounts text stores null. Otherwise the selected item's Tag is
            // used as the id.
            _objExpense.ChartOfAccountsId = (htbChartOfAccounts.Text != string.Empty) ? Convert.ToInt64(htbChartOfAccounts.SelectedItem.Tag) : (long?)null;
            _objDeal.OperationType = 2;
            _objDeal.DealDate = Convert.ToDateTime(htbDealDate.Text);

            // ValidateFields rejects a missing selection on confirm, so this branch normally runs.
            // Without a selection the previous method id is kept.
            if (htbPaymentMethod.SelectedItem != null)
            {
            _objDeal.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);
            }

            // The edit leaves the field values in place, unlike insert, which clears them.
            _objDeal.Update();
            _objExpense.Update();

            RefreshTable();
            HideMessage();
            htbDescription.Focus();
        }

        #endregion

        #region Métodos Privados

        private void htbAmount_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // An empty amount is first replaced by zero, so the normalising line below always
                // has text to parse.
                if (htbAmount.Text.Length == 0)
                {
                    htbAmount.Text = "0,00";
                }

                // Rewrites the text in "n" format so that later parses in MakeParcels and
                // UpdateExpense see one consistent shape.
                htbAmount.Text = htbAmount.Text.ToDecimal(0, int.MaxValue).ToString("n");

                HideMessage();

            }
            catch (FormatException)
            {
                // Focus goes back to the amount so the user corrects it before moving on.
                ShowMessage(MessageTypes.Warning, ("Formato de valor inválido."));
                htbAmount.Focus();
            }

        }

        private void LoadStatus()
        {
            foreach (object value in Constants.PayStatusConst2.Values)
            {
                // Each status value is added with its display name from PayStatusConst2, keeping
                // the value on the item for SelectedValue.
                htbStatus.Items.Add(new KurupiTextItem(Constants.PayStatusConst2.GetNameByValue(value), value));
            }
        }

        protected void ClearFields()
        {
            htbDescription.Clear();
            htbAmount.Clear();
            htbChartOfAccounts.Clear();
            htbPaymentMethod.Clear();
            htbDealDate.Clear();
            // After clearing, the parcel count returns to the designer default of 1, so the next
            // entry is a single parcel unless the user changes it.
            nudProrated.Value = 1;
        }

        /// <summary>
        /// Método para validar os campos.
        /// </summary>
        protected bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbDescription, true, true, ("É necessário preencher o campo Descrição.")))
            {
                return false;
            }

            // This is the masked text with no digits typed. It is checked before IsDate so that an
            // empty date gets its own message.
            if (htbDealDate.Text == "  /  /")
            {
                ShowMessage(MessageTypes.Warning, "É necessário preencher o campo Vencimento.");
                htbDealDate.Focus();
                return false;
            }
            if (!CaldazoUtils.IsDate(htbDealDate.Text))
            {
                ShowMessage(MessageTypes.Warning, "O campo vencimento não é válido.");
                htbDealDate.Focus();
                return false;
            }

            if (ErrorOnTextEmpty(htbPaymentMethod, true, true, ("É necessário preencher o campo Forma de Pagamento.")))
            {
                return false;
            }

            // Typed text that matches no list item leaves SelectedItem null even when the text is
            // not empty.
            if (htbPaymentMethod.SelectedItem == null)
            {
                ShowMessage(MessageTypes.Warning, "É necessário Selecionar uma Forma de Pagamento.");
                return false;

            }

            // Insert reads SelectedValue and edit reads SelectedItem.Tag, so both need a real
            // selection.
            if (htbChartOfAccounts.SelectedItem == null)
            {
                ShowMessage(MessageTypes.Warning, "É necessário selecionar um plano de contas.");
                return false;
            }

            try
            {
                if (ErrorOnTextEmpty(htbAmount, true, true, ("É necessário preencher o campo Valor.")))
                {
                    return false;
                }

                // The amount is normalised here too, in case the Validating handler never ran for
                // the field.
                htbAmount.Text = htbAmount.Text.ToDecimal(0, int.MaxValue).ToString("n");

                return true;
            }
            catch (FormatException)
            {
                ShowMessage(MessageTypes.Warning, ("Formato de entrada inválido."));
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Text that is not in the payment-method list is discarded, and the user is returned to
        /// the field.
        /// </summary>
        private void htbPaymentMethod_ItemNotInCollection(object sender, EventArgs e)
        {
            htbPaymentMethod.Clear();
            htbPaymentMethod.Focus();
        }

        #region Component Designer generated code

        private IContainer components;
        protected KurupiTextBox htbDescription;
        protected Label label1;
        protected KurupiTextBox htbAmount;
        protected Label label3;
        protected Label label4;
        private DataKurupiTextBox htbChartOfAccounts;
        protected Label label5;
        private KurupiTextBox htbDealDate;
        private NumericUpDown nudProrated;
        private DataKurupiTextBox htbPaymentMethod;
        protected Label lblPaymentMethod;
        protected Label label2;
        private KurupiTextBox htbStatus;
        protected Label label6;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Chart of accounts and payment method are drop-downs backed by database tables through
        /// DataTable, DataFieldText and DataFieldValue. The due date uses a date mask, and
        /// nudProrated is limited to 1–48.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbDescription = new KurupiTextBox();
            this.label1 = new Label();
            this.htbAmount = new KurupiTextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.htbChartOfAccounts = new DataKurupiTextBox();
            this.label5 = new Label();
            this.htbDealDate = new KurupiTextBox();
            this.nudProrated = new NumericUpDown();
            this.htbPaymentMethod = new DataKurupiTextBox();
            this.lblPaymentMethod = new Label();
            this.label2 = new Label();
            this.htbStatus = new KurupiTextBox();
            this.label6 = new Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            ((ISupportInitialize)(this.nudProrated)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbStatus);
            this.pnlUserArea.Controls.Add(this.label6);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbPaymentMethod);
            this.pnlUserArea.Controls.Add(this.lblPaymentMethod);
            this.pnlUserArea.Controls.Add(this.nudProrated);
            this.pnlUserArea.Controls.Add(this.htbDealDate);
            this.pnlUserArea.Controls.Add(this.label5);
            this.pnlUserArea.Controls.Add(this.htbChartOfAccounts);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.htbAmount);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new Size(625, 98);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new Point(0, 98);
            this.pnlButtons.Size = new Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new Point(0, 127);
            this.msgCtrl.Size = new Size(625, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new Size(625, 155);
            // 
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.InputType = KurupiTextBox.InputTypes.String;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.IsFloat = false;
            this.htbDescription.Location = new Point(20, 26);
            this.htbDescription.MaxTextLength = int.MaxValue;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.PopupTimeout = 1000;
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.ShowPopupOnEnter = true;
            this.htbDescription.Size = new Size(334, 20);
            this.htbDescription.TabIndex = 0;
            this.htbDescription.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Descrição";
            // 
            // htbAmount
            // 
            this.htbAmount.Blocked = false;
            this.htbAmount.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbAmount.DontProcessValidating = false;
            this.htbAmount.DontValidate = false;
            this.htbAmount.InputType = KurupiTextBox.InputTypes.String;
            this.htbAmount.IsDigits = false;
            this.htbAmount.IsDropDown = false;
            this.htbAmount.IsFloat = false;
            this.htbAmount.Location = new Point(360, 26);
            this.htbAmount.MaxTextLength = int.MaxValue;
            this.htbAmount.Name = "htbAmount";
            this.htbAmount.PopupTimeout = 1000;
            this.htbAmount.SelectedItem = null;
            this.htbAmount.ShowPopDown = false;
            this.htbAmount.ShowPopupOnEnter = true;
            this.htbAmount.Size = new Size(81, 20);
            this.htbAmount.TabIndex = 1;
            this.htbAmount.UseItemsAsHeader = false;
            this.htbAmount.Validating += new CancelEventHandler(this.htbAmount_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(357, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(54, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Valor (R$)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(19, 49);
            this.label4.Name = "label4";
            this.label4.Size = new Size(85, 13);
            this.label4.TabIndex = 47;
            this.label4.Text = "Plano de Contas";
            // 
            // htbChartOfAccounts
            // 
            this.htbChartOfAccounts.Blocked = true;
            this.htbChartOfAccounts.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbChartOfAccounts.DataFieldText = "Name";
            this.htbChartOfAccounts.DataFieldValue = "ID";
            this.htbChartOfAccounts.DataTable = "Chart_Of_Accounts";
            this.htbChartOfAccounts.DontProcessValidating = false;
            this.htbChartOfAccounts.DontValidate = false;
            this.htbChartOfAccounts.InputType = KurupiTextBox.InputTypes.String;
            this.htbChartOfAccounts.IsDigits = false;
            this.htbChartOfAccounts.IsDropDown = true;
            this.htbChartOfAccounts.IsFloat = false;
            this.htbChartOfAccounts.Limit = 20;
            this.htbChartOfAccounts.Location = new Point(20, 65);
            this.htbChartOfAccounts.MaxTextLength = int.MaxValue;
            this.htbChartOfAccounts.Name = "htbChartOfAccounts";
            this.htbChartOfAccounts.PopupTimeout = 1000;
            this.htbChartOfAccounts.SelectedItem = null;
            this.htbChartOfAccounts.ShowPopDown = true;
            this.htbChartOfAccounts.ShowPopupOnEnter = true;
            this.htbChartOfAccounts.Size = new Size(258, 20);
            this.htbChartOfAccounts.TabIndex = 3;
            this.htbChartOfAccounts.UseItemsAsHeader = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(281, 49);
            this.label5.Name = "label5";
            this.label5.Size = new Size(63, 13);
            this.label5.TabIndex = 53;
            this.label5.Text = "Vencimento";
            // 
            // htbDealDate
            // 
            this.htbDealDate.Blocked = false;
            this.htbDealDate.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDealDate.DontProcessValidating = false;
            this.htbDealDate.DontValidate = false;
            this.htbDealDate.InputType = KurupiTextBox.InputTypes.String;
            this.htbDealDate.IsDigits = false;
            this.htbDealDate.IsDropDown = false;
            this.htbDealDate.IsFloat = false;
            this.htbDealDate.Location = new Point(284, 65);
            this.htbDealDate.Mask = "00/00/0000";
            this.htbDealDate.MaxTextLength = int.MaxValue;
            this.htbDealDate.Name = "htbDealDate";
            this.htbDealDate.PopupTimeout = 1000;
            this.htbDealDate.SelectedItem = null;
            this.htbDealDate.ShowPopDown = true;
            this.htbDealDate.ShowPopupOnEnter = true;
            this.htbDealDate.Size = new Size(70, 20);
            this.htbDealDate.TabIndex = 4;
            this.htbDealDate.UseItemsAsHeader = false;
            this.htbDealDate.ValidatingType = typeof(DateTime);
            // 
            // nudProrated
            // 
            this.nudProrated.Location = new Point(556, 65);
            this.nudProrated.Maximum = new decimal(new int[] { 48, 0, 0, 0 });
            this.nudProrated.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudProrated.Name = "nudProrated";
            this.nudProrated.Size = new Size(64, 20);
            this.nudProrated.TabIndex = 6;
            this.nudProrated.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // htbPaymentMethod
            // 
            this.htbPaymentMethod.Blocked = true;
            this.htbPaymentMethod.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPaymentMethod.DataFieldText = "NAME";
            this.htbPaymentMethod.DataFieldValue = "ID";
            this.htbPaymentMethod.DataTable = "PAYMENT_METHOD";
            this.htbPaymentMethod.DontProcessValidating = false;
            this.htbPaymentMethod.DontValidate = false;
            this.htbPaymentMethod.InputType = KurupiTextBox.InputTypes.String;
            this.htbPaymentMethod.IsDigits = false;
            this.htbPaymentMethod.IsDropDown = true;
            this.htbPaymentMethod.IsFloat = false;
            this.htbPaymentMethod.Limit = 20;
            this.htbPaymentMethod.Location = new Point(447, 26);
            this.htbPaymentMethod.MaxTextLength = int.MaxValue;
            this.htbPaymentMethod.Name = "htbPaymentMethod";
            this.htbPaymentMethod.PopupTimeout = 1000;
            this.htbPaymentMethod.SelectedItem = null;
            this.htbPaymentMethod.ShowPopDown = true;
            this.htbPaymentMethod.ShowPopupOnEnter = true;
            this.htbPaymentMethod.Size = new Size(173, 20);
            this.htbPaymentMethod.TabIndex = 2;
            this.htbPaymentMethod.UseItemsAsHeader = false;
            this.htbPaymentMethod.ItemNotInCollection += new EventHandler(this.htbPaymentMethod_ItemNotInCollection);
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.AutoSize = true;
            this.lblPaymentMethod.Location = new Point(444, 10);
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            this.lblPaymentMethod.Size = new Size(108, 13);
            this.lblPaymentMethod.TabIndex = 60;
            this.lblPaymentMethod.Text = "Forma de Pagamento";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(553, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(48, 13);
            this.label2.TabIndex = 61;
            this.label2.Text = "Parcelas";
            // 
            // htbStatus
            // 
            this.htbStatus.Blocked = true;
            this.htbStatus.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbStatus.DontProcessValidating = false;
            this.htbStatus.DontValidate = false;
            this.htbStatus.InputType = KurupiTextBox.InputTypes.String;
            this.htbStatus.IsDigits = false;
            this.htbStatus.IsDropDown = true;
            this.htbStatus.IsFloat = false;
            this.htbStatus.Location = new Point(360, 65);
            this.htbStatus.MaxTextLength = int.MaxValue;
            this.htbStatus.Name = "htbStatus";
            this.htbStatus.PopupTimeout = 1000;
            this.htbStatus.SelectedItem = null;
            this.htbStatus.ShowPopDown = true;
            this.htbStatus.ShowPopupOnEnter = false;
            this.htbStatus.Size = new Size(190, 20);
            this.htbStatus.TabIndex = 5;
            this.htbStatus.UseItemsAsHeader = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(357, 49);
            this.label6.Name = "label6";
            this.label6.Size = new Size(55, 13);
            this.label6.TabIndex = 62;
            this.label6.Text = "Situação :";
            // 
            // ExpenseInputControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "ExpenseInputControl";
            this.ShowCancel = true;
            this.Size = new Size(625, 155);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            ((ISupportInitialize)(this.nudProrated)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Edits one expense record of type ExpenseMainModel. The constructor builds the controls, fills
 * the status list, and then registers a binder. The binder gives each input box three callbacks: a
 * load callback that writes the model value into the box, a save callback that writes the box back
 * into the model, and a validation rule with a message. Description, date and amount are stored as
 * text. Chart of accounts, payment method and status are picked from drop-down lists by their
 * displayed name and saved as ID values.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Models.Finances;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Interaction.Lib.Interaction.Models;
using Bridevan.Biblioteca.DatabaseLib.Util;

// ReSharper disable once CheckNamespace
namespace FinancesPlugin.Interactions.Editors
{
    public partial class ExpenseMainEditor : Caldazo.Academy.Lib.Interactions.Shared.GeneralEditor
    {
        public ExpenseMainEditor()
        {
            // Runs first so every box exists before the status items are added and before the
            // binder refers to the boxes.
            InitializeComponent();
            // Fills htbStatus before the binder is set up, so the status load callback can find an
            // item by its name.
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            var binder = CreateBinder<ExpenseMainModel>();
            binder.Bind(htbDescription)
                .OnLoad((box, model) =>
                {
                    string descricao = DataConvert.ToString(model.Description, "");
                    box.Text = descricao;
                })
                .OnSave((box, model) =>
                {
                    // Saving the description also sets the model's ModelState to Modified.
                    model.Description = DataConvert.ToString(htbDescription.Text, "");
                    model.ModelState = ModelStates.Modified;
                })
                .Validate(box => box.Text != string.Empty, "Preencha a descrição.");

            binder.Bind(htbDealDate)
                .OnLoad((box, model) =>
                {
                    // The date is shown with DateTime's default ToString. Validation counts
                    // DateTime.MinValue as no date entered.
                    string amount = DataConvert.ToDateTime(model.DealDate).ToString();
                    box.Text = amount;
                })
                .OnSave((box, model) =>
                {
                    model.DealDate = DataConvert.ToDateTime(htbDealDate.Text);
                })
                .Validate(box => DataConvert.ToDateTime(box.Text) != DateTime.MinValue, "Preencha uma data.");

            binder.Bind(htbAmount)
                .OnLoad((box, model) =>
                {
                    // Formats the amount with the current culture's currency format. Where that
                    // text contains "R$ ", the prefix is removed and only the number remains;
                    // under other cultures the symbol stays.
                    string amount = DataConvert.ToDecimal(model.Amount).ToString("C").Replace("R$ ", "");
                    box.Text = amount;
                })
                .OnSave((box, model) =>
                {
                    // A zero amount fails validation, so an expense of 0 cannot pass.
                    model.Amount = DataConvert.ToDecimal(htbAmount.Text);
                })
                .Validate(box => DataConvert.ToDecimal(box.Text) != 0, "Preencha corretamente o valor da despesa.");

            binder.Bind(htbChartOfAccounts)
                .OnLoad((box, model) =>
                {
                    long value = DataConvert.ToInt64(model.ChartOfAccountsId);
                    // An ID of zero or below skips the lookup and leaves the box as it is. A
                    // positive ID loads the account so its name can be selected.
                    if (value > 0)
                    {
                        ChartOfAccounts coa = new ChartOfAccounts(value);
                        box.SelectItemByText(coa.Name);
                    }
                })
                .OnSave((box, model) =>
                {
                    // SelectedValue comes from the ID column that the designer set as
                    // DataFieldValue.
                    model.ChartOfAccountsId = DataConvert.ToInt64(htbChartOfAccounts.SelectedValue);
                })
                .Validate(box => DataConvert.ToInt64(box.SelectedValue) != 0, "Complete o valor do plano de contas.");

            binder.Bind(htbPaymentMethod)
                .OnLoad((box, model) =>
                {
                    long paymentMethodId = DataConvert.ToInt64(model.PaymentMethodId);
                    if (paymentMethodId > 0)
                    {
                        PaymentMethod payment = new PaymentMethod(paymentMethodId, null);
                        box.SelectItemByText(payment.Name);
                    }
                })
                .OnSave((box, model) =>
                {
                    model.PaymentMethodId = DataConvert.ToInt64(htbPaymentMethod.SelectedValue);
                })
                .Validate(box => DataConvert.ToInt64(box.SelectedValue) != 0, "Preencha a forma de pagamento.");

            binder.Bind(htbStatus)
                .OnLoad((box, model) =>
                {
                    long value = DataConvert.ToInt64(model.PayStatus);
                    // Selects the item whose text is the name that PayStatusConst2 gives for the
                    // stored value.
                    box.SelectItemByText(PayStatusConst2.GetNameByValue(value));
                })
                .OnSave((box, model) =>
                {
                    // Reads back the value that InitialLoad attached to the selected item.
                    model.PayStatus = DataConvert.ToInt64(htbStatus.SelectedValue);
                })
                .Validate(box => box.SelectedItem != null, "Preencha a situação.");
        }

        protected override void OnCleanup()
        {
            // Clears every box except htbStatus.
            htbDescription.Clear();
            htbAmount.Clear();
            htbChartOfAccounts.Clear();
            htbPaymentMethod.Clear();
            htbDealDate.Clear();
        }

        protected void InitialLoad()
        {
            foreach (object item in PayStatusConst2.Values)
            {
                // Each item shows the status name and carries the raw status value, which the
                // status save callback stores in PayStatus.
                htbStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(PayStatusConst2.GetNameByValue(item), item));
            }
        }

        private void htbAmount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }
    }
}

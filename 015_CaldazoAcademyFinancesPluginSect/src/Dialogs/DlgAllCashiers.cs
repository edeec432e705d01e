/*
 * Shows the grouped cashier sessions for the date in the picker, lists the deals and
 * per-payment-method totals of the selected group, and closes that group's active cashiers. The
 * picker fills the group selector through LoadMultipleCashier, and the selected item's Tag (0 when
 * nothing is selected) is read by ReloadTables, RefreshButtons and the close and print actions.
 * Closing creates a group when none is selected and attaches today's active cashiers to it. It
 * then stores each cashier's final amount, marks the group closed and rebuilds the selector.
 */
#region

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;
using TalnoZa.ListView;
using TalnoZa.Messages;
using TalnoZa.Patterns;

#endregion

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public partial class DlgAllCashiers : System.Windows.Forms.Form
    {
        private ActiveCashier _activeCashier;

        public long ActiveCashierId { get; set; }

        public long EmployeeId { get; set; }

        #region Constructors and Dispose

        /// <summary>
        /// The order matters: Initialize must add the columns and ItemFill handlers before
        /// ReloadTables sets the DataSource, and LoadMultipleCashier must pick a group before
        /// ReloadTables and RefreshButtons read the selected item.
        /// </summary>
        public DlgAllCashiers()
        {
            InitializeComponent();
            Initialize();

            LoadMultipleCashier();
            ReloadTables();
            RefreshButtons();
        }

        

        /// <summary>
        /// The close button and withdraw checkbox appear only when the selected group is not closed
        /// and has at least one active cashier for today.
        /// </summary>
        private void RefreshButtons()
        {
            var multipleCashierId = ktbMultipleCashier.SelectedItem == null ? 0 : Convert.ToInt64(ktbMultipleCashier.SelectedItem.Tag);
            // Uses today's date, not the picker's, so for a past date the buttons depend on
            // today's active cashiers.
            var lstActiveCashier = ActiveCashier.GetByMultipleCashier(multipleCashierId, DateTime.Now.Date);
            var multipleCashier  = new MultipleCashier(multipleCashierId);
            // The id > 0 guard keeps the no-selection case (id 0) out of the closed check, so it
            // falls through to the active-cashier count.
            if (multipleCashierId > 0 && multipleCashier.Closed == 1)
            {
                btnClose.Visible = chbWithdraw.Visible = false;
            }
            else if (lstActiveCashier.Count > 0)
            {
                btnClose.Visible  = true;
                chbWithdraw.Visible = true;
            }
            else
            {
                btnClose.Visible  = false;
                chbWithdraw.Visible = false;
            }

        }

        /// <summary>
        /// Rebuilds the selector, oldest group first, with each item's Tag holding the group id and
        /// its text "open date - close date" or "open date - Aberto".
        /// </summary>
        private void LoadMultipleCashier()
        {
            ktbMultipleCashier.Items.Clear();
            ktbMultipleCashier.Clear();
            ktbMultipleCashier.SelectedItem = null;
            var text = string.Empty;

            foreach (var item in MultipleCashier.GetAllByDate(dateTimePicker1.Value).OrderBy(item => item.MultipleCashierDate))
            {
                var date = item.MultipleCashierDate;
                text = date.ToString("dd/MM/yyyy HH:mm:ss - ");
                if (item.Closed > 0)
                {
                    text += item.MultipleCashierCloseDate.ToString("dd/MM/yyyy HH:mm:ss");
                }
                else
                {
                    text += "Aberto";
                }
                ktbMultipleCashier.Items.Add(new KurupiTextItem(text, item.Id));

            }
            // After the loop, text holds the newest group's label, so the newest group ends up
            // selected.
            ktbMultipleCashier.SelectItemByText(text);
        }

        /// <summary>
        /// The field names must match the columns returned by the Deal queries, because the
        /// ItemFill handlers read e.Row and SubItems by these keys.
        /// </summary>
        private void Initialize()
        {
            dlvCashierFlow.AddColumnField("DEAL_DATE", "Vencimento", "{0:dd/MM/yyyy}", 80, HorizontalAlignment.Left);
            dlvCashierFlow.AddColumnField("PAY_DATE", "Pagamento", "{0:dd/MM/yyyy}", 80, HorizontalAlignment.Left);
            dlvCashierFlow.AddColumnField("PERSON_CODE", "Código", 50);
            dlvCashierFlow.AddColumnField("PERSON_NAME", "Nome", 150);
            dlvCashierFlow.AddColumnField("DESCRIPTION", "Descrição", 150);
            dlvCashierFlow.AddColumnField("AMOUNT", "Valor", "{0:C}", 75, HorizontalAlignment.Left);
            dlvCashierFlow.AddColumnField("PAID", "Status", 50);
            dlvCashierFlow.AddColumnField("PAYMENT_METHOD_NAME", "Forma de Pgto", "{0}", 85, HorizontalAlignment.Left);
            dlvCashierFlow.AddColumnField("EMPLOYEE_NAME", "Responsável", "{0}", 150, HorizontalAlignment.Left);
            // The row icon is chosen by OPERATION_TYPE, and the image list holds four images keyed
            // optype-0 to optype-3.
            dlvCashierFlow.IconField = "OPERATION_TYPE";
            dlvCashierFlow.SmallImageList = imageListIcon;
            dlvCashierFlow.ItemFill += dlvCashierFlow_ItemFill;

            dlvPaymentMethodBalance.AddColumnField("PAYMENT_METHOD_NAME", "Forma de Pagamento", 120);
            dlvPaymentMethodBalance.AddColumnField("TOTAL", "Total", "{0:C}", 100, HorizontalAlignment.Left);
            dlvPaymentMethodBalance.ItemFill += dlvPaymentMethodBalance_ItemFill;
            
        }

        /// <summary>
        /// Both queries get the same group id (0 when none is selected), the picker date and the
        /// registry expense flag, so the two lists always describe the same set of deals.
        /// </summary>
        protected void ReloadTables()
        {
            dlvCashierFlow.DataSource =
                Deal.SelectDealByMultipleChashier(
                    ktbMultipleCashier.SelectedItem == null ? 0 : Convert.ToInt64(ktbMultipleCashier.SelectedItem.Tag),
                    dateTimePicker1.Value,
                    AppRegistry.Instance.ShowExpensesInFlow);

            if (ktbMultipleCashier.SelectedItem != null)
            {
                var IdMultiple = Convert.ToInt64(ktbMultipleCashier.SelectedItem.Tag);
            }

            dlvPaymentMethodBalance.DataSource =
                Deal.SelectTotalBalanceByPaymentMethods(
                    ktbMultipleCashier.SelectedItem == null ? 0 : Convert.ToInt64(ktbMultipleCashier.SelectedItem.Tag),
                     dateTimePicker1.Value,
                    AppRegistry.Instance.ShowExpensesInFlow);
        }

        private void dlvPaymentMethodBalance_ItemFill(object sender, DataListViewArgs e)
        {
            double value = Convert.ToDouble(e.Row["TOTAL"]);

            // A total of zero or more is shaded blue and a negative one red. For example, -50
            // gives red.
            e.Item.BackColor = value >= 0 ? System.Drawing.Color.FromArgb(215, 215, 255) : System.Drawing.Color.FromArgb(255, 215, 215);
        }

        /// <summary>
        /// Colours are set in two passes, and the second pass overrides the first for paid rows and
        /// for unpaid rows due within five days or overdue.
        /// </summary>
        private void dlvCashierFlow_ItemFill(object sender, DataListViewArgs e)
        {
            int opType = Convert.ToInt32(e.Row["OPERATION_TYPE"]); // 0 - desconhecido; 1 - Recebimento; 2 - Pagamento;
            int paid = Convert.ToInt32(e.Row["PAID"]);

            if (paid == 1)
            {
                if (opType == 1)
                    e.Item.BackColor = System.Drawing.Color.FromArgb(215, 255, 215);
                if (opType == 2)
                    e.Item.BackColor = System.Drawing.Color.FromArgb(255, 215, 215);
            }
            else
                e.Item.SubItems["PAY_DATE"].Text = "N/A";

            // Types 0 and 3 get yellow here, and unpaid rows due more than five days ahead keep
            // it.
            if ((opType == 0) || (opType == 3))
                e.Item.BackColor = System.Drawing.Color.FromArgb(255, 255, 200);


            // Preenche a coluna com proximo vencimento com amarelo
            var dealDate = Convert.ToDateTime(e.Row["DEAL_DATE"]);
            // TimeSpan.Days truncates toward zero. For example, a deal dated today at midnight
            // viewed at 10:00 gives -10h, Days 0 and yellow, while one dated yesterday gives -34h,
            // Days -1 and red.
            var diff = dealDate.Subtract(DateTime.Now);
            var paid2 = Convert.ToInt16(e.Row["PAID"]);

            if (paid2 == Constants.PayStatus.Paid)
                e.Item.BackColor = System.Drawing.Color.FromArgb(215, 255, 215);
            else if ((diff.Days < 5) && (diff.Days >= 0))
                e.Item.BackColor = System.Drawing.Color.FromArgb(255, 255, 200);
            else if (diff.Days < 0) e.Item.BackColor = System.Drawing.Color.FromArgb(255, 215, 215);

            // Replaces the raw PAID value with its status name. This runs after the colouring,
            // which still reads the raw row value.
            e.Item.SubItems["PAID"].Text = Constants.PayStatusConst.GetNameByValue(e.Row["PAID"]);
        }

        #endregion

        #region Methods

        private bool ValidateFields()
        {
            return true;
        }

        /// <summary>
        /// Runs only after a Yes answer. It closes every active cashier of the selected group and
        /// then marks the group closed.
        /// </summary>
        protected void OnConfirmClicked()
        {
            if (System.Windows.Forms.MessageBox.Show("Tem certeza que deseja encerrar os caixas atuais ?", "Caixas",
                System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                return;

            if (!ValidateFields()) return;

            var multipleCashierId = ktbMultipleCashier.SelectedItem == null ? 0 : Convert.ToInt64(ktbMultipleCashier.SelectedItem.Tag);
            var lstActiveCashier = ActiveCashier.GetByMultipleCashier(multipleCashierId, DateTime.Now);
            var multipleCashier = new MultipleCashier(multipleCashierId);
            // With no group selected, a new group stamped with the current time is inserted, and
            // the active cashiers are re-pointed to it so they are closed under that group.
            if (multipleCashierId == 0)
            {
                multipleCashier.MultipleCashierDate = DateTime.Now;
                multipleCashier.Insert();
                foreach (var item in lstActiveCashier)
                {
                    item.MultipleCashierId = multipleCashier.Id;
                    item.Update();
                }
            }
            
            foreach (var activeCashier in lstActiveCashier)
            {
                var cashier = new Cashier(activeCashier.CashierId, null);
                // For example, an initial amount of 100 and a deal balance of 250 give 350 added
                // to FinalAmount. The cashier's stored amount becomes 0 when the withdraw option
                // is checked (the designer's default), otherwise 350.
                var valor = activeCashier.InitialAmount + Deal.TotalBalanceByActiveCashier(activeCashier.Id);
                activeCashier.FinalAmount += valor;
                if (chbWithdraw.Checked)
                    cashier.Amount = 0;
                else
                    cashier.Amount = Convert.ToDecimal(valor);

                activeCashier.FinalDate = DateTime.Now;
                cashier.Update();
                activeCashier.Update();
            }

            // The group is marked closed even when no active cashier was found.
            multipleCashier.Closed = 1;
            multipleCashier.MultipleCashierCloseDate = DateTime.Now;
            multipleCashier.Update();

            MessageBox.Show("Caixas encerrados.");
            // The selector is rebuilt after closing so its item shows the close date. ReloadTables
            // runs afterwards, in btnClose_Click.
            RefreshButtons();
            LoadMultipleCashier();

        }

        private void OnLoad(object sender, EventArgs e)
        {
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            
        }

        #endregion

        private void OnWithdrawCheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The tables are reloaded even when the confirmation was declined.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            OnConfirmClicked();
            ReloadTables();
        }

        private void btnPrintCashier_Click_1(object sender, EventArgs e)
        {
            
            using (var dlg = new ElleFen.Finances.CashierDailyReportDlg())
            {
                // The report receives 0 when no group is selected.
                var multipleCashierId = ktbMultipleCashier.SelectedItem == null ? 0 : Convert.ToInt64(ktbMultipleCashier.SelectedItem.Tag);
                dlg.MultipleCashierId = multipleCashierId;
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// A new date rebuilds the selector first, then refreshes in the same order as the
        /// constructor.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            LoadMultipleCashier();
            ReloadTables();
            RefreshButtons();
        }

        /// <summary>
        /// Only the lists and buttons change here; the selector itself is kept.
        /// </summary>
        private void ktbMultipleCashier_SelectionChanged(object sender, EventArgs e)
        {
            ReloadTables();
            RefreshButtons();
        }



    }
}

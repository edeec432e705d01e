/*
 * Shows one employee's cashier session over a date range and lets the user close a session that is
 * still open. The constructor sets the range to today, adds an "all" item to the cashier picker,
 * and builds the list columns. It then reads the employee and active session from the
 * authenticated-person singleton, binds the picker and loads the data. ActiveCashierId, EmployeeId
 * and the range feed every query, and changing the picker or the range reloads the view. Closing
 * writes the final date and the amount left in the cashier, then reloads.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.DataObjects;

using TalnoZa.Patterns;
using TalnoZa.ListView;
using TalnoZa.Messages;

using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public partial class DlgCashier : Form
    {
        private ActiveCashier _activeCashier;
        public long ActiveCashierId { get; set; }
        public long EmployeeId { get; set; }

        public DlgCashier()
        {
            InitializeComponent();

            dateRangeSelector.StartDate = DateTime.Now.Date;
            // The end is today at 00:00 plus one day minus one second, so 23:59:59. The inclusive
            // <= comparisons in the queries then cover the whole day.
            dateRangeSelector.EndDate = DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            htbCashier.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));

  
            // Columns and ItemFill handlers must exist before LoadFields assigns a DataSource, or
            // the rows would not be formatted or coloured.
            Initialize();
            EmployeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;

            htbEmployeeName.Text   = new Person(Convert.ToInt64(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId)).Name;
            ActiveCashierId        = Convert.ToInt64(SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId);

            // The picker is bound first so LoadFields can read its selection when it decides which
            // panels to show.
            RefreshHtbCashier();

            RefreshFields();
        }

        /// <summary>
        /// Binds the picker to this employee's sessions opened within the range. It pre-selects the
        /// active session only when that session's INITIAL_DATE falls inside the range; otherwise
        /// the selection is left as it was.
        /// </summary>
        private void RefreshHtbCashier()
        {
            // The placeholders are positional "?" marks, so the old parameters are cleared before
            // the three new ones are added in order.
            this.htbCashier.QueryParams.Clear();
            this.htbCashier.QuerySQL = "SELECT * FROM VW_EMPLOYEE_CASHIER WHERE EMPLOYEE_ID=? AND INITIAL_DATE>= ? AND INITIAL_DATE<=? ";
            this.htbCashier.QueryParams.Add(EmployeeId);
            this.htbCashier.QueryParams.Add(dateRangeSelector.StartDate);
            this.htbCashier.QueryParams.Add(dateRangeSelector.EndDate);

            List<DataObjectRow> list = DataObjectRow.Select("SELECT * FROM VW_EMPLOYEE_CASHIER WHERE ID=? AND INITIAL_DATE>= ? AND INITIAL_DATE<=? ", ActiveCashierId, dateRangeSelector.StartDate, dateRangeSelector.EndDate);
            if (list.Count > 0)
            {
                this.htbCashier.SetSelectedItem(list[0]["description"].ToString(), list[0]["id"]);
            }
        }
        #region helpers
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

            // Each flow row takes its icon from OPERATION_TYPE, read against imageListIcon.
            dlvCashierFlow.IconField = "OPERATION_TYPE";
            dlvCashierFlow.SmallImageList = imageListIcon;

           
            this.dlvCashierFlow.ItemFill += new DataListViewHandler(this.dlvCashierFlow_ItemFill);

            dlvPaymentMethodBalance.AddColumnField("PAYMENT_METHOD_NAME", "Forma de Pagamento", 120);
            dlvPaymentMethodBalance.AddColumnField("TOTAL", "Total", "{0:C}", 100, HorizontalAlignment.Left);
            dlvPaymentMethodBalance.ItemFill += new DataListViewHandler(this.dlvPaymentMethodBalance_ItemFill);

        }

        #endregion
        #region UI method
        private void RefreshFields()
        {
            // This text is shown only until LoadFields replaces it with the session's own opening
            // date.
            htbInitialDate.Text = DateTime.Now.ToString("dd/MM/yyyy HH:mm");

            LoadFields();
        }

        private void ClearFields()
        {

        }
        protected void LoadFields()
        {
            // Both lists use the same session, employee, range and registry expense flag, so the
            // totals match the flow shown beside them.
            dlvCashierFlow.DataSource = Deal.SelectDealFromActiveCashier(
                                                                       ActiveCashierId,
                                                                       EmployeeId,
                                                                       dateRangeSelector.StartDate,
                                                                       dateRangeSelector.EndDate,
                                                                       String.Empty, null, SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.ShowExpensesInFlow
                                                                    );

            dlvPaymentMethodBalance.DataSource = Deal.SelectTotalBalanceByPaymentMethods(
                                                                                        ActiveCashierId,
                                                                                        EmployeeId,
                                                                                        dateRangeSelector.StartDate,
                                                                                        dateRangeSelector.EndDate,
                                                                                        null, SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.ShowExpensesInFlow
                                                                                       );

            // A FinalDate equal to DateTime.MinValue marks a session that is still open. Two
            // checks below rely on it.
            _activeCashier = new ActiveCashier(ActiveCashierId, null);

            DataObjectRow initialDateRow = ActiveCashier.Select(ActiveCashierId);
            htbInitialDate.Text = _activeCashier.InitialDate.ToString("dd/MM/yyyy HH:mm");
            htbInitialAmount.Text = string.Format("{0:C}", Convert.ToDouble(initialDateRow["INITIAL_AMOUNT"]));
            if (_activeCashier.FinalDate == DateTime.MinValue)
            {
                htbFinalDate.Text = "Caixa aberto";
            }
            else
            {
                htbFinalDate.Text = _activeCashier.FinalDate.ToString("dd/MM/yyyy HH:mm");
            }

            // The expected closing amount is the opening amount plus the session's deal balance.
            // For example, 100.00 + 250.50 is shown as 350.50 in currency format.
            htbFinalAmount.Text = string.Format("{0:C}",(Convert.ToDouble(_activeCashier.InitialAmount) + Deal.TotalBalanceByActiveCashier(_activeCashier.Id))); 
            if (_activeCashier.FinalDate == DateTime.MinValue)
            {
                btnClose.Visible = true;
                chbWithdraw.Visible = true;
            }
            else
            {
                btnClose.Visible = false;
                chbWithdraw.Visible = false;
            }

            long selectedCashier = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(htbCashier.SelectedValue, 0);
            if (selectedCashier <= 0)
            {
                btnClose.Visible = false;
                chbWithdraw.Visible = false;
                plnCashierInfo.Visible = false;
            }
            else
            {
                plnCashierInfo.Visible = true;
            }
           
        }
      
        #endregion

        #region handler events

        private void dlvPaymentMethodBalance_ItemFill(object sender, DataListViewArgs e)
        {
            // A zero or positive TOTAL is shaded blue and a negative one red.
            e.Item.BackColor = (Convert.ToDouble(e.Row["TOTAL"]) >= 0 ? Color.FromArgb(215, 215, 255) : Color.FromArgb(255, 215, 215));
        }
        /// <summary>
        /// Later assignments overwrite earlier ones, so the rules take effect in reverse order of
        /// writing. A paid row always ends green. An unpaid row turns yellow when it is due within
        /// 0–4 days and red when overdue; otherwise it keeps its operation-type colour.
        /// </summary>
        private void dlvCashierFlow_ItemFill(object sender, DataListViewArgs e)
        {
            int optype = Convert.ToInt32( e.Row["OPERATION_TYPE"]);
            //optype
            //Entrada = 1,Saída = 2,Transferência = 3,Sem_Movimentação = 0
            if (Convert.ToInt32(e.Row["PAID"]) == Constants.PayStatus.Paid)
            {
                if (optype == (int)Constants.OperationTypes.Entrance)
                {
                    e.Item.BackColor = Color.FromArgb(215, 255, 215);
                }

                if (optype == (int)Constants.OperationTypes.Exit)
                {
                    e.Item.BackColor = Color.FromArgb(255, 215, 215);
                }
            }
            else
            {
                // Unpaid rows have no real payment date, so "N/A" is shown instead.
                e.Item.SubItems["PAY_DATE"].Text = "N/A";
            }

            if (optype == (int)Constants.OperationTypes.NoMovimentation || optype == (int)Constants.OperationTypes.Transfer)
            {
                e.Item.BackColor = Color.FromArgb(255, 255, 200);
            }

            DateTime dealDate = Convert.ToDateTime(e.Row["DEAL_DATE"]);
            // TimeSpan.Days truncates toward zero. A deal due in 2.5 days gives 2 and turns
            // yellow. One due 12 hours ago gives 0 and is still yellow; it turns red only once it
            // is a full day late.
            TimeSpan diff = dealDate.Subtract(DateTime.Now);
            int paid = Convert.ToInt16(e.Row["PAID"]);
            if (paid == Constants.PayStatus.Paid)
            {
                e.Item.BackColor = Color.FromArgb(215, 255, 215);
            }
            else if (diff.Days < 5 && diff.Days >= 0)
            {
                e.Item.BackColor = Color.FromArgb(255, 255, 200);
            }
            else if (diff.Days < 0)
            {
                e.Item.BackColor = Color.FromArgb(255, 215, 215);
            }

            // The numeric PAID code is replaced with its display name after the colours are
            // chosen.
            e.Item.SubItems["PAID"].Text = Constants.PayStatusConst.GetNameByValue(e.Row["PAID"]);
        }

        #endregion
        private bool ValidateFields()
        {
            return true;
        }
        /// <summary>
        /// Finishes the session from the on-screen total. It strips the "R$ " prefix and converts
        /// the rest with the current culture, so Convert throws if the label text does not parse.
        /// </summary>
        protected void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            _activeCashier.FinalAmount += Convert.ToDouble(String.Format("{0:F}", htbFinalAmount.Text.Replace("R$ ", "")));

            Cashier cashier = new Cashier(_activeCashier.CashierId, null);
            // When "Retirar valor" is checked, the money is taken out and the cashier keeps 0.
            // Otherwise the cashier carries the closing total forward.
            if (chbWithdraw.Checked)
            {
                cashier.Amount = 0;
            }
            else
            {
                cashier.Amount = Convert.ToDecimal(String.Format("{0:F}", htbFinalAmount.Text.Replace("R$ ", "")));
            }
            _activeCashier.FinalDate = DateTime.Now; 

            // The cashier is saved before the session, and the session gets its FinalDate here,
            // which LoadFields then reads as closed.
            cashier.Update();
            _activeCashier.Update();
            
            MessageBox.Show("Caixa encerrado.");
        }

        /// <summary>
        /// An empty amount becomes "0,00" and is then reformatted as currency. Text that fails to
        /// parse keeps focus on the control.
        /// </summary>
        private void OnInitialAmountValidating(object sender, CancelEventArgs e)
        {
            try
            {
                if (htbInitialAmount.Text.Length == 0)
                {
                    htbInitialAmount.Text = "0,00";
                }

                htbInitialAmount.Text = string.Format("{0:C}", Convert.ToDouble(htbInitialAmount.Text.Replace("R$ ", "")));
            }
            catch (FormatException)
            {
                htbInitialAmount.Focus();
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            
        }

        

        private void OnWithdrawCheckedChanged(object sender, EventArgs e)
        {
            
        }
        


        private void queryHyperTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            // The id falls back to 0 when nothing is selected; otherwise it comes from the
            // selected item's Tag.
            ActiveCashierId = 0;
            if (htbCashier.SelectedItem != null)
            {
                ActiveCashierId = Convert.ToInt64(htbCashier.SelectedItem.Tag);
            }

            RefreshFields();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // When the registry allows only multiple cashiers, a single session cannot be closed
            // from this dialog.
            if (SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.OnlyMultipleCashier)
            {
                MessageBox.Show("A configuração atual permite somente o fechamento de Multiplos Caixas", "Caixas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (MessageBox.Show("Tem certeza que deseja encerrar o caixa atual ?", "Caixas", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            
            OnConfirmClicked();
            // The reload hides the close controls, because the session now has a FinalDate.
            RefreshFields();
            
        }

        private void btnPrintCashier_Click_1(object sender, EventArgs e)
        {
            // Opens the report with the current session, range and employee, and locks the
            // employee field.
            using (ElleFen.Finances.CashierReportDlg dlg = new ElleFen.Finances.CashierReportDlg())
            {
                dlg.ActiveCashierId = ActiveCashierId;
                dlg.StartDate = dateRangeSelector.StartDate;
                dlg.EndDate = dateRangeSelector.EndDate;
                dlg.EmployeeId = EmployeeId;
                dlg.EmployeeReadOnly = true;
                dlg.ShowDialog();
            }
        }

        private void dateRangeSelector_SelectedValueChanged(object sender, EventArgs e)
        {
            // The picker is re-queried for the new range before the reload. ActiveCashierId is
            // kept, so the lists still show the previously chosen session.
            RefreshHtbCashier();
            LoadFields();
        }
    }
}

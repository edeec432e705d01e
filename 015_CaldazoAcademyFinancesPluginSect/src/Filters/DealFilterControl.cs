/*
 * Filter panel that combines free text, four pick lists and a date range. The constructor fills
 * each list with fixed entries and picks a default, and Load sets the range to the current month.
 * Read-only properties expose the choices as short codes and dates, and Filtrar or Return asks the
 * owning section to refresh.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters
{
    public partial class DealFilterControl : Caldazo.Academy.Lib.Sections.Filters.FilterControl
    {
        public short Status
        {
            get { return DataConvert.ToInt16(ktbPaymentStatus.SelectedValue, 0); }
        }

        public short TypeOfTransaction
        {
            get { return DataConvert.ToInt16(ktbTypeOfTransaction.SelectedValue, 0); }
        }

        public short TypeOfDate
        {
            get { return DataConvert.ToInt16(ktbTypeOfDate.SelectedValue, 0); }
        }

        public short PaymentMethod
        {
            get { return DataConvert.ToInt16(ktbPaymentMethod.SelectedValue, 0); }
        }

        public DateTime StartDate
        {
            get { return this.dtrPeriod.StartDate; }
        }

        public DateTime FinalDate
        {
            get
            {
                return this.dtrPeriod.EndDate;
            }
        }

        public override string FilterText
        {
            get { return htbSearch.Text.Trim(); }
        }

        public DealFilterControl()
        {
            InitializeComponent();

            ktbPaymentStatus.Items.Clear();
            ktbPaymentStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1000));
            ktbPaymentStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos excetos os cancelados", -1001));

            // Two catch-all entries are added to the payment-method list, and the one that
            // excludes Caderneta is selected, so PaymentMethod reads -2 right after construction.
            ktbPaymentMethod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            ktbPaymentMethod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas Exceto Caderneta", -2));
            ktbPaymentMethod.SelectItemByText("Todas Exceto Caderneta");

            foreach(object value in PayStatusConst.Values)
                ktbPaymentStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(PayStatusConst.GetNameByValue(value), value));
            
            ktbPaymentStatus.SelectItemByText("Todos");

            this.AddControlTip(this.btSearch, "F3 - Filtrar");

            ktbTypeOfTransaction.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos",    -1));
            ktbTypeOfTransaction.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Receitas",   0));
            ktbTypeOfTransaction.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Despesas",   1));
            ktbTypeOfTransaction.SelectItemByText("Todos");

            
            // Date type uses -1 for Nenhuma and 0 or 1 for the two kinds of date, with Data de
            // Vencimento as the starting choice.
            ktbTypeOfDate.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Nenhuma",           -1));
            ktbTypeOfDate.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Data de Vencimento",  0));
            ktbTypeOfDate.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Data de Pagamento",   1));
            ktbTypeOfDate.SelectItemByText("Data de Vencimento");
        }

        public override void SelectAll()
        {
            htbSearch.Focus();
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            this.SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void DealFilterControl_Load(object sender, EventArgs e)
        {
            // Covers the whole current month. If this runs on 15 March, the start is 1 March
            // 00:00:00 and the end is one second before 1 April, which is 31 March 23:59:59.
            this.dtrPeriod.StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dtrPeriod.EndDate   = this.dtrPeriod.StartDate.AddMonths(1).AddSeconds(-1);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
                this.SectionOwner.RefreshTable();
        }

        private void ktbPaymentMethod_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void ktbTypeOfDate_SelectionChanged(object sender, EventArgs e)
        {
            // Only non-negative date types enable the range selector. Choosing Nenhuma (-1) greys
            // out the period, while Vencimento (0) or Pagamento (1) enables it again.
            if (DataConvert.ToInt16(ktbTypeOfDate.SelectedValue, 0) > -1)
                this.dtrPeriod.Enabled = true;
            else
                this.dtrPeriod.Enabled = false;
        }
    }
}

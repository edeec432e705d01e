using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using ControlsLib.Date;
using TalnoZa.ListView;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Gerar lote de notas fiscais: the paid receipts of the period that need a ticket are listed;
    /// the checked ones become ticket sales, numbered on from the last one, in a new batch whose
    /// file is generated.
    /// </summary>
    public class DlgTicketSale : Form
    {
        public DlgTicketSale()
        {
            InitializeComponent();

            dlvDeals.AddColumnField("PAY_DATE", "Pagamento", "{0:dd/MM/yyyy}", 90, HorizontalAlignment.Left);
            dlvDeals.AddColumnField("PERSON_NAME", "Nome", 220);
            dlvDeals.AddColumnField("PAYMENT_METHOD_NAME", "Forma de Pagamento", 130);
            dlvDeals.AddColumnField("AMOUNT", "Valor", "{0:n}", 80, HorizontalAlignment.Right);
            dlvDeals.AddColumnField("TICKET_SALE_NUMBER", "Nota", 60);

            var firstDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateRangeSelector.StartDate = firstDay;
            // The range covers the whole current month and ends one second before midnight. For
            // March it ends at 31/03 23:59:59.
            dateRangeSelector.EndDate = firstDay.AddMonths(1).AddSeconds(-1);
        }

        /// <summary>
        /// The main window, given back by the section after the batch is made.
        /// </summary>
        public Form MainForm { get; set; }

        /// <summary>
        /// The batch made by this dialog; null until one is generated.
        /// </summary>
        public TicketSaleGroup TicketSaleGroup { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshTable();
        }

        private void RefreshTable()
        {
            // Every payment method is passed, so no method is left out of the listing.
            var paymentMethods = PaymentMethod.SelectAll().Select(x => x.Id).ToArray();
            // The added second puts the query's upper bound at the first instant of the next
            // month.
            dlvDeals.DataSource = (DataSet)Deal.SelectByPaymentDate(dateRangeSelector.StartDate, dateRangeSelector.EndDate.AddSeconds(1), paymentMethods, true);

            // Receipts that already have a ticket cannot go into another batch.
            foreach (ListViewItem item in dlvDeals.Items)
            {
                var row = (DataRow)item.Tag;
                if (row["TICKET_SALE_NUMBER"] != DBNull.Value)
                {
                    item.ForeColor = Color.Gray;
                }
            }
        }

        private void OnDateRangeSelectorSelectedValueChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        private void OnGenerateClick(object sender, EventArgs e)
        {
            var rows = dlvDeals.Items.Cast<ListViewItem>()
                .Where(item => item.Checked)
                .Select(item => (DataRow)item.Tag)
                .Where(row => row["TICKET_SALE_NUMBER"] == DBNull.Value)
                .ToList();

            if (rows.Count == 0)
            {
                MessageBox.Show(this, "Selecione os recebimentos para as notas fiscais.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Ticket numbers continue from the last one issued. If the last was 120 and three rows
            // are checked, the sales get 121, 122 and 123.
            long number = TicketSale.GetLastNumber() + 1;
            var group = new TicketSaleGroup
            {
                Number = TicketSaleGroup.GetLastNumber() + 1,
                GroupDate = DateTime.Now,
                StartTicketSaleNumber = number
            };
            // The batch is inserted first so that group.Id exists for each TicketSale and the
            // batch's numbers.
            group.Insert();

            decimal amount = 0;
            foreach (var row in rows)
            {
                var dealId = DataConvert.ToInt64(row["ID"], 0L);
                var value = DataConvert.ToDecimal(row["AMOUNT"], 0, int.MaxValue);
                var sale = new TicketSale
                {
                    TicketSaleGroupId = group.Id,
                    PersonId = new Deal(dealId, null).PersonId ?? 0,
                    Amount = value,
                    Number = number,
                    TicketSaleDate = DateTime.Now,
                    DealId = dealId
                };
                sale.Insert();
                new RelTicketSaleDeal { TicketSaleId = sale.Id, DealId = dealId }.Insert();

                amount += value;
                number++;
            }

            // The loop increments number after each sale, so the last number used is number - 1,
            // which is 123 in the example above.
            group.EndTicketSaleNumber = number - 1;
            group.Amount = amount;
            group.Update();

            // The file is generated after Update, so the batch already holds its end number and
            // total.
            TicketSaleUtil.GenerateXml(group, null);
            TicketSaleGroup = group;

            DialogResult = DialogResult.OK;
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private DateRangeSelector dateRangeSelector;
        private DataListView dlvDeals;
        private Button btnGenerate;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dateRangeSelector = new DateRangeSelector();
            this.dlvDeals = new DataListView();
            this.btnGenerate = new Button();
            this.btnCancel = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(620, 50);
            this.pnlHeader.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(596, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Marque os recebimentos que farão parte do lote de notas fiscais.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Gerar lote de notas fiscais";
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.Location = new Point(12, 58);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new Size(400, 24);
            this.dateRangeSelector.TabIndex = 1;
            this.dateRangeSelector.SelectedValueChanged += new EventHandler(this.OnDateRangeSelectorSelectedValueChanged);
            // 
            // dlvDeals
            // 
            this.dlvDeals.CheckBoxes = true;
            this.dlvDeals.FullRowSelect = true;
            this.dlvDeals.Location = new Point(12, 88);
            this.dlvDeals.Name = "dlvDeals";
            this.dlvDeals.Size = new Size(596, 300);
            this.dlvDeals.TabIndex = 2;
            this.dlvDeals.View = View.Details;
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new Point(452, 398);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new Size(75, 23);
            this.btnGenerate.TabIndex = 3;
            this.btnGenerate.Text = "&Gerar";
            this.btnGenerate.Click += new EventHandler(this.OnGenerateClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(533, 398);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "C&ancelar";
            // 
            // DlgTicketSale
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(620, 432);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.dateRangeSelector);
            this.Controls.Add(this.dlvDeals);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgTicketSale";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Notas Fiscais...";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * Shows the ticket sales of one ticket-sale group in a list, lets the user remove highlighted
 * sales from the group, and lets the user edit the data of the person on the highlighted row.
 * LoadTable fetches the group's rows into a cached sequence. RefreshTable groups that sequence
 * into one model per line and stores each model in its item's Tag. The remove and edit handlers
 * read the models back from the Tags, then call LoadTable again. The group id must be set before
 * LoadTable, or loading does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.Models;
using Caldazo.Academy.Lib.Models.Finances;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public partial class DlgUpdateTicketSale : Form
    {
        /// <summary>
        /// Zero means no group; LoadTable only queries when this is greater than zero.
        /// </summary>
        private long _ticketSaleGroupId = 0;
        private readonly Dictionary<long, bool> _checkeds = new Dictionary<long, bool>();
        private IEnumerable<DealQueries.TicketSaleModel> _selectByTicketSaleGroup;
        private bool _refreshTotals = false;

        public DlgUpdateTicketSale()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// The id is stored first so that the LoadTable call at the end can use it. LoadTable runs
        /// after Initialize, so the columns exist before rows are added.
        /// </summary>
        public DlgUpdateTicketSale(long ticketSaleGroupId)
        {
            this.TicketSaleGroupId = ticketSaleGroupId;
            this.InitializeComponent();
            this.Initialize();
            this.LoadTable();
        }

        /// <summary>
        /// Loads the table of grid
        /// </summary>
        private void LoadTable()
        {
            // A group id of zero or less skips the query entirely, so the grid keeps whatever it
            // showed before. After the parameterless constructor, for example, the grid stays
            // empty.
            if (DataConvert.ToInt64(this._ticketSaleGroupId, 0L) > 0L)
            {
                // The result replaces the cached sequence that RefreshTable groups and that later
                // reloads overwrite.
                this._selectByTicketSaleGroup = WaitThreadEx.Func(() => DealQueries.SelectByTicketSaleGroup(this._ticketSaleGroupId));
                this.RefreshTable();
                this._refreshTotals = true;
            }
        }

        private void Initialize()
        {
            // The column order must match the order of the strings built for each row in
            // RefreshTable.
            this.dlvCashierFlow.Columns.Add("Pagamento", 100);
            this.dlvCashierFlow.Columns.Add("Nota Fiscal", 80);
            this.dlvCashierFlow.Columns.Add("Código", 50);
            this.dlvCashierFlow.Columns.Add("Nome", 150);
            this.dlvCashierFlow.Columns.Add("Email", 100);
            this.dlvCashierFlow.Columns.Add("CPF", 80);
            this.dlvCashierFlow.Columns.Add("Descrição", 150);
            this.dlvCashierFlow.Columns.Add("Valor", 75);
            this.dlvCashierFlow.Columns.Add("Forma de Pgto", 85);
        }

        /// <summary>
        /// Refreshes the table
        /// </summary>
        private void RefreshTable()
        {
            // Source rows that share all twelve key fields become one line. Their amounts are
            // summed and their descriptions are joined with commas. For example, two rows for the
            // same deal and ticket sale with amounts 100 and 50 and descriptions "A" and "B" give
            // one line with 150 and "A,B". The Aggregate call cannot see an empty group, because
            // each group has at least one row.
            var rows =
                from rip in this._selectByTicketSaleGroup
                group rip by new
                {
                    rip.Cpf,
                    rip.DealId,
                    rip.NeedTicketSale,
                    rip.PayDate,
                    rip.PaymentMehodId,
                    rip.PaymentMethodName,
                    rip.PersonCode,
                    rip.PersonEmail,
                    rip.PersonName,
                    rip.TicketSaleNumber,
                    rip.PersonId,
                    rip.TicketSaleId
                } into g
                select
                    new DealTicketSaleSelectedModel
                    {
                        Cpf = g.Key.Cpf,
                        DealId = g.Key.DealId,
                        NeedTicketSale = g.Key.NeedTicketSale,
                        PayDate = g.Key.PayDate,
                        PaymentMehodId = g.Key.PaymentMehodId,
                        PaymentMethodName = g.Key.PaymentMethodName,
                        PersonCode = g.Key.PersonCode,
                        PersonEmail = g.Key.PersonEmail,
                        PersonName = g.Key.PersonName,
                        PersonId = g.Key.PersonId,
                        TicketSaleNumber = g.Key.TicketSaleNumber,
                        Amount = g.Sum(x => x.Amount),
                        Description = g.Select(x => x.Description).Aggregate((a, b) => a + "," + b),
                        Checked = false,
                        TicketSaleId = g.Key.TicketSaleId
                    };
            // Clearing first keeps a reload after a removal or an edit from duplicating lines.
            this.dlvCashierFlow.Items.Clear();
            // Lines are shown in ascending payment date, whatever order the query returned them
            // in.
            rows.OrderBy(item => item.PayDate).ToList().ForEach(item =>
            {
                var listItem = this.dlvCashierFlow.Items.Add(
                    new ListViewItem(
                        new[] 
                        {
                            item.PayDate.ToString("dd/MM/yyyy"),
                            DataConvert.ToString(item.TicketSaleNumber, ""),
                            DataConvert.ToString(item.PersonCode, ""),
                            item.PersonName, 
                            item.PersonEmail, 
                            item.Cpf, 
                            item.Description, 
                            DataConvert.ToDecimal(item.Amount, 0m, int.MaxValue).ToString("n"), 
                            item.PaymentMethodName
                        }
                    )
                );

                // The model kept here is what RemoveSelectedSales and GetSelectedRow cast back, so
                // each Tag must hold a DealTicketSaleSelectedModel.
                listItem.Tag = item;
                listItem.Checked = item.Checked;
            });
        }

        public long TicketSaleGroupId
        {
            // Returns the stored group id, which the setter accepts without checking.
            get { return DataConvert.ToInt64(this._ticketSaleGroupId, 0L); }
            set { this._ticketSaleGroupId = value; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Tem certeza que deseja remover as notas selecionadas ?", "Notas Fiscais", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                RemoveSelectedSales();
            }
        }

        /// <summary>
        /// Handles the Click event of the tlbtRemove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tlbtRemove_Click(object sender, EventArgs e)
        {
            // Nothing is removed unless the user answers Yes.
            if (MessageBox.Show("Tem certeza que deseja remover as notas selecionadas do lote?", "Lote", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.RemoveSelectedSales();
            }
        }

        /// <summary>
        /// Deletes the selected ticket sales, reorders the batch and reloads the table.
        /// </summary>
        private void RemoveSelectedSales()
        {
            // Removal acts on highlighted rows, not on check marks. RefreshTable always sets the
            // check marks to false.
            List<DealTicketSaleSelectedModel> sales = (from item in this.dlvCashierFlow.Items.Cast<ListViewItem>()
                                                       where item.Selected == true
                                                       select (DealTicketSaleSelectedModel)item.Tag).ToList();

            // The context is obtained once for the whole loop and is released in the finally
            // block, even when a deletion fails.
            var intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            var ctx = intelliContext.Context;
            // The group to reorder is taken from the first sale that is found. All listed sales
            // came from one group query.
            long _currentTicketSaleGroup = 0;

            try
            {
                foreach (var sale in sales)
                {
                    long ticketSaleId = DataConvert.ToInt64(sale.TicketSaleId, 0L);
                    // A sale whose row is not found gives null; it is skipped and does not set the
                    // group.
                    TicketSale ts = ctx.TicketSales.FirstOrDefault(tst => tst.Id == ticketSaleId);
                    
                    if (_currentTicketSaleGroup == 0 && ts != null)
                    {
                        _currentTicketSaleGroup = ts.TicketSaleGroupId;
                    }

                    if (ts != null)
                    {
                        // Changes are saved once per sale. If a later sale throws, deletions
                        // already saved stay in place, and the catch block stops the loop with a
                        // message.
                        ctx.TicketSales.Attach(ts);
                        ctx.Entry(ts).State = System.Data.Entity.EntityState.Deleted;
                        ctx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao remover as notas selecionadas do lote: " + ex.Message, "Lote", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                intelliContext.Free();
                // The group is renumbered only when at least one sale was found. This also happens
                // after an error, and it runs after the context is released.
                if (_currentTicketSaleGroup > 0)
                {
                    DealQueries.ReorderTicketSales(_currentTicketSaleGroup);
                }
                // Reloading after the removal shows the group as it now stands.
                this.LoadTable();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Gets the row selected
        /// </summary>
        private DealTicketSaleSelectedModel GetSelectedRow()
        {
            // Only the first highlighted item counts. Null means nothing is highlighted, and
            // callers must check for it.
            if (this.dlvCashierFlow.SelectedItems.Count > 0)
                return (DealTicketSaleSelectedModel)this.dlvCashierFlow.SelectedItems[0].Tag;
            return null;
        }

        private void tlbtUpdatePupil_Click(object sender, EventArgs e)
        {
            // With no row highlighted, no edit dialog opens, but the table is still reloaded
            // below.
            DealTicketSaleSelectedModel saleModel = this.GetSelectedRow();
            if (saleModel != null)
            {
                using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
                {
                    var ipt = new Caldazo.Academy.FinancesPlugin.Sections.Inputs.IndividualPersonDataInputControl();
                    // The person is loaded by the PersonId kept in the row's model, and the input
                    // control edits that record.
                    ipt.InputDataRow = Caldazo.Academy.Lib.DataObjects.Person.SelectRow(saleModel.PersonId);
                    ipt.InputRole = InputControl.InputRoles.Edit;

                    dlg.Text = "Alterar Dados da Pessoa";
                    dlg.Description = "Aqui você pode alterar os dados da pessoa.";
                    dlg.InnerControl = ipt;

                    ipt.AutoClose = true;
                    ipt.DialogOwner = dlg;
                    dlg.ControlBox = false;
                    dlg.FormBorderStyle = FormBorderStyle.FixedSingle;
                    dlg.MaximizeBox = false;
                    dlg.MinimizeBox = false;
                    dlg.ShowInTaskbar = false;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.ShowDialog();
                }
            }
            // The reload runs however the edit dialog closed, so changed names, emails or CPF
            // values appear in the grid.
            this.LoadTable();
        }

        private void btnOk_Click_1(object sender, EventArgs e)
        {
            // Setting DialogResult closes the dialog when it is shown modally, returning OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Shows one person's payment records in a list under a parent section, and lets staff insert,
 * edit, view, settle and cancel payments and charge recurring ones. The constructor builds the
 * columns and the toolbar, plus a status filter combo. The selected filter item's Tag becomes the
 * parameter of the asynchronous load, and changing the filter reloads the table. When the parent
 * row changes, OnRefreshTableRequest stores PersonId and requests a reload, and OnItemFill colours
 * each loaded row. Toolbar clicks pass a lambda to PermissionManager.Instance.Evaluate that calls
 * the matching public method tagged with a PermissionRequired path, and selection changes switch
 * the buttons on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    /// <summary>
    /// Sub-table of payment rows for the person in the owning section's current row; the base
    /// class's insert, change and remove buttons are hidden in InitializeComponent and replaced by
    /// the buttons below.
    /// </summary>
    public class PaymentSubTableControl : SubTableControl
    {
        /// <summary>
        /// Settle button; enabled only for a selected deal whose operation type and paid status
        /// pass the check in OnSelectedIndexChanged.
        /// </summary>
        private readonly ToolStripButton _tsbAchieveDeal;
        private readonly ToolStripButton _tsbCancelDeal;
        private readonly ToolStripButton _tsbDealDetailsDeal;
        private readonly ToolStripButton _tsbPayment;
        private readonly ToolStripButton _tsbRemove;
        private readonly ToolStripButton _tsbAlterPayment;
        /// <summary>
        /// Status filter; each item's Tag holds the value GetParamsToFill sends to the loader.
        /// </summary>
        private readonly ToolStripComboBox _cmbFilter;
        /// <summary>
        /// Designer container; may stay null, which Dispose allows for.
        /// </summary>
        private IContainer components;

        public PaymentSubTableControl()
        {
            // Runs first so the list's SelectedIndexChanged handler and the hidden base buttons
            // are set before columns and toolbar items are added.
            InitializeComponent();

            // Column order fixes the sub-item indexes; PAID is the sixth column, so OnItemFill
            // writes its status text to SubItems[5].
            AddColumn("DEAL_DATE", "Vencimento", "{0:dd/MM/yyyy}", 70);
            AddColumn("PAY_DATE", "Pagamento", "{0:dd/MM/yyyy HH:mm}", 100);
            AddColumn("DESCRIPTION", "Descrição", "{0}", 250);
            AddColumn("AMOUNT", "Valor", "{0:n}", 60);
            AddColumn("PAYMENT_METHOD_NAME", "Forma de Pgto", "{0}", 85);
            AddColumn("PAID", "Status", "{0}", 100);
            AddColumn("EMPLOYEE_NAME", "Responsável", "{0}", 100);

            _tsbAchieveDeal = new ToolStripButton("Baixar Pagamento", Properties.Resources.achievedeal_16) { Enabled = false };
            _tsbCancelDeal = new ToolStripButton("Cancelar Pagamento", Properties.Resources.canceldeal_16) { Enabled = false };
            _tsbDealDetailsDeal = new ToolStripButton("Visualizar Detalhes", Properties.Resources.dealdetails_16) { Enabled = false };
            _tsbPayment = new ToolStripButton("Inserir", Properties.Resources.dollar_16) { Enabled = true };
            _tsbRemove = new ToolStripButton("Remover", Properties.Resources.remove_16) { Enabled = false };
            _tsbAlterPayment = new ToolStripButton("Alterar") { Enabled = false };
            ToolStripButton tsbReceipts = new ToolStripButton("Recibos", null) { Enabled = true };

            // Removes the base toolbar items at indexes 6 down to 3; going from the highest index
            // down keeps the lower indexes from shifting between removals.
            tsSubTable.Items.RemoveAt(6);
            tsSubTable.Items.RemoveAt(5);
            tsSubTable.Items.RemoveAt(4);
            tsSubTable.Items.RemoveAt(3);

            tsSubTable.Items.Add(_tsbPayment);
            tsSubTable.Items.Add(_tsbAlterPayment);
            tsSubTable.Items.Add(_tsbDealDetailsDeal);
            tsSubTable.Items.Add(new ToolStripSeparator());
            tsSubTable.Items.Add(_tsbAchieveDeal);
            tsSubTable.Items.Add(new ToolStripSeparator());

            tsSubTable.Items.Add(tsbReceipts);

            // The recurring-charge button is added only when PaymentUtil reports the feature is
            // on, so the toolbar layout varies with that setting.
            if (PaymentUtil.UsePaymentRepeating())
            {
                var tsbPayRepeat = new ToolStripButton("Cobrar Recorrentes", Properties.Resources.recuurent_payments_16) { Enabled = true };
                tsSubTable.Items.Add(new ToolStripSeparator());
                tsSubTable.Items.Add(tsbPayRepeat);
                tsbPayRepeat.Click += tsbPayRepeating_Click;
            }

            tsSubTable.Items.Add(new ToolStripSeparator());
            tsSubTable.Items.Add(_tsbCancelDeal);

            _tsbCancelDeal.Click += OnCancelDealClick;
            _tsbAchieveDeal.Click += OnAchieveDealClick;
            _tsbDealDetailsDeal.Click += OnDealDetailsClick;
            _tsbPayment.Click += OnPaymentClick;
            _tsbRemove.Click += OnRemoveClick;
            _tsbAlterPayment.Click += OnAlterPaymentClick;
            tsbReceipts.Click += tsbReceipts_Click;

            _cmbFilter = new ToolStripComboBox();
            {
                // The first two entries carry the tags -1000 and -1001, which do not come from
                // PayStatusConst; they reach the loader like any status value.
                var tsmiAll = new ToolStripMenuItem("Todos") { Tag = -1000 };
                _cmbFilter.Items.Add(tsmiAll);

                // Todas exceto os cancelados
                tsmiAll = new ToolStripMenuItem("Todas excetos os cancelados") { Tag = -1001 };
                _cmbFilter.Items.Add(tsmiAll);

                // One filter entry per value in PayStatusConst, labelled with that value's name
                // and tagged with the value itself.
                foreach (var item in Constants.PayStatusConst.Values)
                {
                    var payStatus = new ToolStripMenuItem(Constants.PayStatusConst.GetNameByValue(item));
                    payStatus.Tag = item;
                    _cmbFilter.Items.Add(payStatus);
                }

                _cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
                // The handler is attached before SelectedIndex is set, so selecting index 1 ("all
                // except cancelled") raises the event and calls RefreshTable while the constructor
                // is still running.
                _cmbFilter.SelectedIndexChanged += OnFilterSelectedIndexChanged;
                _cmbFilter.SelectedIndex = 1;
                // The filter and a separator go in front of the existing toolbar items, at
                // positions 0 and 1.
                InsertToolItem(0, _cmbFilter);
                InsertToolItem(1, new ToolStripSeparator());

                _cmbFilter.Size = new Size(180, _cmbFilter.Size.Height);
            }
        }

        /// <summary>
        /// Charges overdue recurring payments for the current PersonId and shows a message instead
        /// when HaveRepeatPayments finds none.
        /// </summary>
        private void tsbPayRepeating_Click(object sender, EventArgs e)
        {
            long personId = PersonId;
            // The first argument to HaveRepeatPayments is passed as -1 together with the person
            // id.
            if (!PaymentUtil.HaveRepeatPayments(-1, personId))
            {
                MessageBox.Show(@"Não há pagamentos recorrentes em data de cobrança vencida !!!");
                return;
            }

            PaymentUtil.ArchiveRepeatPayments(personId);
        }

        private void OnFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// Opens the receipts dialog for the current PersonId and disposes it when the modal dialog
        /// closes.
        /// </summary>
        private void tsbReceipts_Click(object sender, EventArgs e)
        {
            long personId = PersonId;
            using (var dlgReceipt = new DlgReceipt(personId))
            {
                dlgReceipt.ShowDialog();
            }
        }

        private void OnDealDetailsClick(object sender, EventArgs e)
        {
            PermissionManager.Instance.Evaluate(() => ViewDealDetails());
        }

        /// <summary>
        /// Unlike the view, cancel and edit handlers, settling passes a time span of
        /// TimeSessionCritical seconds from AppRegistry to Evaluate.
        /// </summary>
        private void OnAchieveDealClick(object sender, EventArgs e)
        {
            // solicitar usuário e senha para segurar caso necessario
            PermissionManager.Instance.Evaluate(() => AchieveDeal(), TimeSpan.FromSeconds(TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
        }

        private void OnCancelDealClick(object sender, EventArgs e)
        {
            PermissionManager.Instance.Evaluate(() => CancelDeal());
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            PermissionManager.Instance.Evaluate(() => RemoveDeal());
        }

        private void OnPaymentClick(object sender, EventArgs e)
        {
            // Inserting also passes the TimeSessionCritical span, in seconds, to Evaluate.
            PermissionManager.Instance.Evaluate(() => Payment(), TimeSpan.FromSeconds(TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
        }

        private void OnAlterPaymentClick(object sender, EventArgs e)
        {
            PermissionManager.Instance.Evaluate(() => AlterPayment());
        }

        /// <summary>
        /// Editar um pagamento
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Pagamentos\\Alterar")]
        public void AlterPayment()
        {
            // Returns early when nothing is selected, so the dialog never opens without a deal.
            DataRow row = GetSelectedRow();
            if (row == null)
                return;

            // Loads the deal by the row's ID without a transaction and opens the details dialog
            // with editing on.
            var dlg = new DlgDealDetails()
            {
                Deal = new Deal(Convert.ToInt64(row["ID"]), null),
                ReadOnly = false
            };

            dlg.ShowDialog();

            // Reads the row again from the data layer after the dialog closes, whatever its
            // result, and swaps it into the list in place instead of reloading the whole table.
            DataRow newData = Deal.SelectRow(row);
            dlvTable.UpdateRow(row, newData);
        }

        [PermissionRequired("Secretaria\\Alunos\\Pagamentos\\Remover")]
        public void RemoveDeal()
        {
            // Each selected list item's Tag holds the DataRow it was filled from; the same
            // projection is used by CancelDeal and AchieveDeal.
            List<DataRow> rows = (from ListViewItem objItem in dlvTable.SelectedItems select (DataRow) objItem.Tag).ToList();

            if (rows.Count <= 0)
                return;

            var scheduleDate = new DateTime();
            foreach (DataRow row in rows)
            {
                // Asks for confirmation per row; rows the user declines are skipped while the rest
                // are still processed.
                if (MessageBox.Show(string.Format("Deseja remover a movimentação {0}?\nEsta operação é irreversível.", row["ID"]), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    continue;

                var deal = new Deal(Convert.ToInt64(row["ID"]), null);
                // For a deal tied to a pupil scheme, the scheme's next pay date is moved back by
                // the scheme's fidelity months and days before the deal is marked.
                if (deal.RelPupilSchemeId != null)
                {
                    var relPupilScheme = new RelPupilScheme(Convert.ToInt64(deal.RelPupilSchemeId), null);
                    var scheme = new Scheme(relPupilScheme.SchemeId, null);

                    int monthFidelity = SchemeUtil.GetFidelityMonths(scheme.MonthPeriod);
                    int daysFidelity = SchemeUtil.GetFidelityDays(scheme.MonthPeriod);
                    int dayWeek = SchemeUtil.GetFidelityDays(scheme.MonthPeriod);

                    //Retira o valor da fidelidade
                    relPupilScheme.Pay = relPupilScheme.Pay.AddMonths(-monthFidelity).AddDays(-daysFidelity);
                    relPupilScheme.Update();
                    // Only set when the deal has a pupil scheme; otherwise the log below prints
                    // the default DateTime.
                    scheduleDate = relPupilScheme.Pay;
                }


                // The deal stays in the database: it gets operation type 3, cancelled status, the
                // last authenticated person as canceller, and the current time.
                deal.OperationType = 3;
                deal.Paid = Constants.PayStatus.Canceled;
                deal.CanceledByPersonId = TalnoZa.Patterns.SingletonPattern<Singleton.LastAuthenticatedPerson>.Instance.PersonId;
                deal.CancelDate = DateTime.Now;
                deal.Update();

                // Reloads after each row, so the list reflects every confirmed removal before the
                // next prompt.
                RefreshTable();

                var person = new Person(Convert.ToInt64(deal.PersonId));
                ControlsLib.DesignPattern.SingletonPattern<ScheduleActions.LogManager>.Instance.Insert(string.Format("Remoção de pagamento {0} - {1} {2} Aluno({3})", deal.PayDate.ToString("dd/MM/yyyy"), scheduleDate.ToString("dd/MM/yyyy"), deal.Amount, person.Code), Constants.LogNature.ExcludingPayment, true);
            }
        }

        [PermissionRequired("Secretaria\\Alunos\\Pagamentos\\Cancelar")]
        public void CancelDeal()
        {
            List<DataRow> rows = (from ListViewItem objItem in dlvTable.SelectedItems select (DataRow) objItem.Tag).ToList();

            if (rows.Count <= 0)
                return;

            var scheduleDate = new DateTime();
            foreach (DataRow row in rows)
            {
                // Each confirmed row is processed in its own transaction on a connection taken
                // from IntelliConnection and released in finally.
                long idDeal = Convert.ToInt64(row["ID"]);
                if (MessageBox.Show(string.Format("Deseja cancelar a movimentação {0}?\nEsta operação é irreversível.", row["ID"]), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    continue;

                long personId = 0;
                Decimal amount = 0;
                DateTime dealDate = DateTime.MinValue;

                var conn = Bridevan.Biblioteca.DatabaseLib.DataObject.IntelliConnection.GetFreeConnection();
                var trans = conn.Connection.BeginTransaction();
                try
                {
                    var deal = new Deal(Convert.ToInt64(row["ID"]), trans);

                    personId = (deal.PersonId ?? 0).ToInt64();

                    // When the deal produced an income entry, its receipt decides whether the
                    // linked scheme's pay date must be moved back.
                    Income income = Income.GetFromDeal(deal.Id, trans);
                    if (income.Id > 0)
                    {
                        //Operação que Cancela o último pagamento de Adesão
                        List<Deal> deals = Receipt.GetDeals(income.ReceiptId, trans);
                        // Counts the receipt's deals with Paid >= 1; when at most one remains, the
                        // scheme's next pay date is moved back by the receipt's period.
                        if (deals.Count(item => item.Paid >= 1) <= 1)
                        {
                            var receipt = new Receipt(income.ReceiptId, trans);
                            var relPupilSchee = RelPupilScheme.GetByScheme(receipt.SchemeId, trans);
                            if (relPupilSchee.Id > 0)
                            {
                                // Example: a receipt covering 1 to 31 January spans 30 days, so a
                                // next pay date of 1 February becomes 2 January.
                                relPupilSchee.Pay = relPupilSchee.Pay.AddDays(-(receipt.FinalDate - receipt.InitialDate).TotalDays);
                                relPupilSchee.Update();
                            }
                            else
                            {
                                // Looked up only when no pupil scheme matches the receipt's
                                // scheme; a personal trainer scheme then gets the same rollback.
                                var relPersonalScheme = RelPersonalTrainerScheme.GetByScheme(receipt.SchemeId, trans);
                                if (relPersonalScheme.Id > 0)
                                {
                                    relPersonalScheme.Pay = relPersonalScheme.Pay.AddDays(-(receipt.FinalDate - receipt.InitialDate).TotalDays);
                                    relPersonalScheme.Update();
                                }
                            }
                        }
                    }

                    deal.OperationType = Constants.Deal.OperationType.Canceled;
                    deal.Paid = Constants.PayStatus.Canceled;
                    deal.CanceledByPersonId = TalnoZa.Patterns.SingletonPattern<Singleton.LastAuthenticatedPerson>.Instance.PersonId;
                    deal.CancelDate = DateTime.Now;
                    deal.Update();


                    // This log entry is written inside the transaction, before the commit.
                    var personLog = new Person(Convert.ToInt64(personId));
                    ControlsLib.DesignPattern.SingletonPattern<ScheduleActions.LogManager>.Instance.Insert(string.Format("Cancelamento de pagamento {0} - {1} {2} Aluno({3})", deal.PayDate.ToString("dd/MM/yyyy"), scheduleDate.ToString("dd/MM/yyyy"),
                        deal.Amount, personLog.Code), Constants.LogNature.CancellingPayment, true);

                    // Amount and date are copied out so the second log entry can use them after
                    // the connection is freed.
                    amount = deal.Amount;
                    dealDate = deal.PayDate;

                    // Product handling for this deal runs in the same transaction, so a failure
                    // there also undoes the status change and the pay-date rollback.
                    ProductUtil.VerifyAndReturnProducts(row["ID"].ToInt64(), trans);

                    // Any exception rolls back this row's changes and is rethrown, which stops the
                    // loop for all remaining selected rows.
                    trans.Commit();
                }
                catch (Exception)
                {
                    trans.Rollback();
                    throw;
                }
                finally
                {
                    conn.Free();
                }

                // Recarrega a grade
                SectionOwner.RefreshSubSections();

                // When dealDate still holds DateTime.MinValue, the second log entry is skipped.
                if (dealDate == DateTime.MinValue)
                    continue;
                var person = new Person(personId);
                ControlsLib.DesignPattern.SingletonPattern<ScheduleActions.LogManager>.Instance.Insert(string.Concat("Remoção de pagamento ", dealDate.ToString("dd/MM/yyyy"), " - ",
                    scheduleDate.ToString("dd/MM/yyyy"), " ", amount, " Aluno(", person.Code, ")"), Constants.LogNature.ExcludingPayment, true);
            }
        }


        /// <summary>
        /// Baixar Pagamentos
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Pagamentos\\Receber")]
        public void AchieveDeal()
        {
            var rows = (from ListViewItem objItem in dlvTable.SelectedItems select (DataRow) objItem.Tag).ToList();

            if (rows.Count <= 0)
                return;

            // BeginUpdate suspends list redrawing during the dialog; EndUpdate in finally brings
            // it back even if the dialog throws.
            try
            {
                dlvTable.BeginUpdate();
                using (var dlg = new DlgFastInputControlContainer())
                {
                    dlg.Text = @"Baixar Movimentação";
                    dlg.Description = @"Preencha os dados abaixo";

                    // The selected rows are handed to the input control, which settles them inside
                    // the dialog; this method only shows it and reloads afterwards.
                    var uc = new AchieveDealInputControl()
                    { InputRole = InputControl.InputRoles.Edit, RowsList = rows };
                    uc.Size = new Size(625, 255);
                    dlg.InnerControl = uc;

                    dlg.ShowDialog(this);
                    RefreshTable();
                }
            }
            finally
            {
                dlvTable.EndUpdate();
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {
        }

        /// <summary>
        /// Returns an empty array, so no rows are removed through the base class's remove path.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            return new DataRow[0];
        }

        protected override object AsyncLoadData(AsyncFillTableObject asyncObject)
        {
            // Reads the pay status from the first element of the parameter array, the shape
            // GetParamsToFill returns, and loads that person's deals filtered by it.
            var payStatus = ((object[])asyncObject.Data)[0].ToInt64();
            return DataObjects.Deal.SelectToGridViewByPersonId(asyncObject.Row["person_id"].ToInt64(), payStatus);
        }

        protected override object[] GetParamsToFill()
        {
            // Uses the selected filter item's Tag, so the combo must always have a selection; the
            // constructor sets index 1.
            long payStatus = ((ToolStripMenuItem)_cmbFilter.SelectedItem).Tag.ToInt64();
            return new object[] { payStatus };
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // With a parent row, its person_id becomes PersonId and the base reload starts; with
            // none, PersonId becomes -1 and the table is not reloaded.
            if (row != null)
            {
                PersonId = row["person_id"].ToInt64();
                OnAsyncRefreshTableRequest(filter, row);
            }
            else
                PersonId = -1;
        }

        /// <summary>
        /// Colours a row by due date and status, then replaces the raw PAID value with its name.
        /// </summary>
        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            DateTime dueDate = row["DEAL_DATE"].ToDateTime();
            // TimeSpan.Days truncates toward zero, so a due date 12 hours ago gives 0 and is
            // shaded yellow, while one 30 hours ago gives -1 and turns red.
            TimeSpan diffDueDate = dueDate.Subtract(DateTime.Now);

            int paid = row["PAID"].ToInt16(0);

            // Paid rows are green whatever the due date; unpaid rows due within the next 5 days
            // are yellow, and overdue ones are red.
            if (paid == Constants.PayStatus.Paid)
                item.BackColor = Color.FromArgb(215, 255, 215);
            else if (diffDueDate.Days < 5 && diffDueDate.Days >= 0)
                item.BackColor = Color.FromArgb(255, 255, 200);
            else if (diffDueDate.Days < 0)
                item.BackColor = Color.FromArgb(255, 215, 215);

            item.SubItems[5].Text = Constants.PayStatusConst.GetNameByValue(row["PAID"]);

            // Cancelled rows are forced to red after the checks above and get " por " plus the
            // canceller's name appended to the status text.
            if (Constants.PayStatus.Canceled == row["PAID"].ToInt32())
            {
                item.BackColor = Color.FromArgb(255, 215, 215);
                item.SubItems[5].Text = item.SubItems[5].Text + " por " + row["canceled_by_person_name"].ToString("");
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
        }

        protected override void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var row = GetSelectedRow();
            if (row == null)
            {
                DisableButtons();
                return;
            }

            // Loads the deal from the database on every selection change to read its current
            // operation type and paid status.
            var deal = new Deal(Convert.ToInt64(row["ID"]), null);

            // Settling is allowed only for operation types 1 or 2 and a paid status other than 1;
            // the other buttons only need a selection.
            _tsbAchieveDeal.Enabled = ((deal.OperationType == 1) || (deal.OperationType == 2)) && !(deal.Paid == 1);
            _tsbCancelDeal.Enabled = true;
            _tsbDealDetailsDeal.Enabled = true;
            _tsbRemove.Enabled = true;
            _tsbAlterPayment.Enabled = true;
        }

        /// <summary>
        /// Turns off every selection-dependent button; Insert and Receipts stay enabled.
        /// </summary>
        private void DisableButtons()
        {
            _tsbAchieveDeal.Enabled = false;
            _tsbCancelDeal.Enabled = false;
            _tsbDealDetailsDeal.Enabled = false;
            _tsbRemove.Enabled = false;
            _tsbAlterPayment.Enabled = false;
        }

        /// <summary>
        /// Activating a list item, such as double-clicking it, opens the read-only details through
        /// the same permission check as the toolbar button.
        /// </summary>
        protected override void OnItemActivate(object sender, EventArgs e)
        {
            if (GetSelectedRow() == null)
                return;

            PermissionManager.Instance.Evaluate(() => ViewDealDetails());
        }

        /// <summary>
        /// Visualizar detalhes de um pagamento
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Pagamentos\\Visualizar Detalhes")]
        public void ViewDealDetails()
        {
            DataRow row = GetSelectedRow();
            if (row == null)
                return;

            // Opens the details dialog with its default ReadOnly setting, unlike AlterPayment,
            // which sets it to false.
            var dlg = new DlgDealDetails() { Deal = new Deal(Convert.ToInt64(row["ID"]), null) };
            dlg.ShowDialog();
        }

        /// <summary>
        /// Person whose payments are listed; set from the parent row, or -1 when there is none.
        /// </summary>
        public long PersonId { get; set; }

        /// <summary>
        /// Insere um pagamento
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Pagamentos\\Inserir", TimeToExpireAction = 0)]
        public void Payment()
        {
            // Reads the person from the owning row (Row) instead of PersonId.
            long personId = Convert.ToInt64(Row["Person_ID"]);

            // AppRegistry's UseOldPaymentMode chooses between the payment dialog and the
            // product-payment input form; both reload the table when they close.
            if (!TalnoZa.Patterns.SingletonPattern<AppRegistry>.Instance.UseOldPaymentMode)
                using (var dlg = new DlgPayment())
                {
                    dlg.LoadSchemeId = -1;
                    dlg.PersonId = personId;
                    dlg.ShowDialog();
                    RefreshTable();
                }
            else
                using (var dlg = new DlgFastInputControlContainer())
                {
                    dlg.Text = @"Cadastrar pagamento de produto";
                    dlg.Description = @"Preencha os dados abaixo";

                    var uc = new PersonIncomeInputControl()
                    { InputRole = InputControl.InputRoles.Insert, PersonId = personId }; // One person only
                    dlg.InnerControl = uc;
                    // Clearing AcceptButton and CancelButton stops Enter and Escape from closing
                    // the form.
                    dlg.AcceptButton = null;
                    dlg.CancelButton = null;

                    dlg.ShowDialog(this);
                    RefreshTable();
                }
            // After either path, the owner refreshes all its sub-sections so other views see the
            // new payment.
            SectionOwner.RefreshSubSections();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer creates it, so the check avoids disposing
            // nothing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.dlvTable.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            IsChangeVisible = false;
            IsInsertVisible = false;
            IsRemoveVisible = false;
            this.Name = "HistorySubTableControl";
            this.Load += OnLoad;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}

/*
 * A paged, filtered table of financial deals (incomes and expenses) shown inside the academy's
 * section framework, with toolbar actions that open dialogs and then reload the table. The base
 * class asks for a page through OnTableUpdateRequest. That method copies the filter control's
 * values into fields, runs the page-count and row queries through WaitThreadEx, fills the grid and
 * returns the page count. OnItemFill then colours and relabels each row. Selection changes turn
 * the toolbar buttons on or off. Each click goes through EvalMethod, so the PermissionRequired
 * attribute on the public action method is checked before it runs. Every action rebuilds a Deal
 * from the selected row's ID.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.DataObjects;
using System.Data;
using static Caldazo.Academy.Lib.Util.Constants;
using System.Drawing;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.Dialogs;
using FinancesPlugin.Dialogs;
using Deal = Caldazo.Academy.Lib.DataObjects.Deal;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    /// <summary>
    /// Permission path for the section as a whole. Most action methods below require a longer path
    /// that starts with this one; AlterPayment instead requires a path under the pupils' payments
    /// branch.
    /// </summary>
    [PermissionRequired("Secretaria\\Receitas e Despesas")]
    public class IncomeExpenseSectionControl : TableSectionControl
    {
        private readonly DealFilterControl _filter = new DealFilterControl();
        /// <summary>
        /// Cached filter values, overwritten from _objDealFilterControl on every table update.
        /// Their starting values match the arguments of the unfiltered queries: status -1000, type
        /// -1, date type 0, payment method -1.
        /// </summary>
        private short _filterStatus = -1000;
        private short _filterType = -1;
        private short _filterTypeOfDate;
        private long _filterPaymentMethodId = -1;
        /// <summary>
        /// The default range covers the current calendar month: midnight on its first day up to one
        /// second before the next month starts, which is 23:59:59 on the last day. The unfiltered
        /// query ignores these fields and uses one month back from now instead.
        /// </summary>
        private DateTime _startDate = new DateTime( DateTime.Now.Year, DateTime.Now.Month, 1 );
        private DateTime _finalDate = new DateTime( DateTime.Now.Year, DateTime.Now.Month, 1 ).AddMonths( 1 ).AddSeconds( -1 );
        private readonly ToolStripButton _tsbCancelDeal;
        private readonly ToolStripButton _tsbDealDetails;
        private readonly ToolStripButton _tsbAchieveDeal;
        private readonly ToolStripButton _tsbCloneExpenses;
        private ToolStripButton _tsbInsertIncome;
        private ToolStripButton _tsbInsertExpense;
        private ToolStripButton _tsbAlterPayment;
        private System.ComponentModel.IContainer components;
        private ImageList imageListIcon;
        /// <summary>
        /// The filter control installed as FilterControl. Its StartDate, FinalDate and FilterText
        /// are also read directly inside the query lambda.
        /// </summary>
        private readonly DealFilterControl _objDealFilterControl = new DealFilterControl();
        /// <summary>
        /// Shown inside mhcSituation. CancelDeal and AchieveDeal call its Update after they change
        /// deals.
        /// </summary>
        private readonly SituationUserControl _objSituationUserControl = new SituationUserControl();
        private TalnoZa.MotionHiddenContainer mhcExpenses;
        private TalnoZa.MotionHiddenContainer mhcSituation;

        public IncomeExpenseSectionControl()
        {
            // Must run first: it creates imageListIcon, mhcSituation and mhcExpenses, which
            // ConfigGridHeaders and the lines below use.
            InitializeComponent();
            
            RowsPerPage = 100;

            _tsbInsertIncome = new ToolStripButton( "Inserir Receita", Properties.Resources.receive_cash_16 );
            _tsbInsertExpense = new ToolStripButton( "Inserir Despesa", Properties.Resources.give_cash_16 );
            _tsbCancelDeal = new ToolStripButton( "Cancelar Movimentação", Properties.Resources.canceldeal_16 );
            // Starts disabled, like the three buttons disabled further down;
            // OnSelectedIndexChanged enables all four once a row is selected.
            _tsbAlterPayment = new ToolStripButton( "Alterar", Properties.Resources.edit_icon ){Enabled = false};
            _tsbDealDetails = new ToolStripButton( "Visualizar Detalhes", Properties.Resources.dealdetails_16 );
            _tsbAchieveDeal = new ToolStripButton( "Baixar Movimentação", Properties.Resources.achievedeal_16 );
            _tsbCloneExpenses = new ToolStripButton( "Clonar Despesas", Properties.Resources.clone_16);

            // The insert and clone buttons stay enabled with no selection; CloneExpenses handles
            // an empty selection itself with a message.
            _tsbCancelDeal.Enabled = _tsbDealDetails.Enabled = _tsbAchieveDeal.Enabled = false;

            // The order of these Add calls is the order on the toolbar, with a separator after
            // each button.
            tlbToolbar.Items.Add( _tsbInsertIncome );
            tlbToolbar.Items.Add( new ToolStripSeparator() );
            tlbToolbar.Items.Add( _tsbInsertExpense );
            tlbToolbar.Items.Add( new ToolStripSeparator() );
            tlbToolbar.Items.Add( _tsbAlterPayment );
            tlbToolbar.Items.Add( new ToolStripSeparator() );
            tlbToolbar.Items.Add( _tsbDealDetails );
            tlbToolbar.Items.Add( new ToolStripSeparator() );
            tlbToolbar.Items.Add( _tsbAchieveDeal );
            tlbToolbar.Items.Add( new ToolStripSeparator() );
            tlbToolbar.Items.Add(_tsbCancelDeal);
            tlbToolbar.Items.Add( new ToolStripSeparator() );
            tlbToolbar.Items.Add( _tsbCloneExpenses );
            tlbToolbar.Items.Add( new ToolStripSeparator() );

            _tsbInsertIncome.Click += OnInsertIncomeClick;
            _tsbInsertExpense.Click += OnInsertExpenseClick;
            _tsbDealDetails.Click += OnDealDetailsClick;
            _tsbAchieveDeal.Click += OnAchieveDealClick;
            _tsbCancelDeal.Click += OnCancelDealClick;
            _tsbAlterPayment.Click += OnAlterPaymentClick;
            _tsbCloneExpenses.Click += OnCloneExpensesClick;

            // The base class's remove button is hidden, so this toolbar offers no direct delete.
            tlbtRemove.Visible = false;
            FilterControl = _objDealFilterControl;

            // The columns must exist before OnLoad triggers the first fill.
            ConfigGridHeaders();

            mhcSituation.InnerControl = _objSituationUserControl;
            // Gives the situation control a reference back to this section.
            _objSituationUserControl.SectionOwner = this;

            // Registers four of the collapsible containers; mhcSituation is not among them.
            ExpansionEx.Add( mhcInsert );
            ExpansionEx.Add(mhcExpenses);
            ExpansionEx.Add(mhcEdit);
            ExpansionEx.Add(mhcFilter);
        }

        /// <summary>
        /// Cria o click da despesa.
        /// </summary>
        private void OnInsertExpenseClick( object sender, EventArgs e )
        {
            // The lambda is passed as an expression tree, not a delegate, so the permission
            // manager can find InsertExpense and its attribute before invoking it.
            this.EvalMethod(() => InsertExpense());
        }

        [PermissionRequired("Secretaria\\Receitas e Despesas\\Inserir")]
        public void InsertExpense()
        {
            using (DlgFastInputControlContainer form = new DlgFastInputControlContainer())
            {
                form.Text = "Inserir Despesa...";
                form.Description = "Os campos em negrito são de preenchimento obrigatório.";

                ExpenseInputControl inputControl = new ExpenseInputControl();
                form.InnerControl = inputControl;

                // The table is refreshed after the dialog closes whatever the dialog returned, so
                // a cancelled insert still causes a reload.
                form.ShowDialog(this);

                base.RefreshTable();
            }
        }

        /// <summary>
        /// Cria o click de recebimento.
        /// </summary>
        private void OnInsertIncomeClick( object sender, EventArgs e )
        {
            this.EvalMethod(() => Payment());
        }

        [PermissionRequired("Secretaria\\Receitas e Despesas\\Inserir", TimeToExpireAction = 0)]
        public void Payment()
        {
            using (DlgPaymentEx dlg = new DlgPaymentEx())
            {
                // Unlike InsertExpense, this dialog is shown without this control as owner.
                dlg.ShowDialog();

                base.RefreshTable();
            }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // The first page query happens here, after the base load has finished.
            base.RefreshTable();
        }

        /// <summary>
        /// Double-click handling. It rebuilds the deal from the row's ID and expands mhcEdit only
        /// for operation type 1 or 2 that is not yet paid. It then opens the details through the
        /// same handler as the toolbar, so the details permission is still checked.
        /// </summary>
        protected override void OnItemActivate( object sender, EventArgs e )
        {
            var selectedRow = base.SelectedRow();

            if( selectedRow == null )
                return;

            // OperationType and Paid are read from this Deal object, not from the grid row's
            // columns.
            var deal = new Deal( Convert.ToInt64(selectedRow["ID"]), null);

            if( deal.OperationType == 1 ||
                deal.OperationType == 2 )
            {
                if( deal.Paid != 1 )
                {
                    mhcEdit.Expanded = true;
                }
                else
                {
                    mhcEdit.Expanded = false;
                }
            }
            else
            {
                mhcEdit.Expanded = false;
            }

            OnDealDetailsClick( sender, e );
        }

        /// <summary>
        /// Returns the page count for the current page size. The DataSet itself goes to FillTable
        /// rather than to the caller.
        /// </summary>
        protected override int OnTableUpdateRequest( int offset, int length, bool hasFilter )
        {
            // The filter values are copied into fields before the lambda runs, and the lambda
            // reads those fields. Dates and text are read from the control again inside the
            // lambda.
            _filterStatus = _objDealFilterControl.Status;
            _filterType = _objDealFilterControl.TypeOfTransaction;
            _startDate = _objDealFilterControl.StartDate;
            _finalDate = _objDealFilterControl.FinalDate;
            var filter = _filter.FilterText;
            _filterTypeOfDate = _objDealFilterControl.TypeOfDate;
            _filterPaymentMethodId = _objDealFilterControl.PaymentMethod;
            // Captured by the lambda, so the assignment made inside ft is what gets returned. It
            // stays -1 only if ft never assigns it.
            var pagesCount = -1;

            Func<DataSet> ft = () =>
                                   {
                                       // Count and select get identical filter arguments, so the
                                       // page count matches the rows. With no filter the defaults
                                       // are fixed: empty text, status -1000, type -1, date type
                                       // 0, method -1, and a range from one month ago to now. For
                                       // example, a request made mid-month with no filter spans
                                       // back into the previous month.
                                       pagesCount = hasFilter ?
                                                    Deal.GetPagesCountByStatus(length, _objDealFilterControl.FilterText,
                                                                               _filterStatus, _filterType, _filterTypeOfDate,
                                                                               _filterPaymentMethodId,
                                                                               _objDealFilterControl.StartDate,
                                                                               _objDealFilterControl.FinalDate) :
                                                    Deal.GetPagesCountByStatus(length, "", -1000, -1, 0, -1,
                                                                               DateTime.Now.AddMonths(-1), DateTime.Now);

                                       // offset and length come from the base paging request. For
                                       // example, offset 100 with length 100 asks for the second
                                       // page when RowsPerPage is 100.
                                       DataSet ds = hasFilter ?
                                                    Deal.SelectToGridViewByStatus(offset, length,
                                                                                  _objDealFilterControl.FilterText,
                                                                                  _filterStatus, _filterType, _filterTypeOfDate,
                                                                                  _filterPaymentMethodId,
                                                                                  _objDealFilterControl.StartDate,
                                                                                  _objDealFilterControl.FinalDate) :
                                                    Deal.SelectToGridViewByStatus(offset, length, "", -1000, -1, 0,
                                                                                  -1, DateTime.Now.AddMonths(-1), DateTime.Now);

                                       return ds;
                                   };

            // Runs ft and hands back its DataSet. Both the count and the select happen inside that
            // one call.
            var result = WaitThreadEx.Func( ft );

            FillTable( result, true );

            return pagesCount;
        }

        /// <summary>
        /// The colour is decided in order. Paid rows of type 1 turn light green (215,255,215) and
        /// paid rows of type 2 light red (255,215,215). Unpaid rows keep the default colour and
        /// show "N/A" as the payment date. Types 0 and 3 are then set to pale yellow, overriding
        /// anything before. For example, PAID 1 with type 3 ends up yellow, and PAID 0 with type 2
        /// stays uncoloured with "N/A".
        /// </summary>
        protected override void OnItemFill( ListViewItem item, DataRow row )
        {
            // DataConvert.ToInt32 is given 0 as its fallback, so a value that cannot be converted
            // is treated as type 0 or as unpaid.
            var opType = DataConvert.ToInt32(row["OPERATION_TYPE"], 0);

            if (DataConvert.ToInt32(row["PAID"], 0) == 1)
            {
                if (opType == 1)
                    item.BackColor = System.Drawing.Color.FromArgb(215, 255, 215);
                if (opType == 2)
                    item.BackColor = System.Drawing.Color.FromArgb(255, 215, 215);
            }
            else
            {
                item.SubItems["PAY_DATE"].Text = "N/A";
            }

            // Replaces the raw PAID number in the Situação column with the display name from
            // PayStatusConst.
            item.SubItems["PAID"].Text = PayStatusConst.GetNameByValue(DataConvert.ToInt32(row["PAID"], 0));

            if (opType == 0 || opType == 3)
                item.BackColor = System.Drawing.Color.FromArgb(255, 255, 200);
        }

        public override void OnRowUpdateRequest( DataRow oldDataRow )
        {
            // Only the one row is re-read and swapped in, not the whole page.
            var newDataRow = Deal.SelectRow( oldDataRow );

            base.UpdateRow( oldDataRow, newDataRow );
        }

        /// <summary>
        /// Intentionally empty; AchieveDeal calls it with null, which does nothing here.
        /// </summary>
        protected override void OnRowSelectionChanged( DataRow dataRow )
        {
        }

        /// <summary>
        /// Returns true only when a row was given, the user answered Yes, and Delete was called. A
        /// null row or a No answer returns false.
        /// </summary>
        protected override bool OnRowRemoved( DataRow dataRow )
        {
            if( dataRow != null )
            {
                if( MessageBox.Show( this, String.Format( "Você deseja remover a movimentação '{0}' ?", dataRow[ "DESCRIPTION" ] ),
                                    "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.Yes )
                {
                    var deal = new Deal( Convert.ToInt64( dataRow[ "ID" ] ), null );
                    deal.Delete();
                    return true;
                }
            }

            return false;
        }

        public override void Refresh()
        {
            base.Refresh();
        }

        /// <summary>
        /// Any selected row first enables all four selection buttons; achieving is then narrowed.
        /// For example, type 2 with PAID 0 keeps Baixar enabled, while type 2 with PAID 1, or any
        /// type 3 row, disables it.
        /// </summary>
        private void OnSelectedIndexChanged( object sender, EventArgs e )
        {
            var row = base.SelectedRow();

            _tsbAlterPayment.Enabled = _tsbAchieveDeal.Enabled = _tsbCancelDeal.Enabled = _tsbDealDetails.Enabled = (row != null);

            if (row == null)
                return;

            // Convert.ToInt32 throws on DBNull, so both columns must hold values here, unlike
            // OnItemFill, which falls back to 0.
            int operationType = Convert.ToInt32(row["OPERATION_TYPE"]);
            int status = Convert.ToInt32(row["PAID"]);

            _tsbAchieveDeal.Enabled = (operationType == 1 || operationType == 2) && (status != 1);
        }

        /// <summary>
        /// Cria o click do cancelamento.
        /// </summary>
        private void OnCancelDealClick( object sender, EventArgs e )
        {
            this.EvalMethod(() => CancelDeal());
        }

        /// <summary>
        /// Cria o click de detalhes da operação.
        /// </summary>
        private void OnDealDetailsClick( object sender, EventArgs e )
        {
            this.EvalMethod(() => ViewDealDetails());
        }

        /// <summary>
        /// Cria o click de alteração de pagamento.
        /// </summary>
        private void OnAlterPaymentClick( object sender, EventArgs e )
        {
            this.EvalMethod(() => AlterPayment());
        }

        /// <summary>
        /// Cria o click de clonar despesas.
        /// </summary>
        private void OnCloneExpensesClick( object sender, EventArgs e )
        {
            this.EvalMethod(() => CloneExpenses());
        }
        
        /// <summary>
        /// Cria o click de compensação.
        /// </summary>
        private void OnAchieveDealClick( object sender, EventArgs e )
        {
            this.EvalMethod(() => AchieveDeal());
        }


        /// <summary>
        /// Runs a toolbar action through the permission manager, which checks the path on its
        /// PermissionRequired attribute.
        /// </summary>
        private void EvalMethod(System.Linq.Expressions.Expression<Action> action)
        {
            // Evaluate receives the expression, not a compiled delegate; whether and when the
            // action runs is decided by the PermissionManager.
            SingletonPattern<PermissionManager>.Instance.Evaluate(action);
        }

        private void ConfigGridHeaders()
        {
            // The PAID column added here gets its text replaced per row in OnItemFill.
            AddColumnField( "DEAL_DATE", "Vencimento", "{0:dd/MM/yyyy}", 100);
            AddColumnField( "PAY_DATE", "Pagamento", "{0:dd/MM/yyyy}", 100);
            AddColumnField( "NAME", "Nome", 120);
            AddColumnField( "DESCRIPTION", "Descrição", 150 );
            AddColumnField( "AMOUNT", "Valor", "{0:C}", 75 );
            AddColumnField( "PAYMENT_METHOD_NAME", "Forma de Pgto", "{0}", 85 );
            AddColumnField( "PAID", "Situação", 100 );

            // The icon list holds four images keyed optype-0 to optype-3, one for each operation
            // type value that OnItemFill handles.
            SetImageIconField("OPERATION_TYPE", imageListIcon );
        }

        /// <summary>
        /// Cancels a type 1 or 2 deal after confirmation; any other type gets an error box. If the
        /// deal is linked to a pupil scheme, that link's Pay date is rewound first. The deal is
        /// then marked type 3 with Paid -1 and stamped with the current person and time.
        /// </summary>
        [PermissionRequired("Secretaria\\Receitas e Despesas\\Cancelar")]
        public void CancelDeal()
        {
            DataRow dataRow = SelectedRow();

            if( dataRow != null )
            {
                // A deal already cancelled here has type 3, so a second cancel is refused by this
                // check.
                if( Convert.ToInt32(dataRow["OPERATION_TYPE"]) == 1 ||
                    Convert.ToInt32(dataRow["OPERATION_TYPE"]) == 2)
                {
                    if( MessageBox.Show( String.Format( "Deseja cancelar a movimentação {0}?\nEsta operação é irreversível.", dataRow[ "ID" ] ), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
                    {
                        var deal = new Deal( Convert.ToInt64( dataRow[ "ID" ] ), null );

                        if (deal.RelPupilSchemeId.HasValue)
                        {
                            var relPupilScheme = new RelPupilScheme(Convert.ToInt64(deal.RelPupilSchemeId), null);
                            var scheme = new Scheme(relPupilScheme.SchemeId, null);

                            // Moves the pupil's Pay date back by the fidelity months, then the
                            // fidelity days, for the scheme's MonthPeriod. For example, if those
                            // come to 1 month and 0 days, Pay moves back exactly one month. The
                            // link is saved before the deal is updated.
                            relPupilScheme.Pay = relPupilScheme.Pay.AddMonths(-SchemeUtil.GetFidelityMonths(scheme.MonthPeriod))
                                .AddDays(-SchemeUtil.GetFidelityDays(scheme.MonthPeriod));

                            relPupilScheme.Update();
                        }
                        
                        // After this, the row shows yellow, Baixar is disabled for it, and a
                        // further cancel is refused.
                        deal.OperationType=3;
                        deal.Paid = -1;
                        deal.CanceledByPersonId = LastAuthenticatedPerson.Instance.PersonId;
                        deal.CancelDate = DateTime.Now;

                        deal.Update();

                        RefreshTable();
                        // Refreshes the situation panel after the table, so both show the
                        // cancelled deal.
                        _objSituationUserControl.Update();
                    }
                }
                else
                {
                    MessageBox.Show("Esta operação não pode ser cancelada",
                                        "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        [PermissionRequired("Secretaria\\Receitas e Despesas\\Baixar")]
        public void AchieveDeal()
        {
            // Every selected row is taken from its item's Tag, with no check here on type or paid
            // status. The button's enabled state, by contrast, depends only on SelectedRow.
            var selectedItems = dlvTable.SelectedItems
                                        .Cast<ListViewItem>()
                                        .Select(listViewItem => (DataRow) listViewItem.Tag)
                                        .ToList();

            if (selectedItems.Count > 0)
            {
                try
                {
                    // Paired with EndUpdate in the finally block, so drawing resumes even if the
                    // dialog or refresh throws. The RefreshTable below runs while drawing is still
                    // suspended.
                    dlvTable.BeginUpdate();

                    using (var dlg = new DlgFastInputControlContainer())
                    {
                        dlg.Text = "Baixar Movimentação";
                        dlg.Description = "Preencha os dados abaixo";
                        var inputControl = new DlgAchieveDeal
                                               {
                                                   InputRole = InputControl.InputRoles.Edit,
                                                   RowsList = selectedItems
                                               };
                        // Height grows with the number of rows up to a cap: 1 row gives 260, 2
                        // rows give 520, and 3 or more give 600.
                        inputControl.Size = new Size(650, selectedItems.Count > 2 ? 600 : selectedItems.Count * 260);

                        dlg.InnerControl = inputControl;
                        dlg.ShowDialog( this );

                        OnRowSelectionChanged( null );

                        RefreshTable();
                        _objSituationUserControl.Update();
                    }
                }
                finally
                {
                    dlvTable.EndUpdate();
                }
            }
        }

        /// <summary>
        /// A deal with a linked Expense opens in DlgExpense, with true as the second argument. Any
        /// other deal opens in DlgDealDetails. Nothing is refreshed afterwards.
        /// </summary>
        [PermissionRequired("Secretaria\\Receitas e Despesas\\Visualizar Detalhes")]
        public void ViewDealDetails()
        {
            DataRow selectedRow = this.SelectedRow();

            if (selectedRow != null)
            {
                // A missing or unconvertible ID becomes 0 before the lookup.
                var expense = Expense.GetByDealId(DataConvert.ToInt64(selectedRow["ID"], 0));
                if (expense.IsNotNull())
                {
                    using (var dlg = new DlgExpense(new Deal(DataConvert.ToInt64(selectedRow["ID"], 0), null), true))
                    {
                        dlg.ShowDialog();
                    }
                }
                else
                {
                    var dlg = new DlgDealDetails();
                    dlg.Deal = new Deal(Convert.ToInt64(selectedRow["ID"]), null);
                    dlg.ShowDialog();
                }
            }
        }

        [PermissionRequired( "Secretaria\\Receitas e Despesas\\Clonar Despesas" )]
        public void CloneExpenses()
        {
            var selectedItems = dlvTable.SelectedItems
                                        .Cast<ListViewItem>()
                                        .Select(listViewItem => (DataRow)listViewItem.Tag)
                                        .ToList();

            if( selectedItems.Count == 0 )
            {
                MessageBox.Show( "Por favor, selecione um conjunto de despesas." );
                return;
            }

            // IDs are taken from all selected rows, whatever their operation type. Because of the
            // early return, the list is never empty when it reaches the dialog.
            var expenseIds = selectedItems.Select(r => r["ID"].To<long>()).ToList();

            using( var dialog = new DlgCloneExpenses( expenseIds ) )
            {
                dialog.Text = "Clonar Despesas";
                dialog.ShowDialog( this );

                // Refreshes after the dialog closes whatever it returned.
                RefreshTable();
            }
        }

        /// <summary>
        /// Altera as informações de pagamento da matricula/parcela, ou de uma despesa
        /// </summary>
        [PermissionRequired( "Secretaria\\Alunos\\Pagamentos\\Alterar" )]
        public void AlterPayment()
        {
            DataRow dataRow = SelectedRow();

            if( dataRow == null )
                return;

            var deal = new Deal(Convert.ToInt64(dataRow["ID"]), null);

            var income = Income.GetFromDeal(deal.Id, null);

            // A deal counts as an income when Income.GetFromDeal returns an object with a positive
            // Id; otherwise it is edited as an expense.
            bool isIncome = income.Id > 0;

            if( isIncome )
            {
                var dlgDealDetails = new DlgDealDetails();

                dlgDealDetails.Deal = new Deal( Convert.ToInt64( dataRow[ "ID" ] ), null );
                // Same dialog as the details view, made editable. ViewDealDetails leaves ReadOnly
                // unset.
                dlgDealDetails.ReadOnly = false;
                dlgDealDetails.ShowDialog();
            }
            else
            {
                // Passes false where ViewDealDetails passes true for the same dialog type.
                using( var dialog = new DlgExpense( deal, false ) )
                {
                    dialog.ShowDialog();
                }
            }

            // Refreshes after either dialog, whether or not anything was changed.
            RefreshTable();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns imageListIcon, which InitializeComponent created with this
            // container.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncomeExpenseSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcExpenses = new TalnoZa.MotionHiddenContainer();
            this.mhcSituation = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover as movimentações.";
            this.hdHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.incomeexpenses_48;
            this.hdHeader.Title = "Receitas e Despesas";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 153);
            // 
            // mhcInsert
            // 
            this.mhcInsert.Caption = "Receitas";
            this.mhcInsert.Location = new System.Drawing.Point(0, 93);
            this.mhcInsert.Visible = false;
            // 
            // mhcEdit
            // 
            this.mhcEdit.Location = new System.Drawing.Point(0, 133);
            this.mhcEdit.Visible = false;
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 200);
            this.dlvTable.MultiSelect = true;
            this.dlvTable.Size = new System.Drawing.Size(465, 200);
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 174);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 400);
            this.pnlUserArea.Controls.Add(this.mhcExpenses);
            this.pnlUserArea.Controls.Add(this.mhcSituation);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcSituation, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcExpenses, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "optype-0.png");
            this.imageListIcon.Images.SetKeyName(1, "optype-1.png");
            this.imageListIcon.Images.SetKeyName(2, "optype-2.png");
            this.imageListIcon.Images.SetKeyName(3, "optype-3.png");
            // 
            // mhcExpenses
            // 
            this.mhcExpenses.Caption = "Despesas";
            this.mhcExpenses.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcExpenses.Expanded = false;
            this.mhcExpenses.InnerControl = null;
            this.mhcExpenses.Location = new System.Drawing.Point(0, 113);
            this.mhcExpenses.Name = "mhcExpenses";
            this.mhcExpenses.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcExpenses.Size = new System.Drawing.Size(465, 20);
            this.mhcExpenses.TabIndex = 10;
            this.mhcExpenses.Visible = false;
            // 
            // mhcSituation
            // 
            this.mhcSituation.Caption = "Situação";
            this.mhcSituation.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcSituation.Expanded = false;
            this.mhcSituation.InnerControl = null;
            this.mhcSituation.Location = new System.Drawing.Point(0, 73);
            this.mhcSituation.Name = "mhcSituation";
            this.mhcSituation.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcSituation.Size = new System.Drawing.Size(465, 20);
            this.mhcSituation.TabIndex = 11;
            // 
            // IncomeExpenseSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.incomeexpense_32;
            this.Name = "IncomeExpenseSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

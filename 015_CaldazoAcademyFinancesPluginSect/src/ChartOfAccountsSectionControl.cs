/*
 * Shows chart-of-accounts records in a filterable grid section, with an edit panel for the
 * selected row and removal behind a permission check. The constructor wires the filter, the grid
 * column and the edit control, then loads the table. The base section calls the override methods
 * to fill the table, count pages, refresh a row, follow selection changes and remove rows. Removal
 * goes through the permission manager, and the outcome comes back to OnRowRemoved through a shared
 * flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TalnoZa;
using Patterns = TalnoZa.Patterns;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired("Secretaria\\Planos de Contas\\Visualizar Seção")]
    [SectionPermissionRequired(@"Secretaria\Seção de Planos de Contas")]
    public partial class ChartOfAccountsSectionControl : TableSectionControl
    {
        /// <summary>
        /// Outcome of the last RemoveChartOfAccounts call. OnRowRemoved reads it because that
        /// method returns nothing.
        /// </summary>
        bool _wasChartOfAccountsRemoved;
        private readonly ChartOfAccountsFilterControl _filter = new ChartOfAccountsFilterControl();
        private readonly ChartOfAccountsInputControl _editControl = new ChartOfAccountsInputControl();

        /// <summary>
        /// ConfigGridHeaders must run after InitializeComponent, because it uses imageListIcon,
        /// which is created there. RefreshTable comes last, once the filter and columns are in
        /// place.
        /// </summary>
        public ChartOfAccountsSectionControl()
        {
            InitializeComponent();
            AddInput("Planos", new ChartOfAccountsInputControl());
            TabSelected = 0;
            FilterControl = _filter;

            ConfigGridHeaders();

            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
            RefreshTable();
        }

        /// <summary>
        /// Loads every row that matches the filter, or every row when no filter is set, whatever
        /// offset and length say.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(ChartOfAccounts.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            return -1;
        }

        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // The delegate's third argument receives the fixed string "1".
            var waitThread = new WaitThread<int, GetPagesCountHandler>(this, ChartOfAccounts.GetPagesCount);
            return waitThread.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, "1");
        }

        /// <summary>
        /// Reloads the row from its data, swaps it into the grid and points the edit control at the
        /// fresh copy so that both show the same values.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var newRow = ChartOfAccounts.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newRow);
            _editControl.InputDataRow = newRow;
        }

        /// <summary>
        /// A null row means nothing is selected, so the edit panel is removed rather than left
        /// showing stale data.
        /// </summary>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                EditControl = null;
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Reset first, so false is returned if RemoveChartOfAccounts does not run.
            _wasChartOfAccountsRemoved = false;
            Patterns.SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveChartOfAccounts(dataRow));
            return _wasChartOfAccountsRemoved;
        }

        private void ConfigGridHeaders()
        {
            // The grid's only column, 609 pixels wide.
            AddColumnField("NAME", "Nome", 609);
            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// Asks for confirmation and then deletes by the row's id. A failed Delete shows a
        /// dependency error. Every path sets _wasChartOfAccountsRemoved, and it is true only after
        /// a successful Delete.
        /// </summary>
        [PermissionRequired(@"Secretaria\Planos de Contas\Remover")]
        public void RemoveChartOfAccounts(DataRow dataRow)
        {
            if (dataRow != null)
            {
                if (MessageBox.Show(this, string.Format("Você deseja remover o plano de contas '{0}' ?", dataRow["name"]), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    var chartOfAccounts = new ChartOfAccounts(Convert.ToInt64(dataRow["id"]));
                    try
                    {
                        chartOfAccounts.Delete();
                        _wasChartOfAccountsRemoved = true;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(string.Format("Não é possível remover o plano de contas '{0}'.", dataRow["name"]), "Erro de Dependência", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _wasChartOfAccountsRemoved = false;
                    }
                }
                else
                {
                    _wasChartOfAccountsRemoved = false;
                }
            }
            else
            {
                _wasChartOfAccountsRemoved = false;
            }
        }

        /// <summary>
        /// Matches the ChartOfAccounts.GetPagesCount signature that WaitThread invokes.
        /// </summary>
        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);
    }
}

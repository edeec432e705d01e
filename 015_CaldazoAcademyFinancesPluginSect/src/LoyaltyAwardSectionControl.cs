/*
 * Shows loyalty awards in a filterable grid and wires an insert form and an edit form to it. The
 * constructor registers a separate insert form under a tab and keeps one edit form in Edit role,
 * which is reattached to whichever row is selected. Table loads and page counts pass the filter
 * text only when a filter is active. Page counting runs through a wait thread. Removal goes
 * through the permission manager, and the permissioned method reports success back through a flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired("Secretaria\\Prêmios Fidelidade\\Visualizar Seção")]
    public partial class LoyaltyAwardSectionControl : TableSectionControl
    {
        private readonly GenericFilterControl _filter = new GenericFilterControl();
        private readonly LoyaltyAwardInputControl _editControl = new LoyaltyAwardInputControl();
        /// <summary>
        /// Written by RemoveLoyaltyAward and read by OnRowRemoved after Evaluate returns. If the
        /// lambda never runs, the reset value false is returned.
        /// </summary>
        private bool _wasLoyaltyAwardRemoved;

        public LoyaltyAwardSectionControl()
        {
            InitializeComponent();
            // The insert form is a separate instance from _editControl, so insert and edit never
            // share loaded award state.
            AddInput("Prêmios Fidelidade", new LoyaltyAwardInputControl());
            TabSelected = 0;
            FilterControl = _filter;
            ConfigGridHeaders();
            // Fixes the reused edit form in Edit role, so its confirm path updates rather than
            // inserts.
            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
            RefreshTable();
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Offset and length are ignored, and the whole matching set is loaded in one call.
            FillTable(LoyaltyAward.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            return -1;
        }

        /// <summary>
        /// Matches LoyaltyAward.GetPagesCount's parameters so WaitThread can invoke it; the third
        /// argument always receives "1" here.
        /// </summary>
        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var t = new WaitThread<int, GetPagesCountHandler>(this, LoyaltyAward.GetPagesCount);
            return t.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, "1");
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Re-reads the row from the data layer, swaps it into the grid, and points the edit
            // form at the fresh row so a later update starts from saved values.
            var row = LoyaltyAward.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, row);
            _editControl.InputDataRow = row;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // A null row means nothing is selected, so the edit form is detached.
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
            }
            else
                EditControl = null;
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            _wasLoyaltyAwardRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveLoyaltyAward(dataRow));
            return _wasLoyaltyAwardRemoved;
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("description", "Descrição", 609);
            AddColumnField("amount", "Pontos", 100);
            SetImageIcon(imageListIcon);
        }

        [PermissionRequired("Secretaria\\Prêmios Fidelidade\\Remover")]
        public void RemoveLoyaltyAward(DataRow dataRow)
        {
            // Reset first, so an early return on null or a declined prompt reports no removal.
            _wasLoyaltyAwardRemoved = false;
            if (dataRow == null)
                return;

            // The award is reloaded by the row's "ID" value so the prompt shows its stored
            // description.
            var loyaltyAward = new LoyaltyAward(Convert.ToInt64(dataRow["ID"]));
            if (MessageBox.Show(this, string.Format("Você deseja remover o prêmio '{0}' ?", loyaltyAward.Description), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            // The flag is set only after Delete returns; an exception from Delete leaves it false.
            loyaltyAward.Delete();
            _wasLoyaltyAwardRemoved = true;
        }
    }
}

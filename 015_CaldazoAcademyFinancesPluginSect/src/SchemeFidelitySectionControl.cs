/*
 * Lists fidelity plans in a filterable grid, with an insert tab, one reusable edit form and a
 * collapsible product subtable tied to the selected plan. Selecting a row hands it to both the
 * subtable and the edit form. RefreshSubSections raises a public event, and the handler this class
 * attaches to it in the constructor reloads the subtable before the base selection step. Loading,
 * page counting and removal follow the loyalty award section's pattern: filter text only when
 * filtering, a wait thread for page counts, and a removal flag set inside the permissioned call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired("Secretaria\\Planos\\Visualizar Seção")]
    public partial class SchemeFidelitySectionControl : TableSectionControl
    {
        /// <summary>
        /// Shown inside mhcSchemeProducts. It gets the selected row from OnRowSelectionChanged and
        /// this section as its owner.
        /// </summary>
        private readonly SchemeFidelityProductSubTableControl _schemeFidelityProductSubTableControl = new SchemeFidelityProductSubTableControl();
        private readonly GenericFilterControl _filter = new GenericFilterControl();
        private readonly SchemeFidelityInputControl _editControl = new SchemeFidelityInputControl();
        /// <summary>
        /// Set by RemoveSchemeFidelity and returned by OnRowRemoved once Evaluate finishes.
        /// </summary>
        private bool _wasSchemeFidelityRemoved;

        /// <summary>
        /// The constructor subscribes its own handler. Any outside handlers attached later also run
        /// on each RefreshSubSections call.
        /// </summary>
        public event EventHandler OnSchemeFidelityProductSubTableRefreshTable;

        public SchemeFidelitySectionControl()
        {
            InitializeComponent();
            // Attached before anything can call RefreshSubSections, so the subtable reload is in
            // place from the start.
            OnSchemeFidelityProductSubTableRefreshTable += SchemeFidelitySectionControl_OnSchemeFidelityProductSubTableRefreshTable;
            AddInput("Planos", new SchemeFidelityInputControl());
            TabSelected = 0;
            FilterControl = _filter;
            ConfigGridHeaders();
            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
            mhcSchemeProducts.InnerControl = _schemeFidelityProductSubTableControl;
            // Gives the subtable a back reference to this section.
            _schemeFidelityProductSubTableControl.SectionOwner = this;
            RefreshTable();
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(SchemeFidelity.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            return -1;
        }

        public override void RefreshSubSections()
        {
            // The event is null only if every handler has been removed; the constructor's own
            // subscription normally keeps it set.
            if (OnSchemeFidelityProductSubTableRefreshTable != null)
                OnSchemeFidelityProductSubTableRefreshTable(this, EventArgs.Empty);
            SelectedRow();
        }

        private void SchemeFidelitySectionControl_OnSchemeFidelityProductSubTableRefreshTable(object sender, EventArgs e)
        {
            // The subtable reloads for whatever row it was last handed in OnRowSelectionChanged.
            _schemeFidelityProductSubTableControl.RefreshTable();
        }

        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var t = new WaitThread<int, GetPagesCountHandler>(this, SchemeFidelity.GetPagesCount);
            
            // As in the loyalty section, the third argument is always "1".
            return t.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, "1");
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var row = SchemeFidelity.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, row);
            _editControl.InputDataRow = row;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // Unlike the loyalty section, a null row is passed through unchanged, so the subtable
            // and the edit form both receive null and the edit form stays attached.
            _schemeFidelityProductSubTableControl.Row = dataRow;
            EditControl = _editControl;
            EditControl.InputDataRow = dataRow;
            EditControl = _editControl;
            EditControl.InputDataRow = dataRow;
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            _wasSchemeFidelityRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveSchemeFidelity(dataRow));
            return _wasSchemeFidelityRemoved;
        }

        private void ConfigGridHeaders()
        {
            // Column keys must match the names SchemeFidelity.SelectToGridView returns, including
            // the uppercase "DESCRIPTION".
            AddColumnField("DESCRIPTION", "Descrição", 500);
            AddColumnField("fidelity_time", "Meses", 100);
            AddColumnField("parcels", "Parcelas", 100);

            SetImageIcon(imageListIcon);
        }

        [PermissionRequired("Secretaria\\Planos\\Remover")]
        public void RemoveSchemeFidelity(DataRow dataRow)
        {
            // Removal needs both a non-null row and a Yes answer, and every other outcome falls to
            // the else branch. The prompt reads the description straight from the row instead of
            // reloading the plan.
            if (dataRow != null && MessageBox.Show(this, string.Format("Você deseja remover o cargo '{0}' ?", dataRow["DESCRIPTION"]), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The plan is looked up by the row's "ID" value only to delete it.
                var objSchemeFidelity = new SchemeFidelity(Convert.ToInt64(dataRow["ID"]));
                objSchemeFidelity.Delete();
                _wasSchemeFidelityRemoved = true;
            }
            else
                _wasSchemeFidelityRemoved = false;
        }
    }
}

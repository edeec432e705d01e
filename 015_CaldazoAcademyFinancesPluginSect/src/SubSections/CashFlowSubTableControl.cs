/*
 * Lists the deals of the account in the bound row, showing id, description, amount as currency,
 * date and payment method, with an icon taken from OPERATION_TYPE. A refresh that has a row loads
 * the grid through Deal.SelectToGridViewByAccount. Change does nothing, and remove reports that no
 * rows were removed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    public partial class CashFlowSubTableControl : SubTableControl
    {
        public CashFlowSubTableControl()
        {
            InitializeComponent();

            AddColumn("ID", "ID", null, 40);
            AddColumn("DESCRIPTION", "Descrição", null, 299);
            AddColumn("AMOUNT", "Valor", "{0:C}", 70);
            AddColumn("DEAL_DATE", "Data", "{0:dd/MM/yyyy HH:mm}", 100);
            AddColumn("NAME", "Forma de Pgto", null, 100);

            SetImageIconField("OPERATION_TYPE", imgList);
        }

        private void HistorySubTableControl_OnHystorySubTableRefreshTable(object sender, EventArgs e)
        {
            RefreshTable();
        }

        protected override void OnChangeRecord(DataRow row)
        {
        }

        /// <summary>
        /// An empty array tells the base table that no row was removed.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            return new DataRow[0];
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // With no bound row FillTable is not called, so the grid keeps what it was already
            // showing.
            if (row != null)
            {
                // The bound row's ID is the account id, so a row with ID 12 loads the deals of
                // account 12 that match the filter.
                var AccountID = Convert.ToInt64(row["ID"]);

                FillTable(Deal.SelectToGridViewByAccount(AccountID, filter));
            }
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }
    }
}

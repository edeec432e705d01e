/*
 * A read-only list of one product's stock history, shown inside the product section. Rows are
 * loaded by OnRefreshTableRequest from the id of the row handed in. OnItemFill then overwrites the
 * last column with the quantity after each change.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.SubSections;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BoutiquePlugin.Sections.SubSections
{
	public class ProductHistorySubTableControl : SubTableControl
	{
		private IContainer components;

		#region Constructor

		public ProductHistorySubTableControl()
		{
			InitializeComponent();

            // Six columns are declared, and "quantity" is bound twice. The sixth column (index 5)
            // is overwritten in OnItemFill.
            AddColumn("product_history_date", "Data", null, 120);
            AddColumn("person_name", "Descrição", null, 150);
            AddColumn("employee_name", "Responsável", null, 150);	
            AddColumn("previous_quantity", "Qtde Anter.", null,70);	
			AddColumn("quantity", "Quantidade", null,70);
            AddColumn("quantity", "Qtde Atual", null,70);

			// Clears every item from the inherited toolbar.
			tsSubTable.Items.Clear();
		}

		#endregion

		#region Public methods

        public long ProductId { get; set; }

		#endregion

		#region Protected methods

		protected override void OnRefreshTableRequest(string filter, DataRow row)
		{
			// At design time no query is run, so the form designer can open the control without a
			// database.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            FillTable(ProductHistory.SelectToGridView(filter, DataConvert.ToInt64(row["id"],0)));		    
		}	

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            base.OnItemFill(item, row);
            // Shows the quantity after the movement. For example, previous_quantity 10 and
            // quantity 5 display "15", and a quantity of -3 on 10 displays "7".
            item.SubItems[5].Text = (DataConvert.ToDecimal(row["previous_quantity"], 0, int.MaxValue) + DataConvert.ToDecimal(row["quantity"], 0, int.MaxValue)).ToString();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			components = new Container();
		}

	}
}

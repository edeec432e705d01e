/*
 * Lists the receipts of one person in a read-only table and prints the selected one. The
 * constructor sets the columns, and the list is reloaded on Load and on every PersonId assignment.
 * Print sends the selected row's ID to ReceiptUtil.
 */
#pragma warning disable

using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib.Util;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    public partial class ReceiptCtrl : UserControl
    {
        long _personId;

        public long PersonId
        {
            get => _personId;
            set
            {
                _personId = value;
                // Setting the id reloads the list right away, even before the control is loaded.
                this.RefreshList();
            }
        }

        public TableSectionControl SectionOnwer { get; set; }

        public ReceiptCtrl()
        {
            InitializeComponent();
            AddColumn("ID", "Número", 100, null);
            AddColumn("RECEIPT_DATE", "Data", 120, null);
            AddColumn("BRUTE_VALUE", "Bruto", 80, "{0:n}");
            AddColumn("FINE_VALUE", "Multa", 80, "{0:n}");
            AddColumn("DISCOUNT_VALUE", "Desconto", 80, "{0:n}");
            AddColumn("LIQUID_VALUE", "Liquido", 80, "{0:n}");
            AddColumn("EMPLOYEE_NAME", "Responsável", 120, null);

        }

        /// <summary>
        /// With a format, the column is left-aligned and the values are formatted (for example
        /// "{0:n}" for money). With null, only the field, caption and width are passed.
        /// </summary>
        public void AddColumn(string fieldName, string alias, int width, string format)
        {
            if (format != null)
                this.dlvTable.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            else
                this.dlvTable.AddColumnField(fieldName, alias, width);
        }

        private void RefreshList()
        {
            // Skipped in the designer, where no database query should run.
            if (!this.DesignMode)
                this.dlvTable.DataSource = Receipt.SelectByPerson(this._personId);
        }



        private void OnLoad(object sender, EventArgs e)
        {
            RefreshList();
        }


        private System.Data.DataRow GetSelectedRow()
        {
            // MultiSelect is off, so the first selected item is the only one. Its Tag holds the
            // DataRow, and null means nothing is selected.
            if (this.dlvTable.SelectedItems.Count > 0)
                return (System.Data.DataRow)this.dlvTable.SelectedItems[0].Tag;
            else
                return null;
        }



        private void tsPrint_Click(object sender, EventArgs e)
        {
            System.Data.DataRow row = GetSelectedRow();

            // With no row selected the click does nothing. BeginInvoke runs the print after the
            // click handler returns, using the captured row's ID.
            if (row != null)
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    Caldazo.Academy.Lib.Util.ReceiptUtil.Print(Convert.ToInt64(row["ID"]), 1);
                }));
        }

        private void tsbRemove_Click(object sender, EventArgs e)
        {

        }
    }
}

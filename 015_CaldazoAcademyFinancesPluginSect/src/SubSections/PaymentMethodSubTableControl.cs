/*
 * Lists the payment methods of the account in the bound row and lets the user add, rename and
 * remove them. Insert and change each open a dialog holding a PaymentMethodInputControl, then
 * refresh the table. Insert uses the insert role with the account id, and change uses the edit
 * role with the selected row. Remove asks for confirmation, deletes each method separately and
 * returns only the rows whose delete succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;

namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    public partial class PaymentMethodSubTableControl : SubTableControl
    {
        public PaymentMethodSubTableControl()
        {
            InitializeComponent();

            AddColumn("NAME", "Nome", null, 609);

            IsChangeVisible = false;
        }

        private void SchemeSubTableControl_OnSchemeSubTableRefreshTable(object sender, EventArgs e)
        {
            RefreshTable();
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // With no bound row the grid is left as it was. Otherwise the row's ID is passed as
            // the account id together with the filter.
            if (row != null)
            {
                var AccountID = Convert.ToInt64(row["ID"]);

                FillTable(PaymentMethod.SelectToGridView(filter, AccountID));
            }
        }

        protected override void OnInsertRecord()
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = string.Format("Inserir Forma de Pagamento");
                dlg.Description = "Informe o nome da nova forma de pagamento";

                // AccountId ties the new method to the bound row's account.
                var inputCtrl = new PaymentMethodInputControl
                                    {
                                        InputRole = Lib.Sections.Inputs.InputControl.InputRoles.Insert,
                                        AccountId = Convert.ToInt64(Row["ID"])
                                    };
                dlg.InnerControl = inputCtrl;
                dlg.ShowDialog(this);

                // The table refreshes whatever the dialog result, so cancelling also reloads it.
                RefreshTable();
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Alterar Forma de Pagamento...";
                dlg.Description = "Informe o novo nome da forma de pagamento.";

                // The edit role takes the selected row itself as the data to change.
                var inputCtrl = new PaymentMethodInputControl
                                    {
                                        InputRole = Lib.Sections.Inputs.InputControl.InputRoles.Edit,
                                        InputDataRow = row
                                    };
                dlg.InnerControl = inputCtrl;
                dlg.ShowDialog(this);

                RefreshTable();
            }
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            if (MessageBox.Show(this, "Deseja remover as formas de pagamento selecionadas?", Application.ProductName,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // A local list despite its field-style name; it holds only the rows whose Delete
                // succeeded.
                var _rowsToRemove = new List<DataRow>();
                foreach (DataRow row in rows)
                {
                    var id = Convert.ToInt64(row["ID"]);
                    var method = new PaymentMethod(id);
                    try
                    {
                        method.Delete();
                        _rowsToRemove.Add(row);
                    }
                    catch
                    {
                        // A failed delete names the method and the loop continues with the next
                        // row. Example: removing three methods where the second is in use shows
                        // one error and returns rows one and three.
                        MessageBox.Show(this,
                                        string.Format(
                                            "A forma de pagamento '{0}' não pode ser removida. Pelo menos uma movimentação depende deste registro",
                                            method.Name),
                                        "Erro",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                }
                return _rowsToRemove.ToArray();
            }

            // Answering No deletes nothing and returns an empty array.
            return new DataRow[0];
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }
    }
}

/*
 * Specialises the row picker for products. dlvTable_ItemFill blanks the Quantity cell for any
 * product that is not a simple product. When the form closes with OK and AppRegistry blocks
 * negative-stock sales, BlockStockInvalidMethod checks the selected simple product. It sums the
 * QUANTITY of rows with the same ID in ProductsDataSet. If the stock left is not positive, it
 * shows a message and cancels the close.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib.Util;

using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Diálogo que busca um produto a ser inserido na venda.
    /// </summary>
    public class DlgInsertSubRecordProduct : DlgInsertSubRecord
    {
        #region Atributos
        private DataSet _productsDataSet;
        private IContainer components;
        #endregion

        #region Construtores
        /// <summary>
        /// Construtor.
        /// </summary>
        public DlgInsertSubRecordProduct()
        {
            InitializeComponent();
        }
        #endregion

        #region Interface visual
        private void DlgInsertSubRecordProduct_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Cancelling keeps the dialog open for another choice. A null Row, meaning nothing
                // is selected, lets it close.
                e.Cancel = BlockStockInvalidMethod(Row);
            }
        }
        #region Service

        /// <summary>
        /// When stock blocking is on, this must hold a first table with ID and QUANTITY columns.
        /// </summary>
        public DataSet ProductsDataSet
        {
            get { return _productsDataSet; }
            set { _productsDataSet = value; }
        }
        #endregion

        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            // A missing PRODUCT_TYPE reads as 0. The list must have a subitem named "Quantity".
            short productType = DataConvert.ToInt16(e.Row["PRODUCT_TYPE"], 0);

            // Só mostra quantidade para produtos simples.
            if (productType != Constants.ProductType.SimpleProduct)
            {
                e.Item.SubItems["Quantity"].Text = string.Empty;
            }
        }

        [PermissionRequired("Boutique\\Produtos\\Lançar entradas")]
        void AddQuantityDialog(Product product)
        {
           
        }

        bool BlockStockInvalidMethod(DataRow dataRow)
        {
            if (AppRegistry.Instance.BlockNegativeStockSale)
            {
                if (dataRow != null)
                {
                    Product prod = new Product(DataConvert.ToInt64(dataRow["ID"], 0L));
                    IEnumerable<DataRow> rows = ProductsDataSet.Tables[0].Rows.Cast<DataRow>();

                    // Adds the QUANTITY of every row whose ID matches the product. Example: stock
                    // 5 with rows summing 5 leaves 0, so the item is blocked; with stock 6 it
                    // leaves 1 and is allowed.
                    var restQuantity = rows.Where(r => DataConvert.ToInt64(r["ID"], 0L) == prod.Id).Sum(r => DataConvert.ToDecimal(r["QUANTITY"], 0m, int.MaxValue));

                    if (prod.ProductType == Constants.ProductType.SimpleProduct)
                    {
                        if ((prod.Quantity - restQuantity) <= 0)
                        {
                            MessageBox.Show("Não é possível incluir o item. Não há estoque suficiente.");
                            return true;
                        }
                    } 
                    // Non-simple products are never blocked.
                    return false; 
                }
                return false; 
            }
            else
            {
                return false;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base constructor runs first, so dlvTable already exists when ItemFill is hooked
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.FormClosing += new FormClosingEventHandler(this.DlgInsertSubRecordProduct_FormClosing);
            this.dlvTable.ItemFill += new DataListViewHandler(this.dlvTable_ItemFill);
        }
    }
}

/*
 * Shows products and services in a paged grid filtered by type, status and filter text, with an
 * edit panel and two collapsible sub-tables for the selected product's classifications and
 * discounts. The constructor builds the toolbar, fills both filter combos and links the sub-tables
 * to this section. Each filter combo item carries its filter value in Tag, with -1 for "all", and
 * OnTableUpdateRequest passes both values to the page-count and page queries. When the selection
 * changes, the row and its id are passed to the edit control and both sub-tables. Removal and bulk
 * revaluation go through PermissionManager so their permission attributes are evaluated.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.SubSections;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequiredAttribute(@"Secretaria\Produtos\Visualizar Seção")]
    public class ProductSectionControl : Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        #region Constructor and Fields

        /// <summary>
        /// Sub-table shown in mhcClasses for the selected product.
        /// </summary>
        private readonly RelProductClassSubTableControl _relProductClassSubTableControl;
        /// <summary>
        /// Sub-table shown in mhcDiscounts; it is refreshed through the
        /// OnDiscountSubTableRefreshTable event.
        /// </summary>
        private readonly ProductDiscountSubTableControl _productDiscountSubTableControl;
        private readonly ToolStripButton _btnAlterValue;

        /// <summary>
        /// Supplies FilterText to the table query when hasFilter is true.
        /// </summary>
        private readonly ProductFilterControl _filter = new ProductFilterControl();
        /// <summary>
        /// Edit form set to the Edit role in the constructor; it is given each selected row and
        /// each re-read row.
        /// </summary>
        private readonly ProductInputControl _editControl = new ProductInputControl();
        /// <summary>
        /// The Tag of the selected item is the product type passed to the queries.
        /// </summary>
        private readonly ToolStripComboBox _cmbProductTypeFilter = new ToolStripComboBox();
        private readonly ToolStripComboBox _cmbStatusFilter = new ToolStripComboBox();

        private IContainer components;
        private ImageList imageListIcon;
        private MotionHiddenContainer mhcClasses;
        private MotionHiddenContainer mhcDiscounts;

        public ProductSectionControl()
        {
            InitializeComponent();

            _relProductClassSubTableControl = new Caldazo.Academy.Lib.Sections.SubSections.RelProductClassSubTableControl();
            _productDiscountSubTableControl = new ProductDiscountSubTableControl();
            // The section subscribes to its own event, so raising it in RefreshSubSections
            // refreshes the discount sub-table.
            OnDiscountSubTableRefreshTable += ProductSectionControl_OnDiscountSubTableRefreshTable;

            // Adicionar inputs
            AddInput("Produtos", new Caldazo.Academy.FinancesPlugin.Sections.Inputs.ProductInputControl());

            // Adicionar botão reajustar
            _btnAlterValue = new ToolStripButton("Reajustar todos os Valores", null);

            // Every later item is inserted at index 0 ahead of the earlier ones, so the toolbar
            // reads Status label, status combo, Type label, type combo, this button, then the
            // separator.
            InsertToolItem(0, _btnAlterValue);

            InsertToolItem(1, new ToolStripSeparator());

            _btnAlterValue.Click += OnAlterValueClick;

            TabSelected = 0;

            FilterControl = _filter;

            ConfigGridHeaders();

            #region Subtables

            // Subtables RelProductClassification

            mhcClasses.InnerControl = _relProductClassSubTableControl;
            // Gives the sub-table a reference back to this section.
            _relProductClassSubTableControl.SectionOwner = this;

            mhcDiscounts.InnerControl = _productDiscountSubTableControl;
            _productDiscountSubTableControl.SectionOwner = this;

            #endregion Subtables

            #region ProductType filter

            ToolStripMenuItem tsmiProductTypeFilter;
            tsmiProductTypeFilter = new ToolStripMenuItem("Todos");
            // -1 is the "all" value, converted to int in OnTableUpdateRequest.
            tsmiProductTypeFilter.Tag = -1;

            _cmbProductTypeFilter.Width = 200;
            _cmbProductTypeFilter.Items.Add(tsmiProductTypeFilter);
            _cmbProductTypeFilter.SelectedIndex = 0;

            // One entry per product type, with the raw value in Tag and its display name as text.
            foreach (object productType in ProductTypeConst.Values)
            {
                tsmiProductTypeFilter = new ToolStripMenuItem(ProductTypeConst.GetNameByValue(productType));
                tsmiProductTypeFilter.Tag = productType;
                _cmbProductTypeFilter.Items.Add(tsmiProductTypeFilter);
            }

            InsertToolItem(0, _cmbProductTypeFilter);
            InsertToolItem(0, new ToolStripLabel("Tipo:"));
            _cmbProductTypeFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            // Any change of type re-queries the table.
            _cmbProductTypeFilter.SelectedIndexChanged += (sender, args) => RefreshTable();

            #endregion ProductType filter

            #region Status filter

            ToolStripMenuItem tsmiStatusFilter;
            tsmiStatusFilter = new ToolStripMenuItem("Todos");
            tsmiStatusFilter.Tag = -1;

            _cmbStatusFilter.Width = 120;
            _cmbStatusFilter.Items.Add(tsmiStatusFilter);

            foreach (object status in StatusConst.Values)
            {
                tsmiStatusFilter = new ToolStripMenuItem(StatusConst.GetNameByValue(status));
                tsmiStatusFilter.Tag = status;
                _cmbStatusFilter.Items.Add(tsmiStatusFilter);
            }
            _cmbStatusFilter.SelectedIndex = 1;

            _cmbStatusFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbStatusFilter.SelectedIndexChanged += (sender, args) => RefreshTable();

            InsertToolItem(0, _cmbStatusFilter);
            InsertToolItem(0, new ToolStripLabel("Status:"));

            #endregion Status filter

            _editControl.InputRole = InputControl.InputRoles.Edit;

            AdjustEditBounds(_editControl);
        }

        public event EventHandler OnDiscountSubTableRefreshTable;

        void ProductSectionControl_OnDiscountSubTableRefreshTable(object sender, EventArgs e)
        {
            _productDiscountSubTableControl.RefreshTable();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Initial fill once the base load has run.
            RefreshTable();
        }

        public override void RefreshSubSections()
        {
            // Raised only when a handler is attached; the constructor attaches one.
            if (OnDiscountSubTableRefreshTable != null)
                OnDiscountSubTableRefreshTable.Invoke(this, EventArgs.Empty);
        }

        protected override int OnTableUpdateRequest(int offset, int rowsPerPage, bool hasFilter)
        {
            // Starts at -1 and is overwritten by the lambda when it runs.
            int _pagesCount = -1;

            int productType = Convert.ToInt32(((ToolStripMenuItem)_cmbProductTypeFilter.SelectedItem).Tag);
            int status = Convert.ToInt32(((ToolStripMenuItem)_cmbStatusFilter.SelectedItem).Tag);

            Func<DataSet> function = () =>
                {
                    // The page count and the page query use the same filter text, type and status,
                    // so the count matches the rows shown.
                    _pagesCount = Caldazo.Academy.Lib.DataObjects.Product.GetPagesCount(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, productType, status);
                    return Caldazo.Academy.Lib.DataObjects.Product.SelectToGridView(offset, rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, productType, status);
                };

            // The query runs through WaitThreadEx.Func and its DataSet fills the table.
            FillTable(WaitThreadEx.Func<DataSet>(function), false);

            return _pagesCount;
        }

        private void OnAlterValueClick(object sender, EventArgs e)
        {
            DataRow dataRow = SelectedRow();

            // Without a selected row the button does nothing.
            if (dataRow == null) return;

            PermissionManager.Instance.Evaluate(() => DoAlterValue(dataRow));
        }

        [PermissionRequiredAttribute(@"Secretaria\Produtos\Alterar")]
        public void DoAlterValue(DataRow dataRow)
        {
            DlgAlterProductValue dlgAlterValue = new DlgAlterProductValue();
            // The dialog covers all product values, so the table is refreshed after it closes
            // whatever the user chose.
            dlgAlterValue.ShowDialog();
            RefreshTable();
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Re-reads the row from the database, swaps it into the grid and gives it to the edit
            // form so both show current data.
            DataRow dataRow = Caldazo.Academy.Lib.DataObjects.Product.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, dataRow);

            _editControl.InputDataRow = dataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // The sub-tables receive the row before the null check, so they also get null when
            // nothing is selected.
            _relProductClassSubTableControl.Row = dataRow;
            _productDiscountSubTableControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;

                EditControl.InputDataRow = dataRow;

                // The id falls back to 0 if it cannot be converted.
                _relProductClassSubTableControl.ProductId = DataConvert.ToInt64(dataRow["id"], 0);
                _productDiscountSubTableControl.ProductId = DataConvert.ToInt64(dataRow["id"], 0);

                mhcEdit.Caption = string.Format("Alterar dados do produto {0}", dataRow["description"]);
                mhcClasses.Caption = string.Format("Classificações do produto {0}", dataRow["description"]);
                mhcDiscounts.Caption = string.Format("Descontos do produto {0}", dataRow["description"]);
            }
            else
            {
                // With no selection the edit panel has no control and the captions drop the
                // product name.
                EditControl = null;
                mhcEdit.Caption = string.Format("Alterar dados do produto");
                mhcClasses.Caption = string.Format("Classificações dos produtos");
                mhcDiscounts.Caption = string.Format("Descontos dos produtos");
            }
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            try
            {
                #region Preenche itens da listagem

                // An unreadable type becomes 0 and is shown by its name lookup.
                int productype = DataConvert.ToInt32(row["PRODUCT_TYPE"], 0);
                item.SubItems["PRODUCT_TYPE"].Text = ProductTypeConst.GetNameByValue(productype);

                // Frequency, activity and time-rule columns apply only to eventual and monthly
                // services.
                if (productype == ProductType.EventualService || productype == ProductType.MonthlyService)
                {
                    // Only a non-empty cell is translated to its frequency name; an empty one
                    // stays blank.
                    if (item.SubItems["FREQUENCY_TYPE"].Text != string.Empty)
                        item.SubItems["FREQUENCY_TYPE"].Text = FrequencyTypeConst.GetNameByValue(row["FREQUENCY_TYPE"]);

                    item.SubItems["ACTIVITY_ID"].Text = DataConvert.ToString(row["ACTIVITY_NAME"], "");

                    long categoryId = DataConvert.ToInt64(row["CATEGORY_ID"], 0);

                    // Category 0 means no time rule, so the cell is cleared and the method returns
                    // before the description lookup.
                    if (categoryId == 0)
                    {
                        item.SubItems["CATEGORY_ID"].Text = string.Empty;
                        return;
                    }

                    item.SubItems["CATEGORY_ID"].Text = DataConvert.ToString(row["CATEGORY_DESCRIPTION"], "");
                }
                else
                {
                    // For other product types all service-only columns are blanked, including the
                    // repetition count.
                    item.SubItems["FREQUENCY_TYPE"].Text = string.Empty;
                    item.SubItems["ACTIVITY_ID"].Text = string.Empty;
                    item.SubItems["CATEGORY_ID"].Text = string.Empty;
                    item.SubItems["FREQUENCY"].Text = string.Empty;
                }

                #endregion Preenche itens da listagem
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void OnAddNewRowRequest(long id)
        {
            // Loads the newly added product by id and inserts it into the grid.
            DataRow dataRow = Caldazo.Academy.Lib.DataObjects.Product.SelectRow(id);

            InsertRow(dataRow);
        }

        /// <summary>
        /// Connects RemoveProduct, run inside Evaluate, to the return value of OnRowRemoved; it is
        /// false unless a removal completed.
        /// </summary>
        private bool _wasProductRemoved = false;
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Reset before each attempt so that, if RemoveProduct does not run, the row is
            // reported as not removed.
            _wasProductRemoved = false;
            PermissionManager.Instance.Evaluate(() => RemoveProduct(dataRow));

            return _wasProductRemoved;
        }

        private void ConfigGridHeaders()
        {
            // These keys are the SubItems names that OnItemFill rewrites; "{0:n}" formats the
            // value as a number with separators.
            AddColumnField("DESCRIPTION", "Descrição", 300);
            AddColumnField("PRODUCT_VALUE", "Valor", "{0:n}", 90);
            AddColumnField("PRODUCT_TYPE", "Tipo", 90);
            AddColumnField("FREQUENCY_TYPE", "Frequência", 80);
            AddColumnField("FREQUENCY", "Vezes", 30);
            AddColumnField("CATEGORY_ID", "Regra de Horário", 90);
            AddColumnField("ACTIVITY_ID", "Atividade", 90);

            SetImageIcon(imageListIcon);
        }

        #endregion Constructor and Fields

        #region Database

        [PermissionRequiredAttribute(@"Secretaria\Produtos\Remover")]
        public void RemoveProduct(DataRow dataRow)
        {
            _wasProductRemoved = false;
            if (dataRow == null)
                return;

            // The product is loaded first so the confirmation can show its description.
            Caldazo.Academy.Lib.DataObjects.Product product = new Caldazo.Academy.Lib.DataObjects.Product(Convert.ToInt64(dataRow["ID"]), null);

            // Any answer other than Yes cancels and leaves the flag false.
            if (MessageBox.Show(this, string.Format("Você deseja remover o Produto/Serviço. '{0}' ?", product.Description), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                // If Delete throws, the product is instead given Status 0 and updated, so it is
                // kept but marked with that status.
                product.Delete();
            }
            catch
            {
                product.Status = 0;
                product.Update();
            }

            // Set after either the delete or the status update; if Update throws, this line is
            // skipped and the flag stays false.
            _wasProductRemoved = true;
        }

        #endregion Database

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both sub-table containers are docked to the top, start collapsed and
        /// get their inner controls in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProductSectionControl));
            imageListIcon = new ImageList(components);
            mhcClasses = new MotionHiddenContainer();
            mhcDiscounts = new MotionHiddenContainer();
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os produtos e serviços de sua academia.";
            hdHeader.Image = Properties.Resources.products_48;
            hdHeader.Title = "Produtos e Serviços";
            // 
            // mhcFilter
            // 
            mhcFilter.Location = new Point(0, 153);
            // 
            // dlvTable
            // 
            dlvTable.Location = new Point(0, 200);
            dlvTable.Size = new Size(465, 200);
            // 
            // panel2
            // 
            panel2.Location = new Point(0, 174);
            // 
            // pnlUserArea
            // 
            pnlUserArea.AutoScrollMinSize = new Size(465, 400);
            pnlUserArea.Controls.Add(mhcDiscounts);
            pnlUserArea.Controls.Add(mhcClasses);
            pnlUserArea.Controls.SetChildIndex(pnlInputsArea, 0);
            pnlUserArea.Controls.SetChildIndex(mhcInsert, 0);
            pnlUserArea.Controls.SetChildIndex(mhcEdit, 0);
            pnlUserArea.Controls.SetChildIndex(mhcClasses, 0);
            pnlUserArea.Controls.SetChildIndex(mhcDiscounts, 0);
            pnlUserArea.Controls.SetChildIndex(mhcFilter, 0);
            pnlUserArea.Controls.SetChildIndex(panel2, 0);
            pnlUserArea.Controls.SetChildIndex(dlvTable, 0);
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");
            imageListIcon.TransparentColor = Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "products-32.png");
            // 
            // mhcClasses
            // 
            mhcClasses.Caption = "Classificações";
            mhcClasses.Dock = DockStyle.Top;
            mhcClasses.Expanded = false;
            mhcClasses.InnerControl = null;
            mhcClasses.Location = new Point(0, 113);
            mhcClasses.Name = "mhcClasses";
            mhcClasses.Padding = new Padding(0, 20, 0, 0);
            mhcClasses.Size = new Size(465, 20);
            mhcClasses.TabIndex = 13;
            // 
            // mhcDiscounts
            // 
            mhcDiscounts.Caption = "Descontos";
            mhcDiscounts.Dock = DockStyle.Top;
            mhcDiscounts.Expanded = false;
            mhcDiscounts.InnerControl = null;
            mhcDiscounts.Location = new Point(0, 133);
            mhcDiscounts.Name = "mhcDiscounts";
            mhcDiscounts.Padding = new Padding(0, 20, 0, 0);
            mhcDiscounts.Size = new Size(465, 20);
            mhcDiscounts.TabIndex = 14;
            // 
            // ProductSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            this.Image = Properties.Resources.products_32;
            Name = "ProductSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}

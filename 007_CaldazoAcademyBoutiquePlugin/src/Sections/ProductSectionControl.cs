/*
 * Shows the boutique's simple products in a paged grid with a status filter, an edit panel and two
 * collapsible sub-tables for a product's classifications and its quantity history. The base table
 * control calls the On… overrides. OnTableUpdateRequest fetches one page and the page count for
 * the current filter text and status. OnRowSelectionChanged points the edit control and both
 * sub-tables at the chosen row. Removing, changing values and posting movements are each passed as
 * lambdas to PermissionManager.Evaluate. Removal reports its outcome back through
 * _wasProductRemoved, which OnRowRemoved returns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.BoutiquePlugin.Sections.Dialogs;
using Caldazo.Academy.BoutiquePlugin.Sections.Filters;
using Caldazo.Academy.BoutiquePlugin.Sections.Inputs;
using Caldazo.Academy.BoutiquePlugin.Sections.SubSections;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa;
using TalnoZa.Patterns;


namespace Caldazo.Academy.BoutiquePlugin.Sections
{
    [PermissionRequired("Secretaria\\Produtos\\Visualizar Seção")]
    [SectionPermissionRequiredAttribute("Secretaria\\Seção de Produtos")]
    public class ProductSectionControl : TableSectionControl
    {
        #region Variables

        /// <summary>
        /// Supplies the search text used only when the base control signals that a filter is
        /// active.
        /// </summary>
        private readonly ProductFilterControl _filter = new ProductFilterControl();
        /// <summary>
        /// Edit-role input that OnRowSelectionChanged attaches as EditControl whenever a row is
        /// selected, and that OnRowUpdateRequest refills after a reload.
        /// </summary>
        private readonly ProductInputControl _editControl = new ProductInputControl();
        private readonly RelProductClassSubTableControl _relProductClassSubTableControl = new RelProductClassSubTableControl();
        private readonly ProductHistorySubTableControl _productHistorySubTableControl = new ProductHistorySubTableControl();
        private readonly ToolStripButton _btnAlterValue;
        private readonly ToolStripComboBox _cmbStatusFilter = new ToolStripComboBox();
        /// <summary>
        /// Set by RemoveProduct and read right afterwards by OnRowRemoved. It is true only once the
        /// user has confirmed and the delete or the status fallback has completed.
        /// </summary>
        private bool _wasProductRemoved;

        private IContainer components;
        private ImageList imageListIcon;
        private MotionHiddenContainer mhcClasses;
        private MotionHiddenContainer mhcProductHistory;

        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        #endregion

        #region Constructor

        public ProductSectionControl()
        {
            InitializeComponent();

            // This registers a separate ProductInputControl instance under "Produtos", not
            // _editControl.
            AddInput("Produtos", new ProductInputControl());

            _btnAlterValue = new ToolStripButton("Alterar Valores");
            InsertToolItem(1, _btnAlterValue);
            _btnAlterValue.Click += OnAlterValueClick;

            var _btnMovimentations = new ToolStripButton("Lançar movimentações");
            InsertToolItem(2, _btnMovimentations);
            _btnMovimentations.Click += MovimentationsButtonOnClick;

            TabSelected = 0;

            FilterControl = _filter;
            ConfigGridHeaders();

            mhcClasses.InnerControl = _relProductClassSubTableControl;
            _relProductClassSubTableControl.SectionOwner = this;

            mhcProductHistory.InnerControl = _productHistorySubTableControl;
            _productHistorySubTableControl.SectionOwner = this;

            var menuItem = new ToolStripMenuItem("Todos") { Tag = -1 };
            _cmbStatusFilter.Width = 120;
            _cmbStatusFilter.Items.Add(menuItem);

            foreach (int status in StatusConst.Values)
            {
                menuItem = new ToolStripMenuItem(StatusConst.GetNameByValue(status)) { Tag = status };
                _cmbStatusFilter.Items.Add(menuItem);
            }

            _cmbStatusFilter.SelectedIndex = 1;
            _cmbStatusFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbStatusFilter.SelectedIndexChanged += (sender, args) => RefreshTable();
            // Both items are inserted at index 0, so the label inserted second lands in front of
            // the combo and reads "Status:" followed by the list.
            InsertToolItem(0, _cmbStatusFilter);
            InsertToolItem(0, new ToolStripLabel("Status:"));

            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
            RefreshTable();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The user must confirm first. If Delete throws for any reason, the product is kept and
        /// its Status is set to 0 instead. Either way, the removal counts as done. If the fallback
        /// Update throws as well, the exception propagates and _wasProductRemoved stays false.
        /// </summary>
        [PermissionRequired("Secretaria\\Produtos\\Remover")]
        public void RemoveProduct(DataRow dataRow)
        {
            // The flag is reset before the null check, so a null row or a declined confirmation
            // leaves it false.
            _wasProductRemoved = false;
            if (dataRow == null) return;

            var product = new Product(Convert.ToInt64(dataRow["ID"]), null);
            if (MessageBox.Show(this, string.Format("Você deseja remover o Produto/Serviço. '{0}' ?", product.Description), "Atenção",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            try
            {
                product.Delete();
            }
            catch
            {
                product.Status = 0;
                product.Update();
            }

            _wasProductRemoved = true;
        }

        [PermissionRequired("Boutique\\Produtos\\Lançar entradas")]
        public void ProductMovimentations()
        {
            using (var dlg = new DlgProductMovimentations())
            {
                // The grid is reloaded only when the dialog closes with OK; cancelling leaves the
                // current page as it is.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    RefreshTable();
                }
            }
        }

        #endregion

        #region Protected methods

        protected override int OnTableUpdateRequest(int offset, int rowsPerPage, bool hasFilter)
        {
            var pagesCount = -1;
            var status = DataConvert.ToInt32(((ToolStripMenuItem)_cmbStatusFilter.SelectedItem).Tag, 0);

            // Both queries run inside the lambda handed to WaitThreadEx.Func. pagesCount is a
            // captured local assigned there, so it is set by the time the lambda's DataSet reaches
            // FillTable. It stays -1 only if the lambda never runs.
            Func<DataSet> function = () =>
            {
                // Without an active filter, the count and the page both use an empty search text.
                // Both calls are also limited to ProductType.SimpleProduct and the chosen status.
                pagesCount = Product.GetPagesCount(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, ProductType.SimpleProduct, status);
                return Product.SelectToGridView(offset, rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, ProductType.SimpleProduct, status);
            };
            
            FillTable(WaitThreadEx.Func(function), false);

            return pagesCount;
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // The row is reloaded from the database and swapped into the grid in place of the old
            // one. The edit control then gets the fresh copy so it does not show stale values.
            var dataRow = Product.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, dataRow);
            _editControl.InputDataRow = dataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // Both sub-tables receive the row even when it is null. ProductId is only updated in
            // the non-null branch, so after a deselection it keeps the previous product's id.
            _relProductClassSubTableControl.Row = dataRow;
            _productHistorySubTableControl.Row = dataRow;
            
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                // A missing or unconvertible id becomes 0.
                _relProductClassSubTableControl.ProductId = DataConvert.ToInt64(dataRow["id"], 0);
                _productHistorySubTableControl.ProductId = DataConvert.ToInt64(dataRow["id"], 0);
                mhcClasses.Caption = string.Format("Classificações do produto {0}", dataRow["description"]);
                mhcProductHistory.Caption = string.Format("Histórico do produto {0}", dataRow["description"]);
            }
            else
            {
                EditControl = null;
                mhcClasses.Caption = string.Format("Classificações dos produtos");
                mhcProductHistory.Caption = string.Format("Histórico dos produtos");
            }
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // RemoveProduct runs only if the permission check passes. If it is denied,
            // _wasProductRemoved stays false.
            _wasProductRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate((() => RemoveProduct(dataRow)));
            return _wasProductRemoved;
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

        #region Private methods

        private void MovimentationsButtonOnClick(object sender, EventArgs eventArgs)
        {
            // Besides the action, TimeSessionCritical from the registry is converted to seconds
            // and passed to Evaluate as a TimeSpan.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => ProductMovimentations(),
                                                                  TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical));
        }

        private void OnAlterValueClick(object sender, EventArgs e)
        {
            // As the same button of Secretaria's product section (015) does.
            if (SelectedRow() == null) return;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => DoAlterValue());
        }

        [PermissionRequired("Secretaria\\Produtos\\Alterar")]
        public void DoAlterValue()
        {
            // The dialog is modal and gets no row; the grid is reloaded after it closes, whatever
            // its result.
            new FinancesPlugin.Sections.Dialogs.DlgAlterProductValue().ShowDialog();
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("DESCRIPTION", "Descrição", 500);
            // "{0:C}" formats the value as currency using the current culture.
            AddColumnField("PRODUCT_VALUE", "Valor", "{0:C}", 90);
            AddColumnField("Quantity", "Quantidade",90);
            SetImageIcon(imageListIcon);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ProductSectionControl));
            imageListIcon = new ImageList(components);
            mhcClasses = new MotionHiddenContainer();
            mhcProductHistory = new MotionHiddenContainer();
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os produtos e serviços de sua academia.";
            hdHeader.Image = (Image)resources.GetObject("hdHeader.Image");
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
            pnlUserArea.Controls.Add(mhcProductHistory);
            pnlUserArea.Controls.Add(mhcClasses);
            pnlUserArea.Controls.SetChildIndex(pnlInputsArea, 0);
            pnlUserArea.Controls.SetChildIndex(mhcInsert, 0);
            pnlUserArea.Controls.SetChildIndex(mhcEdit, 0);
            pnlUserArea.Controls.SetChildIndex(mhcClasses, 0);
            pnlUserArea.Controls.SetChildIndex(mhcProductHistory, 0);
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
            // mhcProductHistory
            // 
            mhcProductHistory.Caption = "Histórico";
            mhcProductHistory.Dock = DockStyle.Top;
            mhcProductHistory.Expanded = false;
            mhcProductHistory.InnerControl = null;
            mhcProductHistory.Location = new Point(0, 133);
            mhcProductHistory.Name = "mhcProductHistory";
            mhcProductHistory.Padding = new Padding(0, 20, 0, 0);
            mhcProductHistory.Size = new Size(465, 20);
            mhcProductHistory.TabIndex = 14;
            // 
            // ProductSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Image = (Image)resources.GetObject("$this.Image");
            Name = "ProductSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

    }
}

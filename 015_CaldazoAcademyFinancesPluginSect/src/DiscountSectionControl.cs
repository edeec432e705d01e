/*
 * Shows discounts in a grid section, loading rows through Discount and pairing the grid with a
 * filter, an edit input and a collapsible container that holds the selected discount's rule
 * sub-table. Selecting a row feeds both the edit control and the rule sub-table, and a row update
 * re-reads the row from Discount and pushes it into the grid and the edit control. Removal is
 * routed through the PermissionManager singleton to RemoveDiscount, whose attribute names the
 * permission it needs, and the outcome comes back through the _wasDiscountRemoved field. Each grid
 * item is rewritten after filling so impact codes show names and some impact kinds hide product
 * and final value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.SubSections;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired((@"Secretaria\Descontos\Visualizar Seção"))]
    public class DiscountSectionControl : TableSectionControl
    {
        #region Constructor

        public DiscountSectionControl()
        {
            // InitializeComponent must run first: it creates mhcActivity and imageListIcon, which
            // the later InnerControl assignment and ConfigGridHeaders use. RefreshTable comes
            // last, once the filter and columns are in place.
            InitializeComponent();
            AddInput("Descontos", new DiscountInputControl());
            TabSelected = 0;
            FilterControl = _filter;
            ConfigGridHeaders();
            _editControl.InputRole = DiscountInputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
            // The rule sub-table lives inside the collapsible container, which starts collapsed
            // with the caption "Regras".
            mhcActivity.InnerControl = _discountRuleControl;
            RefreshTable();
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Offset and length are not used: the whole filtered set is loaded in one call, and
            // filter text is passed only when hasFilter is true, otherwise an empty string. The
            // method returns -1 for every request.
            FillTable(Discount.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty, -1), false);

            return -1;
        }

        #region Errors Handlers
        /// <summary>
        /// The signature matches Discount.GetPagesCount so WaitThread can invoke it through this
        /// delegate type.
        /// </summary>
        delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);
        #endregion

        //	Retorna a quantidade de paginas da grid
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var wait = new WaitThread<int, GetPagesCountHandler>(this,
                                                                 Discount.GetPagesCount);
            // The count runs through WaitThread with this control as owner; the third argument is
            // always "1".
            return wait.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, "1");
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            //
            //	Primeiro coleta o elemento atualizado
            //
            var newDataRow = Discount.SelectRow(oldDataRow);
            //
            //	Atualiza o elemento na coleção
            //
            UpdateRow(oldDataRow, newDataRow);
            //
            //	Atualiza os dados na caixa de edição
            //
            _editControl.InputDataRow = newDataRow;
        }

        #region EventHandlers

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // The sub-table receives the row before the null check, so it also gets null when the
            // selection clears.
            _discountRuleControl.Row = dataRow;
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                // The caption names the selected discount by its DESCRIPTION column; with no
                // selection it falls back to plain "Regras".
                mhcActivity.Caption = string.Format("Regras do desconto '{0}'", dataRow["DESCRIPTION"]);
            }
            else
            {
                EditControl = null;
                mhcActivity.Caption = string.Format("Regras");
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Reset before evaluating, so if RemoveDiscount is not run the method reports false.
            _wasDiscountRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveDiscount((dataRow)));
            return _wasDiscountRemoved;
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("DESCRIPTION", "Descrição", 200);
            // Discount values show three decimals and a percent sign, for example 12.5 as
            // "12.500%"; final values show as currency with two decimals, both in the current
            // culture.
            AddColumnField("DISCOUNT_VALUE", "Desconto", "{0:N3}%", 100);
            AddColumnField("IMPACT", "Impacto", 150);
            AddColumnField("PRODUCT_DESC", "Produto", 250);
            AddColumnField("FINAL_VALUE", "Valor Final", "{0:C2}", 100);
            SetImageIcon(imageListIcon);
        }
        #endregion EventHandlers

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            // Order matters here: the product text gets its default first, impact codes 1 and 3
            // then blank product and final value, and only at the end is IMPACT replaced by its
            // name, because the numeric checks need the raw code. For IMPACT "3", both cells end
            // empty and IMPACT shows the name for 3.
            base.OnItemFill(item, row);
            if (string.IsNullOrEmpty(item.SubItems["PRODUCT_DESC"].Text.ToString("")))
            {
                item.SubItems["PRODUCT_DESC"].Text = "Qualquer produto dentro das regras.";
            }

            if (item.SubItems["IMPACT"].Text.ToInt64(0) == 1 || item.SubItems["IMPACT"].Text.ToInt64(0) == 3)
            {
                item.SubItems["PRODUCT_DESC"].Text = "";
                item.SubItems["FINAL_VALUE"].Text = "";
            }

            item.SubItems["IMPACT"].Text = DiscountImpactConst.GetNameByValue(item.SubItems["IMPACT"].Text.ToInt64(0));
        }

        #endregion EventHandlers

        #region Fields

        private readonly DiscountFilterControl _filter = new DiscountFilterControl();
        private readonly DiscountInputControl _editControl = new DiscountInputControl();
        /// <summary>
        /// Written by RemoveDiscount and read by OnRowRemoved once Evaluate returns.
        /// </summary>
        private bool _wasDiscountRemoved;
        private readonly DiscountRuleSubTableControl _discountRuleControl = new DiscountRuleSubTableControl();
        private IContainer components;
        private ImageList imageListIcon;
        private MotionHiddenContainer mhcActivity;
        #endregion

        [PermissionRequired((@"Secretaria\Descontos\Remover"))]
        public void RemoveDiscount(DataRow dataRow)
        {
            // The flag turns true only after Delete returns; a null row, a declined confirmation
            // or an exception from Delete all leave it false.
            _wasDiscountRemoved = false;
            if (dataRow == null)
                return;

            // The confirmation text is taken from the Discount built from the row's ID, not from
            // the grid row.
            var discount = new Discount(Convert.ToInt64(dataRow["ID"]));
            //
            //	confirma a exclusão
            //
            if (MessageBox.Show(this, string.Format("Você deseja remover a regra de horário '{0}' ?",
                                              discount.Description), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            //
            //	Remove o desconto
            //
            discount.Delete();
            _wasDiscountRemoved = true;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) moves that control to the front, so the last call leaves
        /// dlvTable frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            imageListIcon = new ImageList(components);
            mhcActivity = new MotionHiddenContainer();
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover suas regras de desconto.";
            hdHeader.Image = Properties.Resources.discount_48;
            hdHeader.Title = "Descontos";
            // 
            // mhcFilter
            // 
            mhcFilter.Location = new Point(0, 133);
            // 
            // dlvTable
            // 
            dlvTable.Location = new Point(0, 180);
            dlvTable.Size = new Size(465, 206);
            // 
            // panel2
            // 
            panel2.Location = new Point(0, 154);
            // 
            // pnlUserArea
            // 
            pnlUserArea.Controls.Add(mhcActivity);
            pnlUserArea.Controls.SetChildIndex(pnlInputsArea, 0);
            pnlUserArea.Controls.SetChildIndex(mhcInsert, 0);
            pnlUserArea.Controls.SetChildIndex(mhcEdit, 0);
            pnlUserArea.Controls.SetChildIndex(mhcActivity, 0);
            pnlUserArea.Controls.SetChildIndex(mhcFilter, 0);
            pnlUserArea.Controls.SetChildIndex(panel2, 0);
            pnlUserArea.Controls.SetChildIndex(dlvTable, 0);
            // 
            // imageListIcon
            // 
            imageListIcon.ColorDepth = ColorDepth.Depth32Bit;
            imageListIcon.ImageSize = new Size(16, 16);
            imageListIcon.TransparentColor = Color.Transparent;
            // 
            // mhcActivity
            // 
            mhcActivity.Caption = "Regras";
            mhcActivity.Dock = DockStyle.Top;
            mhcActivity.Expanded = false;
            mhcActivity.InnerControl = null;
            mhcActivity.Location = new Point(0, 113);
            mhcActivity.Name = "mhcActivity";
            mhcActivity.Padding = new Padding(0, 20, 0, 0);
            mhcActivity.Size = new Size(465, 20);
            mhcActivity.TabIndex = 11;
            // 
            // DiscountSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Image = Properties.Resources.discount_32;
            Name = "DiscountSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

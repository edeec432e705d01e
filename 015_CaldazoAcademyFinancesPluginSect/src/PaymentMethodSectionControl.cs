/*
 * Lists payment methods in a grid section, filtered by _objFilter, with an edit input for the
 * selected row and a removal path that asks for confirmation and reports failures. A table refresh
 * loads the whole filtered set, and each item's PAYMENT_TYPE cell is replaced by the name for the
 * PaymentType of a PaymentMethod built from the row's ID. Removal goes through the
 * PermissionManager singleton to RemovePaymentMethod, whose attribute names the required
 * permission, and the result comes back in _wasPaymentMethodRemoved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.Reports;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [SectionPermissionRequired(@"Secretaria\Seção de Formas de Pagamento")]
    [PermissionRequired(@"Secretaria\Formas de Pagamento\Visualizar Seção")]
    public class PaymentMethodSectionControl : TableSectionControl
    {
        #region Fields

        /// <summary>
        /// This filter is the one assigned as FilterControl and read for filter text when the table
        /// or page count is refreshed.
        /// </summary>
        private readonly PaymentMethodFilterControl _objFilter = new PaymentMethodFilterControl();
        private readonly PaymentMethodFilterControl _filter = new PaymentMethodFilterControl();
        /// <summary>
        /// The Edit-role instance shown for the selected row, separate from the input registered
        /// under "Contas".
        /// </summary>
        private readonly PaymentMethodInputControl _editControl = new PaymentMethodInputControl();
        /// <summary>
        /// Set by RemovePaymentMethod and read by OnRowRemoved after Evaluate returns.
        /// </summary>
        private bool _wasPaymentMethodRemoved;
        private IContainer components;
        private ImageList imageListIcon;

        #endregion

        #region Error Handlers

        /// <summary>
        /// The shape matches PaymentMethod.GetPagesCount so WaitThread can call it.
        /// </summary>
        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);
        #endregion

        #region Constructor

        public PaymentMethodSectionControl()
        {
            // InitializeComponent runs first because ConfigGridHeaders uses the imageListIcon it
            // creates; RefreshTable runs last, once the filter and columns are set.
            InitializeComponent();
            AddInput("Contas", new PaymentMethodInputControl());
            TabSelected = 0;
            FilterControl = _objFilter;
            ConfigGridHeaders();
            _editControl.InputRole = PaymentMethodInputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);
            RefreshTable();
        }

        #endregion

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            //
            //Retorna a coleção da consulta
            //
            FillTable(PaymentMethod.SelectToGridView(hasFilter ? _objFilter.FilterText : string.Empty), false);

            return -1;
        }
        //	Retorna a quantidade de paginas da grid
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var wait = new WaitThread<int, GetPagesCountHandler>(this,
                                                                 PaymentMethod.GetPagesCount);
            // The count runs through WaitThread with this control as owner; the third argument is
            // always "1".
            return wait.Execute(rowsPerPage, hasFilter ? _objFilter.FilterText : string.Empty, "1");
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
                //
                //	Primeiro coleta o elemento atualizado
                //
                var newDataRow = PaymentMethod.SelectRow(oldDataRow);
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
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                // When the selection clears, the edit area is removed.
                EditControl = null;
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Reset first, so the method reports false whenever RemovePaymentMethod does not run.
            _wasPaymentMethodRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemovePaymentMethod((dataRow)));
            return _wasPaymentMethodRemoved;
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            // A PaymentMethod is built from each filled row's ID, and its PaymentType is mapped to
            // a display name that overwrites the cell text.
            var payment = new PaymentMethod(Convert.ToInt64(row["ID"]));
            item.SubItems["PAYMENT_TYPE"].Text = PaymentTypeConst.GetNameByValue(payment.PaymentType);
        }

        #endregion

        #region PrivateMethods

        private void ConfigGridHeaders()
        {
            // The two columns take 409 and 200 pixels.
            AddColumnField("NAME", "Nome", 409);
            AddColumnField("PAYMENT_TYPE", "Tipo", 200);
            SetImageIcon(imageListIcon);
        }

        [PermissionRequired((@"Secretaria\Formas de Pagamento\Remover"))]
        public void RemovePaymentMethod(DataRow dataRow)
        {
            _wasPaymentMethodRemoved = false;
            // The condition short-circuits: a null row returns before any dialog, and anything
            // other than Yes returns without deleting.
            if ((dataRow == null) || MessageBox.Show(this, string.Format("Você deseja remover a forma de pagamento '{0}' ?",
                                              dataRow["NAME"]), "Atenção", MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Warning) != DialogResult.Yes) return;
            //
            //	Remove a forma de pagamento
            //
            try
            {
                var paymentMethod = new PaymentMethod(Convert.ToInt64(dataRow["ID"]));
                paymentMethod.Delete();
                // The flag is set only after Delete returns without an exception.
                _wasPaymentMethodRemoved = true;
            }
            catch (Exception)
            {
                // Any exception from building or deleting the payment method is shown as a
                // dependency error and leaves the flag false.
                MessageBox.Show(string.Format("Não é possível remover a forma de pagamento {0}.", dataRow["name"]), 
                    "Erro de Dependência", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                _wasPaymentMethodRemoved = false;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image list is loaded from the resource stream, and index 0 gets a key name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(PaymentMethodSectionControl));
            imageListIcon = new ImageList(components);
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover as formas de pagamento possíveis";
            hdHeader.Image = Properties.Resources.paymentmethod_48;
            hdHeader.Title = "Formas de Pagamento";
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");
            imageListIcon.TransparentColor = Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // PaymentMethodSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Image = Properties.Resources.paymentmethod_32;
            Name = "PaymentMethodSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

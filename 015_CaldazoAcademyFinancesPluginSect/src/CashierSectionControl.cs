/*
 * Lists the cash registers with description, current employee and amount, and lets the user open
 * or close a register for the logged-in person. It also handles editing and removing registers.
 * Two toolbar items are added in the constructor. Opening goes through a dialog with an
 * ActiveCashierInputControl. Closing computes the final balance and writes it both to the active
 * session and to the register. Rows whose register is currently open are tinted while the grid
 * fills. Removal runs through the permission manager, which calls RemoveCashier, and the result
 * comes back through the _wasCashierRemoved flag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired(@"Secretaria\Caixas\Visualizar Seção")]
    public class CashierSectionControl : TableSectionControl
    {
        /// <summary>
        /// Handed to the base class as FilterControl; its FilterText drives paging and queries.
        /// </summary>
        private readonly CashierFilterControl _filter = new CashierFilterControl();
        private readonly CashierInputControl _editControl = new CashierInputControl();
        public event EventHandler OnCashierOpened;

        /// <summary>
        /// Toolbar item created in the constructor; its click handler opens the selected register
        /// for the current user.
        /// </summary>
        private readonly ToolStripMenuItem _openActiveCashier;
        /// <summary>
        /// Toolbar item created in the constructor; its click handler closes the session recorded
        /// in the selected row's active_cashier_id.
        /// </summary>
        private readonly ToolStripMenuItem _closeActiveCashier;

        /// <summary>
        /// Set only by RemoveCashier and read by OnRowRemoved right after the permission-checked
        /// call.
        /// </summary>
        private bool _wasCashierRemoved;

        private System.ComponentModel.IContainer components;
        private ImageList imageListIcon;

        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        /// <summary>
        /// Unlike the activity section, the table is not filled here; RefreshTable is deferred to
        /// OnLoad.
        /// </summary>
        public CashierSectionControl()
        {
            InitializeComponent();

            AddInput("Caixas", new CashierInputControl());
            TabSelected = 0;

            FilterControl = _filter;
            ConfigGridHeaders();

            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            //Abrir Caixa
            _openActiveCashier = new ToolStripMenuItem("Abrir Caixa");
            tlbToolbar.Items.Add(_openActiveCashier);

            _openActiveCashier.Click += OnOpenCashierToolStripMenuItemClick;

            //Fechar Caixa
            _closeActiveCashier = new ToolStripMenuItem("Fechar Caixa");
            tlbToolbar.Items.Add(_closeActiveCashier);

            _closeActiveCashier.Click += OnCloseCashierToolStripMenuItemClick;
        }

        /// <summary>
        /// The base load runs first, then the grid is filled once the control is loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshTable();
        }

        /// <summary>
        /// Called for each grid item. Rows whose register ActiveCashier.OpenedFor reports as open
        /// get a pale yellow background (255, 255, 200).
        /// </summary>
        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            if (ActiveCashier.OpenedFor(Convert.ToInt64(row["ID"])))
            {
                item.BackColor = System.Drawing.Color.FromArgb(255, 255, 200);
            }
        }

        /// <summary>
        /// The page count and the page of data are fetched together in one lambda run through
        /// WaitThreadEx.Func. The lambda writes iPagesCount through the captured local, so the
        /// method returns that count, or -1 if the lambda never assigned it.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int rowsPerPage, bool hasFilter)
        {
            int iPagesCount = -1;

            // Read once here, so the lambda works on a local string and never touches the filter
            // control itself.
            string filterText = _filter.FilterText;

            Func<DataSet> func = () =>
            {
                iPagesCount = Cashier.GetPagesCount(rowsPerPage, hasFilter ? filterText : string.Empty, "1");

                return Cashier.SelectToGridView
                (
                    offset,
                    rowsPerPage,
                    hasFilter
                        ? filterText
                        : string.Empty
                );
            };
            
            FillTable(WaitThreadEx.Func(func), false);
            
            return iPagesCount;
        }

        /// <summary>
        /// Same paging query as the update request, run through WaitThread with the literal "1" as
        /// the third argument.
        /// </summary>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var getPagesCountWait =
                new WaitThread<int, GetPagesCountHandler>(this, Cashier.GetPagesCount);

            return getPagesCountWait.Execute
                    (
                        rowsPerPage,
                        hasFilter
                            ? _filter.FilterText
                            : string.Empty,
                        "1"
                    );
        }

        /// <summary>
        /// Reloads the row, replaces it in the grid, and rebinds the edit control to the fresh row.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            DataRow newDataRow =
                Cashier.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, newDataRow);

            _editControl.InputDataRow = newDataRow;
        }

        /// <summary>
        /// A selected row attaches the edit control and loads the row into it; no selection removes
        /// the edit panel.
        /// </summary>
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
                EditControl = null;
            }
        }

        /// <summary>
        /// Reset first, so a permission manager that skips the lambda leaves the result false.
        /// </summary>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            _wasCashierRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate
            (
                () => RemoveCashier(dataRow)
            );

            return _wasCashierRemoved;
        }

        /// <summary>
        /// Three checks run in order: the authenticated person must have no ActiveCashierId, a row
        /// must be selected, and that register must not already be open. With no row selected,
        /// nothing happens and no message is shown.
        /// </summary>
        private void OnOpenCashierToolStripMenuItemClick(object sender, EventArgs e)
        {
            if
                (
                    !SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId.HasValue
                )
            {
                DataRow row = SelectedRow();

                if (row != null)
                {
                    if (
                        !ActiveCashier.OpenedFor(Convert.ToInt64(row["ID"]))
                    )
                    {
                        using
                            (
                            DlgFastInputControlContainer dlg = new DlgFastInputControlContainer
                            ()
                            )
                        {
                            dlg.Text = "Abrir Caixa";
                            dlg.Description = "Preencha os dados abaixo";
                            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;

                            // The input is created in Insert role for the selected Cashier, so the
                            // dialog creates a new open session for that register.
                            ActiveCashierInputControl cashierInput =
                                new ActiveCashierInputControl
                                (InputControl.InputRoles.Insert, new Cashier(Convert.ToInt64(row["ID"])));

                            dlg.InnerControl = cashierInput;
                            dlg.ShowDialog(this);

                            // Runs after the dialog closes whatever its result, so the tint and
                            // the responsible-employee column reflect any newly opened session.
                            RefreshTable();
                        }
                    }
                    else
                    {
                        MessageBox.Show(
                            "Este caixa já está aberto por algum outro funcionário.",
                            "Atenção",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                MessageBox.Show(
                    "Já existe um caixa aberto para você. Certifique-se de fechá-lo antes de abrir outro.",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Acts only when the selected row has a non-null active_cashier_id; otherwise the click
        /// does nothing.
        /// </summary>
        private void OnCloseCashierToolStripMenuItemClick(object sender, EventArgs e)
        {
            DataRow dataRow = SelectedRow();

            if (dataRow != null)
            {
                Int64 intCashierID = Convert.ToInt64((dataRow["ID"]));

                if (dataRow["active_cashier_id"] != DBNull.Value)
                {
                    Int64 intActiveCashierID = Convert.ToInt64((dataRow["active_cashier_id"]));

                    Cashier cashier = new Cashier(intCashierID);
                    ActiveCashier activeCashier = new ActiveCashier(intActiveCashierID);

                    // The final amount is the initial amount plus the deal balance for this
                    // session. For example, 100 opening plus 250 in deals gives 350, which also
                    // becomes the register's Amount.
                    activeCashier.FinalAmount = Deal.TotalBalanceByActiveCashier(activeCashier.Id) + activeCashier.InitialAmount;

                    cashier.Amount = Convert.ToDecimal(activeCashier.FinalAmount);
                    activeCashier.FinalDate = DateTime.Now;

                    // The register is saved before the session, and both saves complete before the
                    // confirmation message and the refresh.
                    cashier.Update();
                    activeCashier.Update();

                    MessageBox.Show("Caixa encerrado.");
                    RefreshTable();
                }
            }
        }

        /// <summary>
        /// AMOUNT is shown with the {0:C} currency format.
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumnField("DESCRIPTION", "Descrição", 250);
            AddColumnField("EMPLOYEE_NAME", "Responsável Atual", 250);
            AddColumnField("AMOUNT", "Valor", @"{0:C}", 200);
            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// The conditions short-circuit: the confirmation prompt appears only for a non-null row
        /// with no ActiveCashier.ExistsFor match. Any failed check, including answering No, shows
        /// the cannot-remove message and leaves the flag false.
        /// </summary>
        [PermissionRequired(@"Secretaria\Caixas\Remover")]
        public void RemoveCashier(DataRow dataRow)
        {
            if
                (
                dataRow != null &&
                ActiveCashier.ExistsFor(Convert.ToInt64(dataRow["ID"])) == false &&
                MessageBox.Show
                    (
                        this,
                        string.Format("Você deseja remover o caixa '{0}' ?", dataRow["DESCRIPTION"]),
                        "Atenção",
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Warning
                    ) == DialogResult.Yes
                )
            {
                Cashier cashier = new Cashier(Convert.ToInt64(dataRow["ID"]));
                cashier.Delete();
                _wasCashierRemoved = true;
            }
            else
            {
                MessageBox.Show(
                    "Não é possível remover este caixa.",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                _wasCashierRemoved = false;
            }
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
        /// Besides the layout calls, it only sets the header texts and images and loads one icon
        /// into imageListIcon.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(CashierSectionControl));
            imageListIcon = new ImageList(components);
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os caixas que existem em sua academia.";
            hdHeader.Image = Resources.cashier_48;
            hdHeader.Title = "Caixas";
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");
            imageListIcon.TransparentColor = Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // CashierSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Image = Resources.cashier_32;
            Name = "CashierSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

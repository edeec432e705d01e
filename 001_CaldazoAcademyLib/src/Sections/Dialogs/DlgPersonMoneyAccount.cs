using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Caderneta: lists the credit and debit entries of the person in PersonId, with the balance
    /// in the header, and inserts or changes entries through PersonMoneyAccountInputControl.
    /// </summary>
    public class DlgPersonMoneyAccount : Form
    {
        /// <summary>
        /// Must be set before the dialog is shown. At 0 the list stays empty and insert and edit do
        /// nothing.
        /// </summary>
        private long _personId;

        private IContainer components;
        private Button btOK;
        private Panel pnlActionButtons;
        private ToolStripButton tsNew;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsEdit;
        protected ToolStrip tsMenuBar;
        protected DataListView dlvTable;
        private Panel pnlTitle;
        private HeaderControl hdPersonMoneyAccount;

        public long PersonId
        {
            get { return _personId; }
            set { _personId = value; }
        }

        public DlgPersonMoneyAccount()
        {
            PersonId = 0;
            InitializeComponent();
            // Field names must match the columns returned by PersonMoneyAccount.SelectToGridView.
            // The date format also shows the time of the entry.
            AddColumn("OPERATION_DATE", "Data", 120, "{0:dd/MM/yyyy HH:mm}");
            AddColumn("DESCRIPTION", "Descrição", 300, null);
            AddColumn("MONEY_VALUE", "Valor", 100, "{0:C}");
            AddColumn("EMPLOYEE_NAME", "Funcionário", 200, null);
        }

        /// <summary>
        /// A null format uses the plain overload. Any other format also sets left alignment.
        /// </summary>
        public void AddColumn(string fieldName, string alias, int width, string format)
        {
            if (format != null)
                dlvTable.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            else
                dlvTable.AddColumnField(fieldName, alias, width);
        }

        private void OnInsertRecord()
        {
            // A dialog without a person id lists nothing, so nothing is inserted there.
            if (PersonId <= 0)
                return;

            using (var frmInput = new DlgFastInputControlContainer())
            {
                frmInput.Text = "Inserir lançamento na Caderneta...";
                frmInput.Description = "Os campos em negrito são de preenchimento obrigatório.";
                frmInput.InnerControl = new PersonMoneyAccountInputControl { PersonId = PersonId, InputRole = InputControl.InputRoles.Insert };
                frmInput.ShowDialog(this);
            }
            // Reloads even when the input dialog was cancelled, so the list and the balance always
            // reflect the database.
            RefreshList();
        }

        private void OnChangeRecord(DataRow row)
        {
            if (PersonId <= 0 || row == null)
                return;

            using (var frmInput = new DlgFastInputControlContainer())
            {
                frmInput.Text = "Alterar lançamento da Caderneta...";
                frmInput.Description = "Os campos em negrito são de preenchimento obrigatório.";
                frmInput.InnerControl = new PersonMoneyAccountInputControl
                {
                    PersonId = PersonId,
                    InputRole = InputControl.InputRoles.Edit,
                    InputDataRow = row
                };
                frmInput.ShowDialog(this);
            }
            // Same reload as after an insert, so a changed value also updates the balance in the
            // header.
            RefreshList();
        }

        private void UpdateHeader()
        {
            // The Person is loaded again on every refresh, so the balance includes entries just
            // saved.
            var person = new Person(PersonId);
            hdPersonMoneyAccount.Title = @"Caderneta de " + person.Name.BreakString(30, false, true);
            hdPersonMoneyAccount.Description = string.Format("Saldo atual: {0:C}", person.MoneyAccount);
        }

        protected void RefreshList()
        {
            // With no person the header keeps its designer text, "Caderneta de ".
            if (PersonId > 0)
            {
                dlvTable.DataSource = PersonMoneyAccount.SelectToGridView(string.Empty, PersonId);
                UpdateHeader();
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void OnTsNewClick(object sender, EventArgs e)
        {
            OnInsertRecord();
        }

        private void OnTsEditClick(object sender, EventArgs e)
        {
            // The Tag is expected to be the item's DataRow. If it is not, the cast gives null and
            // OnChangeRecord returns without opening anything.
            if (dlvTable.SelectedItems.Count != 1)
                return;
            OnChangeRecord(dlvTable.SelectedItems[0].Tag as DataRow);
        }

        /// <summary>
        /// Double-clicking an entry follows the same path as the Alterar button.
        /// </summary>
        private void OnDoubleClick(object sender, EventArgs e)
        {
            OnTsEditClick(sender, e);
        }

        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            // Debits are shown in red.
            if (DataConvert.ToDecimal(e.Row["MONEY_VALUE"], 0) < 0)
                e.Item.ForeColor = System.Drawing.Color.Red;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btOK = new System.Windows.Forms.Button();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.tsNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsEdit = new System.Windows.Forms.ToolStripButton();
            this.tsMenuBar = new System.Windows.Forms.ToolStrip();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.hdPersonMoneyAccount = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlActionButtons.SuspendLayout();
            this.tsMenuBar.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(654, 15);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 311);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(741, 50);
            this.pnlActionButtons.TabIndex = 4;
            // 
            // tsNew
            // 
            this.tsNew.Image = Caldazo.Academy.Lib.Properties.Resources.add_sign;
            this.tsNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsNew.Name = "tsNew";
            this.tsNew.Size = new System.Drawing.Size(59, 22);
            this.tsNew.Text = "Inserir";
            this.tsNew.Click += new System.EventHandler(this.OnTsNewClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsEdit
            // 
            this.tsEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.Size = new System.Drawing.Size(41, 22);
            this.tsEdit.Text = "Alterar";
            this.tsEdit.Click += new System.EventHandler(this.OnTsEditClick);
            // 
            // tsMenuBar
            // 
            this.tsMenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsNew,
            this.toolStripSeparator1,
            this.tsEdit});
            this.tsMenuBar.Location = new System.Drawing.Point(0, 73);
            this.tsMenuBar.Name = "tsMenuBar";
            this.tsMenuBar.Size = new System.Drawing.Size(741, 25);
            this.tsMenuBar.TabIndex = 5;
            // 
            // dlvTable
            // 
            this.dlvTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvTable.DataSource = null;
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.Location = new System.Drawing.Point(0, 98);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.Size = new System.Drawing.Size(741, 213);
            this.dlvTable.TabIndex = 3;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            this.dlvTable.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.hdPersonMoneyAccount);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(741, 73);
            this.pnlTitle.TabIndex = 2;
            // 
            // hdPersonMoneyAccount
            // 
            this.hdPersonMoneyAccount.BackColor = System.Drawing.Color.Transparent;
            this.hdPersonMoneyAccount.Description = "";
            this.hdPersonMoneyAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdPersonMoneyAccount.GifAnimated = null;
            this.hdPersonMoneyAccount.GifAnimatedX = null;
            this.hdPersonMoneyAccount.GifAnimatedY = null;
            this.hdPersonMoneyAccount.Image = Caldazo.Academy.Lib.Properties.Resources.Finances_48;
            this.hdPersonMoneyAccount.Location = new System.Drawing.Point(0, 0);
            this.hdPersonMoneyAccount.Name = "hdPersonMoneyAccount";
            this.hdPersonMoneyAccount.Size = new System.Drawing.Size(741, 73);
            this.hdPersonMoneyAccount.TabIndex = 0;
            this.hdPersonMoneyAccount.Title = "Caderneta de ";
            // 
            // DlgPersonMoneyAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 361);
            this.Controls.Add(this.dlvTable);
            this.Controls.Add(this.tsMenuBar);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlActionButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPersonMoneyAccount";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Caderneta";
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlActionButtons.ResumeLayout(false);
            this.tsMenuBar.ResumeLayout(false);
            this.tsMenuBar.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

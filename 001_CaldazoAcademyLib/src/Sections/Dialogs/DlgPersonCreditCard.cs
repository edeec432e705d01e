/*
 * Shows a person's stored credit cards in a list and lets the user add, edit, remove and reorder
 * them. The person id given at construction gates the data actions: without a positive id the list
 * is not loaded and the insert and edit dialogs do not open. Toolbar and double-click handlers
 * open a DlgFastInputControlContainer hosting a PersonCreditCardInputControl, then reload the grid
 * from PersonCreditCard.SelectToGridViewByPersonId and redraw the header. Each loaded row passes
 * through OnItemFill, which decrypts the card number and security code and masks them before
 * display. Removal and the up and down buttons go through PersonUtil.RealignCreditCardPriorities
 * and then reload the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ListView;
using SoftwareERP.Lib.Security;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    public class DlgPersonCreditCard : Form
    {
        /// <summary>
        /// Owning person; the parameterless constructor leaves it at zero, which makes insert, edit
        /// and refresh do nothing.
        /// </summary>
        private long _personId;

        /// <summary>
        /// Priority move buttons; only the constructor taking a person id creates them, so after
        /// the parameterless constructor they stay null and never appear on the toolbar.
        /// </summary>
        private readonly ToolStripButton _tsbButtonDown;
        private readonly ToolStripButton _tsbButtonUp;
        private IContainer components;
        private Button btOK;
        private Panel pnlActionButtons;
        private ToolStripButton tsNew;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btRemove;
        protected ToolStrip tsMenuBar;
        protected DataListView dlvTable;
        private Panel pnlTitle;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsEdit;
        private HeaderControl hdPersonCreditCard;

        public long PersonId
        {
            get { return _personId; }
            set { _personId = value; }
        }

        /// <summary>
        /// Columns are added after InitializeComponent because dlvTable is created there.
        /// </summary>
        public DlgPersonCreditCard()
        {
            PersonId = 0;
            InitializeComponent();
            ConfigGridHeaders();
        }

        /// <summary>
        /// Registers the grid columns; only the expiration column passes a format string, so only
        /// it reaches the formatted AddColumnField overload.
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumn("EXPIRATION_DATE", "Data de Expiração", 100, "{0:MM/yyyy}");
            AddColumn("CREDIT_CARD_BRAND", "Bandeira", 100, null);
            AddColumn("CARD_NUMBER", "Numero do Cartão", 150, null);
            AddColumn("SECURITY_CODE", "Código de Segurança", 150, null);
            AddColumn("PRIORITY", "Prioridade", 30, null);
        }

        public DlgPersonCreditCard(long personId)
        {
            PersonId = personId;
            InitializeComponent();
            ConfigGridHeaders();
            // The buttons carry only an image, with empty text.
            _tsbButtonUp = new ToolStripButton(string.Empty, Resources.up_16);
            _tsbButtonDown = new ToolStripButton(string.Empty, Resources.down_16);
            InsertMenuButton(_tsbButtonUp);
            InsertMenuButton(_tsbButtonDown);
            _tsbButtonUp.Click += OnButtonUpClick;
            _tsbButtonDown.Click += OnButtonDownClick;
        }

        /// <summary>
        /// Items.Add appends after the designer items, so up and down land right of the remove
        /// button, up first.
        /// </summary>
        private void InsertMenuButton(ToolStripButton objToolStripButton)
        {
            tsMenuBar.Items.Add(objToolStripButton);
        }

        /// <summary>
        /// A null format selects the plain overload; any other value goes with left alignment to
        /// the formatted overload.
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
            if (PersonId > 0)
            {
                using (var frmInput = new DlgFastInputControlContainer())
                {
                    frmInput.Text = "Inserir Cartão de Crédito...";
                    frmInput.Description = "Os campos em negrito são de preenchimento obrigatório.";
                    var ic = new PersonCreditCardInputControl(PersonId) { InputRole = InputControl.InputRoles.Insert };
                    frmInput.InnerControl = ic;
                    // ShowDialog's result is ignored, so the list is reloaded whether the user
                    // saved or cancelled.
                    frmInput.ShowDialog(this);
                    RefreshList();
                }
            }
        }

        protected void OnChangeRecord(DataRow row)
        {
            if (PersonId > 0)
            {
                using (var frmInput = new DlgFastInputControlContainer())
                {
                    frmInput.Text = "Alterar Cartão de Crédito...";
                    frmInput.Description = "Os campos em negrito são de preenchimento obrigatório.";
                    // The selected row is passed as InputDataRow so the input control starts from
                    // that card's current values.
                    var ic = new PersonCreditCardInputControl(PersonId)
                    {
                        InputRole = InputControl.InputRoles.Edit,
                        InputDataRow = row
                    };
                    frmInput.InnerControl = ic;
                    frmInput.ShowDialog(this);
                    RefreshList();
                }
            }
        }

        private void OnTsNewClick(object sender, EventArgs e)
        {
            OnInsertRecord();
            UpdateHeader();
        }

        private void OnTsEditClick(object sender, EventArgs e)
        {
            // The grid is single-select, so this returns early when nothing is selected.
            if (dlvTable.SelectedItems.Count != 1)
                return;
            var selItem = dlvTable.SelectedItems[0];
            var row = selItem.Tag as DataRow;
            OnChangeRecord(row);
            dlvTable.UpdateRow(row, row);

            RefreshList();
            UpdateHeader();
        }

        private void UpdateHeader()
        {
            // The person is reloaded on every call, and the name passes through BreakString with a
            // limit of 30 before joining the title.
            var person = new Person(PersonId);
            hdPersonCreditCard.Title = @"Cartões de Crédito de " + person.Name.BreakString(30, false, true);
        }

        private void OnTsRemoveClick(object sender, EventArgs e)
        {
            OnRemoveRecord();
            UpdateHeader();
        }

        private void OnDoubleClick(object sender, EventArgs e)
        {
            if (dlvTable.SelectedItems.Count != 1)
                return;
            var selItem = dlvTable.SelectedItems[0];
            var row = selItem.Tag as DataRow;
            OnChangeRecord(row);
        }

        private void OnRemoveRecord()
        {
            // With no selection the confirmation prompt is not shown.
            if (dlvTable.SelectedIndices.Count <= 0)
                return;
            if (
                MessageBox.Show(this, @"Deseja remover o registro ?", Application.ProductName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The id comes from the selected item's DataRow; the card is handed to the
                // realignment call with the Delete kind instead of being deleted here.
                var personCreditCard =
                    new PersonCreditCard(Convert.ToInt64((dlvTable.SelectedItems[0].Tag as DataRow)["id"]));
                PersonUtil.RealignCreditCardPriorities(personCreditCard,
                    EnumTypeOfCreditCardRealignment.Delete, 1);

                RefreshList();
            }
        }

        protected void RefreshList()
        {

            // With a zero id the grid keeps whatever it showed before.
            if (DataConvert.ToInt64(_personId, 0) > 0)
                dlvTable.DataSource = PersonCreditCard.SelectToGridViewByPersonId(_personId);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            UpdateHeader();
            RefreshList();
        }

        protected void OnItemFill(ListViewItem item, DataRow row)
        {
            // The brand is stored as a number; a null or unconvertible value becomes 0 before the
            // cast to EnumCreditCardBrand supplies the description.
            var credid_card_brand = DataConvert.ToInt16(row["credit_card_brand"], 0);
            item.SubItems["credit_card_brand"].Text = ((EnumsUtil.EnumCreditCardBrand)credid_card_brand).GetDescription();

            // The pattern matches any single character except a newline, so each Replace below
            // turns every character into "* ".
            var regex = new System.Text.RegularExpressions.Regex(".");

            // Both columns are read as strings, with null becoming an empty string, and decrypted
            // with AllThingsManager.CriptoKey before masking.
            string creditnumber = RijnDaelEncryption.Decrypt(DataConvert.ToString(row["card_number"], ""), AllThingsManager.CriptoKey);
            string securitycode = RijnDaelEncryption.Decrypt(DataConvert.ToString(row["security_code"], ""), AllThingsManager.CriptoKey);

            var parte1 = creditnumber;
            // Example: a 16-character number keeps its first four characters and the other 12
            // become twelve "* " pairs; four characters or fewer are shown as decrypted.
            if (creditnumber.Length > 4)
            {
                parte1 = creditnumber.Substring(0, 4);
                var parte2 = regex.Replace(creditnumber.Substring(4), "* ");
                creditnumber = parte1 + parte2;
            }
            else
            {
                creditnumber = parte1;
            }
            
            item.SubItems["card_number"].Text = creditnumber;
            // No part of the security code stays visible: three characters become "* * * ".
            securitycode = regex.Replace(securitycode, "* ");
            item.SubItems["security_code"].Text = securitycode;

            // Overrides the cell text with a two-digit month and four-digit year.
            var expirationDate = DataConvert.ToDateTime(row["expiration_date"]).ToString("MM/yyyy");
            item.SubItems["expiration_date"].Text = expirationDate;

        }

        private void OnButtonUpClick(object sender, EventArgs e)
        {
            if (dlvTable.SelectedItems.Count != 1)
                return;
            // The index is read before RefreshList rebuilds the items, so the neighbouring slot
            // can be selected after the reload.
            var index = dlvTable.SelectedItems[0].Index;
            var selItem = dlvTable.SelectedItems[0];
            var row = selItem.Tag as DataRow;
            var personCreditCard = new PersonCreditCard(DataConvert.ToInt64(row["id"], 0));
            PersonCreditCard.SelectByPersonId(personCreditCard.PersonId);
            // Priority 1 is the top; only cards with a higher number move, to Priority - 1.
            if (personCreditCard.Priority > 1)
            {
                PersonUtil.RealignCreditCardPriorities(personCreditCard, EnumTypeOfCreditCardRealignment.Update, personCreditCard.Priority - 1);
                RefreshList();
                dlvTable.Items[index - 1].Selected = true;
            }
        }

        private void OnButtonDownClick(object sender, EventArgs e)
        {
            if (dlvTable.SelectedItems.Count != 1)
                return;
            var index = dlvTable.SelectedItems[0].Index;
            var selItem = dlvTable.SelectedItems[0];
            var row = selItem.Tag as DataRow;
            var personCreditCard = new PersonCreditCard(DataConvert.ToInt64(row["id"], 0));

            // The number of the person's cards is the highest priority; a card already at that
            // value is not moved down.
            var retList = PersonCreditCard.SelectByPersonId(personCreditCard.PersonId);
            if (personCreditCard.Priority < retList.Count)
            {
                PersonUtil.RealignCreditCardPriorities(personCreditCard, EnumTypeOfCreditCardRealignment.Update, personCreditCard.Priority + 1);
                RefreshList();
                dlvTable.Items[index + 1].Selected = true;
            }
        }

        /// <summary>
        /// The grid raises ItemFill once per row it builds; the row is handed to OnItemFill for
        /// decryption and masking.
        /// </summary>
        private void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            OnItemFill(e.Item, e.Row);
        }
        #region Windows Form Designer generated code

        ///<summary>
        ///Clean up any resources being used.
        ///</summary>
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPersonCreditCard));
            this.btOK = new System.Windows.Forms.Button();
            this.pnlActionButtons = new System.Windows.Forms.Panel();
            this.tsNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btRemove = new System.Windows.Forms.ToolStripButton();
            this.tsMenuBar = new System.Windows.Forms.ToolStrip();
            this.tsEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.hdPersonCreditCard = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlActionButtons.SuspendLayout();
            this.tsMenuBar.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(804, 15);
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
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 211);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new System.Drawing.Size(891, 50);
            this.pnlActionButtons.TabIndex = 4;
            // 
            // tsNew
            // 
            this.tsNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsNew.Name = "tsNew";
            this.tsNew.Size = new System.Drawing.Size(43, 22);
            this.tsNew.Text = "Inserir";
            this.tsNew.Click += new System.EventHandler(this.OnTsNewClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btRemove
            // 
            this.btRemove.Image = ((System.Drawing.Image)(resources.GetObject("btRemove.Image")));
            this.btRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRemove.Name = "btRemove";
            this.btRemove.Size = new System.Drawing.Size(74, 22);
            this.btRemove.Text = "&Remover";
            this.btRemove.Click += new System.EventHandler(this.OnTsRemoveClick);
            // 
            // tsMenuBar
            // 
            this.tsMenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsNew,
            this.toolStripSeparator1,
            this.tsEdit,
            this.toolStripSeparator2,
            this.btRemove});
            this.tsMenuBar.Location = new System.Drawing.Point(0, 73);
            this.tsMenuBar.Name = "tsMenuBar";
            this.tsMenuBar.Size = new System.Drawing.Size(891, 25);
            this.tsMenuBar.TabIndex = 5;
            this.tsMenuBar.Text = "toolStrip1";
            // 
            // tsEdit
            // 
            this.tsEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsEdit.Image")));
            this.tsEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.Size = new System.Drawing.Size(57, 22);
            this.tsEdit.Text = "Editar";
            this.tsEdit.Click += new System.EventHandler(this.OnTsEditClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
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
            this.dlvTable.Size = new System.Drawing.Size(891, 113);
            this.dlvTable.TabIndex = 3;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.dlvTable_ItemFill);
            this.dlvTable.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.hdPersonCreditCard);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(891, 73);
            this.pnlTitle.TabIndex = 2;
            // 
            // hdPersonCreditCard
            // 
            this.hdPersonCreditCard.BackColor = System.Drawing.Color.Transparent;
            this.hdPersonCreditCard.Description = "Nesta tela você pode visualizar, inserir ou remover os cartões de crédito ";
            this.hdPersonCreditCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdPersonCreditCard.GifAnimated = null;
            this.hdPersonCreditCard.GifAnimatedX = null;
            this.hdPersonCreditCard.GifAnimatedY = null;
            this.hdPersonCreditCard.Image = ((System.Drawing.Image)(resources.GetObject("hdPersonCreditCard.Image")));
            this.hdPersonCreditCard.Location = new System.Drawing.Point(0, 0);
            this.hdPersonCreditCard.Name = "hdPersonCreditCard";
            this.hdPersonCreditCard.Size = new System.Drawing.Size(891, 73);
            this.hdPersonCreditCard.TabIndex = 0;
            this.hdPersonCreditCard.Title = "Cartões de Crédito de ";
            // 
            // DlgPersonCreditCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 261);
            this.Controls.Add(this.dlvTable);
            this.Controls.Add(this.tsMenuBar);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlActionButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPersonCreditCard";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cartões de Crédito";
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

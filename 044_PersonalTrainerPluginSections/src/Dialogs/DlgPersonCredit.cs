using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.ListView;

namespace PersonalTrainerPlugin.Sections.Dialogs
{
    /// <summary>
    /// The statement of a person's lesson credits (PERSON_CREDIT): each operation, the credits
    /// bought (positive) and the ones the closed lessons used (negative), and the balance.
    /// </summary>
    public class DlgPersonCredit : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlHeader;
        private Label lblTitle;
        private Label lblDescription;
        private DataListView dlvTable;
        private Label lblBalance;
        private Button btnClose;
        private readonly long _personCreditId;

        public DlgPersonCredit(long personCreditId)
        {
            _personCreditId = personCreditId;
            InitializeComponent();
            // Field names must match the columns SelectToGridView returns.
            dlvTable.AddColumnField("OPERATION_DATE", "Data", "{0:dd/MM/yyyy HH:mm}", 120, HorizontalAlignment.Left);
            dlvTable.AddColumnField("DESCRIPTION", "Descrição", 300);
            dlvTable.AddColumnField("OPERATION_AMOUNT", "Créditos", "{0:n0}", 80, HorizontalAlignment.Right);
        }

        /// <summary>The sum of the operations listed.</summary>
        public decimal Balance { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The operations are loaded on each OnLoad, not in the constructor, and the id kept
            // there picks the credit.
            var operations = PersonCreditOperation.SelectToGridView(string.Empty, _personCreditId);
            // Balance is summed from the same table the grid shows, so +10, −2 and −3 give 5. With
            // no rows it is 0.
            Balance = operations.Tables[0].Rows.Cast<DataRow>().Sum(row => DataConvert.ToDecimal(row["OPERATION_AMOUNT"], 0, int.MaxValue));
            dlvTable.DataSource = operations;
            // n0 shows no decimals and uses the current culture's group separator.
            lblBalance.Text = string.Format("Saldo: {0:n0} crédito(s)", Balance);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblTitle = new Label();
            this.lblDescription = new Label();
            this.dlvTable = new DataListView();
            this.lblBalance = new Label();
            this.btnClose = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(524, 53);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Créditos para Aulas";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Créditos comprados e usados nas aulas de personal trainer.";
            // 
            // dlvTable
            // 
            this.dlvTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dlvTable.Location = new Point(12, 62);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.Size = new Size(500, 290);
            this.dlvTable.TabIndex = 0;
            // 
            // lblBalance
            // 
            this.lblBalance.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblBalance.AutoSize = true;
            this.lblBalance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblBalance.Location = new Point(12, 376);
            this.lblBalance.Name = "lblBalance";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(437, 371);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "&Fechar";
            // 
            // DlgPersonCredit
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(524, 406);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.dlvTable);
            this.Controls.Add(this.pnlHeader);
            this.MinimizeBox = false;
            this.Name = "DlgPersonCredit";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Créditos para Aulas";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

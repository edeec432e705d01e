using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Asks the number of a ticket sale batch (número do lote); the next free number is offered.
    /// </summary>
    public class DlgGroupTicketSale : Form
    {
        public DlgGroupTicketSale()
        {
            InitializeComponent();
            // The next number after the last one is only offered. Nothing here reserves it, and
            // the user may type another.
            htbGroupNumber.Text = (TicketSaleGroup.GetLastNumber() + 1).ToString();
        }

        public long GroupNumber
        {
            get { return DataConvert.ToInt64(htbGroupNumber.Text, 0L); }
        }

        private void OnConfirmClick(object sender, EventArgs e)
        {
            // An empty or zero number is refused, so OK only returns with GroupNumber above zero.
            if (GroupNumber <= 0)
            {
                MessageBox.Show(this, "Informe o número do lote.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        #region Designer

        private IContainer components = null;
        private Label lblGroupNumber;
        private HyperTextBox htbGroupNumber;
        private Button btnConfirm;
        private Button btnCancel;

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
            this.lblGroupNumber = new Label();
            this.htbGroupNumber = new HyperTextBox();
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblGroupNumber
            // 
            this.lblGroupNumber.AutoSize = true;
            this.lblGroupNumber.Location = new Point(12, 12);
            this.lblGroupNumber.Name = "lblGroupNumber";
            this.lblGroupNumber.Text = "Número do Lote :";
            // 
            // htbGroupNumber
            // 
            this.htbGroupNumber.IsDigits = true;
            this.htbGroupNumber.Location = new Point(15, 28);
            this.htbGroupNumber.Name = "htbGroupNumber";
            this.htbGroupNumber.Size = new Size(135, 20);
            this.htbGroupNumber.TabIndex = 0;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(15, 58);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(65, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "&OK";
            this.btnConfirm.Click += new EventHandler(this.OnConfirmClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(85, 58);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(65, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "C&ancelar";
            // 
            // DlgGroupTicketSale
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(165, 92);
            this.Controls.Add(this.lblGroupNumber);
            this.Controls.Add(this.htbGroupNumber);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgGroupTicketSale";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lote";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Devolução de valores: when a plan paid ahead is cancelled, the months still paid
    /// (Proportion) at the value paid a month (SchemePaied) can go back to the pupil as credit in
    /// the caderneta (person money account).
    /// </summary>
    public class DlgReturnMoney : Form
    {
        public DlgReturnMoney()
        {
            InitializeComponent();
        }

        public long PersonId { get; set; }

        /// <summary>Data até a qual o plano está pago.</summary>
        public DateTime PayDate { get; set; }

        /// <summary>Meses (e fração) pagos além de hoje.</summary>
        public decimal Proportion { get; set; }

        /// <summary>Custo mensal atual do plano.</summary>
        public decimal SchemeCost { get; set; }

        /// <summary>Valor pago por mês no último pagamento.</summary>
        public decimal SchemePaied { get; set; }

        /// <summary>
        /// The value to return: the months paid ahead at the value paid a month, to cents.
        /// </summary>
        public decimal ReturnValue
        {
            // Math.Round on decimal rounds half to even. 1.5 × 120.00 = 180.00; 0.333 × 89.90 =
            // 29.93667 → 29.94.
            get { return Math.Round(Proportion * SchemePaied, 2); }
        }

        /// <summary>
        /// Asks only when there is something to return.
        /// </summary>
        public void AutomaticAdjust()
        {
            // With zero or negative Proportion or SchemePaied the dialog never opens and nothing
            // is credited.
            if (ReturnValue <= 0)
            {
                return;
            }

            lblDescription.Text = string.Format(
                "O plano estava pago até {0:dd/MM/yyyy}. Restam {1:n2} mensalidades de {2:C} já pagas.",
                PayDate, Proportion, SchemePaied);
            // This only pre-fills the field. The amount credited is whatever is in htbValue when
            // the button is clicked, not ReturnValue.
            htbValue.Text = ReturnValue.ToString("n");

            ShowDialog();
        }

        private void OnCreditClick(object sender, EventArgs e)
        {
            // Strips the "R$" prefix so a value typed in currency format still parses. Unreadable
            // text falls to 0 and is rejected below.
            decimal value = DataConvert.ToDecimal(htbValue.Text.Replace("R$", "").Trim(), 0, int.MaxValue);
            if (value <= 0)
            {
                MessageBox.Show(this, "Informe o valor a devolver.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            new PersonMoneyAccount
            {
                // The credit is recorded against the employee of the person last authenticated.
                PersonId = PersonId,
                EmployeeId = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id,
                MoneyValue = value,
                Description = "Devolução de plano cancelado",
                OperationDate = DateTime.Now
            }.Insert();

            // The dialog closes with OK only after the insert. "Não devolver" closes it with
            // Cancel and credits nothing.
            DialogResult = DialogResult.OK;
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlHeader;
        private Label lblDescription;
        private Label label1;
        private Label lblValue;
        private HyperTextBox htbValue;
        private Button btnCredit;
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
            this.pnlHeader = new Panel();
            this.lblDescription = new Label();
            this.label1 = new Label();
            this.lblValue = new Label();
            this.htbValue = new HyperTextBox();
            this.btnCredit = new Button();
            this.btnCancel = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(440, 64);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(12, 25);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(416, 34);
            this.lblDescription.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Devolução de valores";
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new Point(12, 76);
            this.lblValue.Name = "lblValue";
            this.lblValue.Text = "Valor a devolver :";
            // 
            // htbValue
            // 
            this.htbValue.Location = new Point(15, 92);
            this.htbValue.Name = "htbValue";
            this.htbValue.Size = new Size(120, 20);
            this.htbValue.TabIndex = 1;
            // 
            // btnCredit
            // 
            this.btnCredit.Location = new Point(183, 128);
            this.btnCredit.Name = "btnCredit";
            this.btnCredit.Size = new Size(150, 23);
            this.btnCredit.TabIndex = 2;
            this.btnCredit.Text = "&Creditar na caderneta";
            this.btnCredit.Click += new EventHandler(this.OnCreditClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(339, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(89, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Não devolver";
            // 
            // DlgReturnMoney
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 163);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.htbValue);
            this.Controls.Add(this.btnCredit);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgReturnMoney";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Devolução de valores...";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

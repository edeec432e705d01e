using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Reajustar todos os valores: every product's value changes by the percentage given (a
    /// negative one lowers it); optionally the plans in force take the new values too.
    /// </summary>
    public class DlgAlterProductValue : Form
    {
        public DlgAlterProductValue()
        {
            InitializeComponent();
        }

        private void OnConfirmClick(object sender, EventArgs e)
        {
            // The percent sign is stripped, so "10%" and "10" read the same. A zero percentage
            // would leave every value unchanged, so it is refused before the confirmation is
            // asked.
            decimal percentage = DataConvert.ToDecimal(htbPercentage.Text.Replace("%", "").Trim(), 0, int.MaxValue);
            if (percentage == 0)
            {
                MessageBox.Show(this, "Informe o percentual de reajuste.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show(this, string.Format("Todos os produtos terão seus valores reajustados em {0:n2}%. Deseja continuar?", percentage),
                    "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // The factor is 1 + percentage / 100: 10 gives 1.10, so 50.00 becomes 55.00, and -10
            // gives 0.90. Products with a null value are left as they are.
            DataObjectRow.ExecuteNonQuery("UPDATE PRODUCT SET PRODUCT_VALUE = PRODUCT_VALUE * ? WHERE PRODUCT_VALUE IS NOT NULL",
                1 + percentage / 100);

            // Plans are refreshed only after the product update, so they take the new values.
            if (chkSchemes.Checked)
            {
                SchemeItem.RefreshCostsByProductValues();
            }

            DialogResult = DialogResult.OK;
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private Label lblPercentage;
        private HyperTextBox htbPercentage;
        private CheckBox chkSchemes;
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
            this.pnlHeader = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lblPercentage = new Label();
            this.htbPercentage = new HyperTextBox();
            this.chkSchemes = new CheckBox();
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(400, 50);
            this.pnlHeader.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(376, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Informe o percentual de reajuste dos produtos e serviços.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Reajustar todos os Valores";
            // 
            // lblPercentage
            // 
            this.lblPercentage.AutoSize = true;
            this.lblPercentage.Location = new Point(12, 62);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Text = "Reajuste (%) :";
            // 
            // htbPercentage
            // 
            this.htbPercentage.Location = new Point(15, 78);
            this.htbPercentage.Name = "htbPercentage";
            this.htbPercentage.Size = new Size(100, 20);
            this.htbPercentage.TabIndex = 1;
            // 
            // chkSchemes
            // 
            this.chkSchemes.AutoSize = true;
            this.chkSchemes.Location = new Point(15, 108);
            this.chkSchemes.Name = "chkSchemes";
            this.chkSchemes.TabIndex = 2;
            this.chkSchemes.Text = "Atualizar também os planos em vigor";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(229, 140);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.OnConfirmClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(310, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "C&ancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgAlterProductValue
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 175);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblPercentage);
            this.Controls.Add(this.htbPercentage);
            this.Controls.Add(this.chkSchemes);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAlterProductValue";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Reajustar todos os Valores...";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

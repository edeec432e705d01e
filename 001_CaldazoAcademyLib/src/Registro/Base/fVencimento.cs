/*
 * Form telling the user the license has expired and how many days of an extra period remain, with
 * a link that opens the renewal URL. Inicializar fills the bar, message and URL but does not show
 * the form, so callers call it before ShowDialog; Continuar closes it with DialogResult.OK.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Registro.Base
{
    public class fVencimento : Form
    {
        private string mstrUrlRenovacao;
        private IContainer components;
        private ProgressBar pgbVencimento;
        private Label lblMensagem;
        private Button btnContinuar;
        private LinkLabel lnkUrlRenovacao;

        public fVencimento() => InitializeComponent();

        public void Inicializar(int intDiasRestantes, string strUrlRenovacao)
        {
            // The bar spans a fixed 15 days, so intDiasRestantes must be 0 to 15 or setting Value
            // throws; 5 days fills a third.
            pgbVencimento.Maximum = 15;
            pgbVencimento.Value = intDiasRestantes;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Sua licença venceu.");
            stringBuilder.Append("Agora você está utilizando um um prazo adicional.\n");
            stringBuilder.Append("Falta ").Append(intDiasRestantes);
            stringBuilder.Append(" dias para seu prazo de utilização adicionar expirar");
            lblMensagem.Text = stringBuilder.ToString();
            mstrUrlRenovacao = strUrlRenovacao;
        }

        private void lnkUrlRenovacao_LinkClicked(
          object sender,
          LinkLabelLinkClickedEventArgs e) => Process.Start(mstrUrlRenovacao);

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
            pgbVencimento = new ProgressBar();
            lblMensagem = new Label();
            btnContinuar = new Button();
            lnkUrlRenovacao = new LinkLabel();
            SuspendLayout();
            pgbVencimento.Location = new Point(11, 84);
            pgbVencimento.Name = "pgbVencimento";
            pgbVencimento.Size = new Size(332, 23);
            pgbVencimento.TabIndex = 0;
            lblMensagem.BackColor = Color.Transparent;
            lblMensagem.Location = new Point(12, 50);
            lblMensagem.Name = "lblMensagem";
            lblMensagem.Size = new Size(331, 21);
            lblMensagem.TabIndex = 1;
            lblMensagem.Text = "[mensagem]";
            lblMensagem.TextAlign = ContentAlignment.MiddleCenter;
            btnContinuar.DialogResult = DialogResult.OK;
            btnContinuar.Location = new Point(227, 154);
            btnContinuar.Name = "btnContinuar";
            btnContinuar.Size = new Size(116, 23);
            btnContinuar.TabIndex = 2;
            btnContinuar.Text = "Continuar ...";
            btnContinuar.UseVisualStyleBackColor = true;
            lnkUrlRenovacao.AutoSize = true;
            lnkUrlRenovacao.BackColor = Color.Transparent;
            lnkUrlRenovacao.Location = new Point(8, 119);
            lnkUrlRenovacao.Name = "lnkUrlRenovacao";
            lnkUrlRenovacao.Size = new Size(179, 13);
            lnkUrlRenovacao.TabIndex = 3;
            lnkUrlRenovacao.TabStop = true;
            lnkUrlRenovacao.Text = "Clique aqui para renovar sua licença";
            lnkUrlRenovacao.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkUrlRenovacao_LinkClicked);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(355, 189);
            Controls.Add(lblMensagem);
            Controls.Add(btnContinuar);
            Controls.Add(lnkUrlRenovacao);
            Controls.Add(pgbVencimento);
            MaximizeBox = false;
            Name = "fVencimento";
            Text = "Registro";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

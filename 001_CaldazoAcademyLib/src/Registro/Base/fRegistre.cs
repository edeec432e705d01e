/*
 * Modal notice showing the remaining evaluation days as text and as a progress bar;
 * MostraTelaDeRegistro fills both and blocks until OK, which carries DialogResult.OK, closes it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Registro.Base
{
    public class fRegistre : Form
    {
        private IContainer components;
        protected ProgressBar pbProgresso;
        protected Label lblMensagem;
        protected Button btnOK;

        public fRegistre() => InitializeComponent();

        public void MostraTelaDeRegistro(int intNumDias, int intValidadeTotal)
        {
            lblMensagem.Text = "Falta " + intNumDias + " dias para sua licença de avaliação terminar...";
            // Maximum is set first so Value is checked against the new range; a Value above it
            // throws, while 10 of 30 fills a third.
            pbProgresso.Maximum = intValidadeTotal;
            pbProgresso.Value = intNumDias;
            ShowDialog();
        }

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
            pbProgresso = new ProgressBar();
            lblMensagem = new Label();
            btnOK = new Button();
            SuspendLayout();
            pbProgresso.Location = new Point(10, 126);
            pbProgresso.Name = "pbProgresso";
            pbProgresso.Size = new Size(381, 23);
            pbProgresso.TabIndex = 0;
            lblMensagem.AutoSize = true;
            lblMensagem.BackColor = Color.Transparent;
            lblMensagem.Location = new Point(12, 101);
            lblMensagem.Name = "lblMensagem";
            lblMensagem.Size = new Size(64, 13);
            lblMensagem.TabIndex = 1;
            lblMensagem.Text = "[mensagem]";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(255, 158);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(136, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "Ok";
            btnOK.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(405, 204);
            Controls.Add(lblMensagem);
            Controls.Add(btnOK);
            Controls.Add(pbProgresso);
            Name = "fRegistre";
            Text = "Registro";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

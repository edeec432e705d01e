/*
 * Modal registration form whose setup comes through Validar, which stores the software code, keys,
 * confirmation file name and URLs in fields and reports whether the dialog closed with OK. The
 * expiry date round-trips through a one-line confirmation file in the AllThingsManager work
 * directory: RegistraConfirmacaoDeSenha writes mdtVencimento as ddMMyyyy through
 * Encrypta.GeraNumero, and DataVencimento reads it back through DesgeraNumero with the same manual
 * registration key, so Validar must run before either.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Registro.Base
{
    public class fProtecao : Form
    {
        private long mlngCodigoDoSoftware;
        private long mlngChaveSoftware;
        private long mlngChaveRegistroManual;
        private LinkLabel linkLabel1;
        private Label label4;
        private TextBox tbEmail;
        private Label label3;
        private TextBox tbSenha;
        private Label label2;
        private Label label1;
        private Button btnReceberSenha;
        private Button btnOK;
        private string mstrUrlRenovacao;
        private IContainer components;
        private DateTime mdtVencimento = DateTime.Now;
        private string mstrNomeDoArquivoDeConfirmacao = string.Empty;
        private string mstrUrlRetiradaDeSenha = string.Empty;

        public fProtecao()
        {
            // Overrides the field initializer, so a new form's expiry is 360 days after
            // construction.
            mdtVencimento = DateTime.Now + new TimeSpan(360, 0, 0, 0);
            InitializeComponent();
        }

        internal bool Validar(
          long lngCodigoDoSoftware,
          long lngChaveSoftware,
          string strNomeDoArquivoDeConfirmacao,
          string strUrlRetiradaDeSenha,
          long lngChaveRegistroManual,
          string strUrlRenovacao)
        {
            mstrUrlRenovacao = strUrlRenovacao;
            mlngChaveRegistroManual = lngChaveRegistroManual;
            mstrUrlRetiradaDeSenha = strUrlRetiradaDeSenha;
            mstrNomeDoArquivoDeConfirmacao = strNomeDoArquivoDeConfirmacao;
            // Stored as its absolute value; Math.Abs throws OverflowException for long.MinValue.
            mlngCodigoDoSoftware = Math.Abs(lngCodigoDoSoftware);
            mlngChaveSoftware = lngChaveSoftware;
            // Blocks until the form closes and returns true only for DialogResult.OK; closing any
            // other way yields false.
            return ShowDialog() == DialogResult.OK;
        }

        private void linkLabel1_LinkClicked(
          object sender,
          LinkLabelLinkClickedEventArgs e)
        {
        }

        protected virtual void SaveEmail(string email)
        {
        }

        protected virtual void OnRegistered()
        {
        }

        public DateTime DataVencimento
        {
            get
            {
                // The path is a plain concatenation, so WorkDirectory must end with a separator,
                // and a missing file throws here.
                StreamReader streamReader = new StreamReader(SingletonPattern<AllThingsManager>.Instance.WorkDirectory + mstrNomeDoArquivoDeConfirmacao);
                string StrToDescrypt = streamReader.ReadLine();
                Encrypta encrypta = new Encrypta();
                string src = encrypta.DesgeraNumero(StrToDescrypt, mlngChaveRegistroManual);
                // Pads a one-digit day: a 7-character dMMyyyy becomes 0dMMyyyy. Only one zero is
                // added, so a shorter result makes Substring below throw.
                if (src.Length < 8)
                {
                    src = "0" + src;
                }

                streamReader.Close();
                // Characters 0-1 are the day, 2-3 the month and 4-7 the year, matching what
                // RegistraConfirmacaoDeSenha writes.
                return new DateTime(Convert.ToInt16(src.Substring(4, 4)), Convert.ToInt16(src.Substring(2, 2)), Convert.ToInt16(src.Substring(0, 2)));
            }
        }

        private void btnReceberSenha_Click(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        private void RegistraConfirmacaoDeSenha()
        {
            StreamWriter streamWriter = new StreamWriter(SingletonPattern<AllThingsManager>.Instance.WorkDirectory + mstrNomeDoArquivoDeConfirmacao);
            Encrypta encrypta = new Encrypta();
            // The 8-character ddMMyyyy text is what DataVencimento slices by fixed offsets, so
            // format and key must match there.
            streamWriter.WriteLine(encrypta.GeraNumero(mdtVencimento.ToString("ddMMyyyy"), mlngChaveRegistroManual));
            streamWriter.Close();
        }

        private void InitializeComponent()
        {
            linkLabel1 = new LinkLabel();
            label4 = new Label();
            tbEmail = new TextBox();
            label3 = new Label();
            tbSenha = new TextBox();
            label2 = new Label();
            label1 = new Label();
            btnReceberSenha = new Button();
            btnOK = new Button();
            SuspendLayout();
            linkLabel1.AutoSize = true;
            linkLabel1.BackColor = Color.Transparent;
            linkLabel1.Location = new Point(12, 130);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(183, 13);
            linkLabel1.TabIndex = 18;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Clique aqui para entrar em nosso site.";
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Location = new Point(12, 117);
            label4.Name = "label4";
            label4.Size = new Size(323, 13);
            label4.TabIndex = 17;
            label4.Text = "Caso ainda não tenha comprado sua licença clique no link abaixo..";
            tbEmail.Location = new Point(15, 52);
            tbEmail.Name = "tbEmail";
            tbEmail.Size = new Size(211, 20);
            tbEmail.TabIndex = 11;
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.Location = new Point(12, 9);
            label3.Name = "label3";
            label3.Size = new Size(283, 13);
            label3.TabIndex = 16;
            label3.Text = "Digite seu email no campo abaixo para receber sua senha.";
            tbSenha.Location = new Point(16, 91);
            tbSenha.Name = "tbSenha";
            tbSenha.Size = new Size(211, 20);
            tbSenha.TabIndex = 14;
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Location = new Point(13, 75);
            label2.Name = "label2";
            label2.Size = new Size(41, 13);
            label2.TabIndex = 13;
            label2.Text = "Senha:";
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Location = new Point(12, 36);
            label1.Name = "label1";
            label1.Size = new Size(35, 13);
            label1.TabIndex = 12;
            label1.Text = "Email:";
            btnReceberSenha.Location = new Point(232, 52);
            btnReceberSenha.Name = "btnReceberSenha";
            btnReceberSenha.Size = new Size(101, 23);
            btnReceberSenha.TabIndex = 10;
            btnReceberSenha.Text = "Receber Senha";
            btnReceberSenha.UseVisualStyleBackColor = true;
            btnOK.Location = new Point(233, 91);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(101, 23);
            btnOK.TabIndex = 15;
            btnOK.Text = "Ok";
            btnOK.UseVisualStyleBackColor = true;
            ClientSize = new Size(346, 160);
            Controls.Add(linkLabel1);
            Controls.Add(label4);
            Controls.Add(tbEmail);
            Controls.Add(label3);
            Controls.Add(tbSenha);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnReceberSenha);
            Controls.Add(btnOK);
            Name = "fProtecao";
            Text = "Registro";
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

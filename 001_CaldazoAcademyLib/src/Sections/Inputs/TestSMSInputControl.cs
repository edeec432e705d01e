/*
 * Provides a small panel that sends a test SMS to a phone number the user types, using credentials
 * passed to the constructor. Confirm validates the number's digits, then builds a query URL from
 * the URL-encoded credentials and a fixed encoded message. It downloads the gateway's reply and
 * reads the first space-separated token as a status code, which selects the text shown in a
 * MessageBox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalnoZa.MeldelixText;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class TestSMSInputControl : InputControl
    {
        string _smsUser;
        string _smsPassword;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private PhoneTextBox ktbPhone;

        /// <summary>
        /// This constructor only builds the layout and leaves both credentials null.
        /// </summary>
        public TestSMSInputControl()
        {
            InitializeComponent();
        }

        public TestSMSInputControl(string smsUser, string smsPassword)
        {
            this._smsUser = smsUser;
            this._smsPassword = smsPassword;
            InitializeComponent();
        }

        private bool ValidateFields()
        {
            HideMessage();

            // The pattern has no anchors, so any run of 10 or 11 digits in the digits-only string
            // passes; for example, "(11) 98765-4321" strips to 11987654321 and matches, while 9
            // digits fail.
            if (ErrorOnCondition(!System.Text.RegularExpressions.Regex.IsMatch(Util.StringUtil.GetOnlyNumbers(ktbPhone.Text), "[0-9]{10,11}"), ktbPhone, true,
                "É necessário preencher corretamente o campo do telefone para teste."))
            {
                return false;
            }
            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                TestSMS();
            }
        }

        public void TestSMS()
        {
            string urlRequestCode = "http://smsmarket.com.br/plataforma/api5.php?usuario={0}&senha={1}&destinatario={2}&msg={3}";

            System.Net.WebClient wc = new System.Net.WebClient();

            string destination = Util.StringUtil.GetOnlyNumbers(ktbPhone.Text);
            string msg = System.Web.HttpUtility.UrlEncode("SMS para teste: Intellibody.");
            // -1000 is the fallback that stays in place when the request or the parse fails, and
            // it leads to the silent default branch.
            int resultCode = -1000;

            try
            {
                string url = string.Format(urlRequestCode, System.Web.HttpUtility.UrlEncode(_smsUser), System.Web.HttpUtility.UrlEncode(_smsPassword), destination, msg);
                string result = wc.DownloadString(url);
                // The first space-separated token of the reply is converted, with the current
                // resultCode passed as the fallback argument.
                resultCode = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(result.Split(' ')[0], resultCode);
            }
            catch
            {
            }

            // Codes 0, 10, 20, 30 and 999 each show a dialog; any other value, including -1000
            // after a failed request, shows nothing.
            switch (resultCode)
            {
                case 0:
                    MessageBox.Show(@"Mensagem enviada para a pilha do sistema SMSMarket. Dentro de algum tempo a 
                                    mensagem será enviada, dependendo do tráfego nesse sistema.");
                    break;
                case 10:
                    MessageBox.Show(@"Erro no envio - Parâmetros msg com tamanho maior que o limite
                                                máximo ou Celular destinatário está incompleto ou 
                                                inválido. Verifique o formato do parâmetro.");
                    break;
                case 20:
                    MessageBox.Show(@"Saldo Insuficiente - O limite de créditos de sua conta foi atingido.
                                                Contate nosso suporte da SmsMarket para verificação/liberação.");
                    break;
                case 30:
                    MessageBox.Show(@"Usuário ou Senha Incorretos - Erro de autenticação. Verifique os parâmetros
                                              “usuario” e “senha”.");
                    break;
                case 999:
                    MessageBox.Show(@"O site da SmsMarket ou sua internet estão com problemas");
                    break;
                default:
                    break;
            }

        }

        private void ClearFields()
        {
            ktbPhone.Text = string.Empty;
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
            this.label1 = new System.Windows.Forms.Label();
            this.ktbPhone = new TalnoZa.MeldelixText.PhoneTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.ktbPhone);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 95);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 95);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 124);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(625, 152);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Número para Teste:";
            // 
            // ktbPhone
            // 
            this.ktbPhone.Blocked = false;
            this.ktbPhone.CollectionBehavior = TalnoZa.MeldelixText.MeldelixTextBox.CollectionFillingBehavior.Simple;
            this.ktbPhone.DontProcessValidating = false;
            this.ktbPhone.DontValidate = false;
            this.ktbPhone.EnableAsyncSearch = false;
            this.ktbPhone.InputType = TalnoZa.MeldelixText.MeldelixTextBox.InputTypes.String;
            this.ktbPhone.IsDigits = false;
            this.ktbPhone.IsDropDown = false;
            this.ktbPhone.IsFloat = false;
            this.ktbPhone.Location = new System.Drawing.Point(20, 26);
            this.ktbPhone.MaxTextLength = int.MaxValue;
            this.ktbPhone.Name = "ktbPhone";
            this.ktbPhone.PopupTimeout = 1000;
            this.ktbPhone.SelectedItem = null;
            this.ktbPhone.ShowPopDown = false;
            this.ktbPhone.ShowPopupOnEnter = false;
            this.ktbPhone.Size = new System.Drawing.Size(137, 20);
            this.ktbPhone.TabIndex = 42;
            this.ktbPhone.UseItemsAsHeader = false;
            // 
            // TestSMSInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TestSMSInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

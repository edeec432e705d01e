/*
 * Edits one stored outgoing-mail account (address, password, SMTP host, port, SSL and
 * authentication flags, hourly sending rate) inside the shared InputControl frame. For editing,
 * LoadFields reads the record named by the row's "id" column into _academyContact and fills the
 * boxes. Confirming routes by InputRole through the permission manager to Insert, which builds a
 * new record, or to Update, which writes back into the loaded one. The password is decrypted for
 * display and encrypted again on save with the same key. The test button sends mail using the
 * values on screen, not the stored ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SoftwareERP.Lib.Security;
using TalnoZa;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using AccessProfilePermissions = Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace CustomerRelationshipPlugin.Sections.Inputs
{
    public class AcademyContactInputControl : InputControl
    {
        /// <summary>
        /// Loaded by LoadFields and changed in place by Update; it stays null until LoadFields has
        /// run, so the edit path depends on that call.
        /// </summary>
        private AcademyContact _academyContact;
        public long PersonId { get; set; }
        
        public AcademyContactInputControl()
            :base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Base loading runs first, and then the "id" value of InputDataRow picks the record. The
        /// stored password is decrypted with AllThingsManager.CriptoKey, so the masked box holds
        /// plain text.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();
            this._academyContact = new AcademyContact(Convert.ToInt64(InputDataRow["id"]));
            this.htbPort.Text = DataConvert.ToString(this._academyContact.Port);
            this.htbMailSpeed.Text = DataConvert.ToString(this._academyContact.SpeedMailsHour);
            this.htbSmtp.Text = DataConvert.ToString(this._academyContact.SMTP);
            this.htbMail.Text = DataConvert.ToString(this._academyContact.EmailAddress);
            this.htbPassword.Text = RijnDaelEncryption.Decrypt(this._academyContact.EcryptedPassword, AllThingsManager.CriptoKey);
            this.chbEnableSsl.Checked = this._academyContact.EnableSSL;
            this.chbUseDefaultCredentials.Checked = this._academyContact.UseDefaultCredentials;
                
        }
    

        /// <summary>
        /// Returns true whatever the boxes hold, so OnConfirmClicked always goes on to the role
        /// switch.
        /// </summary>
        private bool ValidateFields()
        {
                      
            return true;
        }

        /// <summary>
        /// Only the Insert and Edit roles act; any other InputRole leaves the click without effect.
        /// The save is passed as a lambda to the permission manager's Evaluate instead of being
        /// called directly.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (this.ValidateFields())
            {
                switch (this.InputRole)
                {
                    case InputRoles.Insert:
                        SingletonPattern<AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => this.Insert());
                        break;
                    case InputRoles.Edit:
                        SingletonPattern<AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => this.Update());
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a fresh record from the boxes, saves it, refreshes the table and shows a
        /// confirmation naming the address; HideMessage clears any earlier message first.
        /// </summary>
        [PermissionRequired(@"Relacionamento com Clientes\Email/Contatos Auxiliares\Inserir")]
        public void Insert()
        {
            AcademyContact acadContact = new AcademyContact();
            acadContact.EmailAddress = DataConvert.ToString(this.htbMail.Text);
            acadContact.EcryptedPassword = RijnDaelEncryption.Encrypt(this.htbPassword.Text, AllThingsManager.CriptoKey);
            acadContact.SMTP = DataConvert.ToString(this.htbSmtp.Text);
            acadContact.Port = DataConvert.ToInt32(this.htbPort.Text);
            acadContact.EnableSSL = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToBoolean(this.chbEnableSsl.Checked);
            acadContact.UseDefaultCredentials = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToBoolean(this.chbUseDefaultCredentials.Checked);
            acadContact.SpeedMailsHour = DataConvert.ToInt32(this.htbMailSpeed.Text);

            acadContact.Insert();

            this.RefreshTable();
            this.ClearFields();
            this.HideMessage();
            ShowMessage(MessageTypes.Warning, string.Format("Email/Contato '{0}' cadastrado com sucesso!", acadContact.EmailAddress));
        }

        /// <summary>
        /// Copies the boxes onto the record from LoadFields, re-encrypting the typed password,
        /// saves it, then refreshes both the table and the edited row.
        /// </summary>
        [PermissionRequired(@"Relacionamento com Clientes\Email/Contatos Auxiliares\Alterar")]
        public void Update()
        {
            this._academyContact.EmailAddress = DataConvert.ToString(this.htbMail.Text);
            this._academyContact.EcryptedPassword = RijnDaelEncryption.Encrypt(this.htbPassword.Text, AllThingsManager.CriptoKey);
            this._academyContact.SMTP = DataConvert.ToString(this.htbSmtp.Text);
            this._academyContact.Port = DataConvert.ToInt32(this.htbPort.Text);
            this._academyContact.EnableSSL = DataConvert.ToBoolean(this.chbEnableSsl.Checked);
            this._academyContact.UseDefaultCredentials = DataConvert.ToBoolean(this.chbUseDefaultCredentials.Checked);
            this._academyContact.SpeedMailsHour = DataConvert.ToInt32(this.htbMailSpeed.Text);

            this._academyContact.Update();

            this.RefreshTable();
            this.RefreshRow(this.InputDataRow);
            ShowMessage(MessageTypes.Warning, string.Format("Dados do contato/email auxiliar '{0}' alterados com sucesso!", this._academyContact.EmailAddress));
        }

        /// <summary>
        /// Sends one message from the typed address to that same address, so the settings can be
        /// checked before saving. Each failure shows a message box and returns before sending.
        /// </summary>
        private void btnSendEmail_Click(object sender, EventArgs e)
        {

            string mailUser = this.htbMail.Text;
            string password = this.htbPassword.Text;
            string smtp = this.htbSmtp.Text;
            string port = this.htbPort.Text;
            bool enableSSL = this.chbEnableSsl.Checked;
            bool useDefaultCredentials = this.chbUseDefaultCredentials.Checked;

            System.Net.Mail.SmtpClient SmtpServer = new System.Net.Mail.SmtpClient(Convert.ToString(smtp));
            SmtpServer.UseDefaultCredentials = useDefaultCredentials;
            SmtpServer.EnableSsl = enableSSL;
            
            // Credentials is assigned after UseDefaultCredentials; both set the same underlying
            // credential, so this explicit pair is what the client keeps.
            System.Net.NetworkCredential cred = new System.Net.NetworkCredential(mailUser, password);
            SmtpServer.Credentials = cred;
            // Convert.ToInt32 rejects non-numeric text, and the Port setter rejects zero or
            // negatives; the bare catch turns both, e.g. "abc" or "0", into the port warning.
            try
            {
                SmtpServer.Port = Convert.ToInt32(port);
            }
            catch
            {
                MessageBox.Show("A porta de envio está preenchida de forma incorreta !");
                return;
            }
            System.Net.Mail.MailMessage mailmax = new System.Net.Mail.MailMessage();
            try
            {
                mailmax.From = new System.Net.Mail.MailAddress(mailUser);
                mailmax.To.Add(mailUser.Replace(" ", ""));
            }
            catch (Exception)
            {
                MessageBox.Show("O email usado é inválido !");
                return;
            }
            mailmax.Subject = "Teste de envio de emails do IntelliBody";
            mailmax.Body = "Prezado usuário,\r\n\r\nO envio de emails do IntelliBody está configurado de forma correta.\r\n\r\nAtt\r\nEquipe Caldazo";

            // Connection, authentication and server refusals land here, with the exception text
            // appended.
            try
            {
                SmtpServer.Send(mailmax);
            }
            catch (Exception err)
            {
                MessageBox.Show("Não está sendo possível enviar o email de teste. verifique suas configurações ! ( " + err.Message + ")");
                return;
            }
            MessageBox.Show("Foi enviado um email de teste para o endereço : " + mailUser + ".\r\nEsse email deverá chegar em aproximadamente 5 minutos.\r\nVerifique para ter certeza que a configuração está correta.");
        }

        


        private void ClearFields()
        {              
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the text boxes, checkboxes and test button in the inherited pnlUserArea and wires
        /// the click. The password box masks its text, "Autenticar" starts checked and the rate box
        /// starts at "100".
        /// </summary>
        private void InitializeComponent()
        {
            this.htbMail = new TalnoZa.HyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.htbPassword = new TalnoZa.HyperTextBox();
            this.htbSmtp = new TalnoZa.HyperTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.htbPort = new TalnoZa.HyperTextBox();
            this.chbEnableSsl = new System.Windows.Forms.CheckBox();
            this.chbUseDefaultCredentials = new System.Windows.Forms.CheckBox();
            this.htbMailSpeed = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSendEmail = new System.Windows.Forms.Button();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.btnSendEmail);
            this.pnlUserArea.Controls.Add(this.htbMail);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbPassword);
            this.pnlUserArea.Controls.Add(this.htbSmtp);
            this.pnlUserArea.Controls.Add(this.label5);
            this.pnlUserArea.Controls.Add(this.label6);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbPort);
            this.pnlUserArea.Controls.Add(this.chbEnableSsl);
            this.pnlUserArea.Controls.Add(this.chbUseDefaultCredentials);
            this.pnlUserArea.Controls.Add(this.htbMailSpeed);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 149);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 149);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            this.pnlButtons.TabIndex = 0;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 178);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(625, 206);
            // 
            // htbMail
            // 
            this.htbMail.Blocked = false;
            this.htbMail.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbMail.DontProcessValidating = false;
            this.htbMail.DontValidate = false;
            this.htbMail.IsDigits = false;
            this.htbMail.IsDropDown = false;
            this.htbMail.Location = new System.Drawing.Point(24, 25);
            this.htbMail.MaxTextLength = int.MaxValue;
            this.htbMail.Name = "htbMail";
            this.htbMail.SelectedItem = null;
            this.htbMail.ShowPopDown = false;
            this.htbMail.Size = new System.Drawing.Size(246, 20);
            this.htbMail.TabIndex = 38;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(273, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Senha";
            // 
            // htbPassword
            // 
            this.htbPassword.Blocked = false;
            this.htbPassword.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbPassword.DontProcessValidating = false;
            this.htbPassword.DontValidate = false;
            this.htbPassword.IsDigits = false;
            this.htbPassword.IsDropDown = false;
            this.htbPassword.Location = new System.Drawing.Point(276, 25);
            this.htbPassword.MaxTextLength = int.MaxValue;
            this.htbPassword.Name = "htbPassword";
            this.htbPassword.SelectedItem = null;
            this.htbPassword.ShowPopDown = false;
            this.htbPassword.Size = new System.Drawing.Size(168, 20);
            this.htbPassword.TabIndex = 36;
            this.htbPassword.UseSystemPasswordChar = true;
            // 
            // htbSmtp
            // 
            this.htbSmtp.Blocked = false;
            this.htbSmtp.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbSmtp.DontProcessValidating = false;
            this.htbSmtp.DontValidate = false;
            this.htbSmtp.IsDigits = false;
            this.htbSmtp.IsDropDown = false;
            this.htbSmtp.Location = new System.Drawing.Point(24, 64);
            this.htbSmtp.MaxTextLength = int.MaxValue;
            this.htbSmtp.Name = "htbSmtp";
            this.htbSmtp.SelectedItem = null;
            this.htbSmtp.ShowPopDown = false;
            this.htbSmtp.Size = new System.Drawing.Size(129, 20);
            this.htbSmtp.TabIndex = 34;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(21, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Smtp";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 39;
            this.label6.Text = "E-mail";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(156, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Porta";
            // 
            // htbPort
            // 
            this.htbPort.Blocked = false;
            this.htbPort.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbPort.DontProcessValidating = false;
            this.htbPort.DontValidate = false;
            this.htbPort.IsDigits = false;
            this.htbPort.IsDropDown = false;
            this.htbPort.Location = new System.Drawing.Point(159, 64);
            this.htbPort.MaxTextLength = int.MaxValue;
            this.htbPort.Name = "htbPort";
            this.htbPort.SelectedItem = null;
            this.htbPort.ShowPopDown = false;
            this.htbPort.Size = new System.Drawing.Size(111, 20);
            this.htbPort.TabIndex = 42;
            // 
            // chbEnableSsl
            // 
            this.chbEnableSsl.AutoSize = true;
            this.chbEnableSsl.Location = new System.Drawing.Point(356, 67);
            this.chbEnableSsl.Name = "chbEnableSsl";
            this.chbEnableSsl.Size = new System.Drawing.Size(46, 17);
            this.chbEnableSsl.TabIndex = 40;
            this.chbEnableSsl.Text = "SSL";
            this.chbEnableSsl.UseVisualStyleBackColor = true;
            // 
            // chbUseDefaultCredentials
            // 
            this.chbUseDefaultCredentials.AutoSize = true;
            this.chbUseDefaultCredentials.Checked = true;
            this.chbUseDefaultCredentials.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbUseDefaultCredentials.Location = new System.Drawing.Point(276, 67);
            this.chbUseDefaultCredentials.Name = "chbUseDefaultCredentials";
            this.chbUseDefaultCredentials.Size = new System.Drawing.Size(74, 17);
            this.chbUseDefaultCredentials.TabIndex = 43;
            this.chbUseDefaultCredentials.Text = "Autenticar";
            this.chbUseDefaultCredentials.UseVisualStyleBackColor = true;
            // 
            // htbMailSpeed
            // 
            this.htbMailSpeed.Blocked = false;
            this.htbMailSpeed.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbMailSpeed.DontProcessValidating = false;
            this.htbMailSpeed.DontValidate = false;
            this.htbMailSpeed.IsDigits = false;
            this.htbMailSpeed.IsDropDown = false;
            this.htbMailSpeed.Location = new System.Drawing.Point(24, 107);
            this.htbMailSpeed.MaxTextLength = int.MaxValue;
            this.htbMailSpeed.Name = "htbMailSpeed";
            this.htbMailSpeed.SelectedItem = null;
            this.htbMailSpeed.ShowPopDown = false;
            this.htbMailSpeed.Size = new System.Drawing.Size(115, 20);
            this.htbMailSpeed.TabIndex = 45;
            this.htbMailSpeed.Text = "100";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(21, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 44;
            this.label3.Text = "Velocidade (mails/hora)";
            // 
            // btnSendEmail
            // 
            this.btnSendEmail.Location = new System.Drawing.Point(276, 104);
            this.btnSendEmail.Name = "btnSendEmail";
            this.btnSendEmail.Size = new System.Drawing.Size(163, 23);
            this.btnSendEmail.TabIndex = 46;
            this.btnSendEmail.Text = "Enviar Email de Teste";
            this.btnSendEmail.UseVisualStyleBackColor = true;
            this.btnSendEmail.Click += new System.EventHandler(this.btnSendEmail_Click);
            // 
            // AcademyContactInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AcademyContactInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 206);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private TalnoZa.HyperTextBox htbMail;
        private System.Windows.Forms.Label label2;
        private TalnoZa.HyperTextBox htbPassword;
        private TalnoZa.HyperTextBox htbSmtp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private TalnoZa.HyperTextBox htbPort;
        private System.Windows.Forms.CheckBox chbEnableSsl;
        private System.Windows.Forms.CheckBox chbUseDefaultCredentials;
        private TalnoZa.HyperTextBox htbMailSpeed;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSendEmail;
    }
}

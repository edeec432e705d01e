using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.OnlineSettings
{
    /// <summary>
    /// The login to the mobile apps' service (Timeline) that OnlineSettingsPage opens: the view of
    /// OnlineSettingsPresenter. Entering or creating an account saves it and closes with OK.
    /// </summary>
    public class DlgOnlineSettings : Form, IOnlineSettingsView
    {
        private readonly IOnlineSettingsPresenter _presenter;

        private Label lblCurrent;
        private Label lblEmail;
        private TextBox txtEmail;
        private Label lblPassword;
        private TextBox txtPassword;
        private LinkLabel lnkForgotPassword;
        private Button btnLogin;
        private Button btnCreate;
        private Button btnCancel;

        public DlgOnlineSettings()
        {
            InitializeComponent();
            // Created after InitializeComponent, because Initialize calls ShowConfig or ShowLogin,
            // which write to the labels and text box.
            _presenter = new OnlineSettingsPresenter(this, new OnlineSettingsAdapter());
            _presenter.Initialize();
        }

        #region IOnlineSettingsView Members

        public void ShowErrorMessage(string message)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowConfig(LoginModel model)
        {
            lblCurrent.Text = "Conectado como " + model.Email + ". Informe outra conta para trocar.";
            // Only the e-mail is filled in; the password box stays empty.
            txtEmail.Text = model.Email;
        }

        public void ShowLogin()
        {
            lblCurrent.Text = "Informe a conta dos aplicativos dos dispositivos móveis.";
        }

        #endregion

        private LoginModel CurrentModel()
        {
            // The e-mail is trimmed but the password is not, so spaces typed in a password are
            // kept.
            return new LoginModel { Email = txtEmail.Text.Trim(), Password = txtPassword.Text };
        }

        private void OnLoginClick(object sender, EventArgs e)
        {
            // The dialog closes only when the presenter reports success; otherwise it stays open
            // for another try.
            if (_presenter.TryLoginUser(CurrentModel()))
                DialogResult = DialogResult.OK;
        }

        private void OnCreateClick(object sender, EventArgs e)
        {
            if (_presenter.TryCreateUser(CurrentModel()))
                DialogResult = DialogResult.OK;
        }

        private void OnForgotPasswordClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The confirmation shows only if this returns. Any exception, whatever its cause,
                // is reported as a communication error.
                _presenter.ForgotMyPassword(txtEmail.Text.Trim());
                MessageBox.Show(this, "Uma nova senha foi enviada para o e-mail informado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                ShowErrorMessage("Erro de comunicação com o servidor.");
            }
        }

        private void InitializeComponent()
        {
            this.lblCurrent = new Label();
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lnkForgotPassword = new LinkLabel();
            this.btnLogin = new Button();
            this.btnCreate = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            this.lblCurrent.Location = new Point(12, 9);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new Size(360, 30);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(12, 47);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(82, 44);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(290, 21);
            this.txtEmail.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 74);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Senha:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(82, 71);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(290, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lnkForgotPassword
            // 
            this.lnkForgotPassword.AutoSize = true;
            this.lnkForgotPassword.Location = new Point(79, 98);
            this.lnkForgotPassword.Name = "lnkForgotPassword";
            this.lnkForgotPassword.TabIndex = 2;
            this.lnkForgotPassword.Text = "Esqueci minha senha";
            this.lnkForgotPassword.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnForgotPasswordClick);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(135, 124);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "&Entrar";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.OnLoginClick);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new Point(216, 124);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(75, 23);
            this.btnCreate.TabIndex = 4;
            this.btnCreate.Text = "C&riar conta";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new EventHandler(this.OnCreateClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgOnlineSettings
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 159);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lnkForgotPassword);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOnlineSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Aplicativos dos Dispositivos Móveis";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

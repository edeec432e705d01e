using System;
using System.Drawing;
using System.Windows.Forms;
using UpdateClient.Proxy;

namespace UpdateClient
{
    /// <summary>
    /// Asks for the proxy settings when the connection check fails. OK stores them through
    /// ProxyConfig and applies them; the verifier then checks the connection again.
    /// </summary>
    public class DlgProxyConfig : Form
    {
        /// <summary>
        /// Created with the form, so the fields show the settings stored when the dialog is opened.
        /// </summary>
        private readonly ProxyConfig _proxyConfig = new ProxyConfig();
        private readonly CheckBox chkUsingProxy = new CheckBox();
        private readonly CheckBox chkUsingLogin = new CheckBox();
        private readonly TextBox txtLogin = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        public DlgProxyConfig()
        {
            Text = "Configuração de Proxy";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 170);

            chkUsingProxy.Text = "Usar o proxy do sistema";
            chkUsingProxy.SetBounds(12, 12, 276, 20);
            chkUsingLogin.Text = "O proxy exige autenticação";
            chkUsingLogin.SetBounds(12, 38, 276, 20);
            AddLabel("Usuário:", 66);
            txtLogin.SetBounds(90, 64, 198, 20);
            AddLabel("Senha:", 94);
            txtPassword.SetBounds(90, 92, 198, 20);
            // Masks the password as it is typed.
            txtPassword.UseSystemPasswordChar = true;
            btnOk.Text = "&OK";
            btnOk.SetBounds(132, 132, 75, 23);
            // Setting DialogResult closes the dialog only after the Click handler has run. This
            // means the settings are applied before ShowDialog returns.
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Click += btnOk_Click;
            btnCancel.Text = "&Cancelar";
            btnCancel.SetBounds(213, 132, 75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { chkUsingProxy, chkUsingLogin, txtLogin, txtPassword, btnOk, btnCancel });
            AcceptButton = btnOk;
            // Escape and Cancel close without touching ProxyConfig, so the stored settings stay as
            // they were.
            CancelButton = btnCancel;

            chkUsingProxy.Checked = _proxyConfig.UsingProxy;
            chkUsingLogin.Checked = _proxyConfig.UsingLogin;
            txtLogin.Text = _proxyConfig.Login;
            txtPassword.Text = _proxyConfig.Password;
        }

        /// <summary>
        /// Labels take the left column, from x 12 and 76 wide, and the text boxes start at x 90 on
        /// the same row.
        /// </summary>
        private void AddLabel(string text, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, top, 76, 20);
            Controls.Add(label);
        }

        /// <summary>
        /// All four values are set before ApplyChanges, so they are applied together. Login and
        /// password are stored even when authentication is unchecked.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _proxyConfig.UsingProxy = chkUsingProxy.Checked;
            _proxyConfig.UsingLogin = chkUsingLogin.Checked;
            _proxyConfig.Login = txtLogin.Text;
            _proxyConfig.Password = txtPassword.Text;
            _proxyConfig.ApplyChanges();
        }
    }
}

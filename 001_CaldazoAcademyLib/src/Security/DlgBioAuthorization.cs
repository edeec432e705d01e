using System;
using System.Drawing;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Security
{
    /// <summary>
    /// Asks for the password (or the fingerprint) of a user who may do an operation, as
    /// PermissionManager does when the current user lacks the permission or the session password
    /// expired. On OK the authorizing person becomes LastAuthenticatedPerson; with
    /// AutoUpdateCurrentUser also the logged-in user.
    /// </summary>
    public class DlgBioAuthorization : Form
    {
        private Label lblMessage;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblError;
        private Button btnFingerPrint;
        private Button btOK;
        private Button btCancel;

        public DlgBioAuthorization()
        {
            InitializeComponent();
            // By default the authorizing person also becomes the current user, and passwords are
            // checked by DefaultLoginProvider.
            AutoUpdateCurrentUser = true;
            LoginProvider = new DefaultLoginProvider();
        }

        public bool AutoUpdateCurrentUser { get; set; }

        public ILoginProvider LoginProvider { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // This runs on every showing, so a reused dialog never keeps the last password or
            // error.
            txtPassword.Clear();
            lblError.Text = string.Empty;
            // The fingerprint button needs a device manager. The click handler checks it again.
            btnFingerPrint.Enabled = SingletonPattern<Devices>.Instance.Manager != null;
            txtPassword.Focus();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (!LoginProvider.IsValidLogin(txtPassword.Text))
            {
                lblError.Text = "Senha inválida.";
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            // The passport is looked up only after the provider accepted the password. PERSON_ID
            // falls back to 0.
            DataObjectRow passport = UserPassport.SelectByPassword(txtPassword.Text);
            Authorize(DataConvert.ToInt64(passport["PERSON_ID"], 0L));
        }

        private void OnFingerPrintClick(object sender, EventArgs e)
        {
            var manager = SingletonPattern<Devices>.Instance.Manager;
            if (manager == null)
                return;
            long personId = manager.GetPersonByBiometrics(this, SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider);
            // Zero or a negative id means no person matched the fingerprint.
            if (personId > 0)
                Authorize(personId);
            else
                lblError.Text = "Digital não identificada.";
        }

        private void Authorize(long personId)
        {
            // This is set even when AutoUpdateCurrentUser is false. Only the current user and its
            // session permission password, timed from now, depend on that flag.
            SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId = personId;
            if (AutoUpdateCurrentUser)
            {
                var passport = UserPassport.SelectByPersonId(personId);
                CurrentUser.Instance.PersonId = personId;
                CurrentUser.Instance.Name = passport.UserName;
                CurrentUser.Instance.SetSessionPermissonPassword(personId, DateTime.Now);
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lblError = new Label();
            this.btnFingerPrint = new Button();
            this.btOK = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(300, 32);
            this.lblMessage.Text = "Digite a senha ou use a digital de um usuário com permissão para esta operação.";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 52);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Senha:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(60, 49);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(150, 20);
            this.txtPassword.TabIndex = 0;
            // 
            // btnFingerPrint
            // 
            this.btnFingerPrint.Location = new Point(222, 47);
            this.btnFingerPrint.Name = "btnFingerPrint";
            this.btnFingerPrint.Size = new Size(90, 23);
            this.btnFingerPrint.TabIndex = 1;
            this.btnFingerPrint.Text = "Digital";
            this.btnFingerPrint.Click += new EventHandler(this.OnFingerPrintClick);
            // 
            // lblError
            // 
            this.lblError.ForeColor = Color.Red;
            this.lblError.Location = new Point(12, 78);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(300, 18);
            // 
            // btOK
            // 
            this.btOK.Location = new Point(156, 102);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            this.btOK.Click += new EventHandler(this.OnOkClick);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(237, 102);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Cancelar";
            // 
            // DlgBioAuthorization
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(324, 137);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnFingerPrint);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgBioAuthorization";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Autorização";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

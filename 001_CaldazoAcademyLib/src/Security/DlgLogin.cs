/*
 * A login dialog that collects a user name or email and a password, typed, picked from a
 * database-backed suggestion list or filled from a fingerprint match. It loads that user's access
 * profiles into a checkable list. On an OK close it checks the credentials through the injected
 * login provider, then writes the user, person and chosen profile ids into the current-user
 * singletons. OnConfirm sets OK only when at least one profile is checked, and OnFormClosing
 * cancels the close on empty fields or a rejected login, so the dialog stays open for another try.
 * The name intelliuser is offered every access profile and, after a valid login, gets a separate
 * permissions dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Security
{
    public partial class DlgLogin : Form
    {
        /// <summary>
        /// Must be set before the private OnLoad handler runs, which throws without it;
        /// OnFormClosing calls it to check the credentials.
        /// </summary>
        private ILoginProvider _loginProvider;
        private readonly ToolTip _toolTip = new ToolTip();
        private bool _isLoaded;
        /// <summary>
        /// Limits the arrow-key hint tooltip to a single showing per dialog instance.
        /// </summary>
        private bool _hasMessageAppeared=false;

        public ILoginProvider LoginProvider
        {
            get { return _loginProvider; }
            set { _loginProvider = value; }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public DlgLogin()
        {
            InitializeComponent();
            // The input panel stays disabled until trmStartWithoutBug first ticks and turns it on.
            pnlControlArea.Enabled = false;
            // Suggestions for the email box are the mails of active employees (status 1) with a
            // nonempty mail and a positive access_mode, plus any joined row whose mail is
            // intelliuser.
            htbEmail.QuerySQL = @"select p.mail from person p 
                                            inner join employee e on p.id=e.person_id
                                            inner join user_passport up on p.id=up.person_id
                                                                where ( e.status=1 and mail <> '' and access_mode>0) or mail='intelliuser'";
            htbEmail.DataFieldValue = "mail";
            htbEmail.DataFieldText = "mail";
            htbEmail.Focus();
            htbEmail.Select();
            
            lstAccessProfile.Items.Clear();
            // The link for changing the fingerprint reader is shown only when more than one reader
            // is reported.
            lnkChangeReader.Visible = TalnoZa.Patterns.SingletonPattern<Devices>.Instance.Manager.GetFingerPrintReaders().Count > 1;
        }

        private void LoadMachineUserNames()
        {
            var userNames = PersonUtil.GetMachineUserNames();
            foreach (var userName in userNames)
            {
                htbEmail.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(userName));
            }
        }

        /// <summary>
        /// Evento de carregamento do formulário
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // Guards the provider check so it runs once per instance, even if the handler fires
            // again.
            if (_isLoaded) return;

            if (_loginProvider == null)
                throw new InvalidOperationException("Não foi informado nenhum provedor de login");
            _isLoaded = true;
        }

        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);
            // A handle must exist before BeginInvoke can queue the focus work onto this form's
            // message loop.
            if (!this.IsHandleCreated)
                this.CreateHandle();

            
            // Queued rather than run inline, so focus and selection are applied once the load
            // handling has finished and queued messages are processed.
            this.BeginInvoke(new Action(() =>
                {
                    Activate();
                    this.Focus();
                    this.Select();
                    htbEmail.Focus();
                    htbEmail.Select(0, htbEmail.TextLength);
                }));
            
             // While the embedded Firebird setting is on, a message with test login details
             // appears each time the form loads.
             if(TalnoZa.Patterns.SingletonPattern<RegistryData.AppRegistry>.Instance.IsFirebirdEmbedded )
            {
                MessageBox.Show("Testando o programa? Usuário: caldazo | Senha: 123");
                }
        }

        /// <summary>
        /// Evento de pintura do formulário
        /// </summary>
        private void OnPnlHeaderPaint(object sender, PaintEventArgs e)
        {
            Panel pnl = (Panel)sender;
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnl.Width, pnl.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        /// <summary>
        /// Evento de fechamento do formulário
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked; any other result closes without touching the current
            // user.
            if (DialogResult == DialogResult.OK)
            {
                // On an empty field the password text is reselected and the close is cancelled.
                if (!ValidateFields()) {
                    OnTxtPasswordEnter(txtPassword, EventArgs.Empty);
                    e.Cancel = true;
                    return;
                }

                var items = lstAccessProfile.Items.Cast<ListViewItem>().Where(item => item.Checked).ToList();
                var selectedProfilesId = items.Select(item => DataConvert.ToInt64(item.Tag, 0L)).ToList();

                // The support user's passport takes the password issued now before it is checked; the
                // profiles it gets here are asked for only once the password is right.
                Util.EmployeeUtil.UpdateIntelliuser(null);
                if (!_loginProvider.IsValidLogin(htbEmail.Text, txtPassword.Text)) {
                    ShowErrorMessage("Senha inválida ou email incorreto.");
                    txtPassword.Focus();
                    OnTxtPasswordEnter(txtPassword, EventArgs.Empty);
                    e.Cancel = true;
                    return;
                }

                // Runs only after a valid login; for intelliuser it opens the permissions dialog,
                // and for any other name it returns at once.
                UpdateIntelliuserLogin(htbEmail.Text, selectedProfilesId);

                // The passport and person are read again by the typed name to fill the session.
                DataObjects.UserPassport user = DataObjects.UserPassport.SelectByUserName(htbEmail.Text);
                DataObjects.Person person = DataObjects.Person.GetFromUserPassportId(user.Id);


                Singleton.CurrentUser.Instance.Name = user.UserName;
                Singleton.CurrentUser.Instance.PersonId = person.Id;
                
                Singleton.CurrentUser.Instance.SetSessionPermissonPassword(person.Id, DateTime.Now);

                TalnoZa.Patterns.SingletonPattern<Singleton.LastAuthenticatedPerson>.Instance.PersonId = person.Id;

                // Both branches store a new list. With nothing checked the session gets an empty
                // list, although OnConfirm sets OK only when a profile is checked.
                if(items.Count>0) 
                {
                    Singleton.CurrentUser.Instance.AccessProfileId = new List<long>(selectedProfilesId);

                }
                else
                    Singleton.CurrentUser.Instance.AccessProfileId = new List<long>();
            }
        }

        /// <summary>
        /// Only emptiness is tested, and the first empty field found supplies the message shown.
        /// </summary>
        private bool ValidateFields()
        {
            if (htbEmail.Text.Length <= 0)
            {
                ShowErrorMessage("Preencha o usuário ou email");
                return false;
            }

            if (txtPassword.Text.Length <= 0)
            {
                ShowErrorMessage("Preencha a senha");
                return false;
            }

            return true;
        }

        private void OnEmailEnter(object sender, EventArgs e)
        {
            // Sets the balloon style when the email box gets focus; the text attached here is
            // empty, and the visible hint comes from the timer instead.
            _toolTip.IsBalloon = true;         
            _toolTip.SetToolTip(htbEmail, "");
            _toolTip.UseAnimation = true;
            
        }

        private void OnTmrToolTipTick(object sender, EventArgs e)
        {
            // The hint appears at most once, 45 pixels above the email box inside the control
            // panel; the timer stops on every tick.
            if (!_hasMessageAppeared) {
                _toolTip.Show("Aperte a seta para baixo de seu teclado", pnlControlArea, htbEmail.Location.X, htbEmail.Location.Y - 45);
                _hasMessageAppeared = true;
            }
            tmrToolTip.Stop();
        }

        private void OnTxtPasswordEnter(object sender, EventArgs e)
        {
            txtPassword.Select(0, txtPassword.TextLength);
        }

        private void ShowErrorMessage(string message)
        {
            // Hiding before setting the message and showing again re-shows the control with the
            // new text on every call.
            msgControl.Hide();
            msgControl.Message = message;
            msgControl.Show();
        }

        private void UpdateIntelliuserLogin(string email, List<long> accessProfiles)
        {
            // Compared case-insensitively, so a name such as IntelliUser also opens the dialog.
            if (email.ToLower() != "intelliuser") {
                return;
            }

            using (DlgIntelliuserPermissions dialog = new DlgIntelliuserPermissions()) {
                dialog.ShowDialog();
            }
        }

        public void ClearFields()
        {
            htbEmail.Clear();
            txtPassword.Clear();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            OnConfirm();
        }

        private void OnConfirm()
        {
            // Shared by the OK button and the Enter keys; with no checked profile the dialog
            // result stays unset and an error is shown instead.
            if (lstAccessProfile.Items.Cast<ListViewItem>().Where(item => item.Checked).Any()) {
                DialogResult = DialogResult.OK;
                return;
            }

            ShowErrorMessage("Marque um perfil de acesso para fazer o login no programa");
        }
        
        private void lstAccessProfile_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                OnConfirm();
        }

        private void htbEmail_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            RefreshPermissions();
        }

        private void RefreshPermissions()
        {
            // Runs when the email box validates and after a fingerprint match. The list is cleared
            // first, so a changed name never keeps the old profiles.
            var user = DataObjects.UserPassport.SelectByUserName(htbEmail.Text);

            lstAccessProfile.Items.Clear();
            // A regular user gets the profiles linked to their employee record, and intelliuser
            // gets every profile. In both cases the first item is checked, so OK works without
            // picking one. A name with no PERSON_ID leaves the list empty, and OnConfirm then
            // refuses to close.
            if (user["PERSON_ID"] != null && htbEmail.Text.ToLower() != "intelliuser") {
                var employee = DataObjects.Employee.GetByPersonId(Convert.ToInt64(user["PERSON_ID"]), null);

                foreach (var p in DataObjects.RelEmployeeAccessProfile.SelectByEmployee(employee.Id)) {
                    var profile = new DataObjects.AccessProfile(p.AccessProfileId);
                    lstAccessProfile.Items.Add(new ListViewItem(profile.Description)).Tag = profile.Id;
                }

                if (lstAccessProfile.Items.Count > 0)
                    lstAccessProfile.Items[0].Checked = true;
            }
            else if (htbEmail.Text.ToLower() == "intelliuser") {
                foreach (var profile in DataObjects.AccessProfile.SelectAll())
                    lstAccessProfile.Items.Add(profile.Description).Tag = profile.Id;

                if (lstAccessProfile.Items.Count > 0)
                    lstAccessProfile.Items[0].Checked = true;
            }
        }

        private void txtPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                OnConfirm();
        }

        private void btnGetFingerPrint_Click(object sender, EventArgs e)
        {
            long id = 0;

            // Only a positive person id counts as a match; 0 or less leaves the fields untouched.
            if ((id = TalnoZa.Patterns.SingletonPattern<Devices>.Instance.Manager.GetPersonByBiometrics(this, TalnoZa.Patterns.SingletonPattern<RegistryData.AppRegistry>.Instance.UseBioAuthorizationProvider)) > 0) { 
                var person = new DataObjects.Person(id);
                htbEmail.Text = person.Mail;
                // The stored password is filled in so the provider check in OnFormClosing can pass
                // without typing.
                txtPassword.Text = DataObjects.UserPassport.SelectByPersonId(person.Id).Password;
                RefreshPermissions();
                btOK.Focus();
            }
        }

        private void lnkChangeReader_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The chosen provider is stored in the registry singleton and passed to the next
            // fingerprint read.
            TalnoZa.Patterns.SingletonPattern<RegistryData.AppRegistry>.Instance.UseBioAuthorizationProvider = TalnoZa.Patterns.SingletonPattern<Devices>.Instance.Manager.SelectBioProvider();
        }

        private void trmStartWithoutBug_Tick(object sender, EventArgs e)
        {
            // Fires once because it disables itself first. It then enables the input panel and
            // repeats the focus steps queued in OnLoad.
            trmStartWithoutBug.Enabled = false;
            pnlControlArea.Enabled = true;
            htbEmail.Focus();
            Activate();
            this.Focus();
            this.Select();
            htbEmail.Focus();
            htbEmail.Select(0, htbEmail.TextLength);
        }


    }
}
